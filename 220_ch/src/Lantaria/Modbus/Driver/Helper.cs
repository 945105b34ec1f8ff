/*
 * Turns raw Modbus reads, either register words or coil and discrete bits, into one float in
 * reference units, and maps memory spaces and slave exception codes to library types and readable
 * text. Both GetConvertedValue overloads run the same steps. They decode by the entity's
 * SourceType using its swap flags, optionally rescale through RangeConvert and reject NaN. They
 * then apply ScaleFactor and Offset, convert units and reject NaN again. The overloads differ only
 * in how each type is decoded from its input.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using Modbus.Data;
using Modbus.Message;
using Lantaria.Modbus;

namespace Lantaria.Modbus.Driver;

internal static class Helper
{
    /// <summary>
    /// Word-array overload for register reads. Every decoder gets the whole array plus the swap
    /// flags, while the Bit, Byte, SByte and Int16ForCpumMpc4 cases index rawData[0] directly, so
    /// an empty array throws there. A null logger is allowed and only skips tracing.
    /// </summary>
    public static float GetConvertedValue(ModbusDataEntity modbusDataEntity, ushort[] rawData, Logger logger)
    {
        var convertedValue = 0f;

        // The swap flags are read once up front. The Bit, Byte and SByte cases below ignore them
        // because they look only at the first word.
        modbusDataEntity.Swapping.GetByteSwapAndPairsSwap(out bool byteSwap, out bool pairsSwap);

        switch (modbusDataEntity.SourceType)
        {
            case ModbusType.Bit:
                // Any nonzero word counts as 1, so both 0x0100 and 0x0001 give 1. With range
                // enabled, 0 maps to RangeFrom and 1 to RangeTo.
                if (rawData[0] != 0)
                {
                    convertedValue = 1;
                }

                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = RangeConvert(modbusDataEntity, convertedValue, 1, 0);
                }

                break;

            case ModbusType.Byte:
                // Only the low byte is kept: 0x12AB becomes 0xAB, which is 171, and the high byte
                // is discarded.
                convertedValue = rawData[0] & 0x00FF;

                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = RangeConvert(modbusDataEntity, convertedValue, byte.MaxValue, byte.MinValue);
                }

                break;

            // For example, a word of 0x12FF yields -1 and 0x0080 yields -128.
            case ModbusType.SByte:
                // Masks the low byte the same way as the unsigned case, reads it as signed, then
                // range maps against the sbyte bounds.
                convertedValue = unchecked((sbyte)(rawData[0] & 0x00FF));

                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = RangeConvert(modbusDataEntity, convertedValue, sbyte.MaxValue, sbyte.MinValue);
                }

                break;

            case ModbusType.Int16:
                convertedValue = BinaryConverter.DecodeFromUshort<short>(rawData, byteSwap, pairsSwap);

                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = RangeConvert(modbusDataEntity, convertedValue, short.MaxValue, short.MinValue);
                }

                break;

            case ModbusType.UInt16:
                convertedValue = BinaryConverter.DecodeFromUshort<ushort>(rawData, byteSwap, pairsSwap);

                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = RangeConvert(modbusDataEntity, convertedValue, ushort.MaxValue, ushort.MinValue);
                }

                break;

            case ModbusType.Int32:
                // A float carries a 24-bit mantissa, so integers larger in magnitude than
                // 16,777,216 lose precision once stored in convertedValue.
                convertedValue = BinaryConverter.DecodeFromUshort<int>(rawData, byteSwap, pairsSwap);
                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = (float)RangeConvert(modbusDataEntity, convertedValue, int.MaxValue, int.MinValue);
                }

                break;

            case ModbusType.UInt32:
                convertedValue = BinaryConverter.DecodeFromUshort<uint>(rawData, byteSwap, pairsSwap);
                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = (float)RangeConvert(modbusDataEntity, convertedValue, uint.MaxValue, uint.MinValue);
                }

                break;

            case ModbusType.Int64:
                // The same float rounding applies to 64-bit values, and it happens before range
                // mapping, so low-order digits are already gone by then.
                convertedValue = BinaryConverter.DecodeFromUshort<long>(rawData, byteSwap, pairsSwap);
                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = (float)RangeConvert(modbusDataEntity, convertedValue, long.MaxValue, long.MinValue);
                }

                break;

            case ModbusType.UInt64:
                convertedValue = BinaryConverter.DecodeFromUshort<ulong>(rawData, byteSwap, pairsSwap);
                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = (float)RangeConvert(modbusDataEntity, convertedValue, ulong.MaxValue, ulong.MinValue);
                }

                break;

            case ModbusType.Single:
                convertedValue = BinaryConverter.DecodeFromUshort<float>(rawData, byteSwap, pairsSwap);
                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = RangeConvert(modbusDataEntity, convertedValue, float.MaxValue, float.MinValue);
                }

                break;

            case ModbusType.Double:
                // The double is narrowed to float right away, so magnitudes beyond float's range
                // become infinity. The range bounds passed below are still double's, not float's.
                convertedValue = Convert.ToSingle(BinaryConverter.DecodeFromUshort<double>(rawData, byteSwap, pairsSwap));
                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = RangeConvert(modbusDataEntity, convertedValue, double.MaxValue, double.MinValue);
                }

                break;

            case ModbusType.Int16ForCpumMpc4:
                // Copies bit 15 into bit 14 before decoding as a signed 16-bit value. With no
                // swapping, 0x8001 becomes 0xC001 and reads as -16383, while 0x4001 becomes 0x0001
                // and reads as 1. The change is written back into the caller's array.
                if ((rawData[0] & 0x8000) != 0)
                {
                    rawData[0] |= 0x4000;
                }
                else
                {
                    rawData[0] &= 0xBFFF;
                }

                convertedValue = BinaryConverter.DecodeFromUshort<short>(rawData, byteSwap, pairsSwap);
                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = RangeConvert(modbusDataEntity, convertedValue, short.MaxValue, short.MinValue);
                }

                break;

            default:
                throw new NotSupportedException($"Modbus type {modbusDataEntity.DataType} not supported in the master");
        }

        // Unlike ==, float.Equals treats NaN as equal to NaN, so this test does catch a NaN
        // result, such as a Single register holding a NaN bit pattern.
        if (convertedValue.Equals(float.NaN))
        {
            throw new InvalidOperationException($"Converted value is NaN for memory space {modbusDataEntity.MemorySpace} item {modbusDataEntity.Name}, address {modbusDataEntity.Address}, length {modbusDataEntity.Length}");
        }

        // Scaling runs after any range mapping. For example, a raw 250 with ScaleFactor 0.1 and
        // Offset -5 gives 20.
        convertedValue = convertedValue * modbusDataEntity.ScaleFactor + modbusDataEntity.Offset;
        logger?.Trace("Value After Offset={0}: {1}", modbusDataEntity.Name, convertedValue);

        // Unit conversion comes last, so ScaleFactor and Offset act in the configured unit. Its
        // result is checked for NaN again before it is returned.
        float valueWithUnits = modbusDataEntity.Unit.ConvertToReference(convertedValue);
        if (valueWithUnits.Equals(float.NaN))
        {
            throw new InvalidOperationException($"Converted value with units is NaN for memory space {modbusDataEntity.MemorySpace} item {modbusDataEntity.Name}, address {modbusDataEntity.Address}, length {modbusDataEntity.Length}");
        }


        return valueWithUnits;
    }

    /// <summary>
    /// Bit-array overload for coil and discrete input reads. Every multi-bit type, including Byte
    /// and SByte, goes through DecodeFromBits with the swap flags. Only Bit and Int16ForCpumMpc4
    /// index rawData directly.
    /// </summary>
    public static float GetConvertedValue(ModbusDataEntity modbusDataEntity, bool[] rawData, Logger logger)
    {
        var convertedValue = 0f;

        modbusDataEntity.Swapping.GetByteSwapAndPairsSwap(out bool byteSwap, out bool pairsSwap);

        switch (modbusDataEntity.SourceType)
        {
            case ModbusType.Bit:
                // Only the first bit matters. With range enabled, false maps to RangeFrom and true
                // to RangeTo.
                if (rawData[0])
                {
                    convertedValue = 1;
                }

                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = RangeConvert(modbusDataEntity, convertedValue, 1, 0);
                }

                break;

            case ModbusType.Byte:
                convertedValue = BinaryConverter.DecodeFromBits<byte>(rawData, byteSwap, pairsSwap);

                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = RangeConvert(modbusDataEntity, convertedValue, byte.MaxValue, byte.MinValue);
                }

                break;

            case ModbusType.SByte:
                convertedValue = BinaryConverter.DecodeFromBits<sbyte>(rawData, byteSwap, pairsSwap);

                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = RangeConvert(modbusDataEntity, convertedValue, sbyte.MaxValue, sbyte.MinValue);
                }

                break;

            case ModbusType.Int16:
                convertedValue = BinaryConverter.DecodeFromBits<short>(rawData, byteSwap, pairsSwap);

                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = RangeConvert(modbusDataEntity, convertedValue, short.MaxValue, short.MinValue);
                }

                break;

            case ModbusType.UInt16:
                convertedValue = BinaryConverter.DecodeFromBits<ushort>(rawData, byteSwap, pairsSwap);

                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = RangeConvert(modbusDataEntity, convertedValue, ushort.MaxValue, ushort.MinValue);
                }

                break;

            case ModbusType.Int32:
                convertedValue = BinaryConverter.DecodeFromBits<int>(rawData, byteSwap, pairsSwap);
                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = (float)RangeConvert(modbusDataEntity, convertedValue, int.MaxValue, int.MinValue);
                }

                break;

            case ModbusType.UInt32:
                convertedValue = BinaryConverter.DecodeFromBits<uint>(rawData, byteSwap, pairsSwap);
                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = (float)RangeConvert(modbusDataEntity, convertedValue, uint.MaxValue, uint.MinValue);
                }

                break;

            case ModbusType.Int64:
                convertedValue = BinaryConverter.DecodeFromBits<long>(rawData, byteSwap, pairsSwap);
                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = (float)RangeConvert(modbusDataEntity, convertedValue, long.MaxValue, long.MinValue);
                }

                break;

            case ModbusType.UInt64:
                convertedValue = BinaryConverter.DecodeFromBits<ulong>(rawData, byteSwap, pairsSwap);
                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = (float)RangeConvert(modbusDataEntity, convertedValue, ulong.MaxValue, ulong.MinValue);
                }

                break;

            case ModbusType.Single:
                convertedValue = BinaryConverter.DecodeFromBits<float>(rawData, byteSwap, pairsSwap);
                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = RangeConvert(modbusDataEntity, convertedValue, float.MaxValue, float.MinValue);
                }

                break;

            case ModbusType.Double:
                convertedValue = Convert.ToSingle(BinaryConverter.DecodeFromBits<double>(rawData, byteSwap, pairsSwap));
                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = RangeConvert(modbusDataEntity, convertedValue, double.MaxValue, double.MinValue);
                }

                break;

            case ModbusType.Int16ForCpumMpc4:
                // Copies element 15 into element 14 before decoding. rawData needs at least 16
                // entries or this line throws, and the caller's array is changed in place.
                rawData[14] = rawData[15];
                convertedValue = BinaryConverter.DecodeFromBits<short>(rawData, byteSwap, pairsSwap);
                if (modbusDataEntity.RangeEnabled)
                {
                    convertedValue = RangeConvert(modbusDataEntity, convertedValue, short.MaxValue, short.MinValue);
                }

                break;

            default:
                throw new NotSupportedException($"Modbus type {modbusDataEntity.DataType} not supported in the master");
        }

        // From here on, the steps repeat the word overload: NaN check, ScaleFactor and Offset,
        // unit conversion, then a second NaN check.
        if (convertedValue.Equals(float.NaN))
        {
            throw new InvalidOperationException($"Converted value is NaN for memory space {modbusDataEntity.MemorySpace} item {modbusDataEntity.Name}, address {modbusDataEntity.Address}, length {modbusDataEntity.Length}");
        }

        convertedValue = convertedValue * modbusDataEntity.ScaleFactor + modbusDataEntity.Offset;
        logger?.Trace("Value After Offset={0}: {1}", modbusDataEntity.Name, convertedValue);

        float valueWithUnits = modbusDataEntity.Unit.ConvertToReference(convertedValue);
        if (valueWithUnits.Equals(float.NaN))
        {
            throw new InvalidOperationException($"Converted value with units is NaN for memory space {modbusDataEntity.MemorySpace} item {modbusDataEntity.Name}, address {modbusDataEntity.Address}, length {modbusDataEntity.Length}");
        }

        return valueWithUnits;
    }

    /// <summary>
    /// Extension method mapping the configured memory space to the Modbus library's data type. A
    /// value outside the four listed ones throws ArgumentOutOfRangeException instead of falling
    /// back to a default.
    /// </summary>
    public static ModbusDataType ToModbusDataType(this ModbusMemorySpace memorySpace)
    {
        switch (memorySpace)
        {
            case ModbusMemorySpace.HoldingRegisters:
                return ModbusDataType.HoldingRegister;
            case ModbusMemorySpace.InputRegisters:
                return ModbusDataType.InputRegister;
            case ModbusMemorySpace.CoilDiscretes:
                return ModbusDataType.Coil;
            case ModbusMemorySpace.InputDiscretes:
                return ModbusDataType.Input;
            default:
                throw new ArgumentOutOfRangeException(nameof(memorySpace), memorySpace, null);
        }
    }

    /// <summary>
    /// Returns fixed text for slave exception codes 1 to 6. Any other code, including 0, yields a
    /// message naming the code instead of throwing, so callers can always log the result.
    /// </summary>
    public static string GetSlaveExceptionCodeDetails(byte errorCode)
    {
        switch (errorCode)
        {
            case 1:
                return "The function code specified in the request was not supported by the slave.";
            case 2:
                return "The address of data specified in the request was not supported by the slave device.";
            case 3:
                return "There was a problem with a value in the data field.";
            case 4:
                return "The slave device failed to perform the requested function.";
            case 5:
                return "The slave device has accepted the service request but it needs a long time to handle it, and send to the master only the Acknowledge response.";
            case 6:
                return "The slave device is busy processing a command received previously.";
            default:
                return $"Invalid error code {errorCode}.";
        }
    }

    /// <summary>
    /// Maps value linearly from the type's span [typeMin, typeMax] onto [RangeFrom, RangeTo], so
    /// typeMax lands on RangeTo and typeMin on RangeFrom. Each term is halved so the span stays
    /// finite even for double.MaxValue and double.MinValue, whose plain difference would overflow
    /// to infinity. For Byte with RangeFrom 0 and RangeTo 100, value 51 gives (127.5 - 25.5) /
    /// 127.5 = 0.8, then 100 - 0.8 * 100 = 20. Swapping RangeFrom and RangeTo inverts the mapping.
    /// </summary>
    private static float RangeConvert(ModbusDataEntity point, float value, double typeMax, double typeMin)
    {
        return (float)(point.RangeTo - ((typeMax / 2 - value / 2.0) / (typeMax / 2 - typeMin / 2) * (point.RangeTo - point.RangeFrom)));
    }
}
