using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    public interface ITcpModbusDevice : IDevice
    {
        NetworkModbusInterface SlaveNetworkInterface { get; }

        NetworkModbusConnection MasterNetworkConnection { get; }
    }
}
