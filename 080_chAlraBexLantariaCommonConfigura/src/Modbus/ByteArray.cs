/*
 * Overlays eight bytes so that the same memory can be read or written as single bytes, 16-bit
 * words, 32-bit words or any integer or floating-point type. With explicit layout, fields that
 * share an offset occupy the same storage.
 */
using System.Runtime.InteropServices;

namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
    [StructLayout(LayoutKind.Explicit)]
    internal struct ByteArray
    {
        [FieldOffset(0)]
        internal byte Byte0;

        [FieldOffset(1)]
        internal byte Byte1;

        [FieldOffset(2)]
        internal byte Byte2;

        [FieldOffset(3)]
        internal byte Byte3;

        [FieldOffset(4)]
        internal byte Byte4;

        [FieldOffset(5)]
        internal byte Byte5;

        [FieldOffset(6)]
        internal byte Byte6;

        [FieldOffset(7)]
        internal byte Byte7;

        /// <summary>
        /// UShort0 to UShort3 cover bytes 0-1, 2-3, 4-5 and 6-7, so exchanging UShort0 and UShort1
        /// swaps the two 16-bit words of a 32-bit value.
        /// </summary>
        [FieldOffset(0)]
        internal ushort UShort0;

        [FieldOffset(2)]
        internal ushort UShort1;

        [FieldOffset(4)]
        internal ushort UShort2;

        [FieldOffset(6)]
        internal ushort UShort3;

        [FieldOffset(0)]
        internal uint ULong0;

        [FieldOffset(4)]
        internal uint ULong1;

        /// <summary>
        /// Every field from here on starts at offset 0, so writing one overwrites the low bytes of
        /// the others; Single and Int32 span four bytes, while Double and Int64 span all eight.
        /// </summary>
        [FieldOffset(0)]
        internal byte Byte;

        [FieldOffset(0)]
        internal sbyte SByte;

        [FieldOffset(0)]
        internal short Int16;

        [FieldOffset(0)]
        internal ushort UInt16;

        [FieldOffset(0)]
        internal int Int32;

        [FieldOffset(0)]
        internal uint UInt32;

        [FieldOffset(0)]
        internal long Int64;

        [FieldOffset(0)]
        internal ulong UInt64;

        [FieldOffset(0)]
        internal float Single;

        [FieldOffset(0)]
        internal double Double;
    }
}
