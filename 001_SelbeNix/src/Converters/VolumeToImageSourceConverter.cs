using System;
using System.Globalization;

namespace SelbeNix.Converters;

using Microsoft.Maui.Controls;

using static SelbeNix.Converters.VolumeToImageSourceConverter.Parameters;

public partial class VolumeToImageSourceConverter : IValueConverter
{
    public enum Parameters
    {
        Normal, Mute, Disabled
    }
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return 0.0;
    }
}
