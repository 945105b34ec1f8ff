/*
 * Wraps a Modbus register that carries one scalar component so the configurator can show and edit
 * it as a float mapping. The register held in the base Configuration holds the state. Setting
 * CommunicationInterfaceMappableItem copies the chosen component and its display limits into that
 * register. One constructor creates a new register from an item. The other wraps a stored register
 * and rebuilds the item from the register's component.
 */
using System;

using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public sealed class ModbusScalarComponentMappingAdapter : ModbusFloatValueMappingAdapter
    {
        #region Properties

        /// <summary>
        /// Uses an `as` cast, so this is null when Configuration holds any other register type.
        /// </summary>
        private ModbusScalarComponentFieldbusRegister Register => Configuration as ModbusScalarComponentFieldbusRegister;

        public IDmsScalarComponent ScalarComponent => Register.ScalarComponent;

        public override string ConfigurationNodeName
        {
            get
            {
                string outputName = string.Empty;
                // With no scalar component the name stays an empty string.
                if (ScalarComponent != null)
                {
                    bool TranslateMeasurementBlockItem(IConfigurationNode node)
                    {
                        return node.Type.Equals(DmsConfigurationNodeTypeProvider.DmsMeasurementBlock);
                    };

                    // Builds the hierarchy path of the component's data entity in the current
                    // View, joined with HIERARCHY_SEPARATOR. The local function flags
                    // measurement-block nodes, and the Hardware view is passed as the extra view.
                    // For a path P and a component named N, the result is P, then the separator,
                    // then N.
                    var scalarComponentHierarchy = ScalarComponent.DataEntity.GetStringHierarchy(this.View, HIERARCHY_SEPARATOR, true, false, false, TranslateMeasurementBlockItem, false, out _, null, new[] { ConfigurationView.Hardware });
                    outputName = scalarComponentHierarchy + HIERARCHY_SEPARATOR + ScalarComponent.Name;
                }

                return outputName;
            }
        }

        public override ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem
        {
            get { return base.CommunicationInterfaceMappableItem; }
            set
            {
                // Rejects every item that is not a scalar-component item, including null, before
                // anything is stored.
                if (!(value is DmsScalarComponentCommunicationInterfaceMappableItem item))
                {
                    throw new ArgumentException("Dms_ModbusScalarComponentMappingAdapterMustBeScalarComponent");
                }

                base.CommunicationInterfaceMappableItem = value;

                // The limits are only overwritten when the component actually changes, so
                // assigning the same component again keeps any edited min/max values.
                if (Register.ScalarComponent != item.ScalarComponent)
                {
                    Register.ScalarComponent = item.ScalarComponent;
                    // Either limit becomes null when the component has no full display value for
                    // it.
                    Register.MaxEngValue = item.ScalarComponent.MaxFullDisplayValue?.Value ?? null;
                    Register.MinEngValue = item.ScalarComponent.MinFullDisplayValue?.Value ?? null;
                }
            }
        }

        public override Rectifier PreferredRectifier
        {
            get { return ScalarComponent?.PreferredRectifier; }
        }

        public override string RectifierName
        {
            get
            {
                // Shows "Not applicable" unless both a rectifier is chosen and a component exists.
                // When the chosen rectifier is the component's preferred one, its name gets the
                // localized default tag.
                if (Rectifier != null && ScalarComponent != null)
                {
                    if (Rectifier == ScalarComponent.PreferredRectifier)
                    {
                        return ScalarComponent.PreferredRectifier.Name + " [" + global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DefaultString + "]";
                    }
                    else
                    {
                        return Rectifier.Name;
                    }
                }
                else
                {
                    return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
                }
            }
        }

        public override PhysicalQuantity PhysicalQuantity
        {
            get { return ScalarComponent?.PhysicalQuantity; }
        }

        #endregion

        /// <summary>
        /// Configuration must be assigned before the item, because the item setter reads and writes
        /// Register.
        /// </summary>
        internal ModbusScalarComponentMappingAdapter(IModbusServerAdapter server, ICommunicationInterfaceMappableItem mappableItem)
            : base(server)
        {
            if (mappableItem == null)
            {
                throw new ArgumentNullException(nameof(mappableItem));
            }

            Configuration = new ModbusScalarComponentFieldbusRegister();
            CommunicationInterfaceMappableItem = mappableItem;
        }

        public ModbusScalarComponentMappingAdapter(IModbusServerAdapter server, ModbusScalarComponentFieldbusRegister register)
            : base(server, register)
        {
            // The item is built from the register's own component. When the item returns that same
            // component, the setter finds no change and leaves the stored limits alone.
            CommunicationInterfaceMappableItem = new DmsScalarComponentCommunicationInterfaceMappableItem(register.ScalarComponent);
        }
    }
}
