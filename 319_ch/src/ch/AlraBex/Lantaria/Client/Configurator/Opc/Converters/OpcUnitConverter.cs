/*
 * Tells the base unit converter which physical quantity applies to the Unit property of OPC data
 * entities. For a multi-selection, a quantity is returned only when all wrappers share a type and
 * the helper finds their PhysicalQuantity values the same; in that case it is the first element's
 * quantity, and otherwise the result is null. A single wrapper yields its entity's quantity. Other
 * properties or component types throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Configuration.Opc;


namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.Converters
{
    public class OpcUnitConverter : UnitConverter
    {
        private const string PHYSICAL_UNIT = "Unit";
        private const string PHYSICAL_QUANTITY = "PhysicalQuantity";

        protected override PhysicalQuantity? GetPhysicalQuantity(ITypeDescriptorContext context)
        {
            var propertyDescriptor = context.PropertyDescriptor;
            if (propertyDescriptor != null && propertyDescriptor.ComponentType.IsAssignableFrom(typeof(OpcDataEntity)))
            {
                if (propertyDescriptor.Name.Equals(PHYSICAL_UNIT))
                {
                    if (context.Instance is ICollection<MultiEditConfigurationNodeWrapper> wrapper)
                    {
                        if (Helper.CollectionObjectsTypeIsSame(wrapper))
                        {
                            if (Helper.PhysicalQuantitiesAreSame(wrapper, PHYSICAL_QUANTITY))
                            {
                                // The first element stands for the whole selection, since the
                                // check above found the quantities the same.
                                return ((OpcDataEntity)wrapper.ElementAt(0).ConfigurationNode).PhysicalQuantity;
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }

                    // Null results when the instance is neither a wrapper collection nor a single
                    // wrapper.
                    return ((OpcDataEntity?)(context.Instance as MultiEditConfigurationNodeWrapper)?.ConfigurationNode)?.PhysicalQuantity;
                }

                throw new NotSupportedException("Property with name \"" + context.PropertyDescriptor.Name + "\" is not supported.");
            }

            throw new NotSupportedException("Property with name \"" + context.PropertyDescriptor.Name + "\" is not supported.");
        }

    }
}
