/*
 * Stand-in for CommunityToolkit.Maui (the package is not served here): UseMauiCommunityToolkit and
 * the toolkit's XAML namespace. The stand-in's views are made of MAUI's own controls, so there are
 * no platform handlers to register.
 */
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Views")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Converters")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Behaviors")]

namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        /// <summary> Turns the toolkit on for the app; returns the builder for chaining. </summary>
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
    }
}
