/*
 * Turns a bound Uri into a BitmapImage that a WPF binding can show; the conversion is one-way,
 * because ConvertBack always returns null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Lantaria.Configurators.Common.Converters
{
    /// <summary>
    /// Defines a <see cref="ImageUrlToImageConverter"/> to display path image
    /// </summary>
    public class ImageUrlToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a Uri is accepted, so null or a path given as a plain string yields null and no
            // image is shown.
            if (!(value is Uri imageUri))
            {
                return null;
            }
            return new BitmapImage(imageUri);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
