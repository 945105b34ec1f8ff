/*
 * Tells a multi-binding whether a configuration node has, among its children, a speed entity equal
 * to either the machine train speed reference or the machine speed reference. It expects exactly
 * three values: the two references and then the node. Any other count, or a value that is not a
 * node, yields false. Converting back throws.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using ch.AlraBex.Lantaria.Configuration.Utils.EntityFilter;

namespace ch.AlraBex.Lantaria.Configurators.Common.Converters
{
    public class ProbeToIsSpeedReference:IMultiValueConverter {
        public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture) {
            if (values.Length == 3) {
                var machineTrainSpeedReference = values[0] as IScalarDataEntity;
                var machineSpeedReference = values[1] as IScalarDataEntity;

                var node = values[2] as IConfigurationNode;
                if (node == null) {
                    return false;
                }
                // Only scalar data entities that the shared filter manager accepts as speed
                // entities are compared.
                var speedEntities = node
                    .GetChildren().OfType<IScalarDataEntity>()
                    .Where(d => EntityFilterManager.Instance.IsSpeedEntity(d))
                    .ToArray();

                // For example, if one child speed entity equals the machine speed reference but
                // not the train reference, the result is true.
                return speedEntities.Any(sr => sr.Equals(machineTrainSpeedReference) || sr.Equals(machineSpeedReference));

            }

            return false;
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture) {
          throw new System.InvalidOperationException();
        }
    }

}
