/*
 * Declares a Modbus adapter for a serial port, adding the port number, baud rate, parity, stop
 * bits, RTS flag and slave ID to the shared Modbus adapter contract.
 */
using System.IO.Ports;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
    public interface IModbusSerialInterfaceAdapter : IModbusInterfaceAdapter
    {
        int PortId { get; set; }
        DmsXmsiModbusPortBaudRate BaudRate { get; set; }
        Parity Parity { get; set; }
        StopBits StopBits { get; set; }
        bool Rts { get; set; }
        int SlaveId { get; set; }
    }
}
