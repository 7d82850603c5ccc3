/*
 * Stand-in for CommunityToolkit.Maui's StatusBar (the package is not served here): the colour and
 * content style the app asks of the host's status/title bar, kept for the platform to apply.
 */
namespace CommunityToolkit.Maui.Core
{
    public enum StatusBarStyle
    {
        Default,
        LightContent,
        DarkContent
    }
}

namespace CommunityToolkit.Maui.Core.Platform
{
    public static class StatusBar
    {
        public static Color? Color { get; private set; }
        public static CommunityToolkit.Maui.Core.StatusBarStyle Style { get; private set; }

        public static void SetColor(Color? color) => Color = color;

        public static void SetStyle(CommunityToolkit.Maui.Core.StatusBarStyle statusBarStyle) => Style = statusBarStyle;
    }
}
