/*
 * Maps an analog output status, passed as the enum or as any value whose text is a member name, to
 * the brush for a gauge needle. Unknown or not-operational modules get grey, and every other known
 * status gets white. Conversion is one way.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using ch.AlraBex.Lantaria.Wpf.Resources;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView.AnalogOutputs;

public class AnalogOutputStatusToNeedleSolidBrushConverter : IValueConverter
{
    private static readonly SolidColorBrush _notOperationalBrush = ObvidorColors.Instance.GREY_OVER_DARK;
    private static readonly SolidColorBrush _operationalBrush = ObvidorColors.Instance.WHITE_FOREGROUND;

    public object Convert(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value == null)
        {
            return null;
        }

        // Parsing the text lets strings and boxed enums both match. A numeric string outside the
        // defined members still parses, then falls to the throwing arm.
        if (Enum.TryParse(value.ToString(), out AnalogOutputStatus status))
        {
            return status switch
                   {
                       AnalogOutputStatus.Unknown
                           or AnalogOutputStatus.ModuleNotOperational => _notOperationalBrush,
                       AnalogOutputStatus.BadDataQuality
                           or AnalogOutputStatus.Normal
                           or AnalogOutputStatus.OutputClipped => _operationalBrush,

                       _ => throw new ArgumentOutOfRangeException(LocalizationResources.InvalidValueFound)
                   };
        }

        return null;
    }

    public object ConvertBack(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
