/*
 * Supplies the physical quantity the base PhysicalValueConverter needs for the custom minimum and
 * maximum full-display properties of CmDataEntity objects. The context instance is either one
 * wrapper or an array of wrappers when several nodes are edited at once. With one node, its
 * quantity is returned directly. With several, the quantity is returned only when all nodes share
 * it. Every other property, component type or empty selection ends in NotSupportedException.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Cm;
using System;
using System.ComponentModel;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Converters
{
    /// <remarks>
    /// A physical value <see cref="TypeConverter"/> that uses the correct physical quantity for the CmMonitor.
    /// </remarks>
    public class CmPhysicalValueConverter : PhysicalValueConverter
    {
        #region <<--- FIELDS --->>
        private const string MAX_FULL_DISPLAY_VALUE = "CustomMaxFullDisplayValue";
        private const string MIN_FULL_DISPLAY_VALUE = "CustomMinFullDisplayValue";

        protected override PhysicalQuantity GetPhysicalQuantity(ITypeDescriptorContext context)
        {
            var descriptor = context.PropertyDescriptor;
            if (descriptor == null)
            {
                throw new NotSupportedException("Cannot detect propertyDescriptor.");
            }

            // Obtain components
            MultiEditConfigurationNodeWrapper[]? wrappers = null;
            // A single wrapper and an array are both turned into an array, so the checks below can
            // count the selection the same way.
            if (context.Instance is MultiEditConfigurationNodeWrapper wrapper)
            {
                wrappers = new[] { wrapper };
            }
            else if (context.Instance is MultiEditConfigurationNodeWrapper[] wrappers1)
            {
                wrappers = wrappers1;
            }

            if (typeof(CmDataEntity).IsAssignableFrom(descriptor.ComponentType))
            {
                if (descriptor.Name.Equals(nameof(CmSpectrumDataEntity.CustomMaxFullDisplayValue)) ||
                    descriptor.Name.Equals(nameof(CmSpectrumDataEntity.CustomMinFullDisplayValue)))
                {
                    // A single selection needs no consistency check, while an empty array falls
                    // through to the "No instances" exception.
                    if (wrappers != null && wrappers.Count() == 1)
                    {
                        return ((CmDataEntity)wrappers.First().ConfigurationNode)
                            .PhysicalQuantity;
                    }
                    else if (wrappers != null && wrappers.Count() > 1)
                    {
                        // Every selected node must be a CmDataEntity, because Cast throws
                        // otherwise.
                        var instances = wrappers.Select(w => w.ConfigurationNode).Cast<CmDataEntity>();
                        // For example, three nodes with the same quantity give one distinct value,
                        // and that quantity is returned. If two match and one differs, there are
                        // two distinct values and the call throws.
                        if (instances.Select(e => e.PhysicalQuantity).Distinct().Count() == 1)
                        {
                            return instances.First().PhysicalQuantity;
                        }
                        else
                        {
                            throw new NotSupportedException($"{descriptor.Name} cannot determine " +
                                $"{nameof(PhysicalQuantity)}. Inconsistent values from instances.");
                        }
                    }
                    else
                    {
                        throw new NotSupportedException($"{descriptor.Name} cannot determine " +
                            $"{nameof(PhysicalQuantity)}. No instances.");
                    }
                }
            }
            // Reached for any component type that is not a CmDataEntity, or for any property other
            // than the two full-display values.
            throw new NotSupportedException($"{descriptor.Name} cannot determine " +
                $"{nameof(PhysicalQuantity)}. No instances.");
        }
        #endregion <<--- METHODS / OPERATORS --->>
    }
}
