using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using IxroVo;
using Xunit;

namespace Tests.IxroVo;

// The engine's notifications and the PMENGINE_RECEIVERS setting are process-wide, so the tests that
// use them run one at a time in this collection.
[CollectionDefinition("PMEngine", DisableParallelization = true)]
public class PMEngineCollection : ICollectionFixture<ReceiversFile> { }

public sealed class ReceiversFile : IDisposable
{
    public readonly string FilePath = Path.GetTempFileName();

    public ReceiversFile()
    {
        File.WriteAllText(FilePath, """
            [{"name": "Open Room", "address": "127.0.0.1", "port": 6618, "pin": "", "attributes": 1, "version": "2.1.0", "mac": "02-00-00-00-00-01"},
             {"name": "PIN Room", "address": "127.0.0.2", "port": 6618, "pin": "1234", "attributes": 0, "version": "1.0.3", "mac": "02-00-00-00-00-02"}]
            """);
        Environment.SetEnvironmentVariable("PMENGINE_RECEIVERS", FilePath);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("PMENGINE_RECEIVERS", null);
        File.Delete(FilePath);
    }
}

[Collection("PMEngine")]
public class EngineJobTests
{
    static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
    const string ScanStatus = "PM_Notification_Belongings_Scan_Status";

    static PMPlayerManaged NewPlayer()
    {
        var player = new PMPlayerManaged();
        player.Init();
        return player;
    }

    static T Next<T>(BlockingCollection<T> items)
    {
        Assert.True(items.TryTake(out T item, Timeout), "no answer from the engine");
        return item;
    }

    // The scan notifications from start() up to the one with Status last.
    static List<Dictionary<string, object>> Reports(Action start, int last)
    {
        var reports = new BlockingCollection<Dictionary<string, object>>();
        NotificationManagerManaged.defaultNotificationManager().AddNotification(ScanStatus, reports.Add);
        start();
        var got = new List<Dictionary<string, object>> { Next(reports) };
        while ((int)got[^1]["Status"] != last)
            got.Add(Next(reports));
        return got;
    }

    // A receiver record as PMSystem.OnBelongingsScanReport builds it (the same casts).
    static BelongingsRecordManaged AsPMSystemReads(Dictionary<string, object> d) => new()
    {
        m_SupportedFeatures = (UInt32)d["m_SupportedFeatures"], m_WantedFeature = (UInt32)d["m_WantedFeature"],
        m_Name = (string)d["m_Name"], m_DisplayVersionNumber = (string)d["m_DisplayVersionNumber"],
        m_Password = (string)d["m_Password"], m_Address = (string)d["m_Address"], m_Options = (string)d["m_Options"],
        m_Port = (Int32)d["m_Port"], m_DeviceType = (Int32)d["m_DeviceType"],
        m_DiscoveringState = (BelongingsState)d["m_DiscoveringState"], m_CommWay = (DiscoveryWay)d["m_CommWay"],
        m_Attr = (Int32)d["m_Attr"], m_UIDLength = (Int32)d["m_UIDLength"], m_UID = (IntPtr)d["m_UID"],
        m_MACLength = (Int32)d["m_MACLength"], m_MAC = (IntPtr)d["m_MAC"],
        jid = (string)d["jid"], serverType = (string)d["serverType"], xmppSupport = (bool)d["xmppSupport"],
        xfOptions = (Int32)d["xfOptions"], wanIP = (UInt32)d["wanIP"],
        wanAuthPort = Convert.ToUInt16(d["wanAuthPort"]), wanAudioPort = Convert.ToUInt16(d["wanAudioPort"]),
        wanVideoPort = Convert.ToUInt16(d["wanVideoPort"]),
        DomainHandle = (IntPtr)d["DomainHandle"], m_Version = (UInt32)d["m_Version"],
    };

    static string MAC(BelongingsRecordManaged record)
    {
        byte[] mac = new byte[record.m_MACLength];
        Marshal.Copy(record.m_MAC, mac, 0, mac.Length);
        return BitConverter.ToString(mac);
    }

    static BelongingsRecordManaged Record(string address, string password) => new()
    {
        m_Address = address, m_Port = 6618, m_Password = password, m_bValid = true, m_WantedFeature = 128,
    };

