// Stands in for the NModbus library: a Modbus request as a slave received it.
namespace Modbus.Message
{
	public interface IModbusMessage
	{
		byte FunctionCode { get; }

		byte[] MessageFrame { get; }

		byte[] ProtocolDataUnit { get; }
	}
}
