namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    using System;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

    public interface ITcpModbusServer : IDevice
    {
        string HostNameOrAddress { get; }

        int Port { get; }

        TimeSpan ReadWriteTimeout { get; }
    }
}
