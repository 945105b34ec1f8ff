/*
 * Gives the physical quantities a user may pick for XMC dynamic input channels and dynamic
 * processing blocks. For processing blocks the choice is narrowed to the units group of the
 * block's integrated quantity.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Converters
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Configuration.Xmc;

    public class XmcPhysicalQuantityConverter : PhysicalQuantityConverter
    {
        /// <summary>
        /// Dynamic input channels get the preferred list. Any other component type, or a
        /// processing-block selection whose node is not an XmcDynamicProcessingBlock, ends in
        /// NotSupportedException.
        /// </summary>
        protected override IEnumerable<PhysicalQuantity> GetPhysicalQuantities(ITypeDescriptorContext context)
        {
            if (context.PropertyDescriptor.ComponentType.IsAssignableFrom(typeof(XmcDynamicInputChannel)))
            {
                return PhysicalQuantity.PreferredPhysicalQuantities;
            }
            else if (context.PropertyDescriptor.ComponentType.IsAssignableFrom(typeof(XmcDynamicProcessingBlock)))
            {
                IConfigurationNode configurationNode = null;
                // In a multi-selection the first item stands for all of them only if every item
                // has the same object type and the same integrated quantity. Otherwise the node
                // stays null and an empty list is returned.
                if (context.Instance is ICollection<MultiEditConfigurationNodeWrapper> collectionParent)
                {
                    if (ch.AlraBex.Lantaria.Client.Configurator.Common.Utils.Helper.CollectionObjectsTypeIsSame(collectionParent) &&
                        ch.AlraBex.Lantaria.Client.Configurator.Common.Utils.Helper.PhysicalQuantitiesAreSame(collectionParent, "PrincipalProcessing.IntegratedPhysicalQuantity"))
                    {
                        configurationNode = collectionParent.ElementAt(0).ConfigurationNode;
                    }
                }
                else if (context.Instance is MultiEditConfigurationNodeWrapper instanceParent)
                {
                    configurationNode = instanceParent.ConfigurationNode;
                }

                if (configurationNode is null)
                {
                    return new List<PhysicalQuantity>();
                }

                if (configurationNode is XmcDynamicProcessingBlock block)
                {
                    var val = block.PrincipalProcessing.IntegratedPhysicalQuantity;
                    // A block with no integrated quantity yields an empty list rather than an
                    // error.
                    return val is not null
                        ? val.UnitsGroup.PhysicalQuantities
                        : new List<PhysicalQuantity>();
                }
            }

            throw new NotSupportedException(
                    "Unable to get physical quantity because the context does not contain a waveform/fft node. " +
                    $"Detail: {context.PropertyDescriptor.ComponentType.Name}");
        }
    }
}
