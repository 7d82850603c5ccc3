namespace SelbeNix.Views;

using SelbeNix.Models;
using SelbeNix.ViewModels;
using CommunityToolkit.Maui.Views;

/// <summary>
/// Asks for the receiver's PIN and logs in with it. Closes with the login's outcome, true or
/// false, or with no result when cancelled.
/// </summary>
public partial class LoginPage : Popup
{
    private readonly NSSServer nssServer;
    private readonly RxItem rx;

    public LoginPage(MainViewModel viewModel, NSSServer nssServer, RxItem rx)
    {
        InitializeComponent();
        this.nssServer = nssServer;
        this.rx = rx;
        this.BindingContext = rx;
    }

    private async void OnLoginClicked(object sender, EventArgs e)
    {
        if (!LoginBtn.IsEnabled) return;
        LoginBtn.IsEnabled = false;
        rx.RxRecord.m_Password = PinEntry.Text ?? "";
        // Login blocks until the receiver answers, so it runs off the UI thread.
        PMPlayerError errCode = await Task.Run(() => nssServer.Login(rx.RxRecord));
        this.Close(errCode == Sys_PMErrCode.PMP_RCODE_OK);
    }

    private void OnCancelClicked(object sender, EventArgs e)
    {
        this.Close();
    }
}
