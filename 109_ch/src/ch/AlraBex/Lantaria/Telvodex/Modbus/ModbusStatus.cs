namespace ch.AlraBex.Lantaria.Telvodex.Modbus;
public enum ModbusStatus
{
    Success=0
}
