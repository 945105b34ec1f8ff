/// <summary>
/// Command with no payload: it announces size 0, sends an empty array, and wraps the device's reply
/// as a ReadConfigurationResponse holding the configuration text.
/// </summary>
internal class ReadConfigurationCommand:ModbusCommand<ReadConfigurationResponse>
{
    const string COMMAND_NAME="readConfig";
    protected override string CommandName
    {
        get
        {
            return StringTable.Get(27116);
        }
    }
    protected override int DataSize
    {
        get
        {
            return 0;
        }
    }
    protected override void SendData(System.Net.Sockets.Socket connectedSocket)
    {
        connectedSocket.Send(new byte[0]);
    }
    protected override ReadConfigurationResponse CreateResponse(byte[]data,ch.AlraBex.Lantaria.Telvodex.Modbus.ModbusStatus status)
    {
        return new ReadConfigurationResponse(data,status);
    }
}
