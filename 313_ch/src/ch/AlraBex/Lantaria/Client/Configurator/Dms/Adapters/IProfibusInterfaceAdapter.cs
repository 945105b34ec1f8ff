/*
 * Declares a Profibus adapter with a port number, bus address and baud rate. It extends the same
 * Modbus adapter contract as the other adapters.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public interface IProfibusInterfaceAdapter : IModbusInterfaceAdapter
    {
        int PortId { get; set; }
        int BusAddress { get; set; }
        DmsXmsiProfibusPortBaudRate BaudRate { get; set; }
    }
}
