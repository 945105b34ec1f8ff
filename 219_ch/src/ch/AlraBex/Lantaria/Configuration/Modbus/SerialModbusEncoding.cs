namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
    public enum SerialModbusEncoding
    {
        Rtu,
        Ascii
    }
}
