/*
 * Determines which physical quantity a value property of an XMC object is measured in. The
 * property grid instance is first turned into a sequence of MultiEditConfigurationNodeWrapper. The
 * descriptor's component type and property name then pick the source. The tacho minimum tracked
 * speed always uses rotation speed. Static data display limits use the entity's own quantity, and
 * dynamic processing display limits use the waveform or spectrum quantity. With several selected
 * objects a quantity is returned only when all of them agree.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Converters
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
    using ch.AlraBex.Lantaria.Configuration.Xmc;

    public class XmcPhysicalValueConverter : PhysicalValueConverter
    {
        /// <summary>
        /// Property names are matched exactly with Equals; names of nested properties include their
        /// dotted path.
        /// </summary>
        private const string MIN_TRACKED_SPEED_ORIENTATION = "MinTrackedSpeed";
        private const string CUSTOM_MAX_FULL_DISPLAY_VALUE = "CustomMaxFullDisplayValue";
        private const string CUSTOM_MIN_FULL_DISPLAY_VALUE = "CustomMinFullDisplayValue";
        private const string WAVEFORM_USE_CUSTOM_MAX_FULL_DISPLAY_VALUE = "PrincipalProcessing.Waveform.CustomMaxFullDisplayValue";
        private const string WAVEFORM_USE_CUSTOM_MIN_FULL_DISPLAY_VALUE = "PrincipalProcessing.Waveform.CustomMinFullDisplayValue";
        private const string SPECTRUM_USE_CUSTOM_MAX_FULL_DISPLAY_VALUE = "PrincipalProcessing.Spectrum.CustomMaxFullDisplayValue";
        private const string SPECTRUM_USE_CUSTOM_MIN_FULL_DISPLAY_VALUE = "PrincipalProcessing.Spectrum.CustomMinFullDisplayValue";

        protected override PhysicalQuantity GetPhysicalQuantity(ITypeDescriptorContext context)
        {
            var propertyDescriptor = context.PropertyDescriptor;

            // Stays null when the instance is neither a single wrapper nor a wrapper array. The
            // count checks below then compare null and fail, so those properties throw the
            // node-is-null error.
            IEnumerable<MultiEditConfigurationNodeWrapper> configurationNodes = null;
            // A single selected object is wrapped in a one-element array so that both cases share
            // the counting logic below.
            if (context.Instance is MultiEditConfigurationNodeWrapper instance)
            {
                configurationNodes = new MultiEditConfigurationNodeWrapper[] { instance };
            }
            else if (context.Instance is MultiEditConfigurationNodeWrapper[] instances)
            {
                configurationNodes = instances;
            }

            // Tacho processing block
            if (typeof(XmcTachoProcessingBlock).IsAssignableFrom(propertyDescriptor.ComponentType))
            {
                if (propertyDescriptor.Name.Equals(MIN_TRACKED_SPEED_ORIENTATION))
                {
                    return SystemUnitsProvider.PhysicalQuantities.RotationSpeed;
                }
            }
            // Dynamic input channel, dynamic PBA (influence letter)
            else if (typeof(XmcStaticDataEntity).IsAssignableFrom(propertyDescriptor.ComponentType))
            {
                if (propertyDescriptor.Name.Equals(CUSTOM_MIN_FULL_DISPLAY_VALUE) ||
                    propertyDescriptor.Name.Equals(CUSTOM_MAX_FULL_DISPLAY_VALUE))
                {
                    // With one node, its quantity is returned. With several, the nodes are cast,
                    // so a node of another type throws InvalidCastException. Their quantities must
                    // also reduce to a single distinct value: three entities in the same quantity
                    // return it, while a mixed selection throws.
                    if (configurationNodes?.Count() == 1)
                    {
                        return ((XmcStaticDataEntity)configurationNodes.First().ConfigurationNode).PhysicalQuantity;
                    }
                    else if (configurationNodes?.Count() > 1)
                    {
                        IEnumerable<XmcStaticDataEntity> staticDataEntities = configurationNodes.Select
                            (w => w.ConfigurationNode).Cast<XmcStaticDataEntity>();
                        if (staticDataEntities.Select(e => e.PhysicalQuantity).Distinct().Count() == 1)
                        {
                            return staticDataEntities.First().PhysicalQuantity;
                        }
                        // Reached when the selected items hold at least two different quantities.
                        throw new NotSupportedException(
                            $"Unable to get physical quantity for the context {context.PropertyDescriptor.Name} which is different in collection items.");
                    }
                    // Reached when there are no nodes: an empty array, or an instance of another
                    // kind.
                    throw new NotSupportedException(
                        $"Unable to get physical quantity for the context {context.PropertyDescriptor.Name} because the configuration node is null.");
                }
            }
            // Dynamic Processing block
            else if (typeof(XmcDynamicProcessingBlock).IsAssignableFrom(propertyDescriptor.ComponentType))
            {
                // Waveform and spectrum limits follow the same one-or-all-equal rule as static
                // entities. Each reads the quantity of the matching part of PrincipalProcessing.
                if (propertyDescriptor.Name.Equals(WAVEFORM_USE_CUSTOM_MIN_FULL_DISPLAY_VALUE) ||
                    propertyDescriptor.Name.Equals(WAVEFORM_USE_CUSTOM_MAX_FULL_DISPLAY_VALUE))
                {
                    if (configurationNodes?.Count() == 1)
                    {
                        return ((XmcDynamicProcessingBlock)configurationNodes.First().ConfigurationNode)
                            .PrincipalProcessing.Waveform.PhysicalQuantity;
                    }
                    else if (configurationNodes?.Count() > 1)
                    {
                        IEnumerable<XmcDynamicProcessingBlock> dynamicProcessingBlocks = configurationNodes.Select
                            (w => w.ConfigurationNode).Cast<XmcDynamicProcessingBlock>();
                        if (dynamicProcessingBlocks.Select(e => e.PrincipalProcessing.Waveform.PhysicalQuantity).Distinct().Count() == 1)
                        {
                            return dynamicProcessingBlocks.First().PrincipalProcessing.Waveform.PhysicalQuantity;
                        }
                        throw new NotSupportedException(
                            $"Unable to get physical quantity for the context {context.PropertyDescriptor.Name} which is different in collection items.");
                    }
                    throw new NotSupportedException(
                        $"Unable to get physical quantity for the context {context.PropertyDescriptor.Name} because the configuration node is null.");
                }
                else if (propertyDescriptor.Name.Equals(SPECTRUM_USE_CUSTOM_MIN_FULL_DISPLAY_VALUE) ||
                    propertyDescriptor.Name.Equals(SPECTRUM_USE_CUSTOM_MAX_FULL_DISPLAY_VALUE))
                {
                    if (configurationNodes?.Count() == 1)
                    {
                        return ((XmcDynamicProcessingBlock)configurationNodes.First().ConfigurationNode)
                            .PrincipalProcessing.Spectrum.PhysicalQuantity;
                    }
                    else if (configurationNodes?.Count() > 1)
                    {
                        IEnumerable<XmcDynamicProcessingBlock> dynamicProcessingBlocks = configurationNodes.Select
                            (w => w.ConfigurationNode).Cast<XmcDynamicProcessingBlock>();
                        if (dynamicProcessingBlocks.Select(e => e.PrincipalProcessing.Spectrum.PhysicalQuantity).Distinct().Count() == 1)
                        {
                            return dynamicProcessingBlocks.First().PrincipalProcessing.Spectrum.PhysicalQuantity;
                        }
                        throw new NotSupportedException(
                            $"Unable to get physical quantity for the context {context.PropertyDescriptor.Name} which is different in collection items.");
                    }
                    throw new NotSupportedException(
                        $"Unable to get physical quantity for the context {context.PropertyDescriptor.Name} because the configuration node is null.");
                }
            }
            // Reached for any component type not matched above, and for matched types with other
            // property names.
            throw new NotSupportedException(
                    $"Unable to get physical quantity for the context {context.PropertyDescriptor.Name} because the configuration node is null.");
        }
    }
}
