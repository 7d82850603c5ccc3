using System;
using System.Collections.Generic;

namespace IxroVo
{
	#region IInformWall
	/// <summary>
	/// The wall (window) that shows the inform views; IInformWallManaged forwards the engine's calls to it.
	/// </summary>
	public interface IInformWall
	{
		IntPtr GetWallWindowHandle();
		void LayoutDidChanged(int type);
		void ViewAcquired(NSInformViewInformManaged viewInform);
		void ViewRelease(NSInformViewInformManaged viewInform);
		void ViewAppearanceChanged(NSInformViewInformManaged viewInform);
		NSRectManaged GetWallRect();
		void SetCallback(NSInformWallCallbackManaged callback);
	}
	#endregion

	#region IPMOperationExecutor
	/// <summary>
	/// Runs the operations registered under its name; PMOperationExecutorManaged forwards the engine's calls to it.
	/// </summary>
	public interface IPMOperationExecutor
	{
		bool ExecOperation(OperationManaged Operation, bool bWait);
		bool ExecSelfOperation(string OperationName, Dictionary<string, object> InData, Dictionary<string, object> OutData);
		bool SetOperation(OperationManaged Operation, uint BindingID);
		bool RemoveOperation(uint BindingID);
	}
	#endregion
}
