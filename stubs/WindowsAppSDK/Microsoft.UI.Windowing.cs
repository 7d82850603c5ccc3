/*
 * Stand-in for the Windows App SDK's Microsoft.UI.Windowing (the SDK is not served here): the
 * AppWindow of each stand-in WinUI window, its title bar and overlapped presenter, and the display
 * area (this host has one display). A plain stand-in for the host platform, compiled into SelbeNix.
 */
using System.Collections.Concurrent;

namespace Microsoft.UI.Windowing
{
    public enum IconShowOptions
    {
        ShowIconAndSystemMenu,
        HideIconAndSystemMenu
    }

    public enum DisplayAreaFallback
    {
        None,
        Primary,
        Nearest
    }

    public enum OverlappedPresenterState
    {
        Maximized,
        Minimized,
        Restored
    }

    public class AppWindow
    {
        static readonly ConcurrentDictionary<WindowId, AppWindow> windows = new();

        internal AppWindow(WindowId id)
        {
            Id = id;
            windows[id] = this;
        }

        public WindowId Id { get; }
        public AppWindowTitleBar TitleBar { get; } = new();
        public AppWindowPresenter Presenter { get; } = new OverlappedPresenter();

        /// <summary> The AppWindow of the window with that id, null when there is none. </summary>
        public static AppWindow? GetFromWindowId(WindowId windowId) => windows.TryGetValue(windowId, out var window) ? window : null;
    }

    public class AppWindowTitleBar
    {
        public bool ExtendsContentIntoTitleBar { get; set; }
        public int LeftInset => 0;
        public int RightInset => 0;
        public global::Windows.UI.Color? BackgroundColor { get; set; }
        public global::Windows.UI.Color? InactiveBackgroundColor { get; set; }
        public global::Windows.UI.Color? ButtonBackgroundColor { get; set; }
        public global::Windows.UI.Color? ButtonHoverBackgroundColor { get; set; }
        public global::Windows.UI.Color? ButtonInactiveBackgroundColor { get; set; }
        public global::Windows.UI.Color? ButtonPressedBackgroundColor { get; set; }
        public IconShowOptions IconShowOptions { get; set; }

        // No host title bar here: there is nothing to drag.
        public void SetDragRectangles(global::Windows.Graphics.RectInt32[] value)
        {
        }
    }

    public class AppWindowPresenter
    {
    }

    public class OverlappedPresenter : AppWindowPresenter
    {
        public bool IsMaximizable { get; set; } = true;
        public bool IsResizable { get; set; } = true;
        public OverlappedPresenterState State { get; private set; } = OverlappedPresenterState.Restored;

        public void Minimize() => State = OverlappedPresenterState.Minimized;
    }

    public class DisplayArea
    {
        static readonly DisplayArea primary = new(new DisplayId(1));

        DisplayArea(DisplayId displayId) => DisplayId = displayId;

        public DisplayId DisplayId { get; }

        public static DisplayArea GetFromWindowId(WindowId windowId, DisplayAreaFallback displayAreaFallback) => primary;
    }
}
