/*
 * Two disposable wrappers: the first keeps a multicast delegate that callers subscribe to and fire
 * with an old and a new value, and the second takes a native pointer from Module1 when built.
 * Disposing either one only clears references.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Collections.Generic;

namespace IxroVo
{
	#region PropertyEventManaged
	public sealed class PropertyEventManaged : IDisposable
	{
		#region Construction/Destroy
		public PropertyEventManaged(PropertyEventHandler d)
		{
			ListenerEvent += d;
		}
		private void decon()
		{
		}
		#endregion

		#region Public Method
		public event PropertyEventHandler ListenerEvent
		{
			add
			{
				// Combine appends the handler, so adding the same one twice makes it run twice,
				// and Remove drops only its last occurrence.
				OnListenerEvent = (PropertyEventHandler)Delegate.Combine(OnListenerEvent, value);
				GC.KeepAlive(this);
			}
			remove
			{
				OnListenerEvent = (PropertyEventHandler)Delegate.Remove(OnListenerEvent, value);
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		public void raise_ListenerEvent(object oldValue, object newValue)
		{
			// The local copy keeps a concurrent remove from nulling the field between the check
			// and the call.
			PropertyEventHandler eventDel = OnListenerEvent;
			if (eventDel != null)
			{
				// Handlers run in subscription order, each getting the same pair of values.
				eventDel(oldValue, newValue);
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
		protected unsafe PropertyEventHandler OnListenerEvent;
		#endregion
	}
	#endregion
	
	#region PropertyManagerManaged
	public sealed class PropertyManagerManaged : IDisposable
	{
		#region Construction/Destroy
		[Description("NotificationManager wrapper for managed cpp")]
		[Category("IxroVo")]
		public unsafe PropertyManagerManaged()
		{
			m_pPropertyManager_Export = Module1.GetPropertyManagerWin_Export();
			GC.KeepAlive(this);
		}

		unsafe private void decon()
		{
			m_pPropertyManager_Export = null;
		}
		#endregion
		
		#region Protected Member
		unsafe protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// When disposing is false the pointer stays set.
			if (disposing)
			{
				m_pPropertyManager_Export = null;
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
		/// <summary>
		/// This field is only ever assigned or set to null here and is never dereferenced or freed.
		/// </summary>
		unsafe private PropertyManagerWin_Export* m_pPropertyManager_Export;
		#endregion
	}
	#endregion
}
