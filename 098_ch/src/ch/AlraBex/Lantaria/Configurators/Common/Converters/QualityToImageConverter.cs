using System;
using System.Globalization;
using System.Windows.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Configurators.Common.Converters;

/// <summary>
/// WPF binding converter from LantariaQuality to a status icon; one-way only, since ConvertBack always
/// throws.
/// </summary>
public class QualityToImageConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is LantariaQuality quality)
        {
            switch (quality)
            {
                case LantariaQuality.Good:
                    // Each call builds a new BitmapImage from an application pack URI; the image
                    // must be a resource in that assembly.
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/AlraBex.Lantaria.Configurators.PackageWithLoadProcedure;component/Resources/quality-good.png"));
                case LantariaQuality.Bad:
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/AlraBex.Lantaria.Configurators.PackageWithLoadProcedure;component/Resources/quality-bad.png"));
                case LantariaQuality.Uncertain:
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/AlraBex.Lantaria.Configurators.PackageWithLoadProcedure;component/Resources/quality-suspect.png"));
                default:
                    // Any LantariaQuality other than Good, Bad or Suspect throws rather than falling
                    // through, so a new enum member needs its own case and icon here.
                    throw new ArgumentOutOfRangeException();
            }
        }

        // Non-LantariaQuality values, including null, are returned unchanged instead of being rejected.
        return value;
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
