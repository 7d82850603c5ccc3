/*
 * Sets up the main page: it binds to the injected view model and forwards appearing and
 * disappearing to it. On Windows, when the title bar element loads, the page draws its content
 * into the system title bar. It sizes the padding columns from the system caption insets,
 * converted by the monitor's scale. It then registers two drag rectangles in physical pixels. A
 * pan gesture moves the window by adding the gesture offsets to its position.
 */
using System.Runtime.InteropServices;

using SelbeNix.ViewModels;

namespace SelbeNix.Views;

public partial class MainPage : ContentPage
{
    private MainViewModel ViewModel;
    public MainPage(MainViewModel viewModel)
    {
        Unloaded += OnUnloaded;
        InitializeComponent();
        // The same instance serves as the binding context and receives the lifecycle forwarding
        // below.
        BindingContext = ViewModel = viewModel;
    }

    #region Window
    // 獲取window的DPI
    internal enum Monitor_DPI_Type : int
    {
        MDT_Effective_DPI = 0,
        MDT_Angular_DPI = 1,
        MDT_Raw_DPI = 2,
        MDT_Default = MDT_Effective_DPI,
    }

    //獲取螢幕的DPI(此函式應該只能在Win 8.1之後使用)
    [DllImport("Shcore.dll", SetLastError = true)]
    internal static extern int GetDpiForMonitor(nint hmonitor, Monitor_DPI_Type dpiType, out uint dpiX, out uint dpiY);

    private void AppTitleBar_Loaded(object sender, EventArgs e)
    {
        var window = Application.Current.Windows.First();
        var platformWindow = window.Handler.PlatformView as MauiWinUIWindow;

        var appW = WinRT.Interop.WindowNative.GetWindowHandle(platformWindow);
        var windowId = Microsoft.UI.Win32Interop.GetWindowIdFromWindow(appW);
        var appWin = Microsoft.UI.Windowing.AppWindow.GetFromWindowId(windowId);

        // Once content extends into the title bar, the left and right insets report the space the
        // system caption area occupies on each side.
        appWin.TitleBar.ExtendsContentIntoTitleBar = true;

        // Set the custom title bar elements
        double scaleAdjustment = GetScaleAdjustment();

        // The insets are in physical pixels, while Grid widths are in device-independent units, so
        // they are divided by the scale.
        RightPaddingColumn.Width = new GridLength(appWin.TitleBar.RightInset / scaleAdjustment);
        LeftPaddingColumn.Width = new GridLength(appWin.TitleBar.LeftInset / scaleAdjustment);

        List<Windows.Graphics.RectInt32> dragRectsList = new List<Windows.Graphics.RectInt32>();

        Windows.Graphics.RectInt32 dragRectL;
        // Drag rectangles are given in physical pixels, so every layout value is multiplied back
        // by the scale.
        dragRectL.X = (int)(LeftPaddingColumn.Width.Value * scaleAdjustment);
        dragRectL.Y = 0;
        dragRectL.Height = (int)(AppTitleBar.Height * scaleAdjustment);
        // Each column width is truncated to an integer before scaling, so fractional widths are
        // dropped.
        dragRectL.Width = (int)(((int)IconColumn.Width.Value + (int)TitleColumn.Width.Value + (int)LeftDragColumn.Width.Value) * scaleAdjustment);
        dragRectsList.Add(dragRectL);

        Windows.Graphics.RectInt32 dragRectR;
        // The right rectangle starts after the search column, which leaves the search area outside
        // both drag regions so it still receives input.
        dragRectR.X = (int)((LeftPaddingColumn.Width.Value + IconColumn.Width.Value + TitleTextBlock.Width + LeftDragColumn.Width.Value + SearchColumn.Width.Value) * scaleAdjustment);
        dragRectR.Y = 0;
        dragRectR.Height = (int)(AppTitleBar.Height * scaleAdjustment);
        dragRectR.Width = (int)(RightDragColumn.Width.Value * scaleAdjustment);
        dragRectsList.Add(dragRectR);

        Windows.Graphics.RectInt32[] dragRects = dragRectsList.ToArray();

        appWin.TitleBar.SetDragRectangles(dragRects);
    }

    private double GetScaleAdjustment()
    {
        var window = Application.Current.Windows.First();
        var platformWindow = window.Handler.PlatformView as MauiWinUIWindow;

        var appW = WinRT.Interop.WindowNative.GetWindowHandle(platformWindow);
        var windowId = Microsoft.UI.Win32Interop.GetWindowIdFromWindow(appW);
        var displayArea = Microsoft.UI.Windowing.DisplayArea.GetFromWindowId(windowId, Microsoft.UI.Windowing.DisplayAreaFallback.Primary);
        IntPtr hMonitor = Microsoft.UI.Win32Interop.GetMonitorFromDisplayId(displayArea.DisplayId);

        // Get DPI.
        int result = GetDpiForMonitor(hMonitor, Monitor_DPI_Type.MDT_Default, out uint dpiX, out uint _);
        // A nonzero return code means the call failed; the exception then stops the title bar
        // setup.
        if (result != 0)
        {
            throw new Exception("Could not get DPI for monitor.");
        }

        // The DPI is rounded to the nearest percent of 96 by adding half the divisor, e.g. 144 DPI
        // gives (14400+48)/96 = 150, returned as 1.5; 120 DPI gives 125, returned as 1.25.
        uint scaleFactorPercent = (uint)(((long)dpiX * 100 + (96 >> 1)) / 96);
        return scaleFactorPercent / 100.0;
    }
    #endregion

    protected override void OnAppearing()
    {
        base.OnAppearing();
        ViewModel.OnAppearing();
    }

    protected override async void OnDisappearing()
    {
        // The view model is notified before the base handler runs, the reverse of the order used
        // in OnAppearing.
        ViewModel.OnDisappearing();
        base.OnDisappearing();
    }

    #region  Event
    private async void OnUnloaded(object? sender, EventArgs e)
    {
    }

    private async void PointerEntered(object sender, PointerEventArgs e)
    {
        var point = e.GetPosition(null);
        await Task.CompletedTask;
    }

    private async void PointerExited(object sender, PointerEventArgs e)
    {
        var point = e.GetPosition(null);
        await Task.CompletedTask;
    }

    private async void PointerMoved(object sender, PointerEventArgs e)
    {
        var point = e.GetPosition(null);
        await Task.CompletedTask;
    }

    private async void OnTapped(object sender, TappedEventArgs e)
    {
        var point = e.GetPosition(null);
        await Task.CompletedTask;
    }

    private async void OnPanUpdated(object sender, PanUpdatedEventArgs e)
    {
        var window = Application.Current.Windows.First();
        var platformWindow = window.Handler.PlatformView as MauiWinUIWindow;

        // TotalX and TotalY hold the offset accumulated since the pan started, and each update
        // adds that whole offset to the current window position.
        window.X += e.TotalX;
        window.Y += e.TotalY;
        await Task.CompletedTask;
    }
    #endregion
}
