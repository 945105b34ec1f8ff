// Stands in for the NModbus library: tells which part of a data store a master wrote.
using System;
using System.Collections.ObjectModel;
using Modbus.Utility;

namespace Modbus.Data
{
	public class DataStoreEventArgs : EventArgs
	{
		internal DataStoreEventArgs(ushort startAddress, ModbusDataType modbusDataType, DiscriminatedUnion<ReadOnlyCollection<bool>, ReadOnlyCollection<ushort>> data)
		{
			StartAddress = startAddress;
			ModbusDataType = modbusDataType;
			Data = data;
		}

		public ModbusDataType ModbusDataType { get; }

		public ushort StartAddress { get; }

		public DiscriminatedUnion<ReadOnlyCollection<bool>, ReadOnlyCollection<ushort>> Data { get; }
	}
}
