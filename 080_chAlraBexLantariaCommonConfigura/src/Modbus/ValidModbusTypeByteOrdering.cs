/*
 * Holds two lookup tables filled once in the static constructor: for each of twenty-three
 * DigitalDataType values, the ByteOrder choices allowed for it and the one used by default.
 * Callers read them through the two getters, and the code here never adds to either table after
 * construction. A type missing from the tables makes both getters throw KeyNotFoundException.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
    using System.Collections.Generic;

    public static class ValidModbusTypeByteOrdering
    {
        /// <summary>
        /// Allowed orders per type; every list puts BigEndian first.
        /// </summary>
        private static readonly Dictionary<DigitalDataType, List<ByteOrder>> m_validsModbusTypeByteOrdering;
        /// <summary>
        /// Default order per type. Every entry is BigEndian, which is also the first item of each
        /// allowed list, so the default is always among the allowed orders.
        /// </summary>
        private static readonly Dictionary<DigitalDataType, ByteOrder> m_defaultModbusTypeByteOrdering;

        /// <summary>
        /// The runtime runs a static constructor once, before the first access to either getter, so
        /// both tables are full before any lookup.
        /// </summary>
        static ValidModbusTypeByteOrdering()
        {
            m_validsModbusTypeByteOrdering = new Dictionary<DigitalDataType, List<ByteOrder>>();
            m_defaultModbusTypeByteOrdering = new Dictionary<DigitalDataType, ByteOrder>();

            // Bit and the 8-bit and 16-bit types allow only BigEndian and LittleEndian, which
            // GetCorrespondingSwapping turns into no swap or a swap of both bytes and words.
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.Bit, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.Byte, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.SByte, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.Int16, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.Int16Mpc4, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.UInt16, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.LittleEndian });
            // Int32, UInt32, Single, Real32MilStd1750A, FixedPoint32, FixedPoint24_8 and
            // FixedPoint8_24 are the only entries that also allow the two partial orders SwapBytes
            // and SwapWords.
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.Int32, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.SwapBytes, ByteOrder.SwapWords, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.UInt32, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.SwapBytes, ByteOrder.SwapWords, ByteOrder.LittleEndian });
            // The 64-bit types get only the two full orders, not the partial swaps that Int32 and
            // UInt32 allow.
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.Int64, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.UInt64, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.Single, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.SwapBytes, ByteOrder.SwapWords, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.Double, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.LittleEndian });
            // The extended types, which ModbusExtension can only localize, still get entries here,
            // so both tables cover all twenty-three values that ToLocalizedString handles.
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.DigitalMask16, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.Int24, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.Half, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.AsciiString, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.Real32MilStd1750A, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.SwapBytes, ByteOrder.SwapWords, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.FixedPoint32, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.SwapBytes, ByteOrder.SwapWords, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.FixedPoint24_8, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.SwapBytes, ByteOrder.SwapWords, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.FixedPoint16, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.FixedPoint8_24, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.SwapBytes, ByteOrder.SwapWords, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.Counter16SignedAnd15Bits, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.LittleEndian });
            m_validsModbusTypeByteOrdering.Add(DigitalDataType.UInt24, new List<ByteOrder> { ByteOrder.BigEndian, ByteOrder.LittleEndian });

            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.Bit, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.Byte, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.SByte, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.Int16, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.Int16Mpc4, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.UInt16, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.Int32, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.UInt32, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.Int64, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.UInt64, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.Single, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.Double, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.DigitalMask16, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.Int24, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.Half, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.AsciiString, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.Real32MilStd1750A, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.FixedPoint32, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.FixedPoint24_8, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.FixedPoint16, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.FixedPoint8_24, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.Counter16SignedAnd15Bits, ByteOrder.BigEndian);
            m_defaultModbusTypeByteOrdering.Add(DigitalDataType.UInt24, ByteOrder.BigEndian);
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so a caller that adds or removes items
        /// changes the allowed orders for every later caller. An unlisted type throws
        /// KeyNotFoundException.
        /// </summary>
        public static List<ByteOrder> GetValidsModbusTypeByteOrdering(DigitalDataType type)
        {
            return m_validsModbusTypeByteOrdering[type];
        }

        /// <summary>
        /// For a listed type the result is always in GetValidsModbusTypeByteOrdering for that type;
        /// an unlisted type throws KeyNotFoundException.
        /// </summary>
        public static ByteOrder GetDefaultModbusTypeByteOrdering(DigitalDataType type)
        {
            return m_defaultModbusTypeByteOrdering[type];
        }
    }
}
