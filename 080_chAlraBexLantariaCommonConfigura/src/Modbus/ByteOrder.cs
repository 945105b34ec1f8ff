/*
 * Byte order choices for multi-byte values, stored as a single byte.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
    public enum ByteOrder : byte
    {
        BigEndian = 0,
        LittleEndian = 1,
        SwapBytes = 2,
        SwapWords = 3
    }
}
