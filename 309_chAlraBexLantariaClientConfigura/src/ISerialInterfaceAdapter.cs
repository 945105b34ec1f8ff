/*
 * Adds serial-line settings to the Modbus interface adapter: port name, baud rate, parity, data
 * bits, stop bits, transmission mode and slave id.
 */
using System.IO.Ports;

using ch.AlraBex.Lantaria.Common.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface ISerialInterfaceAdapter : IModbusInterfaceAdapter
    {
        string PortName { get; set; }
        int BaudRate { get; set; }
        Parity Parity { get; set; }
        int DataBits { get; set; }
        StopBits StopBits { get; set; }
        SerialTransmissionMode TransmissionMode { get; set; }
        int SlaveId { get; set; }

    }
}
