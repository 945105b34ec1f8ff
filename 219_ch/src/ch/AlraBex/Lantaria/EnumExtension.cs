using System;

using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Provides extension methods for Modbus-Enumerations.
    /// </summary>
    public static class EnumExtension
    {
        /// <summary>
        /// Gets the localized message for this <see cref="ModbusFunction"/>.
        /// </summary>
        /// <param name="modbusFunction">
        /// The Modbus function this method is called for.
        /// </param>
        /// <returns>
        /// The localized message string.
        /// </returns>
        public static string ToLocalizedString(this ModbusFunction modbusFunction)
        {
            // Each read function is labelled with the name of the memory space it reads, so the
            // text comes from the ModbusMemorySpace label and not from a function-specific
            // resource.
            switch (modbusFunction)
            {
                case ModbusFunction.ReadCoils:
                    return ModbusMemorySpace.CoilDiscretes.ToLocalizedString();
                case ModbusFunction.ReadDiscreteInputs:
                    return ModbusMemorySpace.InputDiscretes.ToLocalizedString();
                case ModbusFunction.ReadHoldingRegisters:
                    return ModbusMemorySpace.HoldingRegisters.ToLocalizedString();
                case ModbusFunction.ReadInputRegisters:
                    return ModbusMemorySpace.InputRegisters.ToLocalizedString();
                // Any value without a case, including an integer cast to the enum, throws. A new
                // enum member needs its own case here.
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets the localized message for this <see cref="ModbusType"/>.
        /// </summary>
        /// <param name="modbusType">
        /// The Modbus type this method is called for.
        /// </param>
        /// <returns>
        /// The localized message string.
        /// </returns>
        public static string ToLocalizedString(this ModbusType modbusType)
        {
            // Each member maps to exactly one resource key. A key missing from every culture in
            // the fallback chain makes the getter return null rather than throw.
            switch (modbusType)
            {
                case ModbusType.Bit:
                    return Properties.Resources.ModbusType_Bit;
                case ModbusType.Byte:
                    return Properties.Resources.ModbusType_Byte;
                case ModbusType.Double:
                    return Properties.Resources.ModbusType_Double;
                case ModbusType.Int16:
                    return Properties.Resources.ModbusType_Int16;
                // The resource key drops the "And" that appears in the enum member's name. Both
                // names must be kept as they are here.
                case ModbusType.Int16ForCpumMpc4:
                    return Properties.Resources.ModbusType_Int16ForCpumMpc4;
                case ModbusType.Int32:
                    return Properties.Resources.ModbusType_Int32;
                case ModbusType.Int64:
                    return Properties.Resources.ModbusType_Int64;
                case ModbusType.SByte:
                    return Properties.Resources.ModbusType_SByte;
                case ModbusType.Single:
                    return Properties.Resources.ModbusType_Single;
                case ModbusType.UInt16:
                    return Properties.Resources.ModbusType_UInt16;
                case ModbusType.UInt32:
                    return Properties.Resources.ModbusType_UInt32;
                case ModbusType.UInt64:
                    return Properties.Resources.ModbusType_UInt64;
                // Any value without a case throws, so a new ModbusType member needs a case here.
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets the localized message for this <see cref="ModbusSwapping"/>.
        /// </summary>
        /// <param name="modbusSwapping">
        /// The Modbus swapping this method is called for.
        /// </param>
        /// <returns>
        /// The localized message string.
        /// </returns>
        public static string ToLocalizedString(this ModbusSwapping modbusSwapping)
        {
            switch (modbusSwapping)
            {
                case ModbusSwapping.None:
                    return Properties.Resources.ModbusSwapping_None;
                case ModbusSwapping.SwapBytes:
                    return Properties.Resources.ModbusSwapping_SwapBytes;
                case ModbusSwapping.SwapBytesAndWords:
                    return Properties.Resources.ModbusSwapping_SwapBytesAndWords;
                case ModbusSwapping.SwapWords:
                    return Properties.Resources.ModbusSwapping_SwapWords;
                // Any value without a case throws, so a new ModbusSwapping member needs a case
                // here.
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
