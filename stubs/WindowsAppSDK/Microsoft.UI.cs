/*
 * Stand-in for the Windows App SDK's Microsoft.UI / Windows.UI types the program names (the SDK is
 * not served here): window and display ids, Win32Interop's id conversions and ColorHelper.
 * A plain stand-in for the host platform, compiled into SelbeNix; see the README.
 */
namespace Microsoft.UI
{
    public readonly record struct WindowId(ulong Value);

    public readonly record struct DisplayId(ulong Value);

    public static class Win32Interop
    {
        public static WindowId GetWindowIdFromWindow(IntPtr hwnd) => new((ulong)hwnd);

        public static IntPtr GetMonitorFromDisplayId(DisplayId displayId) => (IntPtr)(long)displayId.Value;
    }

    public static class ColorHelper
    {
        public static global::Windows.UI.Color FromArgb(byte a, byte r, byte g, byte b) => new() { A = a, R = r, G = g, B = b };
    }
}

namespace Windows.UI
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
    }
}

namespace Windows.Graphics
{
    public struct RectInt32
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;
    }
}

namespace Windows.Graphics.Capture
{
    public static class GraphicsCaptureSession
    {
        /// <summary> Screen capture is there from Windows 10 1803 (build 17134) on. </summary>
        public static bool IsSupported() => OperatingSystem.IsWindowsVersionAtLeast(10, 0, 17134);
    }
}
