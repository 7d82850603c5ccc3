/*
 * Defines the string keys that name the player's commands, arguments, properties and
 * notifications, plus managed wrappers that sit between managed callers and the native player. The
 * player, display controller, notification manager and operation manager wrappers each get a
 * native pointer from Module1 when built and keep it until Dispose, which either runs Dealloc or
 * just clears the pointer. Each listener class keeps one multicast delegate, fills it through a
 * custom event accessor and calls it from raise_ListenerEvent, passing dictionaries keyed by these
 * constants. PMOperationExecutorManaged forwards operation calls to an IPMOperationExecutor, and
 * the small fixed-size structs pass a native handle to a matching Module1 release function.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace IxroVo
{

	/// <summary>
	/// Every member is a const, so C# copies each value into the code that uses it; changing a
	/// value means rebuilding every assembly that reads it. Many names share one value, so code
	/// that compares by value treats them as the same key.
	/// </summary>
	public sealed class NSSConstants
	{
		/// <summary>
		/// Same text as CMD_CheckPairingPassCode_Return_Code, so both names read the same
		/// dictionary entry.
		/// </summary>
		public const string ReturnCode = ("ErrorCode");

		// event name
		public const string EventName = ("EventName");

		public const string CMD_ARG_JobName = "JobName";
		/// <summary>
		/// The command text differs from the constant's name, so search code by the constant rather
		/// than by the string.
		/// </summary>
		public const string CMD_SetRoleAttribute = ("PM_PBC_CMD_Set_Attributes");
		public const string CMD_SetRoleAttribute_ARG_ROLETYPE = ("RoleType");
		public const string CMD_SetRoleAttribute_ARG_USERNAME = ("UserName");
		public const string CMD_SetRoleAttribute_ARG_PASSWORD = ("Password");
		public const string CMD_SetAdminPasswd = ("SetAdminPassword");
		public const string CMD_SetAdminPasswd_Arg_OldPassword = ("OldPassword");
		public const string CMD_SetAdminPasswd_Arg_NewPassword = ("NewPassword");
		public const string CMD_SetAdminPasswd_Arg_Password = ("Password");

		public const string CMD_ResetAdminPasswd = ("ResetAdminPassword");
		public const string CMD_GetJoinerList = ("GetJoinerList");
		public const string CMD_GetCameraList = ("GetCameraList");
		public const string CMD_GetSpeakphone = ("GetSpeakphone");

		public const string CMD_AcquireCamera = ("AcquireCamera");
		public const string CMD_ReleaseCamera = ("ReleaseCamera");
		public const string CMD_ARG_RequestCameraJoinerID = ("JoinerID");
		public const string CMD_ARG_CameraToken = ("Token");
		/// <summary>
		/// The Transfer arguments below are keys in one argument dictionary sent with this command.
		/// CMD_Transfer_Event_Name has the same value as EventName, so both names address the same
		/// entry.
		/// </summary>
		public const string CMD_Transfer = ("NS_CMD_Transfer");
		public const string CMD_Transfer_ARG_NextName = ("NextName");
		public const string CMD_Transfer_ARG_FeatureID = ("FeatureID");
		public const string CMD_Transfer_ARG_Force = ("Force");
		public const string CMD_Transfer_ARG_EnableUSBBackChannel = ("EnableUSBBackChannel");
		public const string CMD_Transfer_ARG_EnableRemoteCursor = ("EnableRemoteCursor");
		public const string CMD_Transfer_ARG_DisplayMode = ("DisplayMode");
		public const string CMD_Transfer_ARG_DisplayID = ("DisplayID");
		public const string CMD_Transfer_Event_Name = ("EventName");
		public const string CMD_Transfer_Event_Done = ("EventDone");


		/// <summary>
		/// Stop, Suspend and Resume use the same three argument texts, so a single argument
		/// dictionary fits any of the three commands.
		/// </summary>
		public const string CMD_StopFeature = ("NSS_CMD_StopFeature");
		public const string CMD_StopFeature_ARG_TargetJoiner = ("JoinerID");
		public const string CMD_StopFeature_ARG_Requester = ("Requester");
		public const string CMD_StopFeature_ARG_FeatureID = ("FeatureID");
		public const string CMD_SuspendFeature = ("NSS_CMD_SuspendFeature");
		public const string CMD_SuspendFeature_ARG_TargetJoiner = ("JoinerID");
		public const string CMD_SuspendFeature_ARG_Requester = ("Requester");
		public const string CMD_SuspendFeature_ARG_FeatureID = ("FeatureID");
		public const string CMD_ResumeFeature = ("NSS_CMD_ResumeFeature");
		public const string CMD_ResumeFeature_ARG_TargetJoiner = ("JoinerID");
		public const string CMD_ResumeFeature_ARG_Requester = ("Requester");
		public const string CMD_ResumeFeature_ARG_FeatureID = ("FeatureID");

		/// <summary>
		/// The value does not follow the constant's name, so matching on the name alone will not
		/// find where it is used.
		/// </summary>
		public const string CMD_StartFeatureRequest = ("NS_CMD_Replay");
		public const string CMD_StartFeatureRequest_ARG__FeatureID = ("FeatureID");

		public const string CMD_CheckAdminExist = ("CheckAdminExist");
		public const string CMD_CheckAdminExist_ARG_AdminExist = ("AdminExist");
		public const string CMD_CheckPresentState = ("NSS_CMD_CheckPresentState");
		public const string CMD_CheckPresentState_ARG_State = ("State");


		/// <summary>
		/// The command and the handler key hold the same text, so a sent command and its handler
		/// match by value.
		/// </summary>
		public const string CMD_Change2ConfCtrl = ("ChangeToConfCtrl");
		public const string CMDHandler_ControlMode_Change2ConfCtrl = ("ChangeToConfCtrl");

		/// <summary>
		/// Three names hold this one value, so any of them can be used where the value is compared.
		/// </summary>
		public const string CMD_Change2ConfNormal = ("ChangeToNormal");
		public const string CMDHandler_Change2ConfNormal = ("ChangeToNormal");
		public const string CMDHandler_ControlMode_Change2ConfNormal = ("ChangeToNormal");

		/// <summary>
		/// CMD_AddJoiner, CMDHandler_Adm_AddJoiner and CMD_ObserverAddJoiner are equal strings, as
		/// are the RemoveJoiner trio. A switch on the value cannot tell them apart, so the context
		/// must come from somewhere else.
		/// </summary>
		public const string CMD_AddJoiner = ("AddJoiner");
		public const string CMD_AddJoiner_ARG_JoinerID = ("JoinerID");
		public const string CMDHandler_Adm_AddJoiner = ("AddJoiner");
		public const string CMD_RemoveJoiner = ("RemoveJoiner");
		public const string CMD_RemoveJoiner_ARG_JoinerID = ("JoinerID");
		public const string CMDHandler_Adm_RemoveJoiner = ("RemoveJoiner");
		/// <summary>
		/// Each UpdateAdmUI command has a CMDHandler twin with the same command and argument texts.
		/// </summary>
		public const string CMD_UpdateAdmUIPlay = ("UpdateAdmUIPlay");
		public const string CMD_UpdateAdmUIPlay_ARG_Presenter = ("Presenter");
		public const string CMD_UpdateAdmUIPlay_ARG_FeatureName = ("FeatureName");
		public const string CMDHandler_Adm_UpdateAdmUIPlay = ("UpdateAdmUIPlay");
		public const string CMDHandler_Adm_UpdateAdmUIPlay_ARG_Presenter = ("Presenter");
		public const string CMDHandler_Adm_UpdateAdmUIPlay_ARG_FeatureName = ("FeatureName");
		public const string CMD_UpdateAdmUIStop = ("UpdateAdmUIStop");
		public const string CMD_UpdateAdmUIStop_ARG_Presenter = ("Presenter");
		public const string CMD_UpdateAdmUIStop_ARG_FeatureName = ("FeatureName");
		public const string CMDHandler_Adm_UpdateAdmUIStop = ("UpdateAdmUIStop");
		public const string CMDHandler_Adm_UpdateAdmUIStop_ARG_Presenter = ("Presenter");
		public const string CMDHandler_Adm_UpdateAdmUIStop_ARG_FeatureName = ("FeatureName");
		public const string CMD_UpdateAdmUIFullScreen = ("UpdateAdmUIFullScreen");
		public const string CMD_UpdateAdmUIFullScreen_ARG_Presenter = ("Presenter");
		public const string CMD_UpdateAdmUIFullScreen_ARG_Status = ("Status");
		public const string CMDHandler_Adm_UpdateAdmUIFullScreen = ("UpdateAdmUIFullScreen");
		public const string CMDHandler_Adm_UpdateAdmUIFullScreen_ARG_Presenter = ("Presenter");
		public const string CMDHandler_Adm_UpdateAdmUIFullScreen_ARG_Status = ("Status");
		public const string CMD_AddJoinerStatusObserver = ("AddJoinerStatusObserver");
		/// <summary>
		/// These names have no underscore before ARG, unlike the rest of the file.
		/// </summary>
		public const string CMD_AddJoinerStatusObserverARG_ObserverID = ("ObserverID");
		public const string CMDHandler_AddJoinerStatusObserver = ("AddJoinerStatusObserver");

		public const string CMD_RemoveJoinerStatusObserver = ("RemoveJoinerStatusObserver");
		public const string CMD_RemoveJoinerStatusObserverARG_ObserverID = ("ObserverID");
		public const string CMDHandler_RemoveJoinerStatusObserver = ("RemoveJoinerStatusObserver");
		public const string CMD_ObserverAddJoiner = ("AddJoiner");
		public const string CMD_ObserverAddJoiner_ARG_JoinerID = ("JoinerID");
		public const string CMD_ObserverRemoveJoiner = ("RemoveJoiner");
		public const string CMD_ObserverRemoveJoiner_ARG_JoinerID = ("JoinerID");
		/// <summary>
		/// Mute and volume setters take an "Index" key. The getters return their result under
		/// "Mute" and "Volume", the same keys that GetPlayerAttributes uses.
		/// </summary>
		public const string CMD_SetAudioMute = ("SetAudioMute");
		public const string CMD_SetAudioMute_ARG_Index = ("Index");
		public const string CMD_GetAudioMute = ("GetAudioMute");
		public const string CMD_GetAudioMute_ARG_Mute = ("Mute");
		public const string CMD_SetAudioVolume = ("SetAudioVolume");
		public const string CMD_SetAudioVolume_ARG_Index = ("Index");
		public const string CMD_GetAudioVolume = ("GetAudioVolume");
		public const string CMD_GetAudioVolume_ARG_Volume = ("Volume");

		//! 인증 관련
		public const string CMD_RequestPairingPassCode = ("RequestPairingPassCode");

		/// <summary>
		/// The request keys below are read together with this command. The ReChecked constant holds
		/// the text "ReCheck", so use the constant rather than its name's spelling.
		/// </summary>
		public const string CMD_CheckPairingPassCode = ("CheckPairingPassCode");
		// request
		public const string CMD_CheckPairingPassCode_ARG_RequestCode = ("RequestCode");
		public const string CMD_CheckPairingPassCode_ARG_PassCode = ("PassCode");
		public const string CMD_CheckPairingPassCode_ARG_Name = ("Name");
		public const string CMD_CheckPairingPassCode_ARG_MacAddress = ("MacAddress");
		public const string CMD_CheckPairingPassCode_ARG_IP = ("IP");
		public const string CMD_CheckPairingPassCode_ARG_ReChecked = ("ReCheck");
		//result
		public const string CMD_CheckPairingPassCode_Return_Code = ("ErrorCode");

		public const string CMD_RequestClosingPassCodeWindow = ("RequestClosingPassCodeWindow");


		public const string CMD_CheckPairingData = ("CheckPairingData");
		// request
		public const string CMD_CheckPairingData_ARG_Name = ("Name");
		public const string CMD_CheckPairingData_ARG_MacAddress = ("MacAddress");
		public const string CMD_CheckPairingData_ARG_IP = ("IP");
		public const string CMD_CheckReceiverActivate = ("CheckReceiverActivate");
		public const string CMD_ReceiverPermitMirroring = ("ReceiverPermitMirroring");


		public const string CMD_GetAirViewAddress = ("GetAirViewAddress");
		/// <summary>
		/// Each attribute comes back under its own key. The resolution key is the short text "Res",
		/// not "Resolution".
		/// </summary>
		public const string CMD_GetPlayerAttributes = ("GetPlayerAttributes");
		public const string CMD_GetPlayerAttributes_ARG_Mute = ("Mute");
		public const string CMD_GetPlayerAttributes_ARG_Volume = ("Volume");
		public const string CMD_GetPlayerAttributes_ARG_RadioBand = ("RadioBand");
		public const string CMD_GetPlayerAttributes_ARG_Resolution = ("Res");
		public const string CMD_GetPlayerAttributes_ARG_AirViewAddress = ("AirViewAddress");


		// usb back channel
		public const string CMD_EnableUSBBackChannel = ("USBBackChannelEnable");
		/// <summary>
		/// USB back channel and remote cursor share the key "Enable", so the command name decides
		/// which feature it controls.
		/// </summary>
		public const string CMD_EnableUSBBackChannel_ARG_Enable = ("Enable");

		// remote cursor
		public const string CMD_EnableRemoteCursor = ("RemoteCursorEnable");
		public const string CMD_EnableRemoteCursor_ARG_Enable = ("Enable");

		public const string CMD_SetRadioBand = ("SetRadioBand");
		public const string CMD_SetRadioBand_ARG_Index = ("Index");
		public const string CMD_GetRadioBand = ("GetRadioBand");
		public const string CMD_GetRadioBand_ARG_Index = ("Index");

		/// <summary>
		/// Property names, kept apart from command names.
		/// </summary>
		public const string PROPERTY_IsAdminExist = ("IsAdminExist");
		public const string PROPERTY_IsConferenceControlDisable = ("IsConferenceControlDisable");
		public const string PROPERTY_IsRxControlBackChannel = ("IsRxControlBackChannel");

		// monitor resolution
		public const string CMD_GetResolution = ("GetResolution");
		public const string CMD_SetResolution = ("SetResolution");
		public const string CMD_SetResolution_ARG_Index = ("Index");

		/// <summary>
		/// The started and stopped notifications share their argument texts, so one parser can read
		/// the joiner fields of both.
		/// </summary>
		public const string Notify_DS_ShareSessionStarted = ("NotifyDS_ShareSessionStarted");
		public const string Notify_DS_ShareSessionStarted_ARG_FromJoinerID = ("FromJoinerID");
		public const string Notify_DS_ShareSessionStarted_ARG_SessionID = ("SessionID");
		public const string Notify_DS_ShareSessionStarted_ARG_JoinerCount = ("JoinerCount");
		public const string Notify_DS_ShareSessionStarted_ARG_JoinerID_Base = ("Joiner");
		public const string Notify_DS_ShareSessionStarted_ARG_FileCount = ("FileCount");
		public const string Notify_DS_ShareSessionStarted_ARG_FileID_Base = ("File");

		public const string Notify_DS_ShareSessionStopped = ("NotifyDS_ShareSessionStopped");
		public const string Notify_DS_ShareSessionStopped_ARG_FromJoinerID = ("FromJoinerID");
		public const string Notify_DS_ShareSessionStopped_ARG_SessionID = ("SessionID");
		public const string Notify_DS_ShareSessionStopped_ARG_JoinerCount = ("JoinerCount");
		public const string Notify_DS_ShareSessionStopped_ARG_JoinerID_Base = ("Joiner");

		// Full-View Mode
		public const string CMD_EnterFullViewMode = ("EnterFullViewMode");
		public const string CMD_LeaveFullViewMode = ("LeaveFullViewMode");

		// Wall Display
		public const string Notify_InformWall_VideoRender_Name = ("InformWall_VideoRender_Name");

		public const string CMD_ReverseMirrorValid = ("ReverseMirrorValid");
	};

	public sealed partial class PMPlayerManaged : IDisposable
	{
		/// <summary>
		/// Gets the native player pointer from Module1.CreatePMPlayerWin_Export. GC.KeepAlive holds
		/// this object reachable until the native call has returned, so the finalizer cannot run
		/// during construction.
		/// </summary>
		[Description("PMPlayer wrapper for managed cpp")]
		[Category("IxroVo")]
		public PMPlayerManaged()
		{
			unsafe
			{
				m_pPMPlayer = Module1.CreatePMPlayerWin_Export();

			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The finalizer goes through Dispose(false). That reaches the same Dealloc as an explicit
		/// Dispose, so cleanup does not depend on which path runs.
		/// </summary>
		~PMPlayerManaged()
		{
			Dispose(
				false);
		}

		void
		Destroy()
		{
			Dealloc();
		}

		/// <summary>
		/// Returns the stored pointer as is, with no copy, so callers act on the very native player
		/// this wrapper holds.
		/// </summary>
		unsafe
		public PMPlayerWin_Export*
		GetPlayerExport()
		{
			return
				m_pPMPlayer;
		}

		void
		Release()
		{
			Dealloc();
		}


		// Dispose() calls Dispose(true)
		public void
		Dispose()
		{
			Dispose(
				true);

			GC.SuppressFinalize(
				this);

			GC.KeepAlive(
				this);
		}

		// The bulk of the clean-up code is implemented in Dispose(bool)
		[HandleProcessCorruptedStateExceptions]
		protected void
		Dispose(
			[MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			Dealloc();
		}


		/// <summary>
		/// Native player pointer set by the constructor and handed out by GetPlayerExport.
		/// </summary>
		unsafe
		PMPlayerWin_Export*
		m_pPMPlayer;



		BelongingsManagerManaged
		m_pBelongingsManager;

		CommandManagerManaged
		m_pCommandManager;
	}
};

/// <summary>
/// Opaque 32-byte block laid out to match a native object; managed code never reads storage, and
/// Size reserves the full 32 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
unsafe struct
CMFCRestoredTabInfo
{
	long
	storage;

	/// <summary>
	/// Casts the handle to NativeTabBase* and passes it to Module1.DestroyAtlEntry.
	/// </summary>
	[SpecialName]
	public static void
	DestroyNative(CMFCRestoredTabInfo* handle)
	{
		Module1.DestroyAtlEntry((NativeTabBase*)handle);
	}
};


namespace IxroVo
{

	/// <summary>
	/// Wraps the pointer from Module1.GetExtendedDisplayController_Export. There is no finalizer,
	/// so disposal happens only through an explicit Dispose.
	/// </summary>
	public sealed class ExtendedDisplayControllerManaged : IDisposable
	{
		[Description("ExtendedDisplayController wrapper for managed cpp")]
		[Category("IxroVo")]
		public ExtendedDisplayControllerManaged()
		{
			unsafe
			{
				m_pExtendedDisplayControllerWin_Export = Module1.GetExtendedDisplayController_Export();

			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Only sets the pointer to null; no native call is made.
		/// </summary>
		unsafe void
		Dealloc()
		{
			{
				m_pExtendedDisplayControllerWin_Export = null;
			}
		}


		// Dispose() calls Dispose(true)
		public void
		Dispose()
		{
			Dispose(
				true);

			GC.SuppressFinalize(
				this);

			GC.KeepAlive(
				this);
		}

		// The bulk of the clean-up code is implemented in Dispose(bool)
		protected unsafe void
		Dispose(
			[MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				{
					m_pExtendedDisplayControllerWin_Export = null;
				}

			}

		}

		unsafe
		ExtendedDisplayControllerWin_Export*
		m_pExtendedDisplayControllerWin_Export;

	};
};


namespace IxroVo
{

	/// <summary>
	/// Relays notification dictionaries to subscribers. The constructor subscribes _d; if _d is
	/// null, Delegate.Combine(null, null) leaves the handler null and raising does nothing.
	/// </summary>
	public sealed class NotificationManaged : IDisposable
	{
		public NotificationManaged(NotificationHandler _d)
		{
			ListenerEvent += _d;
		}

		void
		Destroy()
		{
		}

		/// <summary>
		/// Custom accessors store handlers in OnListenerEvent. Delegate.Combine appends in
		/// subscription order, and Delegate.Remove drops the last matching entry or returns the
		/// list unchanged when the handler is absent.
		/// </summary>
		public event NotificationHandler
		ListenerEvent
		{
			add
			{
				this.OnListenerEvent = (NotificationHandler)(
					Delegate.Combine(
						this.OnListenerEvent,
						value));

				GC.KeepAlive(
					this);
			}

			remove
			{
				this.OnListenerEvent = (NotificationHandler)(
					Delegate.Remove(
						this.OnListenerEvent,
						value));

				GC.KeepAlive(
					this);
			}

		}

		/// <summary>
		/// Copies the delegate to a local first, so a remove between the null check and the call
		/// cannot cause a null call. Handlers run in subscription order, and an exception from one
		/// stops the rest and reaches the caller.
		/// </summary>
		[SpecialName]
		public void raise_ListenerEvent(Dictionary<string, object> p)
		{
			NotificationHandler h = OnListenerEvent;

			if (!(h == null))
				h(p);

			GC.KeepAlive(
				this);
		}


		// Dispose() calls Dispose(true)
		public void
		Dispose()
		{
			Dispose(
				true);

			GC.SuppressFinalize(
				this);

			GC.KeepAlive(
				this);
		}

		/// <summary>
		/// Holds nothing to release, so handlers stay attached after Dispose.
		/// </summary>
		protected void
		Dispose(
			[MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		/// <summary>
		/// Multicast delegate behind ListenerEvent; null when no handler is subscribed.
		/// </summary>
		protected NotificationHandler OnListenerEvent;
	};
};

namespace IxroVo
{

	/// <summary>
	/// Wraps the pointer from Module1.GetNotificationManagerWin_Export; Dispose only clears it.
	/// </summary>
	public sealed partial class NotificationManagerManaged : IDisposable
	{
		[Description("NotificationManager wrapper for managed cpp")]
		[Category("IxroVo")]
		public NotificationManagerManaged()
		{
			unsafe
			{
				m_pNotificationManager_Export = Module1.GetNotificationManagerWin_Export();

			}
			GC.KeepAlive(this);
		}

		unsafe void
		Dealloc()
		{
			{
				m_pNotificationManager_Export = null;
			}
		}


		// Dispose() calls Dispose(true)
		public void
		Dispose()
		{
			Dispose(
				true);

			GC.SuppressFinalize(
				this);

			GC.KeepAlive(
				this);
		}

		// The bulk of the clean-up code is implemented in Dispose(bool)
		protected unsafe void
		Dispose(
			[MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				{
					m_pNotificationManager_Export = null;
				}

			}

		}

		unsafe
		NotificationManagerWin_Export*
		m_pNotificationManager_Export;

	};
};


/// <summary>
/// Eight-byte opaque block, one long wide, matching a native handle. Destroy passes its
/// address to Module1.ReleaseNotificationHandle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
unsafe struct
NotificationHandle
{
	long
	storage;

	[SpecialName]
	public static void
	Destroy(NotificationHandle* handle)
	{
		Module1.ReleaseNotificationHandle(handle);
	}
};


namespace IxroVo
{

	/// <summary>
	/// Relays an operation request as a name plus input and output dictionaries. Because Dictionary
	/// is a reference type, entries a handler writes into OutData are visible to the caller and to
	/// later handlers.
	/// </summary>
	public sealed class ExecuteEventManaged : IDisposable
	{
		public ExecuteEventManaged(OnExecuteHandler _d)
		{
			ListenerEvent += _d;
		}

		void
		Destroy()
		{
		}

		public event OnExecuteHandler
		ListenerEvent
		{
			add
			{
				this.OnListenerEvent = (OnExecuteHandler)(
					Delegate.Combine(
						this.OnListenerEvent,
						value));

				GC.KeepAlive(
					this);
			}

			remove
			{
				this.OnListenerEvent = (OnExecuteHandler)(
					Delegate.Remove(
						this.OnListenerEvent,
						value));

				GC.KeepAlive(
					this);
			}

		}

		/// <summary>
		/// Every handler gets the same OutData instance, so when several handlers write the same
		/// key, the last one wins.
		/// </summary>
		[SpecialName]
		public void raise_ListenerEvent(string OperationName, Dictionary<string, object> InData, Dictionary<string, object> OutData)
		{
			OnExecuteHandler h = OnListenerEvent;

			if (!(h == null))
				h(
					OperationName,
					InData,
					OutData);

			GC.KeepAlive(
				this);
		}


		// Dispose() calls Dispose(true)
		public void
		Dispose()
		{
			Dispose(
				true);

			GC.SuppressFinalize(
				this);

			GC.KeepAlive(
				this);
		}

		protected void
		Dispose(
			[MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		protected OnExecuteHandler OnListenerEvent;
	};



	/// <summary>
	/// Same relay pattern as ExecuteEventManaged, but it passes only the operation name and one
	/// dictionary, and there is no output dictionary.
	/// </summary>
	public sealed class ReturnEventManaged : IDisposable
	{
		public ReturnEventManaged(OnReturnHandler _d)
		{
			ListenerEvent += _d;
		}

		void
		Destroy()
		{
		}

		public event OnReturnHandler
		ListenerEvent
		{
			add
			{
				this.OnListenerEvent = (OnReturnHandler)(
					Delegate.Combine(
						this.OnListenerEvent,
						value));

				GC.KeepAlive(
					this);
			}

			remove
			{
				this.OnListenerEvent = (OnReturnHandler)(
					Delegate.Remove(
						this.OnListenerEvent,
						value));

				GC.KeepAlive(
					this);
			}

		}


		[SpecialName]
		public void raise_ListenerEvent(string OperationName, Dictionary<string, object> InData)
		{
			OnReturnHandler h = OnListenerEvent;

			if (!(h == null))
				h(
					OperationName,
					InData);

			GC.KeepAlive(
				this);
		}


		// Dispose() calls Dispose(true)
		public void
		Dispose()
		{
			Dispose(
				true);

			GC.SuppressFinalize(
				this);

			GC.KeepAlive(
				this);
		}

		protected void
		Dispose(
			[MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		protected OnReturnHandler OnListenerEvent;
	};


	public sealed partial class OperationManaged : IDisposable
	{
		/// <summary>
		/// Stores a pointer it did not obtain itself; the caller supplies it and may pass null.
		/// </summary>
		[Category("IxroVo")]
		[Description("OperationManaged wrapper for managed cpp")]
		public unsafe OperationManaged(PMOperationWin_Export* pOperationExport)
		{
			m_pOperationExport = pOperationExport;
		}

		void Destroy()
		{
			Dealloc();
		}

		/// <summary>
		/// The finalizer runs Release, which leads to Dealloc just as Dispose does. Dispose calls
		/// SuppressFinalize so the finalizer does not run Dealloc again.
		/// </summary>
		~OperationManaged()
		{
			Release();
		}

		void Release()
		{
			Dealloc();
		}

		// The bulk of the clean-up code is implemented in Dispose(bool)
		[HandleProcessCorruptedStateExceptions]
		protected void
		Dispose(
			[MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			Dealloc();

		}

		// Dispose() calls Dispose(true)
		public void Dispose()
		{
			Dispose(true);

			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

		unsafe
		PMOperationWin_Export*
		m_pOperationExport;
	};

	/// <summary>
	/// Relays an OperationManaged and a wait flag to subscribers. bWait is marshalled as a single
	/// byte to match a native bool.
	/// </summary>
	public sealed class ExecRequestManaged : IDisposable
	{
		public ExecRequestManaged(ExecRequestHandler _d)
		{
			ListenerEvent += _d;
		}

		void
		Destroy()
		{
		}

		public event ExecRequestHandler
		ListenerEvent
		{
			add
			{
				this.OnListenerEvent = (ExecRequestHandler)(
					Delegate.Combine(
						this.OnListenerEvent,
						value));

				GC.KeepAlive(
					this);
			}

			remove
			{
				this.OnListenerEvent = (ExecRequestHandler)(
					Delegate.Remove(
						this.OnListenerEvent,
						value));

				GC.KeepAlive(
					this);
			}

		}

		[SpecialName]
		public void raise_ListenerEvent(OperationManaged Operation, [MarshalAs(UnmanagedType.U1)] bool bWait)
		{
			ExecRequestHandler h = OnListenerEvent;

			if (!(h == null))
				h(
					Operation,
					bWait);

			GC.KeepAlive(
				this);
		}


		// Dispose() calls Dispose(true)
		public void
		Dispose()
		{
			Dispose(
				true);

			GC.SuppressFinalize(
				this);

			GC.KeepAlive(
				this);
		}

		protected void
		Dispose(
			[MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		protected ExecRequestHandler OnListenerEvent;
	};

	/// <summary>
	/// Forwards each call to m_Executor and returns its result unchanged. A null executor leads to
	/// a NullReferenceException on the first call.
	/// </summary>
	public sealed class PMOperationExecutorManaged : IDisposable
	{
		public PMOperationExecutorManaged(IPMOperationExecutor Executor)
		{
			m_Executor = Executor;
		}

		void
		Destroy()
		{
		}

		/// <summary>
		/// The U1 marshalling makes the bool a single byte for native callers. KeepAlive holds this
		/// wrapper reachable until the executor returns.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool
		ExecOperation(
			OperationManaged Operation,
			[MarshalAs(UnmanagedType.U1)] bool bWait)
		{
			bool result =
				m_Executor.ExecOperation(
					Operation,
					bWait);

			GC.KeepAlive(
				this);

			return result;
		}


		[return: MarshalAs(UnmanagedType.U1)]
		public bool
		ExecSelfOperation(
			string OperationName,
			Dictionary<string, object> InData,
			Dictionary<string, object> OutData)
		{
			bool result =
				m_Executor.ExecSelfOperation(
					OperationName,
					InData,
					OutData);

			GC.KeepAlive(
				this);

			return result;
		}


		/// <summary>
		/// The operation is passed with its BindingID; RemoveOperation later takes only that ID.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool
		SetOperation(
			OperationManaged Operation,
			uint BindingID)
		{
			bool result =
				m_Executor.SetOperation(
					Operation,
					BindingID);

			GC.KeepAlive(
				this);

			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool
		RemoveOperation(
			uint BindingID)
		{
			bool result =
				m_Executor.RemoveOperation(
					BindingID);

			GC.KeepAlive(
				this);

			return result;
		}

		protected void
		Dispose(
			[MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}


		// Dispose() calls Dispose(true)
		public void
		Dispose()
		{
			Dispose(
				true);

			GC.SuppressFinalize(
				this);

			GC.KeepAlive(
				this);
		}

		/// <summary>
		/// A public field, so it can be swapped at any time; each call uses whatever value it holds
		/// at that moment.
		/// </summary>
		public IPMOperationExecutor
		m_Executor;
	};

};

namespace IxroVo
{

	/// <summary>
	/// Wraps the pointer from Module1.GetOperationManagerWin_Export; Dispose only clears it, and
	/// there is no finalizer.
	/// </summary>
	public sealed partial class OperationManagerManaged : IDisposable
	{
		[Description("OperationManager wrapper for managed cpp")]
		[Category("IxroVo")]
		public OperationManagerManaged()
		{
			unsafe
			{
				m_pOperationManager_Export = Module1.GetOperationManagerWin_Export();

			}
			GC.KeepAlive(this);
		}

		unsafe void
		Dealloc()
		{
			{
				m_pOperationManager_Export = null;
			}
		}


		// Dispose() calls Dispose(true)
		public void
		Dispose()
		{
			Dispose(
				true);

			GC.SuppressFinalize(
				this);

			GC.KeepAlive(
				this);
		}

		// The bulk of the clean-up code is implemented in Dispose(bool)
		protected unsafe void
		Dispose(
			[MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				{
					m_pOperationManager_Export = null;
				}

			}
		}

		unsafe
		OperationManagerWin_Export*
		m_pOperationManager_Export;

	};
};


/// <summary>
/// Eight-byte native handle; Destroy passes its address to Module1.ReleaseExecuteEvent.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
unsafe struct
ExecuteEventHandle
{
	long
	storage;

	[SpecialName]
	public static void
	Destroy(ExecuteEventHandle* handle)
	{
		Module1.ReleaseExecuteEvent(handle);
	}
};


/// <summary>
/// Destroy passes its address to Module1.ReleaseReturnEvent.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
unsafe struct
ReturnEventHandle
{
	long
	storage;

	[SpecialName]
	public static void
	Destroy(ReturnEventHandle* handle)
	{
		Module1.ReleaseReturnEvent(handle);
	}
};


/// <summary>
/// Destroy passes its address to Module1.ReleaseExecRequest.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
unsafe struct
ExecRequestHandle
{
	long
	storage;

	[SpecialName]
	public static void
	Destroy(ExecRequestHandle* handle)
	{
		Module1.ReleaseExecRequest(handle);
	}
};


/// <summary>
/// Destroy passes its address to Module1.ReleaseOperationExecutor.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
unsafe struct
OperationExecutorHandle
{
	long
	storage;

	[SpecialName]
	public static void
	Destroy(OperationExecutorHandle* handle)
	{
		Module1.ReleaseOperationExecutor(handle);
	}
};

namespace IxroVo
{
	/// <summary>
	/// Relays task-state dictionaries with the same delegate pattern as NotificationManaged. A null
	/// _d leaves no handler, and Dispose leaves subscribers attached.
	/// </summary>
	public sealed class TaskStateManaged : IDisposable
	{
		public TaskStateManaged(TaskStateHandler _d)
		{
			ListenerEvent += _d;
		}

		void
		Destroy()
		{
		}

		public event TaskStateHandler
		ListenerEvent
		{
			add
			{
				this.OnListenerEvent = (TaskStateHandler)(
					Delegate.Combine(
						this.OnListenerEvent,
						value));

				GC.KeepAlive(
					this);
			}

			remove
			{
				this.OnListenerEvent = (TaskStateHandler)(
					Delegate.Remove(
						this.OnListenerEvent,
						value));

				GC.KeepAlive(
					this);
			}

		}

		/// <summary>
		/// The local copy keeps the null check and the call on one delegate instance, even if the
		/// list changes in between.
		/// </summary>
		[SpecialName]
		public void raise_ListenerEvent(Dictionary<string, object> p)
		{
			TaskStateHandler h = OnListenerEvent;

			if (!(h == null))
				h(p);

			GC.KeepAlive(
				this);
		}


		// Dispose() calls Dispose(true)
		public void
		Dispose()
		{
			Dispose(
				true);

			GC.SuppressFinalize(
				this);

			GC.KeepAlive(
				this);
		}

		protected void
		Dispose(
			[MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		protected TaskStateHandler OnListenerEvent;
	};
};
