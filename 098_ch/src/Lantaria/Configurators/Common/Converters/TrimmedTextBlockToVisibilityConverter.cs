/*
 * Makes an element visible only when a TextBlock's full text is wider than the width it was given,
 * meaning its text is cut off; the binding is one-way and ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lantaria.Configurators.Common.Converters
{
    /// <summary>
    /// Defines a <see cref="TrimmedTextBlockToVisibilityConverter"/> to know if
    /// textBlock are trimmed or not
    /// </summary>
    public class TrimmedTextBlockToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TextBlock textBlock)
            {
                // Measuring with infinite space sets DesiredSize to the width the whole text
                // needs, free of the layout's limits.
                textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                // Example: rendered 80 wide while the text needs 120, so 80 < 120 counts as
                // trimmed and the result is Visible.
                var isTrimmed = textBlock.ActualWidth < textBlock.DesiredSize.Width;

                return isTrimmed ? Visibility.Visible : Visibility.Collapsed;
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
