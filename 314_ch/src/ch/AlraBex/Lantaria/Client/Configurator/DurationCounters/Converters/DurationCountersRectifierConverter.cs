/*
 * Supplies, as a RectifierConverter override, the rectifiers that may be chosen for the Rectifier
 * property of a duration counters group in a property grid. The edited instance is one
 * MultiEditConfigurationNodeWrapper or, when several nodes are selected, an array of them, and
 * both cases become one sequence. The choices come from GetPossibleRectifiers on the first wrapped
 * node. Any other instance type, component type or property name raises NotSupportedException.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Configuration.DurationCounters;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
namespace ch.AlraBex.Lantaria.Client.Configurator.DurationCounters.Converters
{
    public class DurationCountersRectifierConverter : RectifierConverter
    {
        private const string PROPERTY_NAME = "Rectifier";
        /// <summary>
        /// Passes false to the RectifierConverter base constructor and adds no state of its own.
        /// </summary>
        public DurationCountersRectifierConverter() : base(false) {
        }

        protected override IEnumerable<Rectifier> GetSupportedRectifiers(ITypeDescriptorContext context) {
            if (context == null) {
                throw new System.ArgumentNullException(nameof(context));
            }
            if (context.PropertyDescriptor == null) {
                throw new System.ArgumentException("context.PropertyDescriptor is null", nameof(context));
            }

            PropertyDescriptor propertyDescriptor = context.PropertyDescriptor;
            IEnumerable<MultiEditConfigurationNodeWrapper> selectedWrapper;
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
                 // The comparison is ordinal and case-sensitive, so only the exact text Rectifier
                 // matches.
                 if (propertyDescriptor.Name.Equals(PROPERTY_NAME)) {
                    // In multi-edit only the first selected node supplies the list; an empty array
                    // makes First throw InvalidOperationException.
                    return ((DurationCountersEntitiesGroup)selectedWrapper.First().ConfigurationNode).GetPossibleRectifiers();
                }
            }
            throw new System.NotSupportedException("Unsupported Rectifier Value " + context.PropertyDescriptor.Name + "!");
        }
    }
}