    sealed class GUIDelegate : IPMPBCGUIDelegate
    {
        public readonly BlockingCollection<(string Event, object Handle, int State)> Events = new();
        public bool CanFeatureStart(string FeatureName) => true;
        public void BeforeFeatureStart(string FeatureName, object FeatureHandle) => Events.Add(("before " + FeatureName, FeatureHandle, 0));
        public void OnFeatureStatusChanged(string FeatureName, object FeatureHandle, int State, Dictionary<string, object> Info) => Events.Add((FeatureName, FeatureHandle, State));
        public void OnPBCStatusChanged(object PBCHandle, int State, Dictionary<string, object> Info) => Events.Add(("pbc", PBCHandle, State));
    }

    static PMPBCManaged Login(PMPlayerManaged player, GUIDelegate gui)
    {
        PMPBCManaged pbc = null;
        Assert.Equal(Sys_PMErrCode.PMP_RCODE_OK, player.Connect(Record("127.0.0.1", ""), "PBC_ConferenceService", ref pbc));
        pbc.SetGUIDelegate(gui);
        return pbc;
    }

    [Fact]
    public void ScanReportsEachReceiverThenEnds()
    {
        using var player = NewPlayer();
        var reports = Reports(player.GetBelongingsManager().StartScanBelongings, 2);

        Assert.Equal(new[] { 0, 1, 1, 2 }, reports.Select(d => (int)d["Status"]));
        BelongingsRecordManaged open = AsPMSystemReads(reports[1]);
        Assert.Equal(("Open Room", "127.0.0.1", 1, BelongingsState.BS_DISCOVERED), (open.m_Name, open.m_Address, open.m_Attr, open.m_DiscoveringState));
        Assert.Equal("02-00-00-00-00-01", MAC(open));
        Assert.Equal("PIN Room", AsPMSystemReads(reports[2]).m_Name);
    }

    [Fact]
    public void DomainLoginGivesTheHandleThatProbesTheDomain()
    {
        using var player = NewPlayer();
        var states = new BlockingCollection<Dictionary<string, object>>();
        // A name of its own: the program's PMSystem, when a test has made one, probes the domain on
        // its usual status notification and would mix its reports with this test's.
        NotificationManagerManaged.defaultNotificationManager().AddNotification("Test_Domain_Status_Changed", states.Add);
        player.LoginDomain("LiveDomain_Lan", "", "", "Test_Domain_Status_Changed");

        Assert.Equal(PMDomainStatus.P_DOMAINSTATUS_CONNECTING, (PMDomainStatus)Next(states)["STATE"]);
        Dictionary<string, object> connected = Next(states);
        Assert.Equal(PMDomainStatus.P_DOMAINSTATUS_CONNECTED, (PMDomainStatus)connected["STATE"]);
        IntPtr domain = (IntPtr)connected["DOMAINHANDLE"];
        BelongingsManagerManaged belongings = player.GetBelongingsManager();
        Assert.False(belongings.StartProbeDomain(IntPtr.Zero));

        var reports = Reports(() => Assert.True(belongings.StartProbeDomain(domain)), 5);
        Assert.Equal(new[] { 3, 4, 4, 5 }, reports.Select(d => (int)d["Status"]));
        Assert.Equal(domain, AsPMSystemReads(reports[1]).DomainHandle);
    }

    [Fact]
    public void ProbeFillsTheRecordFromTheReceiverAtItsAddress()
    {
        using var player = NewPlayer();
        BelongingsRecordManaged record = Record("127.0.0.2", "");

        Assert.True(player.GetBelongingsManager().ProbeBelonging(record));
        Assert.Equal(("PIN Room", 0, "02-00-00-00-00-02"), (record.m_Name, record.m_Attr, MAC(record)));
        Assert.True(record.IsVersionLessThan(1, 1));
        Assert.True(record.IsVersionGreaterThan_EqualTo(1, 0));
        Assert.False(player.GetBelongingsManager().ProbeBelonging(Record("127.0.0.3", "")));
    }

