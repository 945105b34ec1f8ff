/*
 * Supplies, as a PhysicalValueConverter override, the physical quantity behind the ThresholdValue
 * property of a duration counters group in a property grid. The edited instance is either one
 * MultiEditConfigurationNodeWrapper or, when several nodes are selected, an array of them, and
 * both cases become one sequence. The quantity is read from the first wrapped node only. Any other
 * instance type, component type or property name raises NotSupportedException.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;
using System.ComponentModel;
using System.Linq;
namespace ch.AlraBex.Lantaria.Client.Configurator.DurationCounters.Converters
{
    public class DurationCountersPhysicalValueConverter : PhysicalValueConverter
    {
        private const string THRESHOLD_VALUE = "ThresholdValue";

        protected override PhysicalQuantity GetPhysicalQuantity(ITypeDescriptorContext context) {
            
            if (context == null) {
                throw new System.ArgumentNullException(nameof(context));
            }
            if (context.PropertyDescriptor == null) {
                throw new System.ArgumentException("context.PropertyDescriptor is null", nameof(context));
            }

            PropertyDescriptor propertyDescriptor = context.PropertyDescriptor;
            System.Collections.Generic.IEnumerable<MultiEditConfigurationNodeWrapper> selectedWrapper;
            // A single wrapper becomes a one-element collection so both cases share the lookup
            // below.
            if (context.Instance is MultiEditConfigurationNodeWrapper) {
                selectedWrapper = [(MultiEditConfigurationNodeWrapper)context.Instance];
            } else if (context.Instance is MultiEditConfigurationNodeWrapper[]) {
                selectedWrapper = (MultiEditConfigurationNodeWrapper[])context.Instance;
            } else {
                throw new System.NotSupportedException(
                        $"Invalid calling node type {context.Instance.GetType()}. Should be IConfigurationNode or multi edit");
            }

            // IsAssignableFrom also accepts component types derived from
            // DurationCountersEntitiesGroup.
            if (typeof(DurationCountersEntitiesGroup).IsAssignableFrom(propertyDescriptor.ComponentType)) {
                // The comparison is ordinal and case-sensitive, so only the exact text
                // ThresholdValue matches.
                if (propertyDescriptor.Name.Equals(THRESHOLD_VALUE)) {
                    // Only the first selected node is consulted, so in multi-edit the other nodes'
                    // quantities are not compared; an empty array makes First throw
                    // InvalidOperationException.
                    return ((DurationCountersEntitiesGroup)selectedWrapper.First().ConfigurationNode).PhysicalQuantity;
                }
            }
            throw new System.NotSupportedException("Unsupported Physical Value " + context.PropertyDescriptor.Name + "!");
        }
    }
}
