namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    public enum ModbusDeviceMode
    {
        Master,
        Slave
    }
}
