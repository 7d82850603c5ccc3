using IxroVo;

namespace SelbeNix.Services;

/// <summary>
/// Told by PMSystem about scan progress (the report's status code) and about each receiver found
/// (BS_DISCOVERED) or gone (BS_OFFLINE).
/// </summary>
public interface BelongingsScanObserver
{
    void OnScanEvent(int status);

    void addDiscoverBelongingRecord(BelongingsRecordManaged record);

    void delDiscoverBelongingRecord(BelongingsRecordManaged record);
}
