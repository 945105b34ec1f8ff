/*
 * A node for a doubly linked chain, carrying an unsigned 16-bit value and a flag.
 */
namespace Lantaria.DataManagement.Modbus
{
    internal sealed class RegisterNode
    {
        internal bool Flag;

        internal ushort Value;

        internal RegisterNode Next;

        internal RegisterNode Previous;
    }
}
