/*
 * The two Modbus serial framings, ASCII and RTU, stored as a byte.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
    public enum SerialTransmissionMode : byte
    {
        Ascii = 0,
        Rtu = 1
    }
}
