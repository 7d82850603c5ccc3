/*
 * Stand-in for CommunityToolkit.Maui's InvertedBoolConverter (the package is not served here):
 * a bool binding turned to its opposite, both ways.
 */
using System.Globalization;

namespace CommunityToolkit.Maui.Converters
{
    public class InvertedBoolConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) =>
            value is bool b ? !b : throw new ArgumentException("Value must be a bool", nameof(value));

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) =>
            Convert(value, targetType, parameter, culture);
    }
}
