/*
 * STAND-IN for the native engine (the C++ half of IxroVo, declared in 002_IxroVo/src/Module1*.cs),
 * not the product's code. It hands out the native objects the wrappers hold: the Get*_Export
 * factories give one object per process, the Create* ones a new object that delete frees.
 */
using System.Runtime.InteropServices;
using System.Threading;

internal unsafe partial class Module1
{
	#region Objects
	static T* New<T>() where T : unmanaged
	{
		return (T*)NativeMemory.AllocZeroed((nuint)sizeof(T));
	}

	static T* Shared<T>(ref nint slot) where T : unmanaged
	{
		if (slot == 0)
			Interlocked.CompareExchange(ref slot, (nint)New<T>(), 0);
		return (T*)slot;
	}

	static nint s_NotificationManager, s_OperationManager, s_PropertyManager, s_ExtendedDisplayController,
		s_VirtualUVCDeviceController, s_VirtualUVCServiceBroker, s_TaskObserver;

	// Deleting a player also frees the managers it made (Module1.Player.cs).
	internal static void delete(void* p, ulong size)
	{
		if (s_Players.TryRemove((nint)p, out Player player))
			FreePlayer(player);
		NativeMemory.Free(p);
	}
	#endregion

	#region Factories
	internal static PMPlayerWin_Export* CreatePMPlayerWin_Export() => New<PMPlayerWin_Export>();
	internal static CTCConfigReaderWin_Export* CreateConfigReader_Export() => New<CTCConfigReaderWin_Export>();
	internal static NSInformWallManager_Export* CreateInformWallManager_Export() => New<NSInformWallManager_Export>();
	internal static NotificationManagerWin_Export* GetNotificationManagerWin_Export() => Shared<NotificationManagerWin_Export>(ref s_NotificationManager);
	internal static OperationManagerWin_Export* GetOperationManagerWin_Export() => Shared<OperationManagerWin_Export>(ref s_OperationManager);
	internal static PropertyManagerWin_Export* GetPropertyManagerWin_Export() => Shared<PropertyManagerWin_Export>(ref s_PropertyManager);
	internal static ExtendedDisplayControllerWin_Export* GetExtendedDisplayController_Export() => Shared<ExtendedDisplayControllerWin_Export>(ref s_ExtendedDisplayController);
	internal static VirtualUVCDeviceControllerWin_Export* GetVirtualUVCDeviceControllerWin_Export() => Shared<VirtualUVCDeviceControllerWin_Export>(ref s_VirtualUVCDeviceController);
	internal static VirtualUVCServiceBrokerWin_Export* GetVirtualUVCServiceBroker_Export() => Shared<VirtualUVCServiceBrokerWin_Export>(ref s_VirtualUVCServiceBroker);
	internal static PMTaskObserverWin_Export* GetTaskObserverWin_Export() => Shared<PMTaskObserverWin_Export>(ref s_TaskObserver);
	#endregion

	#region Handle release
	// The 8-byte handle blocks of NSSConstantsAndWrappers.cs: releasing one clears it.
	internal static void ReleaseNotificationHandle(NotificationHandle* handle) => *(long*)handle = 0;
	internal static void ReleaseExecuteEvent(ExecuteEventHandle* handle) => *(long*)handle = 0;
	internal static void ReleaseReturnEvent(ReturnEventHandle* handle) => *(long*)handle = 0;
	internal static void ReleaseExecRequest(ExecRequestHandle* handle) => *(long*)handle = 0;
	internal static void ReleaseOperationExecutor(OperationExecutorHandle* handle) => *(long*)handle = 0;
	internal static void DestroyAtlEntry(NativeTabBase* handle) => NativeMemory.Clear(handle, 32);
	#endregion

	#region RTSP pairing service
	// There is no pairing device here: the service never starts, and USB init reports failure.
	internal static void ReleaseRtspPairingService_Export(RtspPairingServiceWin_Export* p) => delete(p, 8);
	internal static void StopRtspPairingService_Export(RtspPairingServiceWin_Export* p) { }
	internal static bool USBInitRtspPairingService_Export(RtspPairingServiceWin_Export* p) => false;
	internal static void USBReleaseRtspPairingService_Export(RtspPairingServiceWin_Export* p) { }
	internal static void USBStopRtspPairingService_Export(RtspPairingServiceWin_Export* p) { }
	#endregion
}
