/*
 * Resolves the physical quantity behind the MaxFullDisplayValue and MinFullDisplayValue properties
 * of OPC data entities, so the base value converter can interpret those values. The edited
 * instance arrives either as one MultiEditConfigurationNodeWrapper or as an array of them. Both
 * forms are normalised into one sequence, and the wrapped configuration nodes are cast to
 * OpcDataEntity. A single selection yields its own quantity and a multi-selection yields the
 * quantity all entities share. Every other case throws NotSupportedException.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Opc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.Converters
{
    public class OpcPhysicalValueConverter : PhysicalValueConverter
    {
        #region Members

        /// <summary>
        /// These names are compared with the descriptor name, and only these two properties get a
        /// quantity here.
        /// </summary>
        private const string MAX_FULL_DISPLAY_VALUE = "MaxFullDisplayValue";
        private const string MIN_FULL_DISPLAY_VALUE = "MinFullDisplayValue";

        #endregion

        #region Methods

        protected override PhysicalQuantity GetPhysicalQuantity(ITypeDescriptorContext context)
        {
            //get property descriptor
            PropertyDescriptor descriptor = context.PropertyDescriptor;
            if (descriptor is null)
            {
                throw new NotSupportedException("'ITypeDescriptorContext.PropertyDescriptor' is null");
            }
            IEnumerable<MultiEditConfigurationNodeWrapper> objs = null;
            // Any other instance type leaves objs null, which ends in the not-connected exception
            // further down.
            if (context.Instance is MultiEditConfigurationNodeWrapper multiEditConfigurationNodeWrapper)
            {
                objs = new MultiEditConfigurationNodeWrapper[] { multiEditConfigurationNodeWrapper };
            }
            else if (context.Instance is MultiEditConfigurationNodeWrapper[] multiEditArray)
            {
                objs = multiEditArray;
            }

            // Here the check runs the opposite way from the quantity converter: a component type
            // that is OpcDataEntity or any subtype of it passes.
            if (typeof(OpcDataEntity).IsAssignableFrom(descriptor.ComponentType))
            {
                {
                    if (descriptor.Name.Equals(MAX_FULL_DISPLAY_VALUE) || descriptor.Name.Equals(MIN_FULL_DISPLAY_VALUE))
                    {
                        if (objs is not null && objs.Count() == 1)
                        {
                            return ((OpcDataEntity)objs.First().ConfigurationNode).PhysicalQuantity;
                        }
                        else if (objs is not null && objs.Count() > 1)
                        {
                            var opcdes = objs.Select(w => w.ConfigurationNode).Cast<OpcDataEntity>();
                            // For example, three selected entities that all use one quantity give
                            // a distinct count of 1, and that quantity is returned. Two different
                            // quantities give 2, and the edit is refused.
                            if (opcdes.Select(e => e.PhysicalQuantity).Distinct().Count() == 1)
                            {
                                return opcdes.First().PhysicalQuantity;
                            }
                            else
                            {
                                throw new NotSupportedException("PhysicalQuantity is not equal for all selected Opc DateEntities while editing '" + descriptor.Name + "'");
                            }
                        }
                        throw new NotSupportedException("Simple OpcProcessingBlock is not connected for OpcDataEntity value '" + descriptor.Name + "'");
                    }
                }
            }

            // Reached for non-OPC component types and for OPC properties other than the two
            // display limits.
            throw new NotSupportedException("Can't get PhysicalQuantity for "+ context.PropertyDescriptor.Name);
        }

        #endregion
    }
}
