/*
 * Adapts the ProfinetFloatFieldbusRegister held in the inherited Configuration to the
 * ProfinetMappingAdapter members. Data type, fieldbus and engineering ranges, unit and rectifier
 * are read and written straight through to that register. Decode factor and offset are not stored;
 * each read derives them from the register's scaling factor and offset. The unit getter fills in a
 * default unit on first read, and eleven data types are offered, floating-point ones included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using Unit = ch.AlraBex.Lantaria.Unit;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    /// <summary>
    /// Provides the base adapter class for profinet configuration items.
    /// </summary>
    public abstract class ProfinetFloatValueMappingAdapter : ProfinetMappingAdapter
    {
        /// <summary>
        /// Null unless Configuration is a ProfinetFloatFieldbusRegister; every member below
        /// dereferences it, so the configuration must be of that type before any of them is used.
        /// </summary>
        private ProfinetFloatFieldbusRegister Register => Configuration as ProfinetFloatFieldbusRegister;

        /// <inheritdoc />
        public override DigitalDataType DataType
        {
            get => Register.DataType;
            set => Register.DataType = value;
        }
        
        /// <inheritdoc />
        public override Unit DefaultUnit => Register.DefaultUnit;

      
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
                // Computed in double and narrowed to float: a ScalingFactor of 4 gives 0.25, and a
                // factor of 0 gives infinity rather than an exception.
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
                // Negating a null offset stays null. With ScalingOffset 10 and ScalingFactor 2
                // this gives -10 / 2 = -5, and with DecodeFactor 0.5 it inverts value·2 + 10,
                // since (value·2 + 10)·0.5 − 5 = value.
                double? inverseScalingOffset = -Register.ScalingOffset;
                double? scalingFactor = Register.ScalingFactor;
                if (inverseScalingOffset == null || scalingFactor == null)
                    return null;

                return (float) (inverseScalingOffset.Value/scalingFactor.Value);
            }
        }
        
        /// <inheritdoc />
        public override Unit Unit {
            get
            {
                // A stored unit wins. Otherwise a default is looked up and written back into the
                // register, so this getter changes state and later reads of Register.Unit,
                // UseDefaultValue among them, see the stored unit.
                if (Register.Unit != null) return Register.Unit;

                // Takes the first DefaultUnits entry whose physical quantity has the same
                // SystemName, and First throws if none matches. Without a ConfigurationItem or
                // PhysicalQuantity the unit stays null.
                if (Register.ConfigurationItem != null && PhysicalQuantity != null)
                    Register.Unit =
                        CommunicationInterface.DefaultUnits.First(u => u.PhysicalQuantity.SystemName == PhysicalQuantity.SystemName)
                            .Unit;

                return Register.Unit;
            }
            // A unit is kept only while a ConfigurationItem is set; otherwise null is stored
            // whatever value is given.
            set => Register.Unit = Register.ConfigurationItem != null ? value : null;
        }

        /// <inheritdoc />
        public override Rectifier Rectifier
        {
            get => Register.Rectifier;
            set => Register.Rectifier = value;
        }

        /// <inheritdoc />
        public override bool UseDefaultValue => Register.Unit == null && Register.Rectifier == null;
     
        /// <inheritdoc />
        public override bool MinimumMaximumRangeEditable => DataType.IsIntegerType();

        /// <inheritdoc />
        public override bool RectifierEditable => Rectifier != null;

        /// <inheritdoc />
        public override bool UnitEditable => Unit != null;

        /// <summary>
        /// Includes Half and Double, which the integer adapter does not offer.
        /// </summary>
        private static readonly List<DigitalDataType> _supportedDataTypesList = new List<DigitalDataType>()
        {
            DigitalDataType.SByte,
            DigitalDataType.Int16,
            DigitalDataType.Int24,
            DigitalDataType.Int32,
            DigitalDataType.Byte,
            DigitalDataType.UInt16,
            DigitalDataType.UInt24,
            DigitalDataType.UInt32,
            DigitalDataType.Single,
            DigitalDataType.Half,
            DigitalDataType.Double,
        };

        /// <inheritdoc />
        protected ProfinetFloatValueMappingAdapter(IProfinetSlotAdapter server) : base(server)
        {
        }

        /// <inheritdoc />
        protected ProfinetFloatValueMappingAdapter(IProfinetSlotAdapter server, ProfinetFloatFieldbusRegister register) : base(server, register)
        {
        }

        /// <inheritdoc />
        public override List<DigitalDataType> SupportedDataTypes()
        {
            // Returns the shared static list itself, so a change a caller makes to it is seen by
            // every float adapter.
            return _supportedDataTypesList;
        }
    }
}
