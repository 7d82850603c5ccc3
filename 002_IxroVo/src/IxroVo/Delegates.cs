using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace IxroVo
{
	#region Delegates
	// The callbacks the native engine raises through the relay classes (NotificationManaged,
	// PropertyEventManaged, ExecuteEventManaged, ...); each signature is the one its relay passes on.
	public delegate void NotificationHandler(Dictionary<string, object> p);
	public delegate void VirtualUVCNotificationHandler(Dictionary<string, object> p);
	public delegate void TaskStateHandler(Dictionary<string, object> p);
	public delegate void PropertyEventHandler(object oldValue, object newValue);
	public delegate void NSIWReturnHandler(Dictionary<string, object> InData, Dictionary<string, object> OutData);
	public delegate void OnExecuteHandler(string OperationName, Dictionary<string, object> InData, Dictionary<string, object> OutData);
	public delegate void OnReturnHandler(string OperationName, Dictionary<string, object> InData);
	public delegate void ExecRequestHandler(OperationManaged Operation, [MarshalAs(UnmanagedType.U1)] bool bWait);
	// A playback controller's answers: to a command, a peer command or a job, and a command the peer sends.
	public delegate void PBCReturnHandler(Dictionary<string, object> InData, Dictionary<string, object> OutData);
	public delegate void CommandHandler(Dictionary<string, object> InData, Dictionary<string, object> OutData);
	public delegate void JobEventHandler(Dictionary<string, object> InData, Dictionary<string, object> OutData);
	#endregion
}
