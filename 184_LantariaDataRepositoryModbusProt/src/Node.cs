using System.IO.Ports;
using System.Net.Sockets;

namespace Lantaria.DataRepository.Modbus.Protocols
{
    /// <summary>
    /// Linked node holding a flag and a 16-bit value, with two child links.
    /// </summary>
    internal sealed class Node
    {
        internal bool IsSet;
        internal ushort Value;
        internal Node First;
        internal Node Second;
    }
}
