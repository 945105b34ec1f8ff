/*
 * Presents a Modbus integer-register configuration to the mapping editor by casting Configuration
 * to ModbusIntegerFieldbusRegister. Data type and both value ranges are forwarded to it. Decode
 * factor and offset are derived by inverting the register's scaling. Unit, rectifier and
 * default-unit members are not overridden here and keep the base adapter's behaviour.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;
using ch.AlraBex.Lantaria.Client.Configurator.Standard;
using CommunicationInterface = ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public abstract class ModbusIntegerValueMappingAdapter : ModbusMappingAdapter
    {
        #region ModbusMappingAdapter properties

        #region Register property

        /// <summary>
        /// This is null when Configuration is another register type, and the members below
        /// dereference it without checking.
        /// </summary>
        private ModbusIntegerFieldbusRegister Register
        {
            get { return Configuration as ModbusIntegerFieldbusRegister; }
        }

        #endregion

        #region DataType handling

        public override DigitalDataType DataType
        {
            get { return Register.DataType; }
            set { Register.DataType = value; }
        }
        /// <summary>
        /// The data type is always writable and is limited by SupportedDataTypes.
        /// </summary>
        public override bool IsDataTypeReadOnly
        {
            get { return false; }
        }

        #endregion

        #region Min./max. fieldbus value

        public override decimal? MaxFieldbusValue
        {
            get { return Register.MaxFieldbusValue; }
            set { Register.MaxFieldbusValue = value; }
        }

        public override decimal? MinFieldbusValue
        {
            get { return Register.MinFieldbusValue; }
            set { Register.MinFieldbusValue = value; }
        }

        #endregion

        #region Min./max. eng. value

        public override float? MaxEngValue
        {
            get { return Register.MaxEngValue; }
            set { Register.MaxEngValue = value; }
        }

        public override float? MinEngValue
        {
            get { return Register.MinEngValue; }
            set { Register.MinEngValue = value; }
        }

        #endregion

        #region Scaling

        public override float? DecodeFactor
        {
            get
            {
                double baseFactor = 1;

                var scalingFactor = Register.ScalingFactor;

                // With a scaling factor of 10, the decode factor is 0.1; a missing factor yields
                // null.
                return scalingFactor != null ? (float)(baseFactor / (double)scalingFactor) : null;
            }
        }

        public override float? DecodeOffset
        {
            get
            {
                // With factor 10 and offset 5, this gives -0.5, so x * 0.1 - 0.5 reverses x * 10 +
                // 5.
                double? inverseOffset = Register.ScalingOffset != null ? -(double)Register.ScalingOffset : null;
                var scalingFactor = Register.ScalingFactor;

                // The result is null when either scaling value is missing.
                return inverseOffset != null && scalingFactor != null ? (float)((double)inverseOffset / (double)scalingFactor) : null;
            }
        }
        #endregion

        #region MinMaxRangeEditable

        public override bool MinimumMaximumRangeEditable
        {
            get
            {
                // Ranges stay locked for the two floating-point types in the list and are editable
                // for the integer ones.
                return DataType.IsIntegerType();
            }
        }

        #endregion

        #endregion ModbusMappingAdapter properties

        protected ModbusIntegerValueMappingAdapter(IModbusServerAdapter server)
            : base(server)
        {
        }

        protected ModbusIntegerValueMappingAdapter(IModbusServerAdapter server, ModbusFieldbusRegister register)
            : base(server, register)
        {
        }

        public override List<DigitalDataType> SupportedDataTypes()
        {
            // A single static list is shared by all instances of this adapter type.
            return m_supportedDataTypesList;
        }

        /// <summary>
        /// Byte is not offered here, although the float adapter allows it.
        /// </summary>
        private static readonly List<DigitalDataType> m_supportedDataTypesList = new List<DigitalDataType>
        {
            DigitalDataType.UInt32,
            DigitalDataType.Int32,
            DigitalDataType.Int16,
            DigitalDataType.UInt16,
            DigitalDataType.Single,
            DigitalDataType.Real32MilStd1750A
        };
    }
}
