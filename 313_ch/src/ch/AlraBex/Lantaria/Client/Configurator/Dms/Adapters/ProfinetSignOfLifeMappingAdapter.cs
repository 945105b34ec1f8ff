/*
 * Maps the sign-of-life value of a Profinet port onto an unsigned 32-bit integer register in a
 * slot. The mappable item must be a DmsXmsiSignOfLifeCommunicationInterfaceMappableItem. When a
 * stored register is loaded, the item is rebuilt from the port of the register's slot, and no item
 * is set if the register has no slot. Physical quantity is fixed by a system-name lookup, and its
 * reference unit is the unit. Setting unit or rectifier throws NotSupportedException, and the
 * rectifier always reads null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public sealed class ProfinetSignOfLifeMappingAdapter : ProfinetIntegerValueMappingAdapter
    {
        /// <summary>
        /// Strongly typed version of property <see cref="CommunicationInterfaceMappingAdapter.Configuration"/>.
        /// </summary>
        private ProfinetSignOfLifeFieldbusRegister Register
        {
            // The as cast yields null for other register types, which ConfigurationNodeName checks
            // before use.
            get { return Configuration as ProfinetSignOfLifeFieldbusRegister; }
        }

        /// <inheritdoc />
        public override string ConfigurationNodeName
        {
            get
            {
                string signOfLifeName = string.Empty;

                // The name stays empty unless a typed register, a mappable item and a register
                // slot are all present. Otherwise it is the slot's hierarchy text in the hardware
                // view, computed with its nearest DmsMeasurementBlock ancestor, plus PathSeparator
                // and the item name.
                if (Register != null && CommunicationInterfaceMappableItem != null && Register.Slot != null)
                {
                    signOfLifeName = Register.Slot.GetStringHierarchy(View, Constants.PathSeparator, false, false, false, null, false, out _, Register.Slot.FindClosestParentOfType<DmsMeasurementBlock>(View), ConfigurationView.Hardware);

                    signOfLifeName += Constants.PathSeparator + CommunicationInterfaceMappableItem.Name;
                }

                return signOfLifeName;
            }
        }

        public override ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem
        {
            get
            {
                return base.CommunicationInterfaceMappableItem;
            }
            set
            {
                // A null value also fails this type test and throws ArgumentException.
                if (!(value is DmsXmsiSignOfLifeCommunicationInterfaceMappableItem))
                    throw new ArgumentException(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.MappableNotOfType);

                base.CommunicationInterfaceMappableItem = value;
            }
        }

        public override Unit Unit
        {
            // Reads through PhysicalQuantity, so this getter depends on the lookup below finding a
            // match.
            get => PhysicalQuantity.ReferenceUnit;
            set => throw new NotSupportedException();
        }

        public override Rectifier Rectifier
        {
            get => null;
            set => throw new NotSupportedException();
        }

        public override string RectifierName
        {
            get => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;
        }

        public override PhysicalQuantity PhysicalQuantity
        {
            // Looked up again on each read. FirstOrDefault gives null when no quantity carries
            // that system name.
            get => PhysicalQuantity.AllPhysicalQuantities.FirstOrDefault(x => x.SystemName == "1");
        }

        internal ProfinetSignOfLifeMappingAdapter(IProfinetSlotAdapter server,
            ICommunicationInterfaceMappableItem mappableItem) : base(server)
        {
            // A new empty register is attached. This adapter's item setter only checks the type
            // and passes the value on.
            Configuration = new ProfinetSignOfLifeFieldbusRegister();
            CommunicationInterfaceMappableItem = mappableItem ??
                throw new ArgumentNullException(nameof(mappableItem));
        }

        internal ProfinetSignOfLifeMappingAdapter(IProfinetSlotAdapter server,
            ProfinetFieldbusRegister register) : base(server, register)
        {
            // Registers without a slot get no mappable item, so their ConfigurationNodeName stays
            // empty.
            if (register.Slot != null)
            {
                CommunicationInterfaceMappableItem =
                    new DmsXmsiSignOfLifeCommunicationInterfaceMappableItem(register.Slot.Port);
            }
        }

        /// <summary>
        /// UInt32 is the single data type offered, and a new list is returned on each call.
        /// </summary>
        public override List<DigitalDataType> SupportedDataTypes() =>
            new List<DigitalDataType>() { DigitalDataType.UInt32 };


    }
}
