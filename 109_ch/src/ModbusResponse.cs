/// <summary>
/// Base reply that keeps the status code and the returned bytes decoded as UTF-8 text.
/// </summary>
internal abstract class ModbusResponse
{
    public string ReturnedData{get;
    private set;}
    public ch.AlraBex.Lantaria.Telvodex.Modbus.ModbusStatus Status{get;
    private set;}
    protected ModbusResponse(byte[]data,ch.AlraBex.Lantaria.Telvodex.Modbus.ModbusStatus status)
    {
        Status=status;
        ReturnedData=System.Text.Encoding.UTF8.GetString(data);
    }
}
