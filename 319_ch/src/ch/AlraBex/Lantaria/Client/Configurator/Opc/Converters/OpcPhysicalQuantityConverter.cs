/*
 * Supplies the physical quantities offered when a physical-quantity property is edited. OPC
 * data-entity properties get the full list, a context without a property descriptor gets an empty
 * list, and any other component type raises NotSupportedException.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Opc;
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.Converters
{
    public class OpcPhysicalQuantityConverter : PhysicalQuantityConverter
    {
        #region Methods

        /// <summary>
        /// Returns tje specifit physical quantities by context type
        /// </summary>
        protected override IEnumerable<PhysicalQuantity> GetPhysicalQuantities(ITypeDescriptorContext context)
        {
            if (context.PropertyDescriptor is null)
            {
                return new List<PhysicalQuantity>();
            }

            // Matches when the property's component type is OpcDataEntity itself or a base type or
            // interface of it.
            if (context.PropertyDescriptor.ComponentType.IsAssignableFrom(typeof(OpcDataEntity)))
            {
                return PhysicalQuantity.AllPhysicalQuantities;
            }
            else
            {
                throw new NotSupportedException("Unknown type '" + context.PropertyDescriptor.ComponentType.Name + "'");
            }
        }

        #endregion
    }
}
