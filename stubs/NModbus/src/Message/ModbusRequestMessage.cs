// Stands in for the NModbus library: the received request handed to a slave's listeners.
using System;

namespace Modbus.Message
{
	internal sealed class ModbusRequestMessage : IModbusMessage
	{
		public ModbusRequestMessage(byte slaveAddress, byte[] protocolDataUnit)
		{
			ProtocolDataUnit = protocolDataUnit;
			MessageFrame = new byte[protocolDataUnit.Length + 1];
			MessageFrame[0] = slaveAddress;
			Buffer.BlockCopy(protocolDataUnit, 0, MessageFrame, 1, protocolDataUnit.Length);
		}

		public byte FunctionCode => ProtocolDataUnit[0];

		public byte[] MessageFrame { get; }

		public byte[] ProtocolDataUnit { get; }
	}
}
