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
    /// <summary>
    /// The speaker image for a volume: the Disabled parameter gives the disabled image, a volume
    /// of 0 or less the muted one, any other the normal one.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        Parameters state = parameter is Parameters p && p == Disabled ? Disabled
            : System.Convert.ToDouble(value ?? 0.0, culture) <= 0 ? Mute : Normal;
        return ImageSource.FromFile("volume_" + state.ToString().ToLowerInvariant() + ".png");
    }
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return 0.0;
    }
}
