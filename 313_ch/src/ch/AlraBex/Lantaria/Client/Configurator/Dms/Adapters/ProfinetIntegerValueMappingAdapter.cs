/*
 * Forwards the data type and the fieldbus and engineering ranges of a
 * ProfinetIntegerFieldbusRegister, taken from the inherited Configuration, to the
 * ProfinetMappingAdapter members. Decode factor and offset are worked out on each read from the
 * register's scaling factor and offset. Unlike the float adapter, it overrides no unit, default
 * unit or rectifier members. It offers nine data types, without Half or Double.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using Unit = ch.AlraBex.Lantaria.Unit;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    /// <summary>
    /// Provides a base implementation for mapping integer values in the profinet communication interface
    /// </summary>
    public abstract class ProfinetIntegerValueMappingAdapter : ProfinetMappingAdapter
    {
        /// <summary>
        /// Null unless Configuration is a ProfinetIntegerFieldbusRegister. The second constructor
        /// takes any ProfinetFieldbusRegister, so members here work only when the register passed
        /// is of the integer kind.
        /// </summary>
        private ProfinetIntegerFieldbusRegister Register => Configuration as ProfinetIntegerFieldbusRegister;
        
        /// <inheritdoc />
        public override DigitalDataType DataType
        {
            get => Register.DataType;
            set => Register.DataType = value;
        }

        /// <inheritdoc />
        public override bool IsDataTypeReadOnly => false;

        /// <inheritdoc />
        public override decimal? MaxFieldbusValue
        {
            get => Register.MaxFieldbusValue;
            set => Register.MaxFieldbusValue = value;
        }

        /// <inheritdoc />
        public override decimal? MinFieldbusValue
        {
            get => Register.MinFieldbusValue;
            set => Register.MinFieldbusValue = value;
        }

        /// <inheritdoc />
        public override float? MaxEngValue
        {
            get => Register.MaxEngValue;
            set => Register.MaxEngValue = value;
        }

        /// <inheritdoc />
        public override float? MinEngValue
        {
            get => Register.MinEngValue;
            set => Register.MinEngValue = value;
        }

        /// <inheritdoc />
        public override float? DecodeFactor
        {
            get
            {
                // Double division narrowed to float: a ScalingFactor of 8 gives 0.125, and a
                // missing factor yields null.
                double inverseScalingFactor = 1;
                if (Register.ScalingFactor == null)
                    return null;

                inverseScalingFactor /= Register.ScalingFactor.Value;
                return (float)inverseScalingFactor;
            }
        }
        
        /// <inheritdoc />
        public override float? DecodeOffset
        {
            get
            {
                // Null if either scaling value is missing. ScalingOffset -3 with ScalingFactor 0.5
                // gives 3 / 0.5 = 6, so raw·2 + 6 undoes raw = value·0.5 − 3.
                double? inverseScalingOffset = - Register.ScalingOffset;
                double? scalingFactor = Register.ScalingFactor;
                if (inverseScalingOffset == null || scalingFactor == null)
                    return null;

                return (float) (inverseScalingOffset.Value/scalingFactor.Value);
            }
        }

       
        /// <inheritdoc />
        public override bool MinimumMaximumRangeEditable => DataType.IsIntegerType();

        /// <summary>
        /// Nine types: the signed and unsigned 8-, 16-, 24- and 32-bit integers plus Single.
        /// </summary>
        private static readonly List<DigitalDataType> m_supportedDataTypesList = new List<DigitalDataType>()
        {
            DigitalDataType.SByte,
            DigitalDataType.Int16,
            DigitalDataType.Int24,
            DigitalDataType.Int32,
            DigitalDataType.Byte,
            DigitalDataType.UInt16,
            DigitalDataType.UInt24,
            DigitalDataType.UInt32,
            DigitalDataType.Single
        };

        /// <inheritdoc />
        protected ProfinetIntegerValueMappingAdapter(IProfinetSlotAdapter server) : base(server)
        {
        }

        /// <inheritdoc />
        protected ProfinetIntegerValueMappingAdapter(IProfinetSlotAdapter server, ProfinetFieldbusRegister register) : base(server, register)
        {
        }

        /// <inheritdoc />
        public override List<DigitalDataType> SupportedDataTypes()
        {
            // The same static instance goes to every caller, with no copy made.
            return m_supportedDataTypesList;
        }
    }
}
