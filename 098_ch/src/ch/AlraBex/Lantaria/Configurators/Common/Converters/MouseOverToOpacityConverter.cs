/*
 * Maps a mouse-over flag to an opacity: true gives full opacity 1, while false, null or any
 * non-bool value gives half opacity 0.5.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ch.AlraBex.Lantaria.Configurators.Common.Converters
{

    public class MouseOverToOpacityConverter : IValueConverter {
        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // Half opacity is the default for every input that is not a true bool.
            double result = 0.5;

            if (value is bool) {
                var isMouseOver = (bool) value;

                if (isMouseOver) {
                    result = 1;
                }
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // This converter cannot be used in conversion back mode.
            return null;
        }
        #endregion
    }

}
