/*
 * Holds a fixed-length array of bits, most significant first, and decodes it back into bytes or
 * integers. The byte-array constructor expands each byte high bit first. GetByte, GetBytes,
 * GetValue and GetIntValue fold bits back by shifting left and adding one for each set bit. As a
 * result, building from bytes and calling GetBytes returns the same bytes.
 */
using System;

namespace Lantaria.Discovery.Bonjour.DataModel.Serialization
{
    public class BitField
    {
        private const int BYTE_SIZE = 8;

        private readonly bool[] m_bitArray;

        public BitField(bool[] bytes)
        {
            // Only this constructor insists on whole bytes; the length constructor accepts any
            // length.
            if(bytes.Length % BYTE_SIZE != 0)
            {
                throw new ArgumentOutOfRangeException(nameof(bytes), @"The number of bits must be a multiple of 8");
            }
            m_bitArray = new bool[bytes.Length];
            // ReSharper disable once ForCanBeConvertedToForeach
            for(int i = 0; i < bytes.Length; ++i)
            {
                m_bitArray[i] = bytes[i];
            }
        }

        public BitField(int length, bool initialValue = false)
        {
            m_bitArray = new bool[length];
            for(int i = 0; i < length; ++i)
            {
                m_bitArray[i] = initialValue;
            }
        }

        public BitField(byte[] bytes)
        {
            m_bitArray = new bool[bytes.Length * BYTE_SIZE];
            int currentBit = 0;
            for(int currentByte = 0; currentByte != bytes.Length; ++currentByte)
            {
                for(int i = 0; i != BYTE_SIZE; ++i)
                {
                    // Index 0 gets bit 7 of the byte, so 0xA0 becomes true, false, true, false,
                    // false, false, false, false.
                    m_bitArray[currentBit] = ((bytes[currentByte] >> ((BYTE_SIZE - 1) - i)) & 1) == 1;
                    currentBit++;
                }
            }
        }

        public void SetBit(int position, bool value)
        {
            m_bitArray[position] = value;
        }

        public bool GetBit(int position)
        {
            return m_bitArray[position];
        }

        public byte GetByte(int offset = 0)
        {
            int startIndex = offset * BYTE_SIZE;
            byte decodedByte = 0;
            for(int i = 0; i < BYTE_SIZE; ++i)
            {
                decodedByte = (byte) (decodedByte << 1);
                if(GetBit(startIndex + i))
                {
                    decodedByte++;
                }
            }
            return decodedByte;
        }

        public byte[] GetBytes(int? number = null)
        {
            // By default every stored byte is returned. For example, 16 bits give 2 bytes, each
            // read by GetByte at offsets 0 and 1.
            if(number == null) { number = (int) Math.Ceiling(m_bitArray.Length / (float) BYTE_SIZE); }
            // ReSharper disable once InconsistentNaming
            var ret = new byte[number.Value];
            // ReSharper disable once ForCanBeConvertedToForeach
            for(int i = 0; i < ret.Length; ++i)
            {
                ret[i] = GetByte(i);
            }
            return ret;
        }

        /// <summary>
        /// Reads length bits from offset as an unsigned number, first bit most significant. For
        /// example, bits 1, 0, 1 give 5.
        /// </summary>
        public int GetValue(int offset, int length)
        {
            int decodedValue = 0;
            for(int i = offset; i < offset + length; ++i)
            {
                decodedValue = decodedValue << 1;
                if(m_bitArray[i])
                {
                    decodedValue++;
                }
            }
            return decodedValue;
        }

        public int GetIntValue()
        {
            // With more than 32 bits, the leading bits would be shifted out of the int.
            if(m_bitArray.Length > 32)
            {
                throw new InvalidOperationException("Cannot decode more that 32 bits as an int");
            }
            int decodedInt = 0;
            for(int i = 0; i < m_bitArray.Length; ++i)
            {
                decodedInt = decodedInt << 1;
                if(GetBit(i))
                {
                    decodedInt++;
                }
            }
            return decodedInt;
        }
    }
}
