using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxroVo
{
	#region BelongingsManagerManaged
	/// <summary>
	/// The player's receiver ("belongings") manager: scans and probes the receivers the engine can reach.
	/// PMPlayerManaged hands it out; it does not own the native object.
	/// </summary>
	public sealed partial class BelongingsManagerManaged : IDisposable
	{
		#region Construction/Destroy
		[Description("BelongingsManager wrapper for managed cpp")]
		[Category("IxroVo")]
		unsafe public BelongingsManagerManaged(BelongingsManagerWin_Export* pExport)
		{
			m_pBelongingsManager_Export = pExport;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Reports each receiver through PM_Notification_Belongings_Scan_Status ("Status" 0, then 1
		/// with each receiver, then 2).
		/// </summary>
		unsafe public void StartScanBelongings()
		{
			Module1.StartScanBelongings(m_pBelongingsManager_Export);
			GC.KeepAlive(this);
		}
		unsafe public void StopScanBelongings()
		{
			Module1.StopScanBelongings(m_pBelongingsManager_Export);
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Probes the domain that LoginDomain reported ("Status" 3, then 4 with each receiver, then 5);
		/// false for a handle that is no logged-in domain.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public bool StartProbeDomain(IntPtr DomainHandle)
		{
			bool result = Module1.StartProbeDomain(m_pBelongingsManager_Export, DomainHandle);
			GC.KeepAlive(this);
			return result;
		}
		unsafe public void StopProbeDomain(IntPtr DomainHandle)
		{
			Module1.StopProbeDomain(m_pBelongingsManager_Export, DomainHandle);
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Fills the record from the receiver at its m_Address and m_Port; false when there is none.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public bool ProbeBelonging(BelongingsRecordManaged Record)
		{
			bool result = Module1.ProbeBelonging(m_pBelongingsManager_Export, Record);
			GC.KeepAlive(this);
			return result;
		}
		#endregion

		#region IDisposable Members
		unsafe protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			m_pBelongingsManager_Export = null;
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion

		#region Private Member
		unsafe private BelongingsManagerWin_Export* m_pBelongingsManager_Export;
		#endregion
	}
	#endregion

	#region CommandManagerManaged
	/// <summary>
	/// The player's command manager. PMPlayerManaged hands it out; it does not own the native object.
	/// </summary>
	public sealed partial class CommandManagerManaged : IDisposable
	{
		#region Construction/Destroy
		[Description("CommandManager wrapper for managed cpp")]
		[Category("IxroVo")]
		unsafe public CommandManagerManaged(CommandManagerWin_Export* pExport)
		{
			m_pCommandManager_Export = pExport;
		}
		#endregion

		#region IDisposable Members
		unsafe protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			m_pCommandManager_Export = null;
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
		#endregion

		#region Private Member
		unsafe private CommandManagerWin_Export* m_pCommandManager_Export;
		#endregion
	}
	#endregion
}
