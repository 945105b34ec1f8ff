/*
 * Sizes DigitalDataType values in bits and in Modbus addresses, and scales a float measurement
 * into a target type's range before clamping and converting it. Every ConvertToX method runs the
 * private ConvertTo step, which either passes the value through or maps it linearly from a
 * measurement range onto the type's range. The integer variants then clamp to the target type's
 * limits before the final Convert call. ConvertValue and ConvertToPseudoBoolArray stand alone.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
    using System;
    using System.Collections.Generic;


    public static class ModbusHelper
    {
        /// <summary>
        /// Bit width of a type. Unlike GetByteSize, an unlisted type does not throw but keeps the
        /// initial 8, so Int24 or AsciiString are sized as 8 bits here.
        /// </summary>
        public static int SizeOfModbusTypeInBit(DigitalDataType dataType)
        {
            var result = 8;

            switch (dataType)
            {
                case DigitalDataType.Bit:
                    result = 1;
                    break;
                case DigitalDataType.SByte:
                case DigitalDataType.Byte:
                    result = 8;
                    break;
                case DigitalDataType.UInt16:
                case DigitalDataType.Int16:
                case DigitalDataType.Int16Mpc4:
                    result = 16;
                    break;
                case DigitalDataType.Int32:
                case DigitalDataType.UInt32:
                case DigitalDataType.Single:
                    result = 32;
                    break;
                case DigitalDataType.UInt64:
                case DigitalDataType.Int64:
                case DigitalDataType.Double:
                    result = 64;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Number of Modbus addresses an item takes. In the two register spaces each address holds
        /// 16 bits, so Int32 takes 32/16 = 2 and Double takes 4; in any other space the bit count
        /// itself is returned, so Int32 takes 32.
        /// </summary>
        public static int NumberOfUsedAddresses(DigitalDataType dataType, ModbusMemorySpace memorySpace)
        {
            var result = SizeOfModbusTypeInBit(dataType);

            if (memorySpace == ModbusMemorySpace.HoldingRegisters || memorySpace == ModbusMemorySpace.InputRegisters)
            {
                // Integer division rounds down, so Bit (1) and Byte (8) give 0 and are raised to
                // one whole register below.
                result /= 16;
                if (result == 0)
                {
                    result = 1;
                }
            }

            return result;
        }

        /// <summary>
        /// Applies the rectifier conversion, then the unit conversion, each only when its argument
        /// is not null; the unit step receives the rectifier's output, and measuredRectifier is
        /// only read when targetRectifier is set.
        /// </summary>
        public static float ConvertValue(float value, Rectifier targetRectifier, Rectifier measuredRectifier, Unit unit)
        {
            if (targetRectifier != null)
            {
                value = measuredRectifier.ConvertTo(targetRectifier, value);
            }

            if (unit != null)
            {
                value = unit.ConvertFromReference(value);
            }

            return value;
        }

        /// <summary>
        /// Scales through ConvertTo, then clamps to 0..255 before converting. Convert.ToByte rounds
        /// to the nearest whole number and sends halves to the even neighbour, so 2.5 becomes 2 and
        /// 3.5 becomes 4. NaN fails both comparisons and reaches Convert.ToByte unclamped.
        /// </summary>
        public static byte ConvertToByte(float value, bool useRange, float minValue, float maxValue, double minInteger, double maxInteger)
        {
            var converted = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);

            if (converted < byte.MinValue)
            {
                return byte.MinValue;
            }
            if (converted > byte.MaxValue)
            {
                return byte.MaxValue;
            }

            return Convert.ToByte(converted);
        }

        /// <summary>
        /// Same scale, clamp and round steps as ConvertToByte with the -128..127 range; the Int16,
        /// UInt16, Int32 and UInt32 variants below differ only in their limits.
        /// </summary>
        public static sbyte ConvertToSByte(float value, bool useRange, float minValue, float maxValue, double minInteger, double maxInteger)
        {
            var converted = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);

            if (converted < sbyte.MinValue)
            {
                return sbyte.MinValue;
            }
            if (converted > sbyte.MaxValue)
            {
                return sbyte.MaxValue;
            }

            return Convert.ToSByte(converted);
        }

        public static short ConvertToInt16(float value, bool useRange, float minValue, float maxValue, double minInteger, double maxInteger)
        {
            var converted = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);

            if (converted < short.MinValue)
            {
                return short.MinValue;
            }
            if (converted > short.MaxValue)
            {
                return short.MaxValue;
            }

            return Convert.ToInt16(converted);
        }

        public static ushort ConvertToUInt16(float value, bool useRange, float minValue, float maxValue, double minInteger, double maxInteger)
        {
            var converted = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);

            if (converted < ushort.MinValue)
            {
                return ushort.MinValue;
            }
            if (converted > ushort.MaxValue)
            {
                return ushort.MaxValue;
            }

            return Convert.ToUInt16(converted);
        }

        public static int ConvertToInt32(float value, bool useRange, float minValue, float maxValue, double minInteger, double maxInteger)
        {
            var converted = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);

            if (converted < int.MinValue)
            {
                return int.MinValue;
            }
            if (converted > int.MaxValue)
            {
                return int.MaxValue;
            }

            return Convert.ToInt32(converted);
        }

        public static uint ConvertToUInt32(float value, bool useRange, float minValue, float maxValue, double minInteger, double maxInteger)
        {
            var converted = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);

            if (converted < uint.MinValue)
            {
                return uint.MinValue;
            }
            if (converted > uint.MaxValue)
            {
                return uint.MaxValue;
            }

            return Convert.ToUInt32(converted);
        }

        /// <summary>
        /// For long, the bound turns into a double as 2^63, so the upper check includes 2^63 itself
        /// to keep Convert.ToInt64 from throwing.
        /// </summary>
        public static long ConvertToInt64(float value, bool useRange, float minValue, float maxValue, double minInteger, double maxInteger)
        {
            var converted = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);

            if (converted < long.MinValue)
            {
                return long.MinValue;
            }
            if (converted >= long.MaxValue)
            {
                return long.MaxValue;
            }

            return Convert.ToInt64(converted);
        }

        public static ulong ConvertToUInt64(float value, bool useRange, float minValue, float maxValue, double minInteger, double maxInteger)
        {
            var converted = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);

            if (converted < ulong.MinValue)
            {
                return ulong.MinValue;
            }
            // ulong.MaxValue becomes 2^64 as a double, one more than the largest ulong, so
            // equality must clamp too; a strict > would let exactly 2^64 reach Convert.ToUInt64.
            if (converted >= ulong.MaxValue)
            {
                return ulong.MaxValue;
            }

            return Convert.ToUInt64(converted);
        }

        /// <summary>
        /// No clamping: the scaled double is narrowed to float as it is.
        /// </summary>
        public static float ConvertToSingle(float value, bool useRange, float minValue, float maxValue, double minInteger, double maxInteger)
        {
            var converted = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);

            return Convert.ToSingle(converted);
        }

        public static double ConvertToDouble(float value, bool useRange, float minValue, float maxValue, double minInteger, double maxInteger)
        {
            return ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);
        }

        /// <summary>
        /// Expands each 16-bit word into sixteen 0 or 1 entries, most significant bit first, giving
        /// 16 entries per input word; input { 0x8001 } yields 1, fourteen 0s, then 1. An empty
        /// array gives an empty result.
        /// </summary>
        public static ushort[] ConvertToPseudoBoolArray(ushort[] values)
        {
            var pseudoBoolArray = new List<ushort>();

            foreach (var value in values)
            {
                ushort bitMask = 0x8000;

                for (var i = 0; i < 16; i++)
                {
                    var result = (value & bitMask) == bitMask;
                    pseudoBoolArray.Add((ushort)(result ? 1 : 0));

                    bitMask >>= 1;
                }
            }

            return pseudoBoolArray.ToArray();
        }

        /// <summary>
        /// Without useRange the value only widens to double. With it, minValue..maxValue maps
        /// linearly onto typeMinValue..typeMaxValue: value 50 in 0..100 onto Int16's -32768..32767
        /// gives -32768 + 50 × 65535 / 100 = -0.5, which ConvertToInt16 rounds to 0. Values outside
        /// the measurement range land outside the type range and rely on the caller's clamp.
        /// </summary>
        private static double ConvertTo(float value, bool useRange, float minValue, float maxValue, double typeMinValue, double typeMaxValue)
        {
            var result = (double)value;

            if (useRange)
            {
                var minimum = (double)minValue;
                var maximum = (double)maxValue;

                // If minValue equals maxValue the divisor is zero; with doubles this yields
                // infinity or NaN rather than an exception.
                result = typeMinValue + ((result - minimum) * (typeMaxValue - typeMinValue) / (maximum - minimum));
            }

            return result;
        }
    }
}
