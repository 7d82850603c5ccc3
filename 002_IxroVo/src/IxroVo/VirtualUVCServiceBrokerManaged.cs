/*
 * Holds a native virtual UVC service broker pointer, obtained from Module1 when the object is
 * constructed. Dispose(true) and decon only set the field to null, with no native release call.
 * Dispose also suppresses finalization, and Dispose(false) leaves the field unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace IxroVo
{
	#region VirtualUVCServiceBrokerManaged
	public sealed class VirtualUVCServiceBrokerManaged : IDisposable
	{
		#region Construction/Destroy
		[Description("VirtualUVCServiceBroker wrapper for managed cpp")]
		[Category("IxroVo")]
		public unsafe VirtualUVCServiceBrokerManaged()
		{
			m_pVirtualUVCServiceBrokerWin_Export = Module1.GetVirtualUVCServiceBroker_Export();
			GC.KeepAlive(this);
		}

		unsafe private void decon()
		{
			m_pVirtualUVCServiceBrokerWin_Export = null;
		}
		#endregion

		#region Protected Member
		unsafe protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// A second Dispose just reassigns null, so repeated disposal has no further
				// effect.
				m_pVirtualUVCServiceBrokerWin_Export = null;
			}
		}
		#endregion

		#region Public Methods [IDisposable Members]
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion

		#region Private Member
		unsafe private VirtualUVCServiceBrokerWin_Export* m_pVirtualUVCServiceBrokerWin_Export;
		#endregion
	}
	#endregion
}
