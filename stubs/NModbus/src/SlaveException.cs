// Stands in for the NModbus library: the exception reply of a Modbus slave.
using System;

namespace Modbus
{
	public class SlaveException : Exception
	{
		private readonly byte _functionCode;

		internal SlaveException(byte functionCode, byte slaveExceptionCode)
			: base(string.Format("Function code: {0}. Exception code: {1} - {2}", functionCode, slaveExceptionCode, Describe(slaveExceptionCode)))
		{
			_functionCode = functionCode;
			SlaveExceptionCode = slaveExceptionCode;
		}

		public byte SlaveExceptionCode { get; }

		private static string Describe(byte slaveExceptionCode)
		{
			switch (slaveExceptionCode)
			{
				case 1:
					return "Illegal function";
				case 2:
					return "Illegal data address";
				case 3:
					return "Illegal data value";
				case 4:
					return "Slave device failure";
				case 5:
					return "Acknowledge";
				case 6:
					return "Slave device busy";
				case 8:
					return "Memory parity error";
				case 10:
					return "Gateway path unavailable";
				case 11:
					return "Gateway target device failed to respond";
				default:
					return "Unknown exception code";
			}
		}
	}
}
