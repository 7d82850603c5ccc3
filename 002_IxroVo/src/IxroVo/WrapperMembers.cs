using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace IxroVo
{
	#region PMPlayerManaged
	public sealed partial class PMPlayerManaged
	{
		#region Public Methods
		unsafe public void Init()
		{
			Module1.InitPlayer(m_pPMPlayer);
			GC.KeepAlive(this);
		}
		unsafe public BelongingsManagerManaged GetBelongingsManager()
		{
			if (m_pBelongingsManager == null)
				m_pBelongingsManager = new BelongingsManagerManaged(Module1.GetBelongingsManager(m_pPMPlayer));
			GC.KeepAlive(this);
			return m_pBelongingsManager;
		}
		unsafe public CommandManagerManaged GetCommandManager()
		{
			if (m_pCommandManager == null)
				m_pCommandManager = new CommandManagerManaged(Module1.GetCommandManager(m_pPMPlayer));
			GC.KeepAlive(this);
			return m_pCommandManager;
		}
		/// <summary>
		/// Logs in to a live domain; its state comes through the notification NotificationName
		/// ("STATE", a PMDomainStatus, and on CONNECTED "DOMAINHANDLE", an IntPtr).
		/// </summary>
		unsafe public void LoginDomain(string DomainName, string UserName, string Password, string NotificationName)
		{
			Module1.LoginDomain(m_pPMPlayer, DomainName, UserName, Password, NotificationName);
			GC.KeepAlive(this);
		}
		unsafe public void SetHostName(string HostName)
		{
			Module1.SetHostName(m_pPMPlayer, HostName);
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Connects to the receiver at the record's m_Address and m_Port with its m_Password; on
		/// PMP_RCODE_OK, PBC is the new connection.
		/// </summary>
		unsafe public PMPlayerError Connect(BelongingsRecordManaged Record, string ServiceName, ref PMPBCManaged PBC)
		{
			PMPBCWin_Export* pPBC = null;
			PMPlayerError error = Module1.Connect(m_pPMPlayer, Record, ServiceName, &pPBC);
			if (error == Sys_PMErrCode.PMP_RCODE_OK)
				PBC = new PMPBCManaged(pPBC);
			GC.KeepAlive(this);
			return error;
		}
		/// <summary>
		/// The connection's GUI delegate then gets OnPBCStatusChanged(handle, 1004) from an engine thread.
		/// </summary>
		unsafe public void Disconnect(PMPBCManaged PBC)
		{
			Module1.Disconnect(m_pPMPlayer, PBC.GetPBCExport());
			PBC.Dispose();
			GC.KeepAlive(this);
		}
		#endregion
	}
	#endregion

	#region NotificationManagerManaged
	public sealed partial class NotificationManagerManaged
	{
		#region Public Methods
		public static NotificationManagerManaged defaultNotificationManager()
		{
			if (g_Manager == null)
				g_Manager = new NotificationManagerManaged();
			return g_Manager;
		}
		/// <summary>
		/// Hands Data to every listener of Name in this process, on the calling thread.
		/// </summary>
		unsafe public void PostNotification(string Name, Dictionary<string, object> Data)
		{
			Module1.PostNotification(m_pNotificationManager_Export, Name, Data);
			GC.KeepAlive(this);
		}
		unsafe public object AddNotification(string Name, NotificationHandler Handler)
		{
			object handle = Module1.AddNotificationListener(m_pNotificationManager_Export, Name, new NotificationManaged(Handler));
			GC.KeepAlive(this);
			return handle;
		}
		#endregion

		#region Private Member
		static private NotificationManagerManaged g_Manager = null;
		#endregion
	}
	#endregion

	#region OperationManagerManaged
	public sealed partial class OperationManagerManaged
	{
		#region Public Methods
		public static OperationManagerManaged defaultOperationManager()
		{
			if (g_Manager == null)
				g_Manager = new OperationManagerManaged();
			return g_Manager;
		}
		/// <summary>
		/// The engine hands each operation meant for the executor ExecutorName to Handler.
		/// </summary>
		unsafe public void RegisterExecutor(string ExecutorName, ExecRequestHandler Handler)
		{
			Module1.RegisterExecutor(m_pOperationManager_Export, ExecutorName, new ExecRequestManaged(Handler));
			GC.KeepAlive(this);
		}
		#endregion

		#region Private Member
		static private OperationManagerManaged g_Manager = null;
		#endregion
	}
	#endregion

	#region OperationManaged
	public sealed partial class OperationManaged
	{
		#region Public Methods
		/// <summary>
		/// True when the operation runs on an executor of its own, not on the one it was handed to.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public bool DoesExecutorDef()
		{
			bool result = Module1.DoesExecutorDef(m_pOperationExport);
			GC.KeepAlive(this);
			return result;
		}
		unsafe public void ExecOperation()
		{
			Module1.ExecOperation(m_pOperationExport);
			GC.KeepAlive(this);
		}
		#endregion
	}
	#endregion

	#region VirtualUVCDeviceControllerWinManaged
	public sealed partial class VirtualUVCDeviceControllerWinManaged
	{
		#region Public Methods
		public static VirtualUVCDeviceControllerWinManaged defaultVirtualUVCDeviceController()
		{
			if (g_Controller == null)
				g_Controller = new VirtualUVCDeviceControllerWinManaged();
			return g_Controller;
		}
		unsafe public void DeviceInit(uint AppID)
		{
			Module1.DeviceInit(m_pVirtualUVCDeviceControllerWin_Export, AppID);
			GC.KeepAlive(this);
		}
		unsafe public void DeviceFree()
		{
			Module1.DeviceFree(m_pVirtualUVCDeviceControllerWin_Export);
			GC.KeepAlive(this);
		}
		#endregion

		#region Private Member
		static private VirtualUVCDeviceControllerWinManaged g_Controller = null;
		#endregion
	}
	#endregion

	#region WrapperUtil
	public static class WrapperUtil
	{
		/// <summary>
		/// Writes Message at Level to the engine's log (the file the PM_Player_Config_LogFile
		/// notification names).
		/// </summary>
		unsafe public static void OutputLog(int Level, string Message)
		{
			IntPtr pMessage = Marshal.StringToCoTaskMemUTF8(Message);
			try
			{
				Module1.OutputLogMessage(Level, (sbyte*)pMessage);
			}
			finally
			{
				Marshal.FreeCoTaskMem(pMessage);
			}
		}
	}
	#endregion
}
