namespace ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase
{
    public interface IModbusInterfaceAdapter
    {
    }
}
