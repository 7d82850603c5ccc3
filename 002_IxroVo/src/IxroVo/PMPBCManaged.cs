using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxroVo
{
	#region PMPBCManaged
	/// <summary>
	/// A playback controller: one connection to a receiver, from PMPlayerManaged.Connect. The engine
	/// owns the native object and frees it at PMPlayerManaged.Disconnect, which disposes this wrapper.
	/// Answers come to the handlers on an engine thread.
	/// </summary>
	public sealed class PMPBCManaged : IDisposable
	{
		#region Construction/Destroy
		[Description("PMPBC wrapper for managed cpp")]
		[Category("IxroVo")]
		unsafe public PMPBCManaged(PMPBCWin_Export* pExport)
		{
			m_pPBC_Export = pExport;
		}
		unsafe public PMPBCWin_Export* GetPBCExport()
		{
			return m_pPBC_Export;
		}
		#endregion

		#region Public Methods
		unsafe public void SetGUIDelegate(IPMPBCGUIDelegate GUIDelegate)
		{
			Module1.SetPbcGuiDelegate(m_pPBC_Export, GUIDelegate);
			GC.KeepAlive(this);
		}
		/// <summary>
		/// The handle the engine passes to IPMPBCGUIDelegate.OnPBCStatusChanged for this connection.
		/// </summary>
		unsafe public object GetHandle()
		{
			GC.KeepAlive(this);
			return (IntPtr)m_pPBC_Export;
		}
		/// <summary>
		/// Leaves Value as it is when the connection has no such property.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public bool GetProperty(string Name, ref object Value)
		{
			bool result = Module1.GetPbcProperty(m_pPBC_Export, Name, ref Value);
			GC.KeepAlive(this);
			return result;
		}
		unsafe public object AddCommandHandler(string Command, CommandHandler Handler)
		{
			object handle = Module1.AddPbcCommandHandler(m_pPBC_Export, Command, Handler);
			GC.KeepAlive(this);
			return handle;
		}
		unsafe public void RemoveCommandHandler(string Command, object Handle)
		{
			Module1.RemovePbcCommandHandler(m_pPBC_Export, Command, Handle);
			GC.KeepAlive(this);
		}
		/// <summary>
		/// A command to this playback controller; false when it is no longer connected.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public bool Command(string Command, Dictionary<string, object> Argument, PBCReturnHandler Handler)
		{
			bool result = Module1.PbcCommand(m_pPBC_Export, Command, Argument, Handler);
			GC.KeepAlive(this);
			return result;
		}
		/// <summary>
		/// A command to the receiver; its answer holds "ErrorCode" and, when given, "UserData".
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IssueCommand2Peer(string Command, Dictionary<string, object> Argument, PBCReturnHandler Handler, uint ExchangeID)
		{
			return IssueCommand2Peer(Command, Argument, Handler, ExchangeID, null);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public bool IssueCommand2Peer(string Command, Dictionary<string, object> Argument, PBCReturnHandler Handler, uint ExchangeID, object UserData)
		{
			bool result = Module1.IssuePbcCommand2Peer(m_pPBC_Export, Command, Argument, Handler, ExchangeID, UserData);
			GC.KeepAlive(this);
			return result;
		}
		/// <summary>
		/// A job for the receiver; null when it cannot be issued.
		/// </summary>
		unsafe public PMJobManaged IssueJob2Peer(string JobName, Dictionary<string, object> Argument, JobEventHandler Handler)
		{
			PMJobWin_Export* pJob = Module1.IssuePbcJob2Peer(m_pPBC_Export, JobName, Argument, Handler);
			GC.KeepAlive(this);
			return pJob == null ? null : new PMJobManaged(pJob);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public bool BindFeature(string FeatureName, PMGUIBridgeManaged Feature)
		{
			bool result = Feature.Init(Module1.BindPbcFeature(m_pPBC_Export, FeatureName));
			GC.KeepAlive(this);
			return result;
		}
		#endregion

		#region IDisposable Members
		unsafe private void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			m_pPBC_Export = null;
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion

		#region Private Member
		unsafe private PMPBCWin_Export* m_pPBC_Export;
		#endregion
	}
	#endregion

	#region PMJobManaged
	/// <summary>
	/// A job issued to a receiver (PMPBCManaged.IssueJob2Peer). It owns its native job.
	/// </summary>
	public sealed class PMJobManaged : IDisposable
	{
		#region Construction/Destroy
		[Description("PMJob wrapper for managed cpp")]
		[Category("IxroVo")]
		unsafe public PMJobManaged(PMJobWin_Export* pExport)
		{
			m_pJob_Export = pExport;
		}
		~PMJobManaged()
		{
			Dispose(false);
		}
		unsafe private void Dealloc()
		{
			if (m_pJob_Export != null)
				Module1.delete((void*)m_pJob_Export, 8ul);
			m_pJob_Export = null;
		}
		#endregion

		#region IDisposable Members
		private void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			Dealloc();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion

		#region Private Member
		unsafe private PMJobWin_Export* m_pJob_Export;
		#endregion
	}
	#endregion
}
