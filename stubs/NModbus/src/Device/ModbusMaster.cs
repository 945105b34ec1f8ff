// Stands in for the NModbus library: builds the read requests of a master and decodes the answers.
using System;
using System.IO;
using Modbus.IO;
using Modbus.Utility;

namespace Modbus.Device
{
	public abstract class ModbusMaster : IModbusMaster
	{
		internal ModbusMaster(ModbusTransport transport)
		{
			Transport = transport;
		}

		public ModbusTransport Transport { get; }

		public bool[] ReadCoils(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
		{
			return ReadDiscretes(1, slaveAddress, startAddress, numberOfPoints);
		}

		public bool[] ReadInputs(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
		{
			return ReadDiscretes(2, slaveAddress, startAddress, numberOfPoints);
		}

		public ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
		{
			return ReadRegisters(3, slaveAddress, startAddress, numberOfPoints);
		}

		public ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
		{
			return ReadRegisters(4, slaveAddress, startAddress, numberOfPoints);
		}

		public void Dispose()
		{
			Transport.Dispose();
		}

		private bool[] ReadDiscretes(byte functionCode, byte slaveAddress, ushort startAddress, ushort numberOfPoints)
		{
			if (numberOfPoints < 1 || numberOfPoints > 2000)
			{
				throw new ArgumentOutOfRangeException(nameof(numberOfPoints), numberOfPoints, "Between 1 and 2000 points can be read at once.");
			}
			byte[] response = Transport.UnicastMessage(slaveAddress, BuildReadRequest(functionCode, startAddress, numberOfPoints));
			int byteCount = (numberOfPoints + 7) / 8;
			if (response.Length < 2 || response[1] != byteCount || response.Length != 2 + byteCount)
			{
				throw new IOException(string.Format("Received {0} data bytes for {1} points.", response.Length < 2 ? 0 : response[1], numberOfPoints));
			}
			bool[] values = new bool[numberOfPoints];
			for (int i = 0; i < numberOfPoints; i++)
			{
				values[i] = (response[2 + i / 8] & (1 << (i % 8))) != 0;
			}
			return values;
		}

		private ushort[] ReadRegisters(byte functionCode, byte slaveAddress, ushort startAddress, ushort numberOfPoints)
		{
			if (numberOfPoints < 1 || numberOfPoints > 125)
			{
				throw new ArgumentOutOfRangeException(nameof(numberOfPoints), numberOfPoints, "Between 1 and 125 registers can be read at once.");
			}
			byte[] response = Transport.UnicastMessage(slaveAddress, BuildReadRequest(functionCode, startAddress, numberOfPoints));
			int byteCount = numberOfPoints * 2;
			if (response.Length < 2 || response[1] != byteCount || response.Length != 2 + byteCount)
			{
				throw new IOException(string.Format("Received {0} data bytes for {1} registers.", response.Length < 2 ? 0 : response[1], numberOfPoints));
			}
			ushort[] values = new ushort[numberOfPoints];
			for (int i = 0; i < numberOfPoints; i++)
			{
				values[i] = ModbusUtility.ReadUInt16(response, 2 + i * 2);
			}
			return values;
		}

		private static byte[] BuildReadRequest(byte functionCode, ushort startAddress, ushort numberOfPoints)
		{
			byte[] pdu = new byte[5];
			pdu[0] = functionCode;
			ModbusUtility.WriteUInt16(pdu, 1, startAddress);
			ModbusUtility.WriteUInt16(pdu, 3, numberOfPoints);
			return pdu;
		}
	}
}
