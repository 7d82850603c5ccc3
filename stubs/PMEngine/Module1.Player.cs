/*
 * STAND-IN for the native engine (the C++ half of IxroVo), not the product's code.
 * The player, its live domains and the receivers ("belongings") it can reach. The receivers are
 * read, at each scan, probe and connect, from the JSON file that the environment variable
 * PMENGINE_RECEIVERS names (none when it is unset; receivers.sample.json is an example):
 *   [{"name": string, "address": string, "port": int, "pin": string ("" = none needed),
 *     "attributes": int, "version": "major.minor.build", "mac": "00-11-22-33-44-55",
 *     "isAdminExist": bool, "isRxControlBackChannel": bool, "isConferenceControlDisable": bool}, ...]
 *   (the three booleans are optional, false when absent)
 * A scan and a domain probe report each receiver through PM_Notification_Belongings_Scan_Status
 * from an engine thread, then end. A domain login (any user) reports CONNECTING, then CONNECTED
 * with the domain's handle, through the notification the caller names.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;
using IxroVo;

internal unsafe partial class Module1
{
	#region Receivers
	sealed record Receiver(string Name, string Address, int Port, string Pin, int Attributes, string Version, string Mac,
		bool IsAdminExist = false, bool IsRxControlBackChannel = false, bool IsConferenceControlDisable = false);

	static List<Receiver> ReadReceivers()
	{
		string path = Environment.GetEnvironmentVariable("PMENGINE_RECEIVERS");
		if (string.IsNullOrEmpty(path))
			return new List<Receiver>();
		return JsonSerializer.Deserialize<List<Receiver>>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
	}

	static Receiver FindReceiver(string address, int port)
	{
		return ReadReceivers().Find(r => r.Address == address && r.Port == port);
	}

	// A receiver's MAC bytes in native memory, where a record's m_MAC points; kept for the process.
	static readonly ConcurrentDictionary<string, nint> s_MACs = new();
	static IntPtr MACBytes(string mac, out int length)
	{
		byte[] bytes = Convert.FromHexString(mac.Replace("-", "").Replace(":", ""));
		length = bytes.Length;
		return s_MACs.GetOrAdd(mac, _ =>
		{
			nint p = (nint)NativeMemory.Alloc((nuint)bytes.Length);
			Marshal.Copy(bytes, 0, p, bytes.Length);
			return p;
		});
	}

	// "major.minor.build" packed as BelongingsRecordManaged.m_Version reads it.
	static uint PackVersion(string version)
	{
		string[] parts = version.Split('.');
		uint Part(int i) => i < parts.Length ? uint.Parse(parts[i]) : 0u;
		return Part(0) << 24 | Part(1) << 16 | Part(2);
	}

	// A report with the keys and boxed types PMSystem.OnBelongingsScanReport reads. LAN receivers have
	// no UID and no WAN (XMPP) side; device type 0 and no supported features are picked.
	static Dictionary<string, object> ScanReport(Receiver r, int status, IntPtr domain)
	{
		IntPtr mac = MACBytes(r.Mac, out int macLength);
		return new Dictionary<string, object>
		{
			["Status"] = status, ["m_SupportedFeatures"] = 0u, ["m_WantedFeature"] = 0u,
			["m_Name"] = r.Name, ["m_DisplayVersionNumber"] = r.Version, ["m_Password"] = "",
			["m_Address"] = r.Address, ["m_Options"] = "", ["m_Port"] = r.Port, ["m_DeviceType"] = 0,
			["m_DiscoveringState"] = BelongingsState.BS_DISCOVERED,
			["m_CommWay"] = DiscoveryWay.Belongings_DiscoveryWay_AnyCast,
			["m_Attr"] = r.Attributes, ["m_UIDLength"] = 0, ["m_UID"] = IntPtr.Zero,
			["m_MACLength"] = macLength, ["m_MAC"] = mac,
			["jid"] = "", ["serverType"] = "", ["xmppSupport"] = false, ["xfOptions"] = 0, ["wanIP"] = 0u,
			["wanAuthPort"] = (ushort)0, ["wanAudioPort"] = (ushort)0, ["wanVideoPort"] = (ushort)0,
			["DomainHandle"] = domain, ["m_Version"] = PackVersion(r.Version),
		};
	}

	static void FillRecord(BelongingsRecordManaged record, Receiver r)
	{
		record.m_Name = r.Name;
		record.m_DisplayVersionNumber = r.Version;
		record.m_Version = PackVersion(r.Version);
		record.m_Attr = r.Attributes;
		record.m_MAC = MACBytes(r.Mac, out record.m_MACLength);
		record.m_DiscoveringState = BelongingsState.BS_DISCOVERED;
	}
	#endregion

	#region Player
	sealed class Player
	{
		public BelongingsManagerWin_Export* BelongingsManager;
		public CommandManagerWin_Export* CommandManager;
		public readonly ConcurrentDictionary<IntPtr, string> Domains = new();
		public int ScanRun, ProbeRun;
	}

	// Each player and its belongings manager, by address.
	static readonly ConcurrentDictionary<nint, Player> s_Players = new();
	static long s_NextHandle;

	static IntPtr NextHandle()
	{
		return (IntPtr)Interlocked.Increment(ref s_NextHandle);
	}

	static Player PlayerOf(void* p)
	{
		return s_Players.TryGetValue((nint)p, out Player player) ? player : null;
	}

	internal static void InitPlayer(PMPlayerWin_Export* p)
	{
		if (PlayerOf(p) != null)
			return;
		Player player = new() { BelongingsManager = New<BelongingsManagerWin_Export>(), CommandManager = New<CommandManagerWin_Export>() };
		s_Players[(nint)player.BelongingsManager] = player;
		s_Players[(nint)p] = player;
	}

	static void FreePlayer(Player player)
	{
		s_Players.TryRemove((nint)player.BelongingsManager, out _);
		NativeMemory.Free(player.BelongingsManager);
		NativeMemory.Free(player.CommandManager);
	}

	internal static BelongingsManagerWin_Export* GetBelongingsManager(PMPlayerWin_Export* p)
	{
		Player player = PlayerOf(p);
		return player == null ? null : player.BelongingsManager;
	}

	internal static CommandManagerWin_Export* GetCommandManager(PMPlayerWin_Export* p)
	{
		Player player = PlayerOf(p);
		return player == null ? null : player.CommandManager;
	}

	// Receivers here do not see the sender's host name.
	internal static void SetHostName(PMPlayerWin_Export* p, string hostName)
	{
	}

	internal static void LoginDomain(PMPlayerWin_Export* p, string domain, string user, string password, string notification)
	{
		Player player = PlayerOf(p);
		if (player == null)
			return;
		ThreadPool.QueueUserWorkItem(_ =>
		{
			Notify(notification, new Dictionary<string, object> { ["STATE"] = PMDomainStatus.P_DOMAINSTATUS_CONNECTING });
			IntPtr handle = NextHandle();
			player.Domains[handle] = domain;
			Notify(notification, new Dictionary<string, object> { ["STATE"] = PMDomainStatus.P_DOMAINSTATUS_CONNECTED, ["DOMAINHANDLE"] = handle });
		});
	}
	#endregion

	#region Discovery
	const string kScanStatus = "PM_Notification_Belongings_Scan_Status";

	// Posts "Status" first, then first + 1 with each receiver while the run is current, then first + 2.
	static void ReportReceivers(List<Receiver> receivers, int first, IntPtr domain, Func<bool> current)
	{
		ThreadPool.QueueUserWorkItem(_ =>
		{
			Notify(kScanStatus, new Dictionary<string, object> { ["Status"] = first });
			foreach (Receiver r in receivers)
				if (current())
					Notify(kScanStatus, ScanReport(r, first + 1, domain));
			Notify(kScanStatus, new Dictionary<string, object> { ["Status"] = first + 2 });
		});
	}

	internal static void StartScanBelongings(BelongingsManagerWin_Export* p)
	{
		Player player = PlayerOf(p);
		if (player == null)
			return;
		List<Receiver> receivers = ReadReceivers();
		int run = Interlocked.Increment(ref player.ScanRun);
		ReportReceivers(receivers, 0, IntPtr.Zero, () => Volatile.Read(ref player.ScanRun) == run);
	}

	internal static void StopScanBelongings(BelongingsManagerWin_Export* p)
	{
		Player player = PlayerOf(p);
		if (player != null)
			Interlocked.Increment(ref player.ScanRun);
	}

	internal static bool StartProbeDomain(BelongingsManagerWin_Export* p, IntPtr domain)
	{
		Player player = PlayerOf(p);
		if (player == null || !player.Domains.ContainsKey(domain))
			return false;
		List<Receiver> receivers = ReadReceivers();
		int run = Interlocked.Increment(ref player.ProbeRun);
		ReportReceivers(receivers, 3, domain, () => Volatile.Read(ref player.ProbeRun) == run);
		return true;
	}

	internal static void StopProbeDomain(BelongingsManagerWin_Export* p, IntPtr domain)
	{
		Player player = PlayerOf(p);
		if (player != null)
			Interlocked.Increment(ref player.ProbeRun);
	}

	internal static bool ProbeBelonging(BelongingsManagerWin_Export* p, BelongingsRecordManaged record)
	{
		Receiver r = PlayerOf(p) == null ? null : FindReceiver(record.m_Address, record.m_Port);
		if (r == null)
			return false;
		FillRecord(record, r);
		return true;
	}
	#endregion
}
