/*
 * Stand-in for CommunityToolkit.Maui's DrawingView and IDrawingLine (the package is not served
 * here). The view is a MAUI GraphicsView: a press starts a line, a drag adds its points, the
 * release completes it (DrawingLineCompletedCommand); Lines are drawn on its canvas.
 * GetImageStream renders lines without a platform: SkiaSharp draws them onto the background colour
 * and encodes the picture as a PNG stream.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Input;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Core.Primitives;
using SkiaSharp;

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
                // Each new line takes DrawingLine's defaults (black, width 5), because this stub
                // has no LineColor or LineWidth properties on the view; the toolkit's DrawingView
                // has both and gives a new line their values.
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
                // Only the command hears of a finished line here. The toolkit's DrawingView also
                // raises a DrawingLineCompleted event and, when ShouldClearOnFinish is set, clears
                // the lines; this stub does neither.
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
            using var surface = SKSurface.Create(new SKImageInfo(width, height));
            surface.Canvas.Clear(ToSKColor(background));
            foreach (var line in drawn)
            {
                using var paint = new SKPaint { Color = ToSKColor(line.LineColor), StrokeWidth = line.LineWidth, StrokeCap = SKStrokeCap.Round, Style = SKPaintStyle.Stroke, IsAntialias = true };
                // A line of one point is drawn as a dot (a line of length 0 with round ends).
                for (int i = 0; i < line.Points.Count; i++)
                {
                    PointF from = line.Points[Math.Max(0, i - 1)], to = line.Points[i];
                    surface.Canvas.DrawLine(from.X - left, from.Y - top, to.X - left, to.Y - top, paint);
                }
            }
            using SKImage image = surface.Snapshot();
            using SKData data = image.Encode(SKEncodedImageFormat.Png, 100);
            var png = new MemoryStream();
            data.SaveTo(png);
            png.Position = 0;
            return Task.FromResult<Stream>(png);
        }

        static SKColor ToSKColor(Color color)
        {
            color.ToRgba(out byte r, out byte g, out byte b, out byte a);
            return new SKColor(r, g, b, a);
        }
    }
}
