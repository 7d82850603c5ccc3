/*
 * Checks preferences and favourites against JsonSerializerService, the language switch of
 * LocalizationResourceManager, and NetworkService against the interfaces .NET reports on this
 * machine. The serialization tests write an object to a stream and read it back, or read
 * hand-written JSON, and compare the fields. The language test changes the shared culture and puts
 * it back in a finally block. The network test works out the interfaces that count as connections
 * and expects either the empty-state answers or answers that match one of them.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.Json;
using IxroVo;
using Microsoft.Maui.Networking;
using NSSModel;
using SelbeNix.Models;
using SelbeNix.Services;
using Xunit;

namespace Tests.SelbeNix;

// Preferences and favourites as NSSServer and MainViewModel store them through
// JsonSerializerService, the language switch, and the network state on this machine.
public class SettingsTests
{
    static readonly ISerializerService Serializer = new JsonSerializerService();

    /// <summary>
    /// The MemoryStream starts at position 0, so Deserialize reads the JSON from its first byte.
    /// </summary>
    static MemoryStream Stream(string json) => new(Encoding.UTF8.GetBytes(json));

    [Fact]
    public async Task PreferencesRoundTripWithTheMirrorModeByName()
    {
        var saved = new TxSettings("Meeting PC") { UniqueCode = "A1B2", MirrorMode = MirrorMode.kSM_ExtendedMode, PrefLanguage = "zh-TW", VSpkVolBooster = 7.5 };

        var stream = (MemoryStream)await Serializer.Serialize(saved);
        // ToArray copies the whole buffer whatever the stream's position; the enum must be written
        // by its name, not its number.
        Assert.Contains("\"MirrorMode\":\"kSM_ExtendedMode\"", Encoding.UTF8.GetString(stream.ToArray()));
        TxSettings read = await Serializer.Deserialize<TxSettings>(stream);
        Assert.Equal(("Meeting PC", "A1B2", MirrorMode.kSM_ExtendedMode, "zh-TW", 7.5),
            (read.MachineName, read.UniqueCode, read.MirrorMode, read.PrefLanguage, read.VSpkVolBooster));

        // A key this version does not know is passed over, and the settings after it are read.
        read = await Serializer.Deserialize<TxSettings>(Stream("""{"MachineName":"PC","Later":{"a":[1,2]},"PrefLanguage":"zh-TW"}"""));
        // The unknown key "Later" holds a nested object and array, and skipping it must not lose
        // PrefLanguage, which comes after it.
        Assert.Equal(("PC", "zh-TW"), (read.MachineName, read.PrefLanguage));
    }

    [Fact]
    public async Task CorruptOrEmptyPreferencesFailSoTheDefaultsStay()
    {
        // A truncated document and an empty stream must both throw; ThrowsAnyAsync also accepts
        // types derived from JsonException.
        await Assert.ThrowsAnyAsync<JsonException>(async () => await Serializer.Deserialize<TxSettings>(Stream("""{"MachineName":"PC","UniqueCo""")));
        await Assert.ThrowsAnyAsync<JsonException>(async () => await Serializer.Deserialize<TxSettings>(new MemoryStream()));
    }

    [Fact]
    public async Task FavouritesKeepWhatRefreshProbesAndMatchesBy()
    {
        // The favourite carries both its display fields and the engine record, because both are
        // checked after the round trip.
        var favourite = new RxItem
        {
            Ip_Add = "127.0.0.2", Title = "PIN Room", Description = "127.0.0.2", IsActiveFavori = true,
            RxRecord = new BelongingsRecordManaged { m_Name = "PIN Room", m_Address = "127.0.0.2", m_Port = 6618, m_Attr = 0x31 },
        };

        var stream = await Serializer.Serialize(new ObservableCollection<RxItem> { favourite });
        // Assert.Single fails unless the collection read back holds exactly one item.
        RxItem read = Assert.Single(await Serializer.Deserialize<ObservableCollection<RxItem>>(stream));
        Assert.Equal(("127.0.0.2", "PIN Room", true), (read.Ip_Add, read.Title, read.IsActiveFavori));
        Assert.Equal(("PIN Room", "127.0.0.2", 6618), (read.RxRecord.m_Name, read.RxRecord.m_Address, read.RxRecord.m_Port));
    }

    [Fact]
    public void LanguageSwitchChangesTheAppLanguageAndTellsBindings()
    {
        // Instance is one static object, so the test saves the current UI culture and removes its
        // handler in the finally block to leave no change behind for other tests.
        var strings = LocalizationResourceManager.Instance;
        CultureInfo before = CultureInfo.CurrentUICulture;
        int told = 0;
        System.ComponentModel.PropertyChangedEventHandler tell = (s, e) => told++;
        strings.PropertyChanged += tell;
        try
        {
            strings.SetCulture(new CultureInfo("zh-TW"));
            // After one SetCulture call the handler must have fired exactly once.
            Assert.Equal(("zh-TW", "zh-TW", 1), (strings.GetCurAppLanguage(), CultureInfo.CurrentUICulture.Name, told));
            Assert.Equal("登入失敗", strings["Login_Fail_Timeout_Title"]);
            strings.SetCulture(new CultureInfo("en"));
            Assert.Equal("Login failed", strings["Login_Fail_Timeout_Title"]);
            strings.SetCulture(new CultureInfo("en-GB"));
            // en-GB and fr-FR both give "en": a regional variant and a language that is not
            // supported both end up as English.
            Assert.Equal("en", strings.GetCurAppLanguage());
            strings.SetCulture(new CultureInfo("fr-FR"));
            Assert.Equal("en", strings.GetCurAppLanguage());
            // Each supported language code is itself a resource key, and looking it up gives that
            // language's display name in the current culture.
            Assert.Equal(new[] { "English", "Chinese (Traditional)" }, strings.SupportedLanguages.Select(code => strings[code].ToString()));
            Assert.Equal("No receiver was found at this IP address.", strings["LoginByIP_Discovery_Fail"]);
        }
        finally
        {
            strings.PropertyChanged -= tell;
            strings.SetCulture(before);
        }
    }

    [Fact]
    public void NetworkStateIsThisMachinesConnection()
    {
        var network = new NetworkService();
        // Only interfaces that are up and are neither loopback nor tunnel count as this machine's
        // connections.
        NetworkInterface[] connections = NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up
            && n.NetworkInterfaceType is not NetworkInterfaceType.Loopback and not NetworkInterfaceType.Tunnel).ToArray();

        if (connections.Length == 0)
        {
            // With no connection, the service must report an empty address, an Unknown profile and
            // no access.
            Assert.Equal(("", ConnectionProfile.Unknown, NetworkAccess.None), (network.GetLocalIPAddress(), network.GetConnectionProfile, network.GetAccessType()));
            return;
        }
        // Otherwise the local address must belong to one of those interfaces, and the network
        // source must be one of their names.
        Assert.Contains(connections, n => n.GetIPProperties().UnicastAddresses.Any(a => a.Address.Equals(IPAddress.Parse(network.GetLocalIPAddress()))));
        Assert.Contains(connections, n => n.Name == network.GetCurrentNetworkSource());
        Assert.NotEqual(ConnectionProfile.Unknown, network.GetConnectionProfile);
        Assert.NotEqual(NetworkAccess.None, network.GetAccessType());
    }
}
