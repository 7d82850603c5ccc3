/*
 * WinUI application entry: it loads its XAML, then builds the shared MAUI app through
 * MauiProgram.CreateMauiApp.
 */
using Microsoft.Maui;
using Microsoft.Maui.Hosting;

namespace SelbeNix.WinUI
{
    public partial class App : MauiWinUIApplication
    {
        public App()
        {
            this.InitializeComponent();
        }

        protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
    }

}
