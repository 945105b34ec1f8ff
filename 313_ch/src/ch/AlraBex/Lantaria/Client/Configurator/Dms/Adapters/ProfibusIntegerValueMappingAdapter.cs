/*
 * Adapts a Profibus integer fieldbus register for the configurator. The data type and the fieldbus
 * and engineering ranges read and write straight through to the register, which is the base
 * Configuration cast to ProfibusIntegerFieldbusRegister. Decode factor and offset are derived from
 * the register's scaling factor and offset. The cast gives null for any other register type, so
 * each accessor here expects Configuration to be that type.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public abstract class ProfibusIntegerValueMappingAdapter : ProfibusMappingAdapter
    {
        /// <summary>
        /// One static list shared by every instance; SupportedDataTypes hands out this same object.
        /// </summary>
        private static readonly List<DigitalDataType> m_supportedDataTypesList = new List<DigitalDataType>()
        {
            DigitalDataType.FixedPoint32,
            DigitalDataType.FixedPoint24_8,
            DigitalDataType.FixedPoint16,
            DigitalDataType.FixedPoint8_24,
            DigitalDataType.Int32,
            DigitalDataType.Int16,
            DigitalDataType.UInt32,
            DigitalDataType.UInt16,
            DigitalDataType.Byte,
        };

        /// <summary>
        /// Only holds a value when the register type is a ProfibusIntegerFieldbusRegister
        /// </summary>
        private ProfibusIntegerFieldbusRegister Register => Configuration as ProfibusIntegerFieldbusRegister;

        public override DigitalDataType DataType
        {
            get
            {
                // If Configuration is not a ProfibusIntegerFieldbusRegister, Register is null and
                // this access throws NullReferenceException; the same holds for each pass-through
                // below.
                return Register.DataType;
            }
            set
            {
                Register.DataType = value;
            }
        }

        public override bool IsDataTypeReadOnly => false;

        public override decimal? MaxFieldbusValue
        {
            get
            {
                return Register.MaxFieldbusValue;
            }
            set
            {
                Register.MaxFieldbusValue = value;
            }
        }

        public override decimal? MinFieldbusValue
        {
            get
            {
                return Register.MinFieldbusValue;
            }
            set
            {
                Register.MinFieldbusValue = value;
            }
        }

        public override float? MaxEngValue
        {
            get
            {
                return Register.MaxEngValue;
            }
            set
            {
                Register.MaxEngValue = value;
            }
        }

        public override float? MinEngValue
        {
            get
            {
                return Register.MinEngValue;
            }
            set
            {
                Register.MinEngValue = value;
            }
        }

        /// <summary>
        /// Inverts the scaling factor: a ScalingFactor of 4 gives 0.25. The division runs in double
        /// and is then cast to float. A null factor gives null, and a factor of 0 gives infinity.
        /// </summary>
        public override float? DecodeFactor
        {
            get
            {
                float scalingNumerator = 1;

                double? scalingFactor = Register.ScalingFactor;

                return scalingFactor.HasValue
                    ? (float?)(scalingNumerator / scalingFactor.Value)
                    : null;
            }
        }

        /// <summary>
        /// Negated offset divided by factor: offset 10 and factor 4 give -2.5. Then raw *
        /// DecodeFactor + DecodeOffset equals (raw - ScalingOffset) / ScalingFactor. This is null
        /// if either value is missing.
        /// </summary>
        public override float? DecodeOffset
        {
            get
            {
                double? scalingOffset = Register.ScalingOffset.HasValue
                    ? (-1) * Register.ScalingOffset.Value
                    : null;

                double? scalingFactor = Register.ScalingFactor;

                return (scalingOffset.HasValue && scalingFactor.HasValue)
                    ? (float?)(scalingOffset.Value / scalingFactor.Value)
                    : null;
            }
        }

        /// <summary>
        /// Defines whether the user should be allowed to edit the Min/Max range of the datatype
        /// </summary>
        public override bool MinimumMaximumRangeEditable => DataType.IsIntegerType();

        /// <summary>
        /// Leaves the register to the base class; Register stays null until Configuration holds a
        /// ProfibusIntegerFieldbusRegister.
        /// </summary>
        protected ProfibusIntegerValueMappingAdapter(IProfibusSlotAdapter server) : base(server)
        {
        }

        protected ProfibusIntegerValueMappingAdapter(IProfibusSlotAdapter server, ProfibusFieldbusRegister register) : base(server, register)
        {
        }

        /// <summary>
        /// Returns the shared list itself, not a copy, so a caller that changes it changes it for
        /// all adapters.
        /// </summary>
        public override List<DigitalDataType> SupportedDataTypes()
        {
            return m_supportedDataTypesList;
        }
    }
}
