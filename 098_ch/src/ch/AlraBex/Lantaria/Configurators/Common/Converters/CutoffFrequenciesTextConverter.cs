/*
 * Builds the cutoff frequency span text for a multi-binding from five bound values. The lower end
 * is the lower filter when high-pass filtering is enabled, otherwise the DC text. The upper end is
 * the upper filter when low-pass filtering is enabled, otherwise the XbwHigh value. Converting
 * back throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;

namespace ch.AlraBex.Lantaria.Configurators.Common.Converters
{

    public class CutoffFrequenciesTextConverter : IMultiValueConverter {
        #region IMultiValueConverter Members
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            // values[0] is bool value IsHighPassFilterEnabled
            var isHighPassFilterEnabled = values[0] != DependencyProperty.UnsetValue && (bool) values[0];

            // values[1] is PhysicalValue value LowerFilter
            var lowerFilter = values[1] as PhysicalValue;

            // values[2] is bool value IsLowPassFilterEnabled
            var isLowPassFilterEnabled = values[2] != DependencyProperty.UnsetValue && (bool) values[2];

            // values[3] is PhysicalValue value UpperFilter
            var upperFilter = values[3] as PhysicalValue;

            // values[4] is PhysicalValue value XbwHigh
            var xbwHigh = values[4] as PhysicalValue;

            // A flag bound to DependencyProperty.UnsetValue counts as disabled, so two unset flags
            // give the DC text and XbwHigh. A null lower filter with high-pass enabled passes
            // null, which string.Format renders as empty.
            return string.Format(FrequencySpan.XtoY,
                                 isHighPassFilterEnabled ? lowerFilter?.ToString() : FrequencySpan.Dc,
                                 isLowPassFilterEnabled ? upperFilter : xbwHigh);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
        #endregion
    }

}
