namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    using System.IO.Ports;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

    public interface ISerialModbusServer : IDevice
    {
        string PortName { get; }

        int BaudRate { get; }

        int DataBits { get; }

        Parity Parity { get; }

        StopBits StopBits { get; }

        Handshake HandShake { get; }

        SerialModbusEncoding Encoding { get; }
    }
}
