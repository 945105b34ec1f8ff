/*
 * Decides whether a status indicator is shown. It is hidden for a normal output, for null input
 * and for text that is not an enum name, and visible for every other defined status.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView.AnalogOutputs;

public class AnalogOutputStatusVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value == null)
        {
            // Null hides the indicator rather than returning null as the brush converters do, so
            // every path that does not throw yields a Visibility.
            return Visibility.Hidden;
        }

        if (Enum.TryParse(value.ToString(), out AnalogOutputStatus status))
        {
            return status switch
                   {
                       AnalogOutputStatus.Normal => Visibility.Hidden,
                       AnalogOutputStatus.Unknown
                           or AnalogOutputStatus.ModuleNotOperational
                           or AnalogOutputStatus.BadDataQuality
                           or AnalogOutputStatus.OutputClipped => Visibility.Visible,

                       _ => throw new ArgumentOutOfRangeException("Invalid value found")
                   };
        }

        return Visibility.Hidden;
    }

    public object ConvertBack(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
