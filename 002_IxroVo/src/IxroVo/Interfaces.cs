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

	#region IPMPBCGUIDelegate
	/// <summary>
	/// The GUI side of a playback controller (PMPBCManaged.SetGUIDelegate): the engine asks it before a
	/// feature starts and tells it of feature and connection states (1002 started, 1004 stopped).
	/// </summary>
	public interface IPMPBCGUIDelegate
	{
		bool CanFeatureStart(string FeatureName);
		void BeforeFeatureStart(string FeatureName, object FeatureHandle);
		void OnFeatureStatusChanged(string FeatureName, object FeatureHandle, int State, Dictionary<string, object> Info);
		void OnPBCStatusChanged(object PBCHandle, int State, Dictionary<string, object> Info);
	}
	#endregion
}
