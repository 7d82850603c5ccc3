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
