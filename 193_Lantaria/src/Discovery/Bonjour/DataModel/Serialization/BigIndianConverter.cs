/*
 * Converts between integers and big-endian byte arrays. The first byte is the most significant,
 * and the last byte holds the lowest eight bits.
 */
using System;

namespace Lantaria.Discovery.Bonjour.DataModel.Serialization
{
    public static class BigIndianConverter
    {
        public static byte[] GetBytes(Int64 value, int bytes)
        {
            byte[] data = new byte[bytes];
            for(int i = 0; i < bytes; ++i)
            {
                // The array is filled from the end backward. For example, 0x1234 with bytes 2
                // gives {0x12, 0x34}, and with bytes 1 the high byte is dropped.
                data[(bytes - 1) - i] = (byte)(value & 0xFF);
                value = value >> 8;
            }
            return data;
        }

        public static Int64 CheckedFromBytes(byte[] value, int bytesToConvert)
        {
            if(value == null) { throw new ArgumentNullException(nameof(value)); }
            long sum = 0;
            // Reading stops at whichever is shorter, the count or the array, so a short array
            // gives a smaller number instead of throwing.
            for(int i = 0; (i < bytesToConvert) && (i < value.Length); ++i)
            { 
                sum = (sum << 8) | value[i];
            }
            return sum;
        }

    }
}
