namespace ch.AlraBex.Lantaria.Telvodex.Modbus;
public enum ModbusStatus
{
    Success=0,
    ReadingNotAllowed=1,
    InvalidConfiguration=2,
    DataError=3
}
