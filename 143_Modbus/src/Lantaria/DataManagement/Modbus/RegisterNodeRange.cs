/*
 * Holds references to a first and a last RegisterNode.
 */
namespace Lantaria.DataManagement.Modbus
{
    internal sealed class RegisterNodeRange
    {
        internal RegisterNode First;

        internal RegisterNode Last;
    }
}
