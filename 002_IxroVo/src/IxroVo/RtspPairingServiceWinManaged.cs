/*
 * Wraps a native RTSP pairing service pointer and forwards stop and USB lifecycle calls to Module1
 * functions. Every forwarding method checks the pointer for null first, so with no pointer the
 * calls do nothing and USBInit returns false. ReleaseService, and Dispose(true) through decon,
 * release the service through Module1 and clear the field. After that, every later call becomes a
 * no-op.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace IxroVo
{
	#region RtspPairingServiceWinManaged
	public sealed class RtspPairingServiceWinManaged : IDisposable
	{
		#region Construction/Destruction
		[Description("RtspPairingService wrapper for managed cpp")]
		[Category("IxroVo")]
		public RtspPairingServiceWinManaged()
		{
		}
		unsafe private void decon()
		{
			if (m_pRtspPairingServiceWin_Export != null)
				Module1.ReleaseRtspPairingService_Export(m_pRtspPairingServiceWin_Export);
			// Clearing the field after the release means a second ReleaseService or Dispose skips
			// the native call.
			m_pRtspPairingServiceWin_Export = null;
		}
		#endregion

		#region Method
		unsafe public void ReleaseService()
		{
			if(m_pRtspPairingServiceWin_Export != null)
				Module1.ReleaseRtspPairingService_Export(m_pRtspPairingServiceWin_Export);
			m_pRtspPairingServiceWin_Export = null;
		}
		unsafe public void StopService()
		{
			if (m_pRtspPairingServiceWin_Export != null)
				Module1.StopRtspPairingService_Export(m_pRtspPairingServiceWin_Export);
			// Keeps this instance reachable until the native call has returned.
			GC.KeepAlive(this);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public bool USBInit()
		{
			bool ret = false;
			if (m_pRtspPairingServiceWin_Export != null)
				ret = Module1.USBInitRtspPairingService_Export(m_pRtspPairingServiceWin_Export);
			GC.KeepAlive(this);
			return ret;
		}
		unsafe public void USBRelease()
		{
			if (m_pRtspPairingServiceWin_Export != null)
				Module1.USBReleaseRtspPairingService_Export(m_pRtspPairingServiceWin_Export);
			GC.KeepAlive(this);
		}
		unsafe public void USBStop()
		{
			if (m_pRtspPairingServiceWin_Export != null)
				Module1.USBStopRtspPairingService_Export(m_pRtspPairingServiceWin_Export);
			GC.KeepAlive(this);
		}
		#endregion
		#region IDisposable Members
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
				decon();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion

		#region Private member
		unsafe private RtspPairingServiceWin_Export* m_pRtspPairingServiceWin_Export;
		#endregion
	}
	#endregion
}
