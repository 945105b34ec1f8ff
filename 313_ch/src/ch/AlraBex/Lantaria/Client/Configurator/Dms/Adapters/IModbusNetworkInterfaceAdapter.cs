/*
 * Declares a Modbus adapter for a network interface, adding the IP address, net mask and default
 * gateway to the shared Modbus adapter contract.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using System.Net;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public interface IModbusNetworkInterfaceAdapter : IModbusInterfaceAdapter
    {
        IPAddress Address { get; set; }
        IPAddress NetMask { get; set; }
        IPAddress DefaultGateway { get; set; }
    }
}
