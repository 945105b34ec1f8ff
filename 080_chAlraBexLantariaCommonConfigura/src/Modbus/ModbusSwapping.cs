/*
 * Byte and word swap options; SwapBytesAndWords applies both swaps.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
    public enum ModbusSwapping
    {
        None = 0,
        SwapBytes,
        SwapWords,
        SwapBytesAndWords,
    }
}
