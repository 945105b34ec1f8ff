using System.IO.Ports;
using System.Net.Sockets;

namespace Lantaria.DataRepository.Modbus.Protocols
{
    /// <summary>
    /// Holds two node references; either may be null until assigned.
    /// </summary>
    internal sealed class NodePair
    {
        internal Node First;
        internal Node Second;
    }
}
