/*
 * Stand-in for CommunityToolkit.Maui's DrawingView and IDrawingLine (the package is not served
 * here). The view is a MAUI GraphicsView: a press starts a line, a drag adds its points, the
 * release completes it (DrawingLineCompletedCommand); Lines are drawn on its canvas.
 * GetImageStream renders lines without a platform: it rasterises them onto the background colour
 * and returns the picture as a PNG stream.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO.Compression;
using System.Windows.Input;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Core.Primitives;

namespace CommunityToolkit.Maui.Core
{
    public interface IDrawingLine
    {
        ObservableCollection<PointF> Points { get; set; }
        Color LineColor { get; set; }
        float LineWidth { get; set; }
    }
}

namespace CommunityToolkit.Maui.Core.Primitives
{
    public class DrawingLine : IDrawingLine
    {
        public ObservableCollection<PointF> Points { get; set; } = new();
        public Color LineColor { get; set; } = Colors.Black;
        public float LineWidth { get; set; } = 5;
    }
}

namespace CommunityToolkit.Maui.Views
{
    public class DrawingView : GraphicsView, IDrawable
    {
        public static readonly BindableProperty LinesProperty =
            BindableProperty.Create(nameof(Lines), typeof(ObservableCollection<IDrawingLine>), typeof(DrawingView),
                defaultBindingMode: BindingMode.TwoWay, defaultValueCreator: _ => new ObservableCollection<IDrawingLine>(),
                propertyChanged: (b, o, n) => ((DrawingView)b).OnLinesChanged(o as ObservableCollection<IDrawingLine>, n as ObservableCollection<IDrawingLine>));

        public static readonly BindableProperty DrawingLineCompletedCommandProperty =
            BindableProperty.Create(nameof(DrawingLineCompletedCommand), typeof(ICommand), typeof(DrawingView));

        public static readonly BindableProperty IsMultiLineModeEnabledProperty =
            BindableProperty.Create(nameof(IsMultiLineModeEnabled), typeof(bool), typeof(DrawingView), false);

        IDrawingLine? currentLine;

        public DrawingView()
        {
            Drawable = this;
            Lines.CollectionChanged += OnLinesCollectionChanged;
            StartInteraction += (s, e) =>
            {
                if (!IsMultiLineModeEnabled)
                    Lines.Clear();
                currentLine = new DrawingLine { Points = new(e.Touches) };
                Lines.Add(currentLine);
            };
            DragInteraction += (s, e) =>
            {
                foreach (var point in e.Touches)
                    currentLine?.Points.Add(point);
                Invalidate();
            };
            EndInteraction += (s, e) =>
            {
                var line = currentLine;
                currentLine = null;
                if (line is not null && DrawingLineCompletedCommand?.CanExecute(line) == true)
                    DrawingLineCompletedCommand.Execute(line);
            };
        }

        public ObservableCollection<IDrawingLine> Lines
        {
            get => (ObservableCollection<IDrawingLine>)GetValue(LinesProperty);
            set => SetValue(LinesProperty, value);
        }

        public ICommand? DrawingLineCompletedCommand
        {
            get => (ICommand?)GetValue(DrawingLineCompletedCommandProperty);
            set => SetValue(DrawingLineCompletedCommandProperty, value);
        }

        public bool IsMultiLineModeEnabled
        {
            get => (bool)GetValue(IsMultiLineModeEnabledProperty);
            set => SetValue(IsMultiLineModeEnabledProperty, value);
        }

        void OnLinesChanged(ObservableCollection<IDrawingLine>? oldLines, ObservableCollection<IDrawingLine>? newLines)
        {
            if (oldLines is not null)
                oldLines.CollectionChanged -= OnLinesCollectionChanged;
            if (newLines is not null)
                newLines.CollectionChanged += OnLinesCollectionChanged;
            Invalidate();
        }

        void OnLinesCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e) => Invalidate();

        void IDrawable.Draw(ICanvas canvas, RectF dirtyRect)
        {
            foreach (var line in Lines ?? new())
            {
                canvas.StrokeColor = line.LineColor;
                canvas.StrokeSize = line.LineWidth;
                canvas.StrokeLineCap = LineCap.Round;
                for (int i = 1; i < line.Points.Count; i++)
                    canvas.DrawLine(line.Points[i - 1], line.Points[i]);
            }
        }

        /// <summary>
        /// Draws <paramref name="lines"/>, moved so that their top-left point is the image's origin,
        /// on an image of <paramref name="imageSize"/> filled with <paramref name="background"/>;
        /// returns it as a PNG stream at position 0.
        /// </summary>
        public static Task<Stream> GetImageStream(IEnumerable<IDrawingLine> lines, Size imageSize, Color background)
        {
            var drawn = lines.Where(l => l.Points.Count > 0).ToList();
            int width = Math.Max(1, (int)Math.Ceiling(imageSize.Width)), height = Math.Max(1, (int)Math.Ceiling(imageSize.Height));
            float left = drawn.Count > 0 ? drawn.SelectMany(l => l.Points).Min(p => p.X) : 0;
            float top = drawn.Count > 0 ? drawn.SelectMany(l => l.Points).Min(p => p.Y) : 0;
            var pixels = new byte[width * height * 4];
            for (int i = 0; i < pixels.Length; i += 4)
                SetPixel(pixels, i, background);
            foreach (var line in drawn)
            {
                float radius = Math.Max(0.5f, line.LineWidth / 2);
                var points = line.Points.Select(p => new PointF(p.X - left, p.Y - top)).ToList();
                for (int i = 0; i < points.Count; i++)
                {
                    PointF from = points[Math.Max(0, i - 1)], to = points[i];
                    int steps = Math.Max(1, (int)Math.Ceiling(from.Distance(to) * 2));
                    for (int s = 0; s <= steps; s++)
                        Stamp(pixels, width, height, from.X + (to.X - from.X) * s / steps, from.Y + (to.Y - from.Y) * s / steps, radius, line.LineColor);
                }
            }
            return Task.FromResult<Stream>(EncodePng(pixels, width, height));
        }

        static void Stamp(byte[] pixels, int width, int height, float cx, float cy, float radius, Color color)
        {
            for (int y = (int)Math.Floor(cy - radius); y <= (int)Math.Ceiling(cy + radius); y++)
                for (int x = (int)Math.Floor(cx - radius); x <= (int)Math.Ceiling(cx + radius); x++)
                    if (x >= 0 && y >= 0 && x < width && y < height && (x - cx) * (x - cx) + (y - cy) * (y - cy) <= radius * radius)
                        SetPixel(pixels, (y * width + x) * 4, color);
        }

        static void SetPixel(byte[] pixels, int offset, Color color)
        {
            color.ToRgba(out byte r, out byte g, out byte b, out byte a);
            pixels[offset] = r;
            pixels[offset + 1] = g;
            pixels[offset + 2] = b;
            pixels[offset + 3] = a;
        }

        static MemoryStream EncodePng(byte[] rgba, int width, int height)
        {
            var raw = new MemoryStream();
            using (var zlib = new ZLibStream(raw, CompressionLevel.Optimal, leaveOpen: true))
                for (int y = 0; y < height; y++)
                {
                    zlib.WriteByte(0); // filter: none
                    zlib.Write(rgba, y * width * 4, width * 4);
                }
            var png = new MemoryStream();
            png.Write([0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A]);
            var header = new byte[13];
            System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(header, width);
            System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            header[8] = 8; // bits per channel
            header[9] = 6; // RGBA
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", raw.ToArray());
            WriteChunk(png, "IEND", []);
            png.Position = 0;
            return png;
        }

        static void WriteChunk(Stream png, string type, byte[] data)
        {
            var typed = new byte[4 + data.Length];
            System.Text.Encoding.ASCII.GetBytes(type, typed);
            data.CopyTo(typed, 4);
            var number = new byte[4];
            System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
            png.Write(number);
            png.Write(typed);
            System.Buffers.Binary.BinaryPrimitives.WriteUInt32BigEndian(number, Crc32(typed));
            png.Write(number);
        }

        static uint Crc32(byte[] bytes)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }
    }
}
