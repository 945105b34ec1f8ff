namespace ch.AlraBex.Lantaria.ModbusServer.ClientCore
{
    public interface IModbusServerProvider
    {
        bool IsConnected { get; }
    }
}
