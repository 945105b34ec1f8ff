namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
    using System;
    using System.Collections.Generic;

    public static partial class BinaryConverter
    {
        private static readonly Dictionary<Type, int> _sizes = new Dictionary<Type, int>
        {
            { typeof(byte), 1 },
            { typeof(sbyte), 1 },
            { typeof(short), 2 },
            { typeof(ushort), 2 },
            { typeof(int), 4 },
            { typeof(uint), 4 },
            { typeof(float), 4 },
            { typeof(long), 8 },
            { typeof(ulong), 8 },
            { typeof(double), 8 },
        };

        public static T DecodeFromUshort<T>(ushort[] data, bool byteSwap, bool pairsSwap) where T : struct
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            int size = SizeOf<T>();
            int registerCount = (size + 1) / 2;
            if (data.Length < registerCount)
            {
                throw new ArgumentException(string.Format("{0} registers are needed to decode a {1}, {2} given.", registerCount, typeof(T).Name, data.Length), nameof(data));
            }

            ulong raw = 0;
            for (int i = 0; i < registerCount; i++)
            {
                ushort register = data[pairsSwap ? registerCount - 1 - i : i];
                if (byteSwap)
                {
                    register = (ushort)((register << 8) | (register >> 8));
                }

                raw = (raw << 16) | register;
            }

            return FromRaw<T>(raw);
        }

        public static T DecodeFromBits<T>(bool[] data, bool byteSwap, bool pairsSwap) where T : struct
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            int size = SizeOf<T>();
            int bitCount = size * 8;
            if (data.Length < bitCount)
            {
                throw new ArgumentException(string.Format("{0} bits are needed to decode a {1}, {2} given.", bitCount, typeof(T).Name, data.Length), nameof(data));
            }

            ulong raw = 0;
            for (int i = 0; i < bitCount; i++)
            {
                if (data[i])
                {
                    raw |= 1UL << i;
                }
            }

            if (size == 1)
            {
                return DecodeFromUshort<T>(new[] { (ushort)raw }, byteSwap, pairsSwap);
            }

            int registerCount = size / 2;
            var registers = new ushort[registerCount];
            for (int i = 0; i < registerCount; i++)
            {
                registers[registerCount - 1 - i] = (ushort)(raw >> (16 * i));
            }

            return DecodeFromUshort<T>(registers, byteSwap, pairsSwap);
        }

        private static int SizeOf<T>()
        {
            if (!_sizes.TryGetValue(typeof(T), out int size))
            {
                throw new NotSupportedException(typeof(T).Name + " cannot be decoded from Modbus data.");
            }

            return size;
        }

        private static T FromRaw<T>(ulong raw)
        {
            object value;
            if (typeof(T) == typeof(byte))
            {
                value = (byte)raw;
            }
            else if (typeof(T) == typeof(sbyte))
            {
                value = unchecked((sbyte)raw);
            }
            else if (typeof(T) == typeof(short))
            {
                value = unchecked((short)raw);
            }
            else if (typeof(T) == typeof(ushort))
            {
                value = (ushort)raw;
            }
            else if (typeof(T) == typeof(int))
            {
                value = unchecked((int)raw);
            }
            else if (typeof(T) == typeof(uint))
            {
                value = (uint)raw;
            }
            else if (typeof(T) == typeof(float))
            {
                value = BitConverter.ToSingle(BitConverter.GetBytes((uint)raw), 0);
            }
            else if (typeof(T) == typeof(long))
            {
                value = unchecked((long)raw);
            }
            else if (typeof(T) == typeof(ulong))
            {
                value = raw;
            }
            else
            {
                value = BitConverter.Int64BitsToDouble(unchecked((long)raw));
            }

            return (T)value;
        }
    }
}
