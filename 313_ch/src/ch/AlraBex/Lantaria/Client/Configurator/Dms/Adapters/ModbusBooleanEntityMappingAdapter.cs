/*
 * Maps a boolean entity onto a Modbus fieldbus register. The item constructor picks the register
 * class from the entity's runtime type, for a new mapping. The register constructor rebuilds the
 * mappable item from the register's BooleanEntity and does no type dispatch. Data type, unit and
 * rectifier are fixed, and their setters throw NotSupportedException.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Serialization;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    using CommunicationInterfaceBase;
    using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

    public sealed class ModbusBooleanEntityMappingAdapter : ModbusMappingAdapter
    {
        /// <summary>
        /// Boolean mappings always report a single bit.
        /// </summary>
        private const DigitalDataType DEFAULT_DATA_TYPE = DigitalDataType.Bit;

        public override ICommunicationInterfaceMappableItem CommunicationInterfaceMappableItem => base.CommunicationInterfaceMappableItem;


        public override string ConfigurationNodeName => CommunicationInterfaceMappableItem == null ? string.Empty : CommunicationInterfaceMappableItem.Name;

        public override DigitalDataType DataType
        {
            get => DEFAULT_DATA_TYPE;
            set => throw new NotSupportedException();
        }

        public override Unit Unit
        {
            // The unit is the reference unit of the quantity returned by PhysicalQuantity below.
            get => PhysicalQuantity.ReferenceUnit;
            set => throw new NotSupportedException();
        }

        public override Rectifier Rectifier
        {
            // Reports no rectifier, and RectifierName shows the NotApplicable resource text
            // instead.
            get => null; // Boolean values have no rectifier
            set => throw new NotSupportedException();
        }

        public override string RectifierName => global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.NotApplicable;

        /// <summary>
        /// Looked up by system name on every access. It is null when no entry in
        /// AllPhysicalQuantities has the system name "digital".
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity =>
            PhysicalQuantity.AllPhysicalQuantities.FirstOrDefault(x => x.SystemName == "digital");

        /// <summary>
        /// Internal, so outside the assembly these adapters come from the factory.
        /// </summary>
        internal ModbusBooleanEntityMappingAdapter(
            IModbusServerAdapter server,
            DmsBooleanEntityCommunicationInterfaceMappableItem item)
            : base(server)
        {
            // A null entity is rejected with ArgumentException before any type test is made.
            if (item.Entity == null) throw new ArgumentException(@"Cannot use null object", nameof(item));

            // The first matching "is" test wins. If one listed entity type derives from another,
            // the earlier branch decides which register class is used.
            if (item.Entity is DmsAlarmBooleanEntity)
            {
                Configuration = new ModbusAlarmFieldbusRegister((DmsAlarmBooleanEntity)item.Entity);
            }
            else if (item.Entity is DsiBooleanEntity)
            {
                Configuration = new ModbusDsiStatusFieldbusRegister((DsiBooleanEntity)item.Entity);
            }
            else if (item.Entity is DmsLogicalFunctionBooleanEntity)
            {
                Configuration = new ModbusLogicalFunctionOutputByteFieldbusRegister((DmsLogicalFunctionBooleanEntity)item.Entity);
            }
            else if (item.Entity is AlarmValidityFlagBooleanEntity)
            {
                Configuration = new ModbusAlarmValidityFieldbusRegister((AlarmValidityFlagBooleanEntity)item.Entity);
            }
            else if (item.Entity is OperatingModeBooleanEntity)
            {
                Configuration = new ModbusOperatingModeFieldbusRegister((OperatingModeBooleanEntity)item.Entity);
            }
            else if (item.Entity is ValidityFlagBooleanEntity)
            {
                Configuration = new ModbusScalarComponentValidityFlagFieldbusRegister((ValidityFlagBooleanEntity)item.Entity);
            }
            else if (item.Entity is DmsXtranSensorOkCheckBooleanEntity)
            {
                Configuration = new ModbusSensorStatusFieldbusRegister((DmsXtranSensorOkCheckBooleanEntity)item.Entity);
            }
            else if (item.Entity is DmsXmsiConstantBooleanEntity)
            {
                Configuration = new ModbusBooleanConstantFieldbusRegister((DmsXmsiConstantBooleanEntity)item.Entity);
            }
            else if (item.Entity is DmsXmsiExtractedDataStatusBooleanEntity)
            {
                Configuration = new ModbusScalarComponentStatusFieldbusRegister((DmsXmsiExtractedDataStatusBooleanEntity)item.Entity);
            }
            else if (item.Entity is DmsScalarComponentRefreshBooleanEntity)
            {
                Configuration = new ModbusScalarComponentRefreshFieldbusRegister((DmsScalarComponentRefreshBooleanEntity)item.Entity);
            }

            else throw new NotSupportedException();

            // Assigned only after Configuration has been set by one of the branches above.
            CommunicationInterfaceMappableItem = item;
        }

        /// <summary>
        /// Takes an existing register, which the base constructor receives, and wraps its
        /// BooleanEntity in a new mappable item.
        /// </summary>
        public ModbusBooleanEntityMappingAdapter(
            IModbusServerAdapter server,
            ModbusBooleanEntityFieldbusRegister register)
            : base(server, register)
        {
            CommunicationInterfaceMappableItem = new DmsBooleanEntityCommunicationInterfaceMappableItem(register.BooleanEntity);
        }
    }
}
