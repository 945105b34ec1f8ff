/*
 * Picks, from a described machine component, the point location whose descriptor equals the
 * descriptor passed as converter parameter. If either the component or the descriptor is missing,
 * the value is returned as is. Converting back throws.
 */
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;

namespace ch.AlraBex.Lantaria.Configurators.Common.Converters
{

    public class PointLocationSelectorConverter : IValueConverter {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture) {
            DescribedMachineComponent diagramElement = value as DescribedMachineComponent;
            if (diagramElement != null) {
                var locationDescriptor = parameter as MachineComponentPointLocationDescriptor;
                if (locationDescriptor != null) {
                    // Single throws when no point location, or more than one, matches. Each
                    // descriptor must therefore occur exactly once in PointLocations.
                    return diagramElement.PointLocations
                                         .Single(pl => pl.Descriptor.Equals(locationDescriptor));
                }
            }

            return value;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter,
                                  CultureInfo culture) {
            throw new System.NotSupportedException();
        }
    }

}
