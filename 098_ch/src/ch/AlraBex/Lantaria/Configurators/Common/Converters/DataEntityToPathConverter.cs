/*
 * Turns a scalar data entity into its hierarchy string as seen in a settable configuration view,
 * which defaults to Hardware. Any other value passes through unchanged, and converting back
 * throws.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

namespace ch.AlraBex.Lantaria.Configurators.Common.Converters
{

    public class DataEntityToPathConverter : IValueConverter {
        /// <summary>
        ///     Gets or sets the view to calculate the path.
        /// </summary>
        public ConfigurationView ConfigurationView { get; set; } = ConfigurationView.Hardware;

        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (value is IScalarDataEntity scalarDataEntity) {
                // The filter keeps a node only when its type matches none of the measurement path
                // filter types, so those nodes drop out of the path. The fixed boolean and null
                // arguments are passed as given, and the out value is discarded.
                return scalarDataEntity.GetStringHierarchy(ConfigurationView, true, false, false, out _, false, null,
                                                            node => ConfigurationNodeHierarchicalFilters.MeasurementPathNode
                                                                                                                .All(
                                                                                                                    t => !node.Type
                                                                                                                              .Is(t)));
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
        #endregion
    }

}
