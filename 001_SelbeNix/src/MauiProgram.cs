/*
 * Builds the MAUI app: it registers fonts, sets up the Windows title bar and window behaviour when
 * a window is created, and registers the pages, view models and services as singletons in the
 * dependency injection container.
 */
namespace SelbeNix
{
    public static class MauiProgram
    {
        public static MauiApp CreateMauiApp()
        {
            var builder = MauiApp.CreateBuilder();
            builder
                .UseMauiApp<App>()
                .UseMauiCommunityToolkit()
                .ConfigureFonts(fonts =>
                {
                    fonts.AddFont("OpenSans-Regular.ttf", "OpenSansRegular");
                    fonts.AddFont("OpenSans-Semibold.ttf", "OpenSansSemibold");
                }).ConfigureLifecycleEvents(events =>
                {
                    // The six-digit hex string is read as an opaque RGB colour, 24507A, the same
                    // tint used in the per-window title bar colours below.
                    StatusBar.SetColor(Color.FromArgb("24507A"));
                    StatusBar.SetStyle(StatusBarStyle.LightContent);
                    events.AddWindows(wndLifeCycleBuilder =>
                    {
                        wndLifeCycleBuilder.OnWindowCreated(window =>
                        {
                            var oswindow = Microsoft.Maui.Platform.WindowExtensions.GetAppWindow(window);
                            
                            // Build 22000 is where Windows 11 begins, so only those systems get
                            // the custom AppWindow title bar colours and the hidden icon and
                            // system menu.
                            if (Environment.OSVersion.Version.Build >= 22000)
                            {
                                window.Title = "VALNENIX";
                                window.ExtendsContentIntoTitleBar = false;
                                var titlebar = oswindow.TitleBar;
                                // An alpha of 0x80 is 128 out of 255, about half opacity; the
                                // button colours use 0x64, which is 100 out of 255.
                                titlebar.BackgroundColor = Microsoft.UI.ColorHelper.FromArgb(0x80, 0x24, 0x50, 0x7a);
                                titlebar.InactiveBackgroundColor = Microsoft.UI.ColorHelper.FromArgb(0x80, 0x24, 0x50, 0x7a);
                                titlebar.ButtonBackgroundColor = Microsoft.UI.ColorHelper.FromArgb(0x64, 0x24, 0x50, 0x7a);
                                titlebar.ButtonHoverBackgroundColor = Microsoft.UI.ColorHelper.FromArgb(0x14, 0x1F, 0x45, 0x6A);
                                titlebar.ButtonInactiveBackgroundColor = Microsoft.UI.ColorHelper.FromArgb(0x64, 0x24, 0x50, 0x7a);
                                titlebar.ButtonPressedBackgroundColor = Microsoft.UI.ColorHelper.FromArgb(0x64, 0x33, 0x33, 0x33);
                                titlebar.IconShowOptions = Microsoft.UI.Windowing.IconShowOptions.HideIconAndSystemMenu;
                            }
                            
                            // This runs on every Windows build, so the window can never be
                            // maximized or resized, even where the title bar colours are skipped.
                            if (oswindow.Presenter is Microsoft.UI.Windowing.OverlappedPresenter presenter)
                            {
                                presenter.IsMaximizable = false;
                                presenter.IsResizable = false;
                            }
                            


                        });
                    });
                });

            var strVersionCode = DateTimeOffset.Now.ToUnixTimeSeconds().ToString();
            var strVersionString = AppInfo.Current.VersionString.ToString();
            var strBuildString = AppInfo.Current.BuildString.ToString();

            // Each singleton is created once and then shared by everyone who resolves it, so pages
            // and view models keep their state for the life of the app.
            builder.Services
                .AddSingleton<ViewModels.MainViewModel>()
                .AddSingleton<Views.MainPage>();

            builder.Services
                .AddSingleton<ViewModels.RxDashboardViewModel>()
                .AddSingleton<Views.RxDashboardPage>();

            builder.Services.AddSingleton<Services.NetworkService>();
            builder.Services.AddSingleton<Services.PMSystem>();

            builder.Services.AddSingleton<Services.NSSServer>();

            builder.Services.AddSingleton<Services.PBCCommandAssistant>();

            // Consumers ask for ISerializerService and receive the single JsonSerializerService.
            builder.Services.AddSingleton<Services.ISerializerService, Services.JsonSerializerService>();
            // Registers the existing FileSaver.Default instance itself rather than having the
            // container create one.
            builder.Services.AddSingleton<CommunityToolkit.Maui.Storage.IFileSaver>(CommunityToolkit.Maui.Storage.FileSaver.Default);

            builder.Services.AddSingleton<ViewModels.SettingViewModel>();

            builder.Services.AddSingleton<ViewModels.ConferenceGuideViewModel>();

            builder.Services.AddSingleton<ViewModels.AMSViewModel>();

            return builder.Build();
        }

        /// <summary>
        /// Returns true for every event name and type, including null.
        /// </summary>
        internal static bool IsEventEnabled(string eventName, string type = null)
        {
            return true;
        }
    }

    /// <summary>
    /// Pairs a native window handle with its title; both properties can be changed after
    /// construction.
    /// </summary>
    public class InfoWindow
    {
        public InfoWindow(nint handle, string title)
        {
            Handle = handle;
            Title = title;
        }

        public nint Handle { get; set; }
        public string Title { get; set; }
    }
}
