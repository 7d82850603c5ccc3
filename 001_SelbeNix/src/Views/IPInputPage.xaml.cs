namespace SelbeNix.Views;

using System.Net;
using CommunityToolkit.Maui.Views;

/// <summary>
/// Asks for a receiver's IP address. Closes with the address, with "" when what was typed is no
/// IP address, or with no result when cancelled.
/// </summary>
public partial class IPInputPage : Popup
{
    public IPInputPage()
    {
        InitializeComponent();
    }

    private void OnConnectClicked(object sender, EventArgs e)
    {
        string address = AddressEntry.Text?.Trim() ?? "";
        this.Close(IPAddress.TryParse(address, out _) ? address : "");
    }

    private void OnCancelClicked(object sender, EventArgs e)
    {
        this.Close();
    }
}
