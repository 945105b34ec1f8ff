namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public interface IModbusInterfaceAdapter
    {
    }
}
