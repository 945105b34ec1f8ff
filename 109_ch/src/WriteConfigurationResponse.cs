/// <summary>
/// Write reply carrying only the shared status and returned text.
/// </summary>
internal class WriteConfigurationResponse:ModbusResponse
{
    public WriteConfigurationResponse(byte[]data,ch.AlraBex.Lantaria.Telvodex.Modbus.ModbusStatus status):base(data,status)
    {
    }
}
