/*
 * Helpers for placing tag values in the Modbus address space and encoding them.
 * SizeOfModbusTypeInBit gives a type's width, which NumberOfUsedAddresses turns into a count of
 * 16-bit registers or single-bit addresses. ConvertValue applies rectifier and unit conversion to
 * a measured float. The ConvertToX methods then optionally scale that value linearly from a
 * configured range into an integer range through the private ConvertTo, and clamp it to the target
 * type. ConvertToPseudoBoolArray expands register words into one word per bit.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.ModbusServer
{
	public static class ModbusHelper
	{
		/// <summary>
		/// Return how many bit are used in describing each type
		/// </summary>
		public static int SizeOfModbusTypeInBit(DigitalDataType dataType)
		{
			// Starts at 8 so that a type without a case below is treated as one byte wide.
			int numberOfBits = 8;
			switch (dataType)
			{
				case DigitalDataType.Bit:
					numberOfBits = 1;
					break;

				case DigitalDataType.Byte:
				case DigitalDataType.SByte:
					numberOfBits = 8;
					break;

				case DigitalDataType.Int16:
				case DigitalDataType.UInt16:
                case DigitalDataType.Int16Mpc4:
					numberOfBits = 16;
					break;

				case DigitalDataType.Int32:
				case DigitalDataType.Single:
				case DigitalDataType.UInt32:
					numberOfBits = 32;
					break;

				case DigitalDataType.Int64:
				case DigitalDataType.Double:
				case DigitalDataType.UInt64:
					numberOfBits = 64;
					break;
			}

			return numberOfBits;
		}

		/// <summary>
		/// Returns the number of modbus addresses the given modbus-data-type occupies based on the belonging modbus-function
		/// </summary>
		/// <param name="dataType">Modbus data type</param>
		/// <param name="memorySpace">Memory space of the belonging tag</param>
		/// <returns>Numer of occupies addresses by given datatype</returns>
		public static int NumberOfUsedAddresses(DigitalDataType dataType, ModbusMemorySpace memorySpace)
		{
			int length = SizeOfModbusTypeInBit(dataType);
			// Register spaces count 16-bit words: Int32 gives 32/16 = 2 registers, Int64 gives 4.
			// Bit gives 1/16 = 0 and Byte gives 8/16 = 0, and both are raised to 1 so that every
			// value occupies at least one register. For any other memory space the bit count is
			// returned unchanged, so an Int16 takes 16 addresses.
			if (memorySpace == ModbusMemorySpace.InputRegisters
				|| memorySpace == ModbusMemorySpace.HoldingRegisters)
			{
				// Analog values are read/write in blocks of 16 bit registers (MODBUS Application Protocol Specification V1.1b)
				// We need not take respect of byte ordering
				length /= 16;
				if (length == 0)
				{
					length = 1;
				}
			}

			// digital values are read/write in blocks of 1 bit (MODBUS Application Protocol Specification V1.1b)
			// We need not take respect of byte ordering
			return length;
		}

		/// <summary>
		/// A null targetRectifier skips the rectifier step. measuredRectifier is only used when
		/// targetRectifier is set, so in that case it must not be null. The unit conversion runs
		/// after the rectifier step and converts from the reference unit.
		/// </summary>
		public static float ConvertValue(float value, Rectifier targetRectifier, Rectifier measuredRectifier, Unit unit)
		{			
			if(targetRectifier != null)
			{				
				value = measuredRectifier.ConvertTo(targetRectifier, value);
			}

			if(unit != null)
			{
				value = unit.ConvertFromReference(value);
			}
			return value;
		}

		/// <summary>
		/// Scales, then clamps to 0..255 before Convert.ToByte, which rounds to the nearest integer
		/// with ties going to even. For example, 300.0 gives 255, -3.2 gives 0 and 12.5 gives 12.
		/// The other integer variants below follow the same pattern with their own limits.
		/// </summary>
		public static byte ConvertToByte(float value, bool useRange,
			float minValue, float maxValue,
			double minInteger, double maxInteger)
		{
			var newValue = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);
			if(newValue < byte.MinValue)
			{
				return byte.MinValue;
			}
			if(newValue > byte.MaxValue)
			{
				return byte.MaxValue;
			}
			return System.Convert.ToByte(newValue);
		}

		public static sbyte ConvertToSByte(float value, bool useRange,
			float minValue, float maxValue,
			double minInteger, double maxInteger)
		{
			var newValue = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);
			if(newValue < sbyte.MinValue)
			{
				return sbyte.MinValue;
			}
			if(newValue > sbyte.MaxValue)
			{
				return sbyte.MaxValue;
			}
			return System.Convert.ToSByte(newValue);
		}

		public static short ConvertToInt16(float value, bool useRange,
			float minValue, float maxValue,
			double minInteger, double maxInteger)
		{
			var newValue = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);
			if(newValue < short.MinValue)
			{
				return short.MinValue;
			}
			if(newValue > short.MaxValue)
			{
				return short.MaxValue;
			}
			return System.Convert.ToInt16(newValue);
		}

		public static ushort ConvertToUInt16(float value, bool useRange,
			float minValue, float maxValue,
			double minInteger, double maxInteger)
		{
			var newValue = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);
			if(newValue < ushort.MinValue)
			{
				return ushort.MinValue;
			}
			if(newValue > ushort.MaxValue)
			{
				return ushort.MaxValue;
			}
			return System.Convert.ToUInt16(newValue);
		}

		public static int ConvertToInt32(float value, bool useRange,
			float minValue, float maxValue,
			double minInteger, double maxInteger)
		{
			var newValue = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);
			if(newValue < int.MinValue)
			{
				return int.MinValue;
			}
			if(newValue > int.MaxValue)
			{
				return int.MaxValue;
			}
			return System.Convert.ToInt32(newValue);
		}

		public static uint ConvertToUInt32(float value, bool useRange,
			float minValue, float maxValue,
			double minInteger, double maxInteger)
		{
			var newValue = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);
			if(newValue < uint.MinValue)
			{
				return uint.MinValue;
			}
			if(newValue > uint.MaxValue)
			{
				return uint.MaxValue;
			}
			return System.Convert.ToUInt32(newValue);
		}

		public static long ConvertToInt64(float value, bool useRange,
			float minValue, float maxValue,
			double minInteger, double maxInteger)
		{
			var newValue = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);
			if(newValue < long.MinValue)
			{
				return long.MinValue;
			}
			// Uses >= because long.MaxValue converted to double rounds up to 2^63, which lies
			// outside the long range. A value equal to it must clamp here, otherwise
			// Convert.ToInt64 would overflow.
			if(newValue >= long.MaxValue)
			{
				return long.MaxValue;
			}
			return System.Convert.ToInt64(newValue);
		}

		public static ulong ConvertToUInt64(float value, bool useRange,
			float minValue, float maxValue,
			double minInteger, double maxInteger)
		{
			var newValue = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);
			if(newValue < ulong.MinValue)
			{
				return ulong.MinValue;
			}
			// Uses >= for the same reason as the Int64 variant: ulong.MaxValue as a double is
			// exactly 2^64, one past the largest ulong.
			if(newValue >= ulong.MaxValue)
			{
				return ulong.MaxValue;
			}
			return System.Convert.ToUInt64(newValue);
		}

		/// <summary>
		/// Applies no clamping. A scaled result beyond the float range becomes infinity on the
		/// cast.
		/// </summary>
		public static float ConvertToSingle(float value, bool useRange,
			float minValue, float maxValue,
			double minInteger, double maxInteger)
		{
			var newValue = ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);
			return (float)newValue;
		}

		public static double ConvertToDouble(float value, bool useRange,
			float minValue, float maxValue,
			double minInteger, double maxInteger)
		{
			return ConvertTo(value, useRange, minValue, maxValue, minInteger, maxInteger);
		}

	    /// <summary>
	    /// Emits 16 words per input word, most significant bit first, each word 0 or 1. For
	    /// example, 0x8001 becomes 1, then fourteen 0s, then 1. An empty input gives an empty
	    /// array.
	    /// </summary>
	    public static ushort[] ConvertToPseudoBoolArray(ushort[] values)
	    {
            var result = new List<ushort>();

	        foreach (var value in values)
	        {
	            // The mask starts at 0x8000 and moves one bit right on each pass, so index i
	            // within a group of 16 reads bit 15 - i.
	            ushort mask = 1<<15;
	            for (int i = 0; i < 16; i++)
	            {
	                bool auxBit = (value & mask) == mask;
	                result.Add((ushort)(auxBit ? 1 : 0));
                    mask = (ushort)( mask >> 1);
                }
	        }

	        return result.ToArray();
	    }

	    /// <summary>
	    /// Maps the range minValue..maxValue linearly onto typeMinValue..typeMaxValue. For example,
	    /// with 0..100 mapped onto 0..65535, the value 50 gives 50 * 65535 / 100 = 32767.5, which
	    /// ConvertToUInt16 rounds to 32768. Values outside the range extrapolate past the limits
	    /// and are left to the callers' clamping. When minValue equals maxValue the double division
	    /// is by zero and gives infinity or NaN instead of throwing. With useRange false the value
	    /// passes through unchanged.
	    /// </summary>
	    private static double ConvertTo(float value, bool useRange,
			float minValue, float maxValue,
			double typeMinValue, double typeMaxValue)
		{
			double newValue = value;
			if(useRange)
			{
				double descMinValue = minValue;
				double descMaxValue = maxValue;
				newValue = typeMinValue + (newValue - descMinValue) * (typeMaxValue - typeMinValue) / (descMaxValue - descMinValue);
			}
			return newValue;
		}
	}
}
