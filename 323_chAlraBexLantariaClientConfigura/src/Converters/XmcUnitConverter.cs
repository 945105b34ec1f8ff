/*
 * Works out which physical quantity a unit property in a property grid refers to, for the
 * sensitivity unit of XmcDynamicInputChannel and the limits unit of XmcFixedLimitAlarm. The
 * context instance is either one wrapped configuration node or a collection of them when several
 * nodes are edited together. A single node yields its own quantity; a collection yields the first
 * node's quantity only when both Helper checks pass, otherwise null. Unknown property names or
 * component types throw NotSupportedException.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Converters
{
    using System;
    using System.ComponentModel;
    using System.Linq;

    using ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
    using ch.AlraBex.Lantaria.Configuration.Xmc;
    using ch.AlraBex.Lantaria.Controls;

    public class XmcUnitConverter : UnitConverter
    {
        #region Constants

        private const string SENSITIVITY_PHYSICAL_UNIT = "SensitivityPhysicalUnit";
        private const string SENSITIVITY_PHYSICAL_QUANTITY = "SensitivityPhysicalQuantity";

        /// <summary>
        /// The quantity constants are property paths handed to Helper; "Entity.PhysicalQuantity"
        /// matches the property read from the alarm's Entity below.
        /// </summary>
        private const string FIXEDLIMITALARM_LIMITS_UNIT = "LimitsUnit";
        private const string FIXEDLIMITALARM_PHYSICALQUANTITY = "Entity.PhysicalQuantity";
        #endregion

        #region Protected Methods

        protected override PhysicalQuantity GetPhysicalQuantity(ITypeDescriptorContext context)
        {
            var descriptor = context.PropertyDescriptor;

            // Matches when the descriptor's component type is XmcDynamicInputChannel or a base
            // type or interface of it; this branch is tested first, so a shared base type of both
            // node types lands here.
            if (descriptor.ComponentType.IsAssignableFrom(typeof(XmcDynamicInputChannel)))
            {
                if (descriptor.Name.Equals(SENSITIVITY_PHYSICAL_UNIT))
                {
                    if (context.Instance is System.Collections.Generic.ICollection<MultiEditConfigurationNodeWrapper>)
                    {
                        var wrappers = context.Instance as
                                       System.Collections.Generic.ICollection<MultiEditConfigurationNodeWrapper>;

                        if (Helper.CollectionObjectsTypeIsSame(wrappers)) // Check if collection already uses the same type
                        {
                            if (Helper.PhysicalQuantitiesAreSame(wrappers, SENSITIVITY_PHYSICAL_QUANTITY))
                            {
                                // Both checks passed, so the first wrapper's node stands for the
                                // whole selection.
                                return ((XmcDynamicInputChannel)wrappers.ElementAt(0).ConfigurationNode)
                                    .SensitivityPhysicalQuantity;
                            }

                            return null;
                        }
                        else
                        {
                            return null;
                        }

                    }
                    else if (context.Instance is MultiEditConfigurationNodeWrapper)
                    {
                        return ((XmcDynamicInputChannel)((MultiEditConfigurationNodeWrapper)context.Instance).ConfigurationNode)
                            .SensitivityPhysicalQuantity;
                    }
                    else
                    {
                        // Any other instance type yields null.
                        return null;
                    }
                }

                // Reached for any other property of the channel type.
                throw new NotSupportedException("Descriptor " + context.PropertyDescriptor.Name + " is not supported by converter");
            }
            else if (descriptor.ComponentType.IsAssignableFrom(typeof(XmcFixedLimitAlarm)))
            {
                if (descriptor.Name.Equals(FIXEDLIMITALARM_LIMITS_UNIT))
                {
                    if (context.Instance is System.Collections.Generic.ICollection<MultiEditConfigurationNodeWrapper>)
                    {
                        var wrappers = context.Instance as
                                       System.Collections.Generic.ICollection<MultiEditConfigurationNodeWrapper>;

                        if (Helper.CollectionObjectsTypeIsSame(wrappers)) // Check if collection already uses the same type
                        {
                            if (Helper.PhysicalQuantitiesAreSame(wrappers, FIXEDLIMITALARM_PHYSICALQUANTITY)) // Check if physical quantities are same.
                            {
                                return (((XmcFixedLimitAlarm)wrappers.ElementAt(0).ConfigurationNode).Entity).
                                            PhysicalQuantity;
                            }

                            return null;
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else if (context.Instance is MultiEditConfigurationNodeWrapper)
                    {
                        return (((XmcFixedLimitAlarm)((MultiEditConfigurationNodeWrapper)context.Instance).ConfigurationNode).Entity)
                                .PhysicalQuantity;
                    }
                    else
                    {
                        return null;
                    }
                }

                throw new NotSupportedException("Descriptor " + context.PropertyDescriptor.Name + " is not supported by converter");
            }

            // The component type matched neither node type.
            throw new NotSupportedException("Descriptor " + context.PropertyDescriptor.Name + " is not supported by converter");
        }
        #endregion
    }
}
