namespace ch.AlraBex.Lantaria.Telvodex.Modbus.SetConfiguration;
/// <summary>
/// Enables the possibility to write the configuration on a specific device (using the ModBus communication).
/// </summary>
public static class SetConfiguration
{
    public static int PortNumber
    {
        get
        {
            return ModbusCommand<WriteConfigurationResponse>.PORT_NUMBER;
        }
    }
    public static void Execute(System.IO.FileInfo file,System.Net.IPAddress ipAddress)
    {
        WriteConfigurationCommand command=new WriteConfigurationCommand(file);
        WriteConfigurationResponse response=command.Execute(ipAddress);
        if(response.Status!=ModbusStatus.Success)
        {
            throw new ModbusException(response.Status,response.ReturnedData);
        }
    }
}
