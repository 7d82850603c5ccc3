/*
 * Turns a bool into Visibility: Visible for true and Collapsed for false, or the reverse when the
 * converter parameter is the string "Inverted". ConvertBack maps Visible back to true, or to false
 * when inverted.
 */
using System;
using System.Globalization;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace SelbeNix.Converters;

public class InvertableBooleanToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        bool param = (bool)value;
        var realParam = Parameters.Normal;

        if (null != parameter)
        {
            // The parameter must be a string that spells Normal or Inverted exactly; anything else
            // makes Enum.Parse throw.
            realParam = (Parameters)Enum.Parse(typeof(Parameters), (string)parameter);
        }

        if (realParam == Parameters.Inverted)
        {
            return (param == true) ? Visibility.Collapsed : Visibility.Visible;
        }
        else
        {
            return (param == true) ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        bool inverted = null != parameter && (Parameters)Enum.Parse(typeof(Parameters), (string)parameter) == Parameters.Inverted;
        if ((value is Visibility) && ((Visibility)value == Visibility.Visible))
        {
            return !inverted;
        }
        // Collapsed, Hidden or a value that is not a Visibility counts as not visible.
        return inverted;
    }

    private enum Parameters
    {
        Normal, Inverted
    }
}
