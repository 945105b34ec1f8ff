/*
 * Maps DigitalDataType values to byte size, numeric range, integer-or-not and a matching
 * ModbusType. It translates between ByteOrder and ModbusSwapping in both directions, splits a
 * ModbusSwapping into two swap flags, and turns several enums into display text from the Resources
 * class. Each method is a single switch with no shared state, and values it does not list fall to
 * a default branch that throws. The size, range and ModbusType switches cover the same twelve
 * DigitalDataType values, while ToLocalizedString for DigitalDataType covers those plus eleven
 * more, so a type such as Int24 can be shown to a user but makes the other lookups throw
 * NotSupportedException.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration.Properties;

    /// <summary>
    /// Answers questions about the twelve base DigitalDataType values; none of its methods accepts
    /// the extended types such as Half or AsciiString.
    /// </summary>
    public static class DigitalDataTypeExtension
    {
        /// <summary>
        /// Only the nine whole-number types, Int16Mpc4 included, return true; Bit returns false
        /// together with Single and Double.
        /// </summary>
        public static bool IsIntegerType(this DigitalDataType type)
        {
            switch (type)
            {
                case DigitalDataType.UInt64:
                case DigitalDataType.UInt32:
                case DigitalDataType.UInt16:
                case DigitalDataType.Byte:
                case DigitalDataType.Int64:
                case DigitalDataType.Int32:
                case DigitalDataType.Int16:
                case DigitalDataType.SByte:
                case DigitalDataType.Int16Mpc4:
                    return true;
                case DigitalDataType.Single:
                case DigitalDataType.Double:
                case DigitalDataType.Bit:
                    return false;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Returns the width in bytes: 1, 2, 4 or 8, or 0 for Bit. Compare
        /// ModbusHelper.SizeOfModbusTypeInBit, which gives Bit as 1 bit instead.
        /// </summary>
        public static int GetByteSize(this DigitalDataType type)
        {
            switch (type)
            {
                case DigitalDataType.Bit:
                    return 0;
                case DigitalDataType.Byte:
                case DigitalDataType.SByte:
                    return 1;
                case DigitalDataType.Single:
                case DigitalDataType.UInt32:
                case DigitalDataType.Int32:
                    return 4;
                case DigitalDataType.UInt16:
                case DigitalDataType.Int16:
                case DigitalDataType.Int16Mpc4:
                    return 2;
                case DigitalDataType.UInt64:
                case DigitalDataType.Int64:
                case DigitalDataType.Double:
                    return 8;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Returns the lowest value the type can hold, as a double so that every type fits one
        /// return type. For Single and Double this is the most negative finite value, not the
        /// smallest positive one.
        /// </summary>
        public static double GetMinValue(this DigitalDataType type)
        {
            switch (type)
            {
                case DigitalDataType.Bit:
                    return 0;
                case DigitalDataType.Byte:
                    return Byte.MinValue;
                case DigitalDataType.SByte:
                    return SByte.MinValue;
                case DigitalDataType.Int32:
                    return Int32.MinValue;
                case DigitalDataType.UInt32:
                    return UInt32.MinValue;
                case DigitalDataType.Single:
                    return Single.MinValue;
                case DigitalDataType.Int16:
                    return Int16.MinValue;
                // Int16Mpc4 has a narrower range than Int16: -16384 up to 16383 (see GetMaxValue),
                // half of Int16's span of 65536 values.
                case DigitalDataType.Int16Mpc4:
                    return -16384;
                case DigitalDataType.UInt16:
                    return UInt16.MinValue;
                case DigitalDataType.Int64:
                    return Int64.MinValue;
                case DigitalDataType.UInt64:
                    return UInt64.MinValue;
                case DigitalDataType.Double:
                    return Double.MinValue;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Upper bound as a double. Int64.MaxValue and UInt64.MaxValue cannot be held exactly and
        /// round up to 2^63 and 2^64, so a value equal to these bounds is already past the integer
        /// type's limit; ModbusHelper's 64-bit conversions test with &gt;= for this reason.
        /// </summary>
        public static double GetMaxValue(this DigitalDataType type)
        {
            switch (type)
            {
                // Bit spans 0 to 1.
                case DigitalDataType.Bit:
                    return 1;
                case DigitalDataType.Byte:
                    return Byte.MaxValue;
                case DigitalDataType.SByte:
                    return SByte.MaxValue;
                case DigitalDataType.Int32:
                    return Int32.MaxValue;
                case DigitalDataType.UInt32:
                    return UInt32.MaxValue;
                case DigitalDataType.Single:
                    return Single.MaxValue;
                case DigitalDataType.Int16:
                    return Int16.MaxValue;
                case DigitalDataType.Int16Mpc4:
                    return 16383;
                case DigitalDataType.UInt16:
                    return UInt16.MaxValue;
                case DigitalDataType.Int64:
                    return Int64.MaxValue;
                case DigitalDataType.UInt64:
                    return UInt64.MaxValue;
                case DigitalDataType.Double:
                    return Double.MaxValue;
                default:
                    throw new NotSupportedException();
            }
        }
    }

    /// <summary>
    /// Translates between configuration enums and Modbus enums and produces display text for them.
    /// </summary>
    public static class ModbusExtension
    {
        /// <summary>
        /// One-to-one over the twelve base types; the names differ only for Int16Mpc4, which maps
        /// to Int16ForCpumMpc4.
        /// </summary>
        public static ModbusType GetCorrespondingModbusType(this DigitalDataType digitalDataType)
        {
            switch (digitalDataType)
            {
                case DigitalDataType.Bit:
                    return ModbusType.Bit;
                case DigitalDataType.Byte:
                    return ModbusType.Byte;
                case DigitalDataType.Double:
                    return ModbusType.Double;
                case DigitalDataType.Int16:
                    return ModbusType.Int16;
                case DigitalDataType.Int16Mpc4:
                    return ModbusType.Int16ForCpumMpc4;
                case DigitalDataType.Int32:
                    return ModbusType.Int32;
                case DigitalDataType.Int64:
                    return ModbusType.Int64;
                case DigitalDataType.SByte:
                    return ModbusType.SByte;
                case DigitalDataType.Single:
                    return ModbusType.Single;
                case DigitalDataType.UInt16:
                    return ModbusType.UInt16;
                case DigitalDataType.UInt32:
                    return ModbusType.UInt32;
                case DigitalDataType.UInt64:
                    return ModbusType.UInt64;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Covers the same twenty-three DigitalDataType values that ValidModbusTypeByteOrdering
        /// registers. Any other value throws ArgumentOutOfRangeException carrying the offending
        /// value, not the NotSupportedException of the switches above.
        /// </summary>
        public static string ToLocalizedString(this DigitalDataType digitalDataType)
        {
            switch (digitalDataType)
            {
                case DigitalDataType.SByte:
                    return Resources.DigitalDataType_SByte;
                case DigitalDataType.Byte:
                    return Resources.DigitalDataType_Byte;
                case DigitalDataType.Int16:
                    return Resources.DigitalDataType_Int16;
                case DigitalDataType.UInt16:
                    return Resources.DigitalDataType_UInt16;
                case DigitalDataType.Int32:
                    return Resources.DigitalDataType_Int32;
                case DigitalDataType.UInt32:
                    return Resources.DigitalDataType_UInt32;
                case DigitalDataType.Single:
                    return Resources.DigitalDataType_Single;
                case DigitalDataType.Int64:
                    return Resources.DigitalDataType_Int64;
                case DigitalDataType.UInt64:
                    return Resources.DigitalDataType_UInt64;
                case DigitalDataType.Double:
                    return Resources.DigitalDataType_Double;
                case DigitalDataType.Bit:
                    return Resources.DigitalDataType_Bit;
                case DigitalDataType.Int16Mpc4:
                    return Resources.DigitalDataType_Int16Mpc4;
                // From here on the types have display text only; the size, range and ModbusType
                // switches throw for them.
                case DigitalDataType.DigitalMask16:
                    return Resources.DigitalDataType_DigitalMask16;
                case DigitalDataType.Int24:
                    return Resources.DigitalDataType_Int24;
                case DigitalDataType.Half:
                    return Resources.DigitalDataType_Half;
                case DigitalDataType.AsciiString:
                    return Resources.DigitalDataType_AsciiString;
                case DigitalDataType.Real32MilStd1750A:
                    return Resources.DigitalDataType_Real32MilStd1750A;
                case DigitalDataType.FixedPoint32:
                    return Resources.DigitalDataType_FixedPoint32;
                case DigitalDataType.FixedPoint24_8:
                    return Resources.DigitalDataType_FixedPoint24_8;
                case DigitalDataType.FixedPoint16:
                    return Resources.DigitalDataType_FixedPoint16;
                case DigitalDataType.FixedPoint8_24:
                    return Resources.DigitalDataType_FixedPoint8_24;
                case DigitalDataType.Counter16SignedAnd15Bits:
                    return Resources.DigitalDataType_Counter16SignedAnd15Bits;
                case DigitalDataType.UInt24:
                    return Resources.DigitalDataType_UInt24;
                default:
                    throw new ArgumentOutOfRangeException(nameof(digitalDataType), digitalDataType, null);
            }
        }

        /// <summary>
        /// Text for the two SerialTransmissionMode values Ascii and Rtu; anything else throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string ToLocalizedString(this SerialTransmissionMode serialTransmissionMode)
        {
            switch (serialTransmissionMode)
            {
                case SerialTransmissionMode.Ascii:
                    return Resources.SerialTransmissionMode_Ascii;
                case SerialTransmissionMode.Rtu:
                    return Resources.SerialTransmissionMode_Rtu;
                default:
                    throw new ArgumentOutOfRangeException(nameof(serialTransmissionMode), serialTransmissionMode, null);
            }
        }

        /// <summary>
        /// BigEndian maps to the Modbus choice with no swap and LittleEndian to swapping both bytes
        /// and words; the two partial swaps keep their names.
        /// </summary>
        public static ModbusSwapping GetCorrespondingSwapping(this ByteOrder byteOrder)
        {
            switch (byteOrder)
            {
                case ByteOrder.BigEndian:
                    return ModbusSwapping.None;
                case ByteOrder.LittleEndian:
                    return ModbusSwapping.SwapBytesAndWords;
                case ByteOrder.SwapBytes:
                    return ModbusSwapping.SwapBytes;
                case ByteOrder.SwapWords:
                    return ModbusSwapping.SwapWords;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Inverse of GetCorrespondingSwapping: for each of the four handled values, converting one
        /// way and back returns the starting value.
        /// </summary>
        public static ByteOrder GetCorrespondingByteOrder(this ModbusSwapping modbusSwapping)
        {
            switch (modbusSwapping)
            {
                case ModbusSwapping.None:
                    return ByteOrder.BigEndian;
                case ModbusSwapping.SwapBytesAndWords:
                    return ByteOrder.LittleEndian;
                case ModbusSwapping.SwapBytes:
                    return ByteOrder.SwapBytes;
                case ModbusSwapping.SwapWords:
                    return ByteOrder.SwapWords;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// byteSwap comes out true for SwapBytes and SwapBytesAndWords, pairsSwap for SwapWords and
        /// SwapBytesAndWords, and both stay false for None.
        /// </summary>
        public static void GetByteSwapAndPairsSwap(this ModbusSwapping swapType, out bool byteSwap, out bool pairsSwap)
        {
            // Both flags start false so that None, and each case that sets only one flag, leaves
            // the other one assigned; C# requires out parameters to be assigned on every normal
            // return.
            byteSwap = false;
            pairsSwap = false;

            switch (swapType)
            {
                case ModbusSwapping.SwapBytes:
                    byteSwap = true;
                    break;
                case ModbusSwapping.SwapWords:
                    pairsSwap = true;
                    break;
                case ModbusSwapping.SwapBytesAndWords:
                    byteSwap = pairsSwap = true;
                    break;
                case ModbusSwapping.None:
                    break;
                default:
                    // An unknown value throws ArgumentOutOfRangeException naming the parameter but
                    // not its value, unlike the DigitalDataType overload of ToLocalizedString.
                    throw new ArgumentOutOfRangeException(nameof(swapType));
            }
        }

        /// <summary>
        /// Display text for the twelve ModbusType values that GetCorrespondingModbusType produces;
        /// any other value throws NotSupportedException.
        /// </summary>
        public static string ToLocalizedString(this ModbusType modbusType)
        {
            switch (modbusType)
            {
                case ModbusType.Bit:
                    return Resources.ModbusType_Bit;
                case ModbusType.Byte:
                    return Resources.ModbusType_Byte;
                case ModbusType.Double:
                    return Resources.ModbusType_Double;
                case ModbusType.Int16:
                    return Resources.ModbusType_Int16;
                case ModbusType.Int16ForCpumMpc4:
                    return Resources.ModbusType_Int16ForCpumMpc4;
                case ModbusType.Int32:
                    return Resources.ModbusType_Int32;
                case ModbusType.Int64:
                    return Resources.ModbusType_Int64;
                case ModbusType.SByte:
                    return Resources.ModbusType_SByte;
                case ModbusType.Single:
                    return Resources.ModbusType_Single;
                case ModbusType.UInt16:
                    return Resources.ModbusType_UInt16;
                case ModbusType.UInt32:
                    return Resources.ModbusType_UInt32;
                case ModbusType.UInt64:
                    return Resources.ModbusType_UInt64;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Display text for the four swapping values that GetCorrespondingByteOrder handles.
        /// </summary>
        public static string ToLocalizedString(this ModbusSwapping modbusSwapping)
        {
            switch (modbusSwapping)
            {
                case ModbusSwapping.None:
                    return Resources.ModbusSwapping_None;
                case ModbusSwapping.SwapBytes:
                    return Resources.ModbusSwapping_SwapBytes;
                case ModbusSwapping.SwapBytesAndWords:
                    return Resources.ModbusSwapping_SwapBytesAndWords;
                case ModbusSwapping.SwapWords:
                    return Resources.ModbusSwapping_SwapWords;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
