namespace SelbeNix.Services;

/// <summary>
/// The LAN domain account NSSServer logs in with when it creates the PMSystem itself; the same
/// account MainViewModel sets.
/// </summary>
public static class NSSDefaultSetting
{
    public const string LanDomainUserName = "<LAN_DOMAIN_USER_NAME>";
    public const string LanDomainUserPassword = "<LAN_DOMAIN_PASSWORD>";
}