    [Fact]
    public void LoginWithTheRightPinConnects()
    {
        using var player = NewPlayer();
        PMPBCManaged pbc = null;

        Assert.Equal(Sys_PMErrCode.PMP_RCODE_OK, player.Connect(Record("127.0.0.2", "1234"), "PBC_ConferenceService", ref pbc));
        object adminExist = true;
        Assert.True(pbc.GetProperty("IsAdminExist", ref adminExist));
        Assert.False((bool)adminExist);
    }

    [Fact]
    public void LoginFailsWithAWrongPinOrNoReceiver()
    {
        using var player = NewPlayer();
        PMPBCManaged pbc = null;

        Assert.Equal(Sys_PMErrCode.PMPLAYER_BelongingsWrongPassword, player.Connect(Record("127.0.0.2", "0000"), "PBC_ConferenceService", ref pbc));
        Assert.NotEqual(Sys_PMErrCode.PMP_RCODE_OK, player.Connect(Record("127.0.0.3", ""), "PBC_ConferenceService", ref pbc));
        Assert.Null(pbc);
    }

    [Fact]
    public void PeerCommandAnswersFromAnotherThreadWithErrorCodeAndUserData()
    {
        using var player = NewPlayer();
        PMPBCManaged pbc = Login(player, new GUIDelegate());
        var answers = new BlockingCollection<(Dictionary<string, object> InData, int Thread)>();
        PBCReturnHandler callback = (i, o) => { };

        Assert.True(pbc.IssueCommand2Peer("CheckAdminExist", new(), (i, o) => answers.Add((i, Environment.CurrentManagedThreadId)), 0, callback));
        var answer = Next(answers);
        Assert.Equal(0, (int)answer.InData["ErrorCode"]);
        Assert.Same(callback, (PBCReturnHandler)answer.InData["UserData"]);
        Assert.NotEqual(Environment.CurrentManagedThreadId, answer.Thread);
    }

    [Fact]
    public void DisconnectReportsTheConnectionStoppedAndEndsItsCommands()
    {
        using var player = NewPlayer();
        var gui = new GUIDelegate();
        PMPBCManaged pbc = Login(player, gui);
        object handle = pbc.GetHandle();

        player.Disconnect(pbc);
        var stopped = Next(gui.Events);
        Assert.Equal(("pbc", 1004), (stopped.Event, stopped.State));
        Assert.True(handle.Equals(stopped.Handle));
        Assert.False(pbc.IssueCommand2Peer("CheckAdminExist", new(), null, 0));
    }

    [Fact]
    public void TransferJobStartsTheFeatureAndStopFeatureEndsIt()
    {
        using var player = NewPlayer();
        var gui = new GUIDelegate();
        PMPBCManaged pbc = Login(player, gui);
        var jobAnswers = new BlockingCollection<Dictionary<string, object>>();

        Assert.NotNull(pbc.IssueJob2Peer("NS_CMD_Transfer", new() { ["JobName"] = "NS_CMD_Transfer", ["FeatureID"] = "PM_Feature_Desktop" }, (i, o) => jobAnswers.Add(i)));
        Assert.Equal(0, (int)Next(jobAnswers)["ErrorCode"]);
        var before = Next(gui.Events);
        Assert.Equal("before PM_Feature_Desktop", before.Event);
        Assert.Equal(("PM_Feature_Desktop", before.Handle, 1002), Next(gui.Events));

        Assert.True(pbc.Command("PM_PBC_CMD_StopFeature", new() { ["FeatureID"] = "PM_Feature_Desktop" }, null));
        Assert.Equal(("PM_Feature_Desktop", before.Handle, 1004), Next(gui.Events));
    }

    [Fact]
    public void OutputLogAppendsToTheConfiguredLogFile()
    {
        string log = Path.GetTempFileName();
        NotificationManagerManaged.defaultNotificationManager().PostNotification("PM_Player_Config_LogFile", new() { ["VALUE"] = log });

        WrapperUtil.OutputLog(2, "Domain Scan Start");
        WrapperUtil.OutputLog(4, "Domain Scan stopped");
        Assert.Equal(new[] { "2 Domain Scan Start", "4 Domain Scan stopped" }, File.ReadAllLines(log));
        File.Delete(log);
    }
}
