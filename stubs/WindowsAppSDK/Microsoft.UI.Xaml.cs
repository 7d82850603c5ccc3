/*
 * Stand-in for the WinUI window types the program names (the Windows App SDK and MAUI's Windows
 * head are not served here): Microsoft.UI.Xaml.Window with a handle and its AppWindow,
 * MauiWinUIWindow, WinRT's WindowNative, MAUI's GetAppWindow, WriteableBitmap, and the Windows
 * lifecycle events (AddWindows / OnWindowCreated) registered with MAUI's lifecycle builder.
 * A plain stand-in for the host platform, compiled into SelbeNix; see the README.
 */
using Microsoft.Maui.LifecycleEvents;
using Microsoft.UI.Windowing;

namespace Microsoft.UI.Xaml
{
    public class Window
    {
        static long lastHandle;

        public Window()
        {
            Handle = (IntPtr)Interlocked.Increment(ref lastHandle);
            AppWindow = new AppWindow(Win32Interop.GetWindowIdFromWindow(Handle));
        }

        internal IntPtr Handle { get; }
        public AppWindow AppWindow { get; }
        public string Title { get; set; } = "";
        public bool ExtendsContentIntoTitleBar { get; set; }
    }
}

namespace Microsoft.UI.Xaml.Media.Imaging
{
    /// <summary> Named by a property of AnnotatorViewModel that nothing sets or reads. </summary>
    public class WriteableBitmap
    {
    }
}

namespace Microsoft.Maui
{
    public class MauiWinUIWindow : Microsoft.UI.Xaml.Window
    {
    }
}

namespace Microsoft.Maui.Platform
{
    public static class WindowExtensions
    {
        public static AppWindow GetAppWindow(this Microsoft.UI.Xaml.Window window) =>
            AppWindow.GetFromWindowId(Win32Interop.GetWindowIdFromWindow(WinRT.Interop.WindowNative.GetWindowHandle(window)));
    }
}

namespace WinRT.Interop
{
    public static class WindowNative
    {
        public static IntPtr GetWindowHandle(object target) =>
            target is Microsoft.UI.Xaml.Window window ? window.Handle : throw new ArgumentException("Not a WinUI window", nameof(target));
    }
}

namespace Microsoft.Maui.LifecycleEvents
{
    public static class WindowsLifecycle
    {
        public delegate void OnWindowCreated(Microsoft.UI.Xaml.Window window);
    }

    public interface IWindowsLifecycleBuilder : ILifecycleBuilder
    {
    }

    public static class WindowsLifecycleExtensions
    {
        /// <summary> Registers the Windows window events that <paramref name="configureDelegate"/> adds. </summary>
        public static ILifecycleBuilder AddWindows(this ILifecycleBuilder builder, Action<IWindowsLifecycleBuilder> configureDelegate)
        {
            configureDelegate?.Invoke(new WindowsLifecycleBuilder(builder));
            return builder;
        }

        public static IWindowsLifecycleBuilder OnWindowCreated(this IWindowsLifecycleBuilder lifecycle, WindowsLifecycle.OnWindowCreated del)
        {
            lifecycle.AddEvent(nameof(WindowsLifecycle.OnWindowCreated), del);
            return lifecycle;
        }

        sealed class WindowsLifecycleBuilder(ILifecycleBuilder builder) : IWindowsLifecycleBuilder
        {
            public void AddEvent<TDelegate>(string eventName, TDelegate action) where TDelegate : Delegate => builder.AddEvent(eventName, action);
        }
    }
}
