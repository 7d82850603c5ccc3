/*
 * STAND-IN for the native engine (the C++ half of IxroVo), not the product's code.
 * Connections (playback controllers) to the receivers of Module1.Player.cs. Connect checks the
 * password against the receiver's PIN. GetProperty answers IsAdminExist, IsRxControlBackChannel and
 * IsConferenceControlDisable, and the CheckAdminExist command AdminExist, from the receiver connected
 * to. GetJoinerList answers, with no "ErrorCode", the one joiner connected: the sender, by the
 * record's m_OwnerID. Commands, peer commands and jobs are answered from an engine
 * thread with "ErrorCode" 0 and the "UserData" handed in; the receivers send no commands of their
 * own. A NS_CMD_Transfer job starts the feature its "FeatureID" names (the GUI delegate's
 * CanFeatureStart, BeforeFeatureStart, then OnFeatureStatusChanged 1002); PM_PBC_CMD_StopFeature
 * or Disconnect stops it (1004). Disconnect then reports OnPBCStatusChanged(handle, 1004).
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using IxroVo;

internal unsafe partial class Module1
{
	#region Connections
	sealed class PBC
	{
		public Receiver Receiver;
		public string OwnerID;
		public IPMPBCGUIDelegate GUIDelegate;
		public readonly ConcurrentDictionary<object, (string Command, CommandHandler Handler)> CommandHandlers = new();
		public readonly ConcurrentDictionary<string, object> Features = new();
		public readonly ConcurrentBag<nint> Bridges = new();
	}

	static readonly ConcurrentDictionary<nint, PBC> s_PBCs = new();

	static PBC PBCOf(PMPBCWin_Export* p)
	{
		return s_PBCs.TryGetValue((nint)p, out PBC pbc) ? pbc : null;
	}

	internal static PMPlayerError Connect(PMPlayerWin_Export* p, BelongingsRecordManaged record, string service, PMPBCWin_Export** pbc)
	{
		Receiver r = FindReceiver(record.m_Address, record.m_Port);
		if (r == null)
			return Sys_PMErrCode.PMPLAYER_BelongingsNotFound;
		if (!string.IsNullOrEmpty(r.Pin) && r.Pin != record.m_Password)
			return Sys_PMErrCode.PMPLAYER_BelongingsWrongPassword;
		*pbc = New<PMPBCWin_Export>();
		s_PBCs[(nint)(*pbc)] = new PBC { Receiver = r, OwnerID = record.m_OwnerID };
		return Sys_PMErrCode.PMP_RCODE_OK;
	}

	internal static void Disconnect(PMPlayerWin_Export* p, PMPBCWin_Export* pbc)
	{
		nint handle = (nint)pbc;
		if (!s_PBCs.TryRemove(handle, out PBC state))
			return;
		ThreadPool.QueueUserWorkItem(_ =>
		{
			foreach (string feature in state.Features.Keys)
				StopFeature(state, feature);
			state.GUIDelegate?.OnPBCStatusChanged((IntPtr)handle, 1004, new Dictionary<string, object>());
			foreach (nint bridge in state.Bridges)
				NativeMemory.Free((void*)bridge);
			NativeMemory.Free((void*)handle);
		});
	}

	internal static void SetPbcGuiDelegate(PMPBCWin_Export* p, IPMPBCGUIDelegate gui)
	{
		PBC pbc = PBCOf(p);
		if (pbc != null)
			pbc.GUIDelegate = gui;
	}

	// The receiver's own flags from the receivers file (false when the file leaves them out).
	internal static bool GetPbcProperty(PMPBCWin_Export* p, string name, ref object value)
	{
		Receiver r = PBCOf(p)?.Receiver;
		object found = name switch
		{
			"IsAdminExist" => r?.IsAdminExist,
			"IsRxControlBackChannel" => r?.IsRxControlBackChannel,
			"IsConferenceControlDisable" => r?.IsConferenceControlDisable,
			_ => null,
		};
		if (found == null)
			return false;
		value = found;
		return true;
	}

	internal static object AddPbcCommandHandler(PMPBCWin_Export* p, string command, CommandHandler handler)
	{
		PBC pbc = PBCOf(p);
		if (pbc == null)
			return null;
		object handle = new object();
		pbc.CommandHandlers[handle] = (command, handler);
		return handle;
	}

	internal static void RemovePbcCommandHandler(PMPBCWin_Export* p, string command, object handle)
	{
		PBCOf(p)?.CommandHandlers.TryRemove(handle, out _);
	}

	internal static PMGUIBridgeWin_Export* BindPbcFeature(PMPBCWin_Export* p, string feature)
	{
		PBC pbc = PBCOf(p);
		if (pbc == null)
			return null;
		PMGUIBridgeWin_Export* bridge = New<PMGUIBridgeWin_Export>();
		pbc.Bridges.Add((nint)bridge);
		return bridge;
	}
	#endregion

	#region Commands and jobs
	static Dictionary<string, object> Answer(object userData)
	{
		Dictionary<string, object> answer = new() { ["ErrorCode"] = 0 };
		if (userData != null)
			answer["UserData"] = userData;
		return answer;
	}

	static string FeatureName(Dictionary<string, object> args)
	{
		return args != null && args.TryGetValue("FeatureID", out object id) ? Convert.ToString(id) : "";
	}

	internal static bool PbcCommand(PMPBCWin_Export* p, string command, Dictionary<string, object> args, PBCReturnHandler handler)
	{
		PBC pbc = PBCOf(p);
		if (pbc == null)
			return false;
		string feature = FeatureName(args);
		ThreadPool.QueueUserWorkItem(_ =>
		{
			if (command == "PM_PBC_CMD_StopFeature")
				StopFeature(pbc, feature);
			handler?.Invoke(Answer(null), new Dictionary<string, object>());
		});
		return true;
	}

	internal static bool IssuePbcCommand2Peer(PMPBCWin_Export* p, string command, Dictionary<string, object> args, PBCReturnHandler handler, uint exchangeID, object userData)
	{
		PBC pbc = PBCOf(p);
		if (pbc == null)
			return false;
		ThreadPool.QueueUserWorkItem(_ =>
		{
			Dictionary<string, object> answer = Answer(userData);
			if (command == "CheckAdminExist")
				answer["AdminExist"] = pbc.Receiver.IsAdminExist;
			if (command == "GetJoinerList")
			{
				answer.Remove("ErrorCode");
				answer["0"] = pbc.OwnerID ?? "";
			}
			handler?.Invoke(answer, new Dictionary<string, object>());
		});
		return true;
	}

	internal static PMJobWin_Export* IssuePbcJob2Peer(PMPBCWin_Export* p, string job, Dictionary<string, object> args, JobEventHandler handler)
	{
		PBC pbc = PBCOf(p);
		if (pbc == null)
			return null;
		string feature = FeatureName(args);
		ThreadPool.QueueUserWorkItem(_ =>
		{
			handler?.Invoke(Answer(null), new Dictionary<string, object>());
			if (job == "NS_CMD_Transfer")
				StartFeature(pbc, feature);
		});
		return New<PMJobWin_Export>();
	}

	static void StartFeature(PBC pbc, string feature)
	{
		IPMPBCGUIDelegate gui = pbc.GUIDelegate;
		if (feature == "" || gui == null || !gui.CanFeatureStart(feature))
			return;
		object handle = NextHandle();
		pbc.Features[feature] = handle;
		gui.BeforeFeatureStart(feature, handle);
		gui.OnFeatureStatusChanged(feature, handle, 1002, new Dictionary<string, object>());
	}

	static void StopFeature(PBC pbc, string feature)
	{
		if (pbc.Features.TryRemove(feature, out object handle))
			pbc.GUIDelegate?.OnFeatureStatusChanged(feature, handle, 1004, new Dictionary<string, object>());
	}
	#endregion
}
