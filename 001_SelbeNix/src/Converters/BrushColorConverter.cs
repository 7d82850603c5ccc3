/*
 * Maps a bound bool to a color, white for true and otherwise RGB 33/79/124 at 0.9 alpha;
 * converting back is not supported.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace SelbeNix.Converters;

public class BrushColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A null or non-bool value makes this cast throw.
        if ((bool)value)
        {
            return Colors.White;
        }
        else
        {
            return Color.FromRgba(33.0 / 255.0, 79.0 / 255.0, 124.0 / 255.0, 0.9);
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
