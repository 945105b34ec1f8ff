/*
 * Chooses which rectifiers the property grid offers for the Rectifier property of OPC data
 * entities, based on whether the edited entity, or a selection of entities, measures phase. A
 * single wrapped entity gets either the phase list or the non-phase list from
 * GenericSupportedRectifiersHelper. A selection of same-typed wrappers containing a phase entity
 * gets the phase list only when the helper finds its quantities the same, and an empty list
 * otherwise. Other properties, component types or instance shapes end in NotSupportedException.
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
    public class OpcRectifierConverter : RectifierConverter
    {
        private const string PROPERTY_NAME = "Rectifier";

        public OpcRectifierConverter()
            : base(true)
        {
        }

        protected override IEnumerable<Rectifier> GetSupportedRectifiers(ITypeDescriptorContext context)
        {
            var propertyDescriptor = context.PropertyDescriptor;
            // IsAssignableFrom holds when the component type is OpcDataEntity itself or a base
            // type of it, so descriptors declared on unrelated types go straight to the final
            // throw.
            if (propertyDescriptor != null && propertyDescriptor.ComponentType.IsAssignableFrom(typeof(OpcDataEntity)))
            {
                if (propertyDescriptor.Name.Equals(PROPERTY_NAME))
                {
                    if (context.Instance is ICollection<MultiEditConfigurationNodeWrapper> wrapper)
                    {
                        // A collection whose objects differ in type does not return here and
                        // reaches the NotSupportedException at the end.
                        if (Helper.CollectionObjectsTypeIsSame(wrapper))
                        {
                            // One phase entity in the selection is enough to choose this branch;
                            // e.g. two phase entities and one of another quantity enter here, the
                            // sameness check then fails, and the empty list leaves no rectifier to
                            // pick.
                            if ((from s in wrapper select s.ConfigurationNode).OfType<OpcDataEntity>().Any(e => e.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase)))
                            {
                                if (Helper.PhysicalQuantitiesAreSame(wrapper, PROPERTY_NAME))
                                {
                                    return GenericSupportedRectifiersHelper.SupportedPhaseRectifiers;
                                }
                                return new List<Rectifier>();
                            }
                            else
                            {
                                return GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers;
                            }
                        }
                    }
                    else if (context.Instance is MultiEditConfigurationNodeWrapper)
                    {
                        if (((OpcDataEntity)((MultiEditConfigurationNodeWrapper)context.Instance).ConfigurationNode).PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase))
                        {
                            return GenericSupportedRectifiersHelper.SupportedPhaseRectifiers;
                        }
                        else
                        {
                            return GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers;
                        }
                    }
                    else
                    {
                        throw new NotSupportedException("Type " + propertyDescriptor.ComponentType.Name + " is not supported.");
                    }
                }
            }

            throw new NotSupportedException("Property with name \"" + (propertyDescriptor != null ? propertyDescriptor.Name : null) + "\" is not supported.");
        }
    }
}
