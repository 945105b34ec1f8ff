/*
 * Presents a Modbus float-register configuration to the configurator's mapping editor. Each member
 * forwards to the adapter's Configuration, cast to ModbusFloatFieldbusRegister: data type,
 * fieldbus and engineering ranges, and rectifier. Decode factor and offset are computed by
 * inverting the register's scaling factor and offset. Reading Unit can write to the register,
 * because a missing unit is filled from the communication interface's default units. That write
 * also changes UseDefaultValue and UnitEditable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using CommunicationInterface = ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.Client.Configurator.Standard;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public abstract class ModbusFloatValueMappingAdapter : ModbusMappingAdapter
    {
        #region ModbusMappingAdapter properties

        #region Register property

        /// <summary>
        /// Because of the as cast, this is null when Configuration is not a
        /// ModbusFloatFieldbusRegister, and every forwarding member below relies on it being set.
        /// </summary>
        private ModbusFloatFieldbusRegister Register
        {
            get { return Configuration as ModbusFloatFieldbusRegister; }
        }

        #endregion

        #region DataType handling

        public override DigitalDataType DataType
        {
            get { return Register.DataType; }
            set { Register.DataType = value; }
        }

        public override Unit DefaultUnit
        {
            get { return Register.DefaultUnit; }
        }

        /// <summary>
        /// The data type can always be changed; valid choices come from SupportedDataTypes.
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

                // The reciprocal of the scaling factor: a factor of 4 gives 0.25, and no factor
                // gives null.
                return scalingFactor != null ? (float)(baseFactor / (double)scalingFactor) : null;
            }
        }

        public override float? DecodeOffset
        {
            get
            {
                // The offset is negated and then divided by the factor, so x * DecodeFactor +
                // DecodeOffset undoes x * ScalingFactor + ScalingOffset. For example, factor 4 and
                // offset 8 give 0.25 and -2.
                double? inverseOffset = Register.ScalingOffset != null ? -(double)Register.ScalingOffset : null;
                var scalingFactor = Register.ScalingFactor;

                // The result is null unless both the offset and the factor are set.
                return inverseOffset != null && scalingFactor != null ? (float)((double)inverseOffset / (double)scalingFactor) : null;
            }
        }

        #endregion

        #region Unit

        public override Unit Unit
        {
            // Without a ConfigurationItem, any assigned unit is discarded and null is stored.
            set { Register.Unit = Register.ConfigurationItem != null ? value : null; }
            get
            {
                if (Register.Unit != null)
                {
                    return Register.Unit;
                }

                // PhysicalQuantity comes from the base adapter, and no default can be looked up
                // without it.
                if (Register.ConfigurationItem == null || PhysicalQuantity == null)
                {
                    return null;
                }

                // Take default unit defined for fieldbus
                Register.Unit = CommunicationInterface.DefaultUnits.First(u => u.PhysicalQuantity.SystemName == PhysicalQuantity.SystemName).Unit;
                return Register.Unit;
            }
        }

        #endregion

        #region Rectifier

        public override Rectifier Rectifier
        {
            get { return Register.Rectifier; }
            set { Register.Rectifier = value; }
        }

        #endregion

        #region Use default value

        public override bool UseDefaultValue
        {
            // This is true only while neither a unit nor a rectifier is stored, so a Unit read
            // that fills in the default flips it.
            get { return Register.Unit == null && Register.Rectifier == null; }
        }

        #endregion

        #region MinMaxRangeEditable

        public override bool MinimumMaximumRangeEditable
        {
            get
            {
                // Ranges are editable only for integer types, so Single and Real32MilStd1750A
                // registers keep their ranges fixed.
                return DataType.IsIntegerType();
            }
        }

        #endregion

        #region RectifierEditable

        public override bool RectifierEditable
        {
            get
            {
                return Rectifier != null;
            }
        }

        #endregion

        #region UnitEditable

        public override bool UnitEditable
        {
            get
            {
                // This goes through the Unit getter, so checking editability may cache a default
                // unit in the register.
                return Unit != null;
            }
        }

        #endregion

        #endregion ModbusMappingAdapter properties

        protected ModbusFloatValueMappingAdapter(IModbusServerAdapter server)
            : base(server)
        {
        }

        /// <summary>
        /// This overload wraps an existing register; the single-argument one leaves Configuration
        /// to the base adapter.
        /// </summary>
        protected ModbusFloatValueMappingAdapter(IModbusServerAdapter server, ModbusFieldbusRegister register)
            : base(server, register)
        {
        }

        public override List<DigitalDataType> SupportedDataTypes()
        {
            // Every instance returns the same static list, so a caller that changes it changes it
            // for all float adapters.
            return _supportedDataTypesList;
        }

        /// <summary>
        /// Unlike the integer adapter's list, this one also allows Byte.
        /// </summary>
        private static readonly List<DigitalDataType> _supportedDataTypesList = new List<DigitalDataType>
        {
            DigitalDataType.UInt32,
            DigitalDataType.Int32,
            DigitalDataType.Int16,
            DigitalDataType.UInt16,
            DigitalDataType.Single,
            DigitalDataType.Real32MilStd1750A,
            DigitalDataType.Byte
        };
    }
}
