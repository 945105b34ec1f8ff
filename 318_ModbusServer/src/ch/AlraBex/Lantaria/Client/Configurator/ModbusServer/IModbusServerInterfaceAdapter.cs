using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.ModbusServer;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
    public interface IModbusServerInterfaceAdapter : IModbusInterfaceAdapter
    {
        ModbusInterface Configuration { get; }
    }
}
