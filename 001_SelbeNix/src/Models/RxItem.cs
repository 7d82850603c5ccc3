/*
 * One receiver in the main page's list and in the favourites file (favorite_rx.json). The record
 * keeps what a login needs; only its name, address and port are saved (see
 * BelongingsRecordManagedToJsonConverter).
 */
using IxroVo;

namespace SelbeNix.Models;

public partial class RxItem : ObservableObject
{
    [ObservableProperty]
    string mac_Add;

    [ObservableProperty]
    string ip_Add;

    [ObservableProperty]
    string title;

    /// <summary>
    /// The receiver's address, shown under its name.
    /// </summary>
    [ObservableProperty]
    string description;

    [ObservableProperty]
    BelongingsRecordManaged rxRecord;

    [ObservableProperty]
    int attributes;

    [ObservableProperty]
    bool enable_CMS;

    [ObservableProperty]
    bool txReverseCtrl;

    [ObservableProperty]
    bool isActiveFavori;

    [ObservableProperty]
    string displayVersion;

    [ObservableProperty]
    int deviceType;

    /// <summary>
    /// Takes the receiver's version as it is shown, "major.minor.build" from its record.
    /// </summary>
    public void SetDisplayVersion(string displayVersionNumber)
    {
        DisplayVersion = displayVersionNumber ?? string.Empty;
    }

    /// <summary>
    /// Takes the device type from the receiver's record.
    /// </summary>
    public void CheckDeviceType()
    {
        DeviceType = RxRecord?.m_DeviceType ?? 0;
    }
}
