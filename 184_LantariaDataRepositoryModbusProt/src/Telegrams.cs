namespace Lantaria.DataRepository.Modbus.Protocols
{
}
