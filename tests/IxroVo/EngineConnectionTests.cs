/*
 * Tests login and disconnect through PMPlayerManaged against a receivers list that the
 * ReceiversFile fixture writes to a temporary file and names in the PMENGINE_RECEIVERS environment
 * variable. Each test makes its own player, connects with a record whose address picks an entry of
 * that file, and checks the returned error code or the PMPBCManaged it yields. The disconnect test
 * hands a delegate to the connection and waits on its queue for the status that Disconnect raises.
 */
using System.Collections.Concurrent;
using IxroVo;
using Xunit;

namespace Tests.IxroVo;

// The engine's notifications and the PMENGINE_RECEIVERS setting are process-wide, so the tests that
// use them run one at a time in this collection.
[CollectionDefinition("PMEngine", DisableParallelization = true)]
public class PMEngineCollection : ICollectionFixture<ReceiversFile> { }

/// <summary>
/// xUnit makes one instance for the whole PMEngine collection and disposes it after the
/// collection's last test, so the variable is set before any of those tests runs.
/// </summary>
public sealed class ReceiversFile : IDisposable
{
    public readonly string FilePath = Path.GetTempFileName();

    public ReceiversFile()
    {
        File.WriteAllText(FilePath, """
            [{"name": "Open Room", "address": "127.0.0.1", "port": 6618, "pin": "", "attributes": 1, "version": "2.1.0", "mac": "02-00-00-00-00-01", "isAdminExist": true},
             {"name": "PIN Room", "address": "127.0.0.2", "port": 6618, "pin": "1234", "attributes": 16, "version": "1.0.3", "mac": "02-00-00-00-00-02"}]
            """);
        Environment.SetEnvironmentVariable("PMENGINE_RECEIVERS", FilePath);
    }

    public void Dispose()
    {
        // The variable is cleared as well as the file deleted, so nothing later in the process is
        // pointed at a missing file.
        Environment.SetEnvironmentVariable("PMENGINE_RECEIVERS", null);
        File.Delete(FilePath);
    }
}

// Login and disconnect through PMPlayerManaged as NSSServer.Login and NSSServer call them
// (NSSServer itself opens WPF windows when it is created, so it can't be made here).
[Collection("PMEngine")]
public class EngineConnectionTests
{
    static PMPlayerManaged NewPlayer()
    {
        var player = new PMPlayerManaged();
        player.Init();
        return player;
    }

    static BelongingsRecordManaged Record(string address, string password) => new()
    {
        m_Address = address, m_Port = 6618, m_Password = password, m_bValid = true, m_WantedFeature = 128,
    };

    /// <summary>
    /// The value is passed by ref, so if GetProperty leaves it untouched the starting false is
    /// returned; the cast throws if a non-bool comes back.
    /// </summary>
    static bool AdminExist(PMPBCManaged pbc)
    {
        object adminExist = false;
        pbc.GetProperty("IsAdminExist", ref adminExist);
        return (bool)adminExist;
    }

    sealed class GUIDelegate : IPMPBCGUIDelegate
    {
        /// <summary>
        /// The test waits on this with a timeout for a status delivered through the callback below.
        /// </summary>
        public readonly BlockingCollection<(object Handle, int State)> PBCStates = new();
        public bool CanFeatureStart(string FeatureName) => true;
        public void BeforeFeatureStart(string FeatureName, object FeatureHandle) { }
        public void OnFeatureStatusChanged(string FeatureName, object FeatureHandle, int State, Dictionary<string, object> Info) { }
        public void OnPBCStatusChanged(object PBCHandle, int State, Dictionary<string, object> Info) => PBCStates.Add((PBCHandle, State));
    }

    [Fact]
    public void LoginChecksThePinAndReadsTheReceiversAdminFlag()
    {
        using var player = NewPlayer();
        PMPBCManaged pbc = null;

        Assert.Equal(Sys_PMErrCode.PMPLAYER_BelongingsWrongPassword, player.Connect(Record("127.0.0.2", "0000"), "PBC_ConferenceService", ref pbc));
        Assert.Equal(Sys_PMErrCode.PMPLAYER_BelongingsNotFound, player.Connect(Record("127.0.0.3", ""), "PBC_ConferenceService", ref pbc));
        Assert.Null(pbc);

        Assert.Equal(Sys_PMErrCode.PMP_RCODE_OK, player.Connect(Record("127.0.0.2", "1234"), "PBC_ConferenceService", ref pbc));
        // The PIN room's entry has no isAdminExist key, so the flag reads false.
        Assert.False(AdminExist(pbc));
        PMPBCManaged adminPbc = null;
        Assert.Equal(Sys_PMErrCode.PMP_RCODE_OK, player.Connect(Record("127.0.0.1", ""), "PBC_ConferenceService", ref adminPbc));
        Assert.True(AdminExist(adminPbc));
        player.Disconnect(pbc);
        player.Disconnect(adminPbc);
    }

    [Fact]
    public void DisconnectReportsTheConnectionStoppedAndEndsItsCommands()
    {
        using var player = NewPlayer();
        var gui = new GUIDelegate();
        PMPBCManaged pbc = null;
        Assert.Equal(Sys_PMErrCode.PMP_RCODE_OK, player.Connect(Record("127.0.0.1", ""), "PBC_ConferenceService", ref pbc));
        pbc.SetGUIDelegate(gui);
        object handle = pbc.GetHandle();

        player.Disconnect(pbc);
        // Waits up to 10 seconds; the first status after Disconnect must be 1004 and carry the
        // same handle read before disconnecting.
        Assert.True(gui.PBCStates.TryTake(out var stopped, TimeSpan.FromSeconds(10)), "no answer from the engine");
        Assert.Equal(1004, stopped.State);
        Assert.True(handle.Equals(stopped.Handle));
        Assert.False(pbc.IssueCommand2Peer("CheckAdminExist", new(), null, 0));
    }
}
