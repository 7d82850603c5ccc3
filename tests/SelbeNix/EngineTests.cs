using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using IxroVo;
using NSSModel;
using SelbeNix.Services;
using Xunit;

namespace Tests.SelbeNix;

// Discovery, login commands and feature jobs through the program's PMSystem and
// PBCCommandAssistant, and the engine's log through PMSystem, against the engine's stand-in and
// the receivers file of the PMEngine collection (127.0.0.1 "Open Room" without a PIN and with an
// administrator, version 2.1.0; 127.0.0.2 "PIN Room" with a PIN, attributes 16, version 1.0.3).
[Collection("PMEngine")]
public class EngineTests
{
    static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

    // PMSystem registers its listeners with the engine for the whole process: one for all tests.
    // Its domain login starts a domain probe; that probe has ended (status 5) before any test
    // goes on, so that no report of it reaches another test.
    static readonly Lazy<PMSystem> Shared = new(() =>
    {
        var probed = new ManualResetEventSlim();
        NotificationManagerManaged.defaultNotificationManager().AddNotification("PM_Notification_Belongings_Scan_Status", d =>
        {
            if ((int)d["Status"] == 5) probed.Set();
        });
        PMSystem.LanDomainUserName = NSSDefaultSetting.LanDomainUserName;
        PMSystem.LanDomainUserPassword = NSSDefaultSetting.LanDomainUserPassword;
        var pmSystem = new PMSystem();
        Assert.True(probed.Wait(Timeout), "the domain probe did not end");
        return pmSystem;
    });

    sealed class Observer : BelongingsScanObserver
    {
        public readonly BlockingCollection<int> Events = new();
        public readonly ConcurrentQueue<BelongingsRecordManaged> Found = new();
        public void OnScanEvent(int status) => Events.Add(status);
        public void addDiscoverBelongingRecord(BelongingsRecordManaged record) => Found.Enqueue(record);
        public void delDiscoverBelongingRecord(BelongingsRecordManaged record) { }
    }

    sealed class GUIDelegate : IPMPBCGUIDelegate
    {
        public readonly BlockingCollection<string> Started = new();
        public bool CanFeatureStart(string FeatureName) => true;
        public void BeforeFeatureStart(string FeatureName, object FeatureHandle) { }
        public void OnFeatureStatusChanged(string FeatureName, object FeatureHandle, int State, Dictionary<string, object> Info)
        {
            if (State == 1002) Started.Add(FeatureName);
        }
        public void OnPBCStatusChanged(object PBCHandle, int State, Dictionary<string, object> Info) { }
    }

    static BelongingsRecordManaged Record(string address) => new() { m_Address = address, m_Port = 6618, m_bValid = true, m_Password = "" };

    static PMPBCManaged Connect()
    {
        PMPBCManaged pbc = null;
        Assert.Equal(Sys_PMErrCode.PMP_RCODE_OK, Shared.Value.m_PMPlayer.Connect(Record("127.0.0.1"), "PBC_ConferenceService", ref pbc));
        return pbc;
    }

    [Fact]
    public void ScanHandsEachReceiverToTheObserver()
    {
        var observer = new Observer();
        Shared.Value.m_BelongingsScanObserver = observer;
        Assert.True(Shared.Value.StartScanBelongings());

        while (observer.Events.TryTake(out int status, Timeout) && status != 2) { }
        Assert.Contains(observer.Found, r => r.m_Name == "Open Room" && r.m_Address == "127.0.0.1" && r.m_Port == 6618
            && r.m_Attr == 1 && r.m_DisplayVersionNumber == "2.1.0" && r.IsVersionGreaterThan_EqualTo(2, 1));
        BelongingsRecordManaged pinRoom = observer.Found.First(r => r.m_Name == "PIN Room");
        byte[] mac = new byte[pinRoom.m_MACLength];
        Marshal.Copy(pinRoom.m_MAC, mac, 0, mac.Length);
        Assert.Equal("02-00-00-00-00-02", BitConverter.ToString(mac));
    }

    [Fact]
    public void ProbeFindsAFavouriteByItsAddressOnly()
    {
        BelongingsRecordManaged favourite = Record("127.0.0.2");
        Assert.True(Shared.Value.ProbeBelonging(favourite));
        Assert.Equal(("PIN Room", 16, "1.0.3"), (favourite.m_Name, favourite.m_Attr, favourite.m_DisplayVersionNumber));
        Assert.True(favourite.IsVersionGreaterThan_EqualTo(1, 0) && !favourite.IsVersionGreaterThan_EqualTo(1, 2));
        Assert.False(Shared.Value.ProbeBelonging(Record("127.0.0.3")));
    }

    [Fact]
    public void CommandReturnsTheReceiversAnswerBeforeIssueToReturns()
    {
        PMPBCManaged pbc = Connect();
        var assistant = new PBCCommandAssistant();
        object adminExist = null;

        Assert.Equal(0, assistant.IssueTo(pbc, "CheckAdminExist", new(), (i, o) => adminExist = i["AdminExist"], 0, true, false, 30));
        Assert.Equal(true, adminExist);
        // An answer that comes after the wait's time is up is a failure, not a success.
        Assert.Equal(-10, assistant.IssueTo(pbc, "CheckAdminExist", new(), (i, o) => Thread.Sleep(1500), 0, true, false, 1));
        Assert.Equal(-10, assistant.IssueTo(null, "CheckAdminExist", new(), 0, true, false, 30));
        Shared.Value.m_PMPlayer.Disconnect(pbc);
    }

    [Fact]
    public void MirrorJobComesBackAsTheScreenMirrorFeature()
    {
        PMPBCManaged pbc = Connect();
        var gui = new GUIDelegate();
        pbc.SetGUIDelegate(gui);
        var mirror = new NSSScreenMirror();
        var jobData = new Dictionary<string, object> { ["JobName"] = "NS_CMD_Transfer", ["FeatureID"] = NSSFeature.TranslateFeatureID(mirror.m_FeatureID) };
        PMJobManaged job = null;

        Assert.Equal(0, new PBCCommandAssistant().IssueJobTo(pbc, "NS_CMD_Transfer", jobData, ref job, true, false, 30));
        Assert.NotNull(job);
        Assert.True(gui.Started.TryTake(out string featureName, Timeout));
        Assert.Equal(NSSFeature.FeatureID.kNSSServer_Feature_ScreenMirror, NSSFeature.TranslateFeatureName(featureName));
        Shared.Value.m_PMPlayer.Disconnect(pbc);
    }

    [Fact]
    public void DebugMessageReachesTheLogFileThatPMSystemConfigured()
    {
        _ = Shared.Value;
        string message = "log test " + Guid.NewGuid();
        PMSystem.OutputDebugMessage("{0}", message);

        // PMSystem names its log <CommonApplicationData>\VALNENIX\LOG\PMPlayer_<time>.log; on Linux,
        // where "\" is no separator, that is a file of that whole name in the parent folder.
        string prefix = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\VALNENIX\\LOG\\PMPlayer_";
        var logs = Directory.GetFiles(Path.GetDirectoryName(prefix)).Where(f => Path.GetFileName(f).StartsWith(Path.GetFileName(prefix)));
        Assert.Contains(logs, f => File.ReadAllText(f).Contains(message));
    }
}
