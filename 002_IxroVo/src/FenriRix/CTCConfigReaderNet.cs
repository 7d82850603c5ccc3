/*
 * Wraps a native config-reader export pointer in a disposable managed object. CreateInstance asks
 * Module1 for the pointer and returns null when none comes back; otherwise the constructor stores
 * it. Dealloc, reached from Dispose, finalize and decon, passes the pointer to Module1.delete and
 * then nulls the field.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace FenriRix
{
	#region CTCConfigReaderNet
	public sealed class CTCConfigReaderNet : IDisposable
	{
		#region Construction/Destroy
		unsafe public CTCConfigReaderNet(CTCConfigReaderWin_Export* pExport)
		{
			m_pConfigReaderExport = pExport;
		}
		private void decon()
		{
			Dealloc();
		}
		unsafe public void Dealloc()
		{
			CTCConfigReaderWin_Export* pExport = m_pConfigReaderExport;
			if (pExport != null)
			{
				Module1.delete((void*)pExport, 8ul);
				// Because the field is cleared here, a repeated Dealloc call (for example Dispose
				// after finalize) skips the delete.
				m_pConfigReaderExport = null;
			}
		}
		unsafe public static CTCConfigReaderNet CreateInstance()
		{
			CTCConfigReaderWin_Export* pExport = Module1.CreateConfigReader_Export();
			if (pExport == null)
				return null;
			return new CTCConfigReaderNet(pExport);
		}
		#endregion

		#region IDisposable Members
		private void finalize()
		{
			Dealloc();
		}
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
				Dealloc();
			else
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
		unsafe CTCConfigReaderWin_Export* m_pConfigReaderExport;
		#endregion
	}
	#endregion
}
