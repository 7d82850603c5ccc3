/*
 * Stand-in for CommunityToolkit.Maui's StatusBar (the package is not served here): the colour and
 * content style the app asks of the host's status bar. This host has no status bar, so the
 * requests change nothing.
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
        public static void SetColor(Color? color)
        {
        }

        public static void SetStyle(CommunityToolkit.Maui.Core.StatusBarStyle statusBarStyle)
        {
        }
    }
}
