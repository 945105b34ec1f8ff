namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
    using System;

    public static partial class BinaryConverter
    {
        public static ushort[] EncodeToUshort<T>(T value, bool byteSwap, bool pairsSwap) where T : struct
        {
            int size = SizeOf<T>();
            int registerCount = (size + 1) / 2;
            ulong raw = ToRaw(value);
            var data = new ushort[registerCount];
            for (int i = 0; i < registerCount; i++)
            {
                ushort register = (ushort)(raw >> (16 * (registerCount - 1 - i)));
                if (byteSwap)
                {
                    register = (ushort)((register << 8) | (register >> 8));
                }

                data[pairsSwap ? registerCount - 1 - i : i] = register;
            }

            return data;
        }

        private static ulong ToRaw<T>(T value)
        {
            object boxed = value;
            switch (boxed)
            {
                case byte b:
                    return b;
                case sbyte sb:
                    return unchecked((byte)sb);
                case short s:
                    return unchecked((ushort)s);
                case ushort us:
                    return us;
                case int i:
                    return unchecked((uint)i);
                case uint ui:
                    return ui;
                case float f:
                    return BitConverter.ToUInt32(BitConverter.GetBytes(f), 0);
                case long l:
                    return unchecked((ulong)l);
                case ulong ul:
                    return ul;
                default:
                    return unchecked((ulong)BitConverter.DoubleToInt64Bits((double)boxed));
            }
        }
    }
}
