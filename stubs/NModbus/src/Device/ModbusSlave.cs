// Stands in for the NModbus library: answers Modbus requests from a data store.
using System;
using Modbus.Data;
using Modbus.Message;
using Modbus.Utility;

namespace Modbus.Device
{
	public abstract class ModbusSlave : IDisposable
	{
		internal ModbusSlave(byte unitId)
		{
			UnitId = unitId;
		}

		public event EventHandler<ModbusSlaveRequestEventArgs> ModbusSlaveRequestReceived;

		public event EventHandler<ModbusSlaveConnectionEventArgs> ModbusSlaveConnectionRequestReceived;

		public event EventHandler<ModbusSlaveConnectionEventArgs> ModbusSlaveDisconnectionReceived;

		public DataStore DataStore { get; set; }

		internal byte UnitId { get; }

		public abstract void Dispose();

		internal void OnConnectionRequestReceived(string endPoint)
		{
			ModbusSlaveConnectionRequestReceived?.Invoke(this, new ModbusSlaveConnectionEventArgs(endPoint));
		}

		internal void OnDisconnectionReceived(string endPoint)
		{
			ModbusSlaveDisconnectionReceived?.Invoke(this, new ModbusSlaveConnectionEventArgs(endPoint));
		}

		internal byte[] ApplyRequest(byte slaveAddress, byte[] requestPdu)
		{
			ModbusSlaveRequestReceived?.Invoke(this, new ModbusSlaveRequestEventArgs(new ModbusRequestMessage(slaveAddress, requestPdu)));
			byte functionCode = requestPdu[0];
			DataStore dataStore = DataStore;
			if (dataStore == null)
			{
				return ExceptionResponse(functionCode, 4);
			}
			try
			{
				switch (functionCode)
				{
					case 1:
						return ReadDiscretes(requestPdu, dataStore.CoilDiscretes);
					case 2:
						return ReadDiscretes(requestPdu, dataStore.InputDiscretes);
					case 3:
						return ReadRegisters(requestPdu, dataStore.HoldingRegisters);
					case 4:
						return ReadRegisters(requestPdu, dataStore.InputRegisters);
					case 5:
						return WriteSingleCoil(requestPdu, dataStore);
					case 6:
						return WriteSingleRegister(requestPdu, dataStore);
					case 15:
						return WriteMultipleCoils(requestPdu, dataStore);
					case 16:
						return WriteMultipleRegisters(requestPdu, dataStore);
					default:
						return ExceptionResponse(functionCode, 1);
				}
			}
			catch (Exception)
			{
				return ExceptionResponse(functionCode, 4);
			}
		}

		private static byte[] ReadDiscretes(byte[] pdu, ModbusDataDictionary<ushort, bool> table)
		{
			if (pdu.Length != 5)
			{
				return ExceptionResponse(pdu[0], 3);
			}
			ushort startAddress = ModbusUtility.ReadUInt16(pdu, 1);
			ushort count = ModbusUtility.ReadUInt16(pdu, 3);
			if (count < 1 || count > 2000)
			{
				return ExceptionResponse(pdu[0], 3);
			}
			if (startAddress + count > 0x10000 || !DataStore.TryRead(table, startAddress, count, out bool[] values))
			{
				return ExceptionResponse(pdu[0], 2);
			}
			int byteCount = (count + 7) / 8;
			byte[] response = new byte[2 + byteCount];
			response[0] = pdu[0];
			response[1] = (byte)byteCount;
			for (int i = 0; i < count; i++)
			{
				if (values[i])
				{
					response[2 + i / 8] |= (byte)(1 << (i % 8));
				}
			}
			return response;
		}

