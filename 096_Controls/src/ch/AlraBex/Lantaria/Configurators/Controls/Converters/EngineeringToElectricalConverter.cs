/*
 * Converts an engineering value back to its electrical value for display. Given a PhysicalValue
 * and then a SensorChain, it runs the transfer function engine over the chain from destination to
 * source. It works one way only and yields null when the inputs do not match that shape or the
 * engine reports anything.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.TransferFunctions;

namespace ch.AlraBex.Lantaria.Configurators.Controls.Converters
{
    public class EngineeringToElectricalConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values.Length == 2 && values[0] is PhysicalValue engineeringValue
             && values[1] is SensorChain sensorChain)
            {
                // The engine fills this list through the ref argument; if it holds any entry, the
                // converted value is dropped and null is returned.
                var results = new List<TransferFunctionResultInfo>();
                var convertedPhysicalValue =
                    TransferFunctionExecutionEngine.Instance.CalculateOutputValue(engineeringValue,
                                                                                  sensorChain,
                                                                                  TransferFunctionCalculationMode.DestinationToSource, ref results);
                return results.Any() ? null : convertedPhysicalValue;
            }
            return null;
        }

        /// <summary>
        /// Only one-way bindings are supported; converting back always throws
        /// NotSupportedException.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
