using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    public interface ISerialModbusDevice : IDevice
    {
        SerialModbusInterface SlaveSerialInterface { get; }

        SerialModbusConnection MasterSerialConnection { get; }
    }
}
