/*
 * Picks a status colour for an analog output in WPF bindings: grey for unknown or not-operational
 * modules, lime green for normal, orange when the output is clipped and red for bad data quality.
 * Input is matched by its text against the enum names. Null and unparseable text yield null, and
 * the binding cannot convert back.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using ch.AlraBex.Lantaria.Wpf.Resources;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView.AnalogOutputs;

public class AnalogOutputStatusToSolidBrushConverter : IValueConverter
{
    private static readonly SolidColorBrush _notOperationalModuleBrush = ObvidorColors.Instance.GREY_OVER_DARK;
    /// <summary>
    /// These brushes are created once and shared by all instances of the converter.
    /// </summary>
    private static readonly SolidColorBrush _goodDataQualityBrush = new SolidColorBrush(System.Windows.Media.Colors.LimeGreen);
    private static readonly SolidColorBrush _clippedOutputBrush = new SolidColorBrush(System.Windows.Media.Colors.Orange);
    private static readonly SolidColorBrush _badDataQualityBrush = new SolidColorBrush(System.Windows.Media.Colors.Red);

    public object Convert(object value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value == null)
        {
            return null;
        }

        if (Enum.TryParse(value.ToString(), out AnalogOutputStatus status))
        {
            // Unlike the needle converter, each operational status gets its own colour here.
            return status switch
                   {
                       AnalogOutputStatus.Unknown
                           or AnalogOutputStatus.ModuleNotOperational => _notOperationalModuleBrush,
                       AnalogOutputStatus.Normal => _goodDataQualityBrush,
                       AnalogOutputStatus.OutputClipped => _clippedOutputBrush,
                       AnalogOutputStatus.BadDataQuality => _badDataQualityBrush,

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
