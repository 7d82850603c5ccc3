using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxroVo
{
	#region PMGUIBridgeManaged
	/// <summary>
	/// Base of the feature bridges (PMDocumentShareManaged): holds the native bridge a playback
	/// controller binds the feature to. Init takes the native pointer once the engine hands it out.
	/// </summary>
	public class PMGUIBridgeManaged : IDisposable
	{
		#region Construction/Destruction
		[Category("IxroVo")]
		[Description("PMGUIBridge wrapper for managed cpp")]
		unsafe public PMGUIBridgeManaged(PMGUIBridgeWin_Export* pExport)
		{
			m_pBridgeExport = pExport;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public virtual bool Init(PMGUIBridgeWin_Export* pExport)
		{
			m_pBridgeExport = pExport;
			GC.KeepAlive(this);
			return pExport != null;
		}
		#endregion

		#region IDisposable Members
		unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			m_pBridgeExport = null;
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion

		#region Private Member
		unsafe private PMGUIBridgeWin_Export* m_pBridgeExport;
		#endregion
	}
	#endregion
}
