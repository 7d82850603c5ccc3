/*
 * Delivers notification dictionaries to subscribed handlers and holds a native virtual UVC device
 * controller pointer. VirtualUVCNotificationManaged subscribes the handler passed to its
 * constructor. The ListenerEvent accessors combine or remove delegates on the OnListenerEvent
 * field, and raise_ListenerEvent calls every subscribed handler with the same dictionary.
 * VirtualUVCDeviceControllerWinManaged fetches its pointer from Module1 when it is constructed,
 * and Dispose(true) only clears that pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Collections.Generic;

namespace IxroVo
{
	#region VirtualUVCNotificationManaged
	public sealed class VirtualUVCNotificationManaged : IDisposable
	{
		#region Construction/Destroy
		public VirtualUVCNotificationManaged(VirtualUVCNotificationHandler d)
		{
			// A null d adds nothing, because Delegate.Combine with a null argument returns the
			// other delegate.
			ListenerEvent += d;
		}
		private void decon()
		{
		}
		#endregion

		#region Public Method
		public event VirtualUVCNotificationHandler ListenerEvent
		{
			add
			{
				OnListenerEvent = (VirtualUVCNotificationHandler)Delegate.Combine(OnListenerEvent, value);
				GC.KeepAlive(this);
			}
			remove
			{
				// Delegate.Remove drops the last matching entry, and removing a handler that was
				// never added leaves the list unchanged.
				OnListenerEvent = (VirtualUVCNotificationHandler)Delegate.Remove(OnListenerEvent, value);
				GC.KeepAlive(this);
			}
		}
		[SpecialName]
		public void raise_ListenerEvent(System.Collections.Generic.Dictionary<string, object> p)
		{
			// Copying the field first means a subscription change made during the call doesn't
			// alter the list being invoked. With no subscribers, the raise is a no-op.
			VirtualUVCNotificationHandler eventDel = OnListenerEvent;
			if (eventDel != null)
			{
				eventDel(p);
			}
			GC.KeepAlive(this);
		}
		#endregion

		#region IDisposable Members
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion

		#region Private Member
		protected unsafe VirtualUVCNotificationHandler OnListenerEvent;
		#endregion
	}
	#endregion

	#region VirtualUVCDeviceControllerWinManaged
	public sealed partial class VirtualUVCDeviceControllerWinManaged : IDisposable
	{
		#region Construction/Destroy
		[Category("IxroVo")]
		[Description("VirtualUVCDeviceController wrapper for managed cpp")]
		public unsafe VirtualUVCDeviceControllerWinManaged()
		{
			m_pVirtualUVCDeviceControllerWin_Export = Module1.GetVirtualUVCDeviceControllerWin_Export();
			GC.KeepAlive(this);
		}

		unsafe private void decon()
		{
			m_pVirtualUVCDeviceControllerWin_Export = null;
		}
		#endregion

		#region Protected Member
		unsafe protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				m_pVirtualUVCDeviceControllerWin_Export = null;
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
		unsafe private VirtualUVCDeviceControllerWin_Export* m_pVirtualUVCDeviceControllerWin_Export;
		#endregion
	}
#endregion
}
