/*
 * STAND-IN for the native engine (the C++ half of IxroVo), not the product's code.
 * The opaque native object types the wrappers hold pointers to. Managed code never reads
 * inside them; the stand-in engine (Module1.Engine.cs) keys its own state by their address.
 */
#pragma warning disable 0169

public struct PMPlayerWin_Export { }
public struct BelongingsManagerWin_Export { }
public struct CommandManagerWin_Export { }
public struct PMPBCWin_Export { }
public struct PMJobWin_Export { }
public struct NotificationManagerWin_Export { }
public struct OperationManagerWin_Export { }
public struct PMOperationWin_Export { }
public struct PropertyManagerWin_Export { }
public struct ExtendedDisplayControllerWin_Export { }
public struct VirtualUVCDeviceControllerWin_Export { }
public struct VirtualUVCServiceBrokerWin_Export { }
public struct PMTaskObserverWin_Export { }
public struct RtspPairingServiceWin_Export { }
public struct CTCConfigReaderWin_Export { }
public struct PMGUIBridgeWin_Export { }
public struct PMDocumentShareWin_Export { }
public struct NSInformWallManager_Export { }
public struct NSInformWallCallback_Export { }
public struct NSInformView_Export { }
public struct IInformWallWrapper { }
struct NativeTabBase { }
