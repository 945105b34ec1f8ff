/*
 * Maps a port's sign-of-life value onto a Modbus register as an unsigned 32-bit integer. There is
 * no unit, rectifier or quantity choice. The quantity is the one whose SystemName is "None", the
 * unit is that quantity's reference unit, and the unit and rectifier setters throw. Only
 * sign-of-life items are accepted. The display name joins the port's hierarchy path with the item
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public sealed class ModbusSignOfLifeMappingAdapter : ModbusIntegerValueMappingAdapter
    {
        #region Properties

        private ModbusSignOfLifeFieldbusRegister Register
        {
            get => Configuration as ModbusSignOfLifeFieldbusRegister;
        }

        public override string ConfigurationNodeName
        {
            get
            {
                string outputName = string.Empty;
                // The name stays empty until the register, the item and the register's port all
                // exist.
                if (Register != null && CommunicationInterfaceMappableItem != null && Register.Port != null)
                {
                    bool TranslateMeasurementBlockItem(IConfigurationNode node)
                    {
                        return node.Type.Equals(DmsConfigurationNodeTypeProvider.DmsMeasurementBlock);
                    };

                    var dmsMeasurementBlockHierarchy = Register.Port.GetStringHierarchy(this.View, HIERARCHY_SEPARATOR, true, false, false, TranslateMeasurementBlockItem, false, out _, null, new[] { ConfigurationView.Hardware });
                    outputName = dmsMeasurementBlockHierarchy + HIERARCHY_SEPARATOR + CommunicationInterfaceMappableItem.Name;
                }

                return outputName;
            }
        }

        public override ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem
        {
            get { return base.CommunicationInterfaceMappableItem; }
            set
            {
                // Unlike the scalar-component adapter, this setter only validates and stores the
                // item; it writes nothing into the register.
                if (!(value is DmsXmsiSignOfLifeCommunicationInterfaceMappableItem))
                {
                    throw new ArgumentException("Dms_ModbusSignOfLifeMappingAdapterMustBeSignOfLifeItem");
                }

                base.CommunicationInterfaceMappableItem = value;
            }
        }

        public override Unit Unit
        {
            // Depends on a quantity named "None" existing; if none exists PhysicalQuantity is null
            // and this getter throws.
            get { return this.PhysicalQuantity.ReferenceUnit; }
            set { throw new NotSupportedException(); }
        }

        public override Rectifier Rectifier
        {
            // Always null, so RectifierName reports "Not applicable".
            get { return null; }
            set { throw new NotSupportedException(); }
        }

        public override string RectifierName
        {
            get { return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable; }
        }

        public override PhysicalQuantity PhysicalQuantity
        {
            get { return PhysicalQuantity.AllPhysicalQuantities.FirstOrDefault(x => x.SystemName == "None"); }
        }

        #endregion

        internal ModbusSignOfLifeMappingAdapter(IModbusServerAdapter server, ICommunicationInterfaceMappableItem mappableItem)
            : base(server)
        {
            if (mappableItem == null)
            {
                throw new ArgumentNullException(nameof(mappableItem));
            }

            // A new register's Port is not set by the item setter, so ConfigurationNodeName is
            // empty until the port is assigned elsewhere.
            Configuration = new ModbusSignOfLifeFieldbusRegister();
            CommunicationInterfaceMappableItem = mappableItem;
        }

        internal ModbusSignOfLifeMappingAdapter(IModbusServerAdapter server, ModbusFieldbusRegister register)
          : base(server, register)
        {
            // The item is rebuilt from the stored register's port, so a loaded register shows the
            // same port it was saved with.
            CommunicationInterfaceMappableItem = new DmsXmsiSignOfLifeCommunicationInterfaceMappableItem(register.Port);
        }

        #region Methods

        public override List<DigitalDataType> SupportedDataTypes()
        {
            // A new list is returned on each call, with UInt32 as the only entry.
            return new List<DigitalDataType>()
            {
                DigitalDataType.UInt32
            };
        }

        #endregion
    }
}
