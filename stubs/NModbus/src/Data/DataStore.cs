// Stands in for the NModbus library: the coils, inputs and registers a slave serves.
using System;
using System.Collections.ObjectModel;
using Modbus.Utility;

namespace Modbus.Data
{
	public class DataStore
	{
		public DataStore()
		{
			CoilDiscretes = new ModbusDataDictionary<ushort, bool>();
			InputDiscretes = new ModbusDataDictionary<ushort, bool>();
			HoldingRegisters = new ModbusDataDictionary<ushort, ushort>();
			InputRegisters = new ModbusDataDictionary<ushort, ushort>();
		}

		public event EventHandler<DataStoreEventArgs> DataStoreWrittenTo;

		public object SyncRoot { get; } = new object();

		public ModbusDataDictionary<ushort, bool> CoilDiscretes { get; }

		public ModbusDataDictionary<ushort, bool> InputDiscretes { get; }

		public ModbusDataDictionary<ushort, ushort> HoldingRegisters { get; }

		public ModbusDataDictionary<ushort, ushort> InputRegisters { get; }

		internal static bool TryRead<T>(ModbusDataDictionary<ushort, T> table, ushort startAddress, ushort count, out T[] values)
		{
			values = new T[count];
			lock (table.SyncRoot)
			{
				for (int i = 0; i < count; i++)
				{
					if (!table.TryGetValue((ushort)(startAddress + i), out values[i]))
					{
						values = null;
						return false;
					}
				}
			}
			return true;
		}

		internal void WriteCoils(ushort startAddress, bool[] values)
		{
			Write(CoilDiscretes, startAddress, values);
			DataStoreWrittenTo?.Invoke(this, new DataStoreEventArgs(startAddress, ModbusDataType.Coil, DiscriminatedUnion<ReadOnlyCollection<bool>, ReadOnlyCollection<ushort>>.CreateA(new ReadOnlyCollection<bool>(values))));
		}

		internal void WriteHoldingRegisters(ushort startAddress, ushort[] values)
		{
			Write(HoldingRegisters, startAddress, values);
			DataStoreWrittenTo?.Invoke(this, new DataStoreEventArgs(startAddress, ModbusDataType.HoldingRegister, DiscriminatedUnion<ReadOnlyCollection<bool>, ReadOnlyCollection<ushort>>.CreateB(new ReadOnlyCollection<ushort>(values))));
		}

		private static void Write<T>(ModbusDataDictionary<ushort, T> table, ushort startAddress, T[] values)
		{
			lock (table.SyncRoot)
			{
				for (int i = 0; i < values.Length; i++)
				{
					table[(ushort)(startAddress + i)] = values[i];
				}
			}
		}
	}
}
