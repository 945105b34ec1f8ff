/// <summary>
/// Reply whose FileContent holds the returned bytes decoded as UTF-8, the same text as
/// ReturnedData.
/// </summary>
internal class ReadConfigurationResponse:ModbusResponse
{
    string m_fileContent;
    public string FileContent
    {
        get
        {
            return m_fileContent;
        }
    }
    public ReadConfigurationResponse(byte[]data,ch.AlraBex.Lantaria.Telvodex.Modbus.ModbusStatus status):base(data,status)
    {
        m_fileContent=System.Text.Encoding.UTF8.GetString(data);
    }
}
