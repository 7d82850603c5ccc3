/*
 * Fills the whole invalidated area with solid crimson each time the hosting graphics view redraws
 * this drawable.
 */
using System.Reflection;
using Microsoft.Maui.Graphics;

namespace SelbeNix.ViewModels
{
    public class GraphicsDrawable: IDrawable
    {
        public void Draw(ICanvas canvas, RectF dirtyRectangle)
        {
            canvas.FillColor = Colors.Crimson;
            canvas.FillRectangle(dirtyRectangle);

            var assembly = GetType().GetTypeInfo().Assembly;
        }

    }
}
