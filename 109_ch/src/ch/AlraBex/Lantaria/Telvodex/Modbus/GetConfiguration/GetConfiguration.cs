namespace ch.AlraBex.Lantaria.Telvodex.Modbus.GetConfiguration;
/// <summary>
/// Enables the possibility to retrieve the content of the current configuration file
/// present on LANTARIA devices.
/// </summary>
public static class GetConfiguration
{
    public static string Execute(System.Net.IPAddress ipAddress)
    {
        ReadConfigurationCommand command=new ReadConfigurationCommand();
        ReadConfigurationResponse response=command.Execute(ipAddress);
        if(response.Status==ModbusStatus.Success)
        {
            return response.FileContent;
        }
        throw new ModbusException(response.Status,response.ReturnedData);
    }
}