		private static byte[] ReadRegisters(byte[] pdu, ModbusDataDictionary<ushort, ushort> table)
		{
			if (pdu.Length != 5)
			{
				return ExceptionResponse(pdu[0], 3);
			}
			ushort startAddress = ModbusUtility.ReadUInt16(pdu, 1);
			ushort count = ModbusUtility.ReadUInt16(pdu, 3);
			if (count < 1 || count > 125)
			{
				return ExceptionResponse(pdu[0], 3);
			}
			if (startAddress + count > 0x10000 || !DataStore.TryRead(table, startAddress, count, out ushort[] values))
			{
				return ExceptionResponse(pdu[0], 2);
			}
			byte[] response = new byte[2 + count * 2];
			response[0] = pdu[0];
			response[1] = (byte)(count * 2);
			for (int i = 0; i < count; i++)
			{
				ModbusUtility.WriteUInt16(response, 2 + i * 2, values[i]);
			}
			return response;
		}

		private static byte[] WriteSingleCoil(byte[] pdu, DataStore dataStore)
		{
			if (pdu.Length != 5)
			{
				return ExceptionResponse(pdu[0], 3);
			}
			ushort address = ModbusUtility.ReadUInt16(pdu, 1);
			ushort value = ModbusUtility.ReadUInt16(pdu, 3);
			if (value != 0xFF00 && value != 0x0000)
			{
				return ExceptionResponse(pdu[0], 3);
			}
			dataStore.WriteCoils(address, new[] { value == 0xFF00 });
			return (byte[])pdu.Clone();
		}

		private static byte[] WriteSingleRegister(byte[] pdu, DataStore dataStore)
		{
			if (pdu.Length != 5)
			{
				return ExceptionResponse(pdu[0], 3);
			}
			ushort address = ModbusUtility.ReadUInt16(pdu, 1);
			dataStore.WriteHoldingRegisters(address, new[] { ModbusUtility.ReadUInt16(pdu, 3) });
			return (byte[])pdu.Clone();
		}

		private static byte[] WriteMultipleCoils(byte[] pdu, DataStore dataStore)
		{
			if (pdu.Length < 6)
			{
				return ExceptionResponse(pdu[0], 3);
			}
			ushort startAddress = ModbusUtility.ReadUInt16(pdu, 1);
			ushort count = ModbusUtility.ReadUInt16(pdu, 3);
			int byteCount = pdu[5];
			if (count < 1 || count > 1968 || byteCount != (count + 7) / 8 || pdu.Length != 6 + byteCount)
			{
				return ExceptionResponse(pdu[0], 3);
			}
			if (startAddress + count > 0x10000)
			{
				return ExceptionResponse(pdu[0], 2);
			}
			bool[] values = new bool[count];
			for (int i = 0; i < count; i++)
			{
				values[i] = (pdu[6 + i / 8] & (1 << (i % 8))) != 0;
			}
			dataStore.WriteCoils(startAddress, values);
			byte[] response = new byte[5];
			Buffer.BlockCopy(pdu, 0, response, 0, 5);
			return response;
		}

		private static byte[] WriteMultipleRegisters(byte[] pdu, DataStore dataStore)
		{
			if (pdu.Length < 6)
			{
				return ExceptionResponse(pdu[0], 3);
			}
			ushort startAddress = ModbusUtility.ReadUInt16(pdu, 1);
			ushort count = ModbusUtility.ReadUInt16(pdu, 3);
			int byteCount = pdu[5];
			if (count < 1 || count > 123 || byteCount != count * 2 || pdu.Length != 6 + byteCount)
			{
				return ExceptionResponse(pdu[0], 3);
			}
			if (startAddress + count > 0x10000)
			{
				return ExceptionResponse(pdu[0], 2);
			}
			ushort[] values = new ushort[count];
			for (int i = 0; i < count; i++)
			{
				values[i] = ModbusUtility.ReadUInt16(pdu, 6 + i * 2);
			}
			dataStore.WriteHoldingRegisters(startAddress, values);
			byte[] response = new byte[5];
			Buffer.BlockCopy(pdu, 0, response, 0, 5);
			return response;
		}

		private static byte[] ExceptionResponse(byte functionCode, byte exceptionCode)
		{
			return new byte[] { (byte)(functionCode | 0x80), exceptionCode };
		}
	}
}
