// Stands in for the NModbus library: the four Modbus data tables.
namespace Modbus.Data
{
	public enum ModbusDataType
	{
		HoldingRegister,
		InputRegister,
		Coil,
		Input
	}
}
