/*
 * Sets up a light-themed shell and, once the window exists, sizes it to 734×641, centres it on the
 * main display, looks up its WinUI window and initialises the virtual camera device with kAppID.
 * When the window is destroyed, the device is freed and only then does the process exit.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Hosting;
using IxroVo;
using Microsoft.UI.Windowing;
using Windows.Graphics.Capture;

namespace SelbeNix
{
    public partial class App : Application
    {
        const uint kAppID = 401u;

        public App()
        {
            InitializeComponent();

            MainPage = new AppShell();

            Application.Current.UserAppTheme = AppTheme.Light;
        }
        protected override Window CreateWindow(IActivationState? activationState)
        {
            var window = base.CreateWindow(activationState);

            window.Created += Window_Created;
            window.Destroying += Window_Destroying;

            return window;
        }
      
        private async void Window_Created(object sender, EventArgs e)
        {
            var window = sender as Window;

            window.Width = 734;
            window.Height = 641;

            // Awaiting an empty dispatch lets work already queued on the window's dispatcher run
            // before centring continues.
            await window.Dispatcher.DispatchAsync(() =>
            {
            });

            DisplayInfo mainDisplayInfo = DeviceDisplay.Current.MainDisplayInfo;
            // Display size is in pixels, so it is divided by Density to match the window's units:
            // 1920 px at density 1.5 gives 1280, and (1280 − 734) / 2 = 273.
            window.X = (mainDisplayInfo.Width / mainDisplayInfo.Density - window.Width) / 2;
            window.Y = (mainDisplayInfo.Height / mainDisplayInfo.Density - window.Height) / 2;

            await Application.Current.Dispatcher.DispatchAsync(async () =>
            {
                // Runs only when the platform view is a WinUI window; otherwise this step is
                // skipped.
                if (window.Handler?.PlatformView is Microsoft.UI.Xaml.Window platformWindow)
                {
                    var supported = GraphicsCaptureSession.IsSupported();

                    var hwnd = WinRT.Interop.WindowNative.GetWindowHandle(platformWindow);

                    AppWindow appWindow =
                        AppWindow.GetFromWindowId(
                            Microsoft.UI.Win32Interop.GetWindowIdFromWindow(hwnd));
                }
                await Task.CompletedTask;
            });

            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                VirtualUVCDeviceControllerWinManaged.defaultVirtualUVCDeviceController()
                    .DeviceInit(kAppID);

                await Task.CompletedTask;
            });
        }
        private async void Window_Destroying(object sender, EventArgs e)
        {
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                VirtualUVCDeviceControllerWinManaged.defaultVirtualUVCDeviceController()
                    .DeviceFree();

                await Task.CompletedTask;
            });

            // DeviceFree is awaited above, so the device is released before the process exits with
            // the current exit code.
            System.Environment.Exit(System.Environment.ExitCode);
        }
    }
}
