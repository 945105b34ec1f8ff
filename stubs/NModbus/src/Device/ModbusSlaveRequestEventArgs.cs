// Stands in for the NModbus library: carries the request a slave has received.
using System;
using Modbus.Message;

namespace Modbus.Device
{
	public class ModbusSlaveRequestEventArgs : EventArgs
	{
		internal ModbusSlaveRequestEventArgs(IModbusMessage message)
		{
			Message = message;
		}

		public IModbusMessage Message { get; }
	}
}
