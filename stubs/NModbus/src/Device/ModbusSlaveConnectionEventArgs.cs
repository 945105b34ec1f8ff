// Stands in for the NModbus library: names the remote end of a master connection.
using System;

namespace Modbus.Device
{
	public class ModbusSlaveConnectionEventArgs : EventArgs
	{
		private readonly string _endPoint;

		internal ModbusSlaveConnectionEventArgs(string endPoint)
		{
			_endPoint = endPoint;
		}

		public override string ToString()
		{
			return _endPoint;
		}
	}
}
