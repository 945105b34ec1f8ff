/*
 * Names two serial transmission modes stored as a byte, where Ascii is zero and Rtu is one.
 */
namespace ch.AlraBex.Lantaria
{
    public enum SerialTransmissionMode : byte
    {
        Ascii,
        Rtu
    }
}
