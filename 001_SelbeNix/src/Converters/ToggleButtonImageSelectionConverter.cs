/*
 * Picks one of two image paths packed into the converter parameter as "whenTrue|whenFalse", using
 * the bound bool.
 */
using System;
using System.Globalization;

namespace SelbeNix.Converters;

using Microsoft.Maui.Controls;

public class ToggleButtonImageSelectionConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (parameter is string imgSrc)
        {
            if (!string.IsNullOrEmpty(imgSrc))
            {
                // For example, "on.png|off.png" gives on.png for true and off.png for false.
                var imageSources = imgSrc.Split('|');
                var currentState = (bool)value;

                return currentState ? imageSources[0] : imageSources[1];
            }
        }

        // A missing, non-string or empty parameter yields an empty string.
        return "";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
