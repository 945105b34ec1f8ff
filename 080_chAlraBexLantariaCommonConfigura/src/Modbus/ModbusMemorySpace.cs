/*
 * The four Modbus data areas, two of single bits and two of registers, stored as a byte.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
    public enum ModbusMemorySpace : byte
    {
        CoilDiscretes = 0,
        InputDiscretes = 1,
        HoldingRegisters = 2,
        InputRegisters = 3,
    }
}
