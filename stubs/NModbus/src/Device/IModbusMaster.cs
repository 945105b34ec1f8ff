// Stands in for the NModbus library: what a Modbus master offers its callers.
using System;
using Modbus.IO;

namespace Modbus.Device
{
	public interface IModbusMaster : IDisposable
	{
		ModbusTransport Transport { get; }

		bool[] ReadCoils(byte slaveAddress, ushort startAddress, ushort numberOfPoints);

		bool[] ReadInputs(byte slaveAddress, ushort startAddress, ushort numberOfPoints);

		ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);

		ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
	}
}
