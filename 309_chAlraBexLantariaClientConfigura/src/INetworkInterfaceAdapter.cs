/*
 * Adds a network endpoint to the Modbus interface adapter: port, IP address and transport protocol
 * type.
 */
using System.Net;
using System.Net.Sockets;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface INetworkInterfaceAdapter : IModbusInterfaceAdapter
    {
        int Port { get; set; }
        IPAddress Address { get; set; }
        ProtocolType UsedProtocol { get; set; }

    }
}
