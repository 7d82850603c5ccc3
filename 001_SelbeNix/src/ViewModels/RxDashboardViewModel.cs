/*
 * Backs the dashboard of the receiver the sender is logged in to. MainViewModel navigates here
 * with the receiver ("Rx") and the PIN used ("PIN"). The mirror command starts screen mirroring
 * to the receiver through NSSServer, or stops it while it runs; NSSServer's feature status
 * (5 stopped, 2 started) tells which. Disconnect, or leaving the page, stops mirroring and logs
 * out; Disconnect then goes back to the main page.
 */
using SelbeNix.Models;
using SelbeNix.Services;

namespace SelbeNix.ViewModels;

[QueryProperty(nameof(PeerRx), "Rx")]
[QueryProperty(nameof(Pin), "PIN")]
public partial class RxDashboardViewModel : BaseViewModel
{
    private readonly NSSServer nssServer;
    private NSSModel.NSSScreenMirror screenMirror;

    [ObservableProperty]
    RxItem peerRx;

    [ObservableProperty]
    string pin;

    [ObservableProperty]
    bool isMirroring;

    public RxDashboardViewModel(NSSServer nssServer)
    {
        this.nssServer = nssServer;
        // NSSServer reports the status from the engine's thread.
        this.nssServer.FeatureStatusChanged += (sender, oldValue, newValue) =>
            Application.Current?.Dispatcher.Dispatch(() => IsMirroring = newValue != 5);
    }

    public void OnNavigatedTo()
    {
        Title = PeerRx?.Title;
        IsMirroring = nssServer.FeatureStatus != 5;
    }

    public async Task OnDisappearingAsync()
    {
        await Task.Run(EndSession);
    }

    /// <summary>
    /// Starts mirroring in the mode the preferences hold, or stops the running mirror. Both wait
    /// for the receiver's answer, so they run off the UI thread.
    /// </summary>
    [RelayCommand]
    async Task Mirror()
    {
        await Task.Run(() =>
        {
            if (nssServer.FeatureStatus == 5)
            {
                screenMirror = new NSSModel.NSSScreenMirror();
                screenMirror.CurrentMode = nssServer.TxAttributes.MirrorMode;
                nssServer.StartFeature(screenMirror);
            }
            else if (screenMirror != null)
            {
                nssServer.StopFeature(screenMirror);
            }
        });
    }

    [RelayCommand]
    async Task Disconnect()
    {
        await Task.Run(EndSession);
        await Shell.Current.GoToAsync("///MainPage");
    }

    /// <summary>
    /// NSSServer logs out only once no feature runs, so a running mirror is stopped first and
    /// its stop awaited.
    /// </summary>
    private void EndSession()
    {
        if (nssServer.FeatureStatus != 5 && screenMirror != null)
        {
            nssServer.StopFeature(screenMirror);
            SpinWait.SpinUntil(() => nssServer.FeatureStatus == 5, TimeSpan.FromSeconds(30));
        }
        nssServer.Logout();
    }
}
