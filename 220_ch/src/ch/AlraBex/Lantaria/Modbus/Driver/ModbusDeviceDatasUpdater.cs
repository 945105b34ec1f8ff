/*
 * Polls one Modbus device for a set of address groups that share a single memory space, and turns
 * each configured state entity in a group into state notifications. Update walks the groups, skips
 * unused ones and dispatches to the read method for the group's function. Each read method fetches
 * the group's whole address block in one request, looks up a value converter for each entity, and
 * appends the created states to the caller's list. A slave exception is logged by the read method
 * and swallowed by Update, so the remaining groups are still read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modbus;
using Modbus.Device;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.DataProviders.States;
using ch.AlraBex.Lantaria.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Modbus.Driver
{
	internal class ModbusDeviceDatasUpdater
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Modbus.Driver.ModbusDeviceDatasUpdater");

		private readonly ModbusDevice _modbusDevice;
		private readonly IEnumerable<ModbusStateRegisterGroup> _groups;
		private readonly StatesItemsCreator _statesItemsCreator;

		public ModbusDeviceDatasUpdater(
			ModbusDevice modbusDevice, 
			IEnumerable<ModbusStateRegisterGroup> groups,
			StatesItemsCreator statesItemsCreator)
		{
			if (modbusDevice == null)
			{
				throw new ArgumentNullException("modbusDevice");
			}

			if (groups == null)
			{
				throw new ArgumentNullException("dataGroups");
			}

			// All groups must use the same function. An empty set of groups passes, because
			// Distinct then yields zero functions.
			if (groups.Select(g => g.ModbusFunction).Distinct().Count() > 1)
			{
				throw new ArgumentException("Data groups must all have the same Modbus function.", "dataGroups");
			}

			_modbusDevice = modbusDevice;
			_groups = groups;
			_statesItemsCreator = statesItemsCreator;
		}

		public void Update(
			List<StateItemNotification> createdStateItems, 
			DateTime timestamp,
			IModbusMaster server)
		{
			// Groups are handled in enumeration order, and each used group issues its own request
			// on the shared master.
			foreach (var processingBlockGroup in _groups)
			{
				// Only SlaveException is caught for each group. The read methods have already
				// logged it, so here it just lets the loop move on to the next group. Any other
				// exception propagates to the caller and abandons the later groups.
				try
				{
					// Groups flagged as unused are skipped without sending any request.
					if (processingBlockGroup.IsUsed)
					{
						switch (processingBlockGroup.ModbusFunction)
						{
							case ModbusMemorySpace.CoilDiscretes:
								_logger.Trace("[{0}|{1}|{2}-{3}] Reading Coils",
									_modbusDevice,
									processingBlockGroup.StateEntities.Count(),
									processingBlockGroup.BeginAddress,
									processingBlockGroup.Length);
								ReadCoils(createdStateItems, timestamp, server, processingBlockGroup);
								break;

							case ModbusMemorySpace.InputDiscretes:
								_logger.Trace("[{0}|{1}|{2}-{3}] Reading Discrete Inputs",
									_modbusDevice,
									processingBlockGroup.StateEntities.Count(),
									processingBlockGroup.BeginAddress,
									processingBlockGroup.Length);
								ReadDiscreteInputs(createdStateItems, timestamp, server, processingBlockGroup);
								break;

							case ModbusMemorySpace.HoldingRegisters:
								_logger.Trace("[{0}|{1}|{2}-{3}] Reading Holding Registers",
									_modbusDevice,
									processingBlockGroup.StateEntities.Count(),
									processingBlockGroup.BeginAddress,
									processingBlockGroup.Length);
								ReadHoldingRegisters(createdStateItems, timestamp, server, processingBlockGroup);
								break;

							case ModbusMemorySpace.InputRegisters:
								_logger.Trace("[{0}|{1}|{2}-{3}] Reading Input Registers",
									_modbusDevice,
									processingBlockGroup.StateEntities.Count(),
									processingBlockGroup.BeginAddress,
									processingBlockGroup.Length);
								ReadInputRegisters(createdStateItems, timestamp, server, processingBlockGroup);
								break;

							// A memory space outside the four handled ones throws
							// NotSupportedException. This is not a SlaveException, so it leaves
							// Update.
							default:
								throw new NotSupportedException();
						}
					}
				}
				catch (SlaveException)
				{
				}
			}
		}

		/// <summary>
		/// Reads the group's input registers in one request, starting at BeginAddress for Length
		/// words. It then converts each entity from the word at its offset within that block.
		/// </summary>
		private void ReadInputRegisters(
			List<StateItemNotification> createdDataItems, 
			DateTime timestamp,
			IModbusMaster server,
			ModbusStateRegisterGroup processingBlockGroup)
		{
			ushort[] readData;
			try
			{
				readData = server.ReadInputRegisters(
					processingBlockGroup.StatesGroup.Device.UnitId,
					processingBlockGroup.BeginAddress,
					processingBlockGroup.Length);
			}
			catch (SlaveException e)
			{
				_logger.Warning("[{0}] Can not read data holding registers addresses [{1}-{2}] due to: {3}",
					_modbusDevice,
					processingBlockGroup.BeginAddress,
					processingBlockGroup.BeginAddress + processingBlockGroup.Length - 1,
					global::Lantaria.Modbus.Driver.Helper.GetSlaveExceptionCodeDetails(e.SlaveExceptionCode));

				// Rethrows after logging, so no states are added for this group and Update moves
				// on to the next group.
				throw;
			}

			foreach (var stateEntity in processingBlockGroup.StateEntities)
			{
				_logger.Trace("[{0}]: Parsing {1}-{2}",
					_modbusDevice,
					stateEntity.Name,
					stateEntity.Address);
				
				IModbusStateValueConverter parser;
				// Entities with no registered converter are skipped without any log entry.
				if (global::Lantaria.Modbus.Driver.StateValueGetterRegistry.Instance.TryGetValueGetter(stateEntity, out parser))
				{
					// The offset is taken relative to the block. With BeginAddress 40 and an
					// entity at Address 43, the value comes from readData[3], and only that single
					// word is passed to the converter.
					var valueStartIndex = stateEntity.Address - processingBlockGroup.BeginAddress;
					var value = parser.GetValue(stateEntity, readData[valueStartIndex]);
					createdDataItems.AddRange(
						_statesItemsCreator.CreateStates(
							stateEntity.Identifier,
							value,
							timestamp));
				}
			}
		}

		/// <summary>
		/// Follows the same flow as ReadInputRegisters, but reads holding registers.
		/// </summary>
		private void ReadHoldingRegisters(
			List<StateItemNotification> createdDataItems, 
			DateTime timestamp,
			IModbusMaster server,
			ModbusStateRegisterGroup processingBlockGroup)
		{
			ushort[] readData;
			try
			{
				readData = server.ReadHoldingRegisters(
					processingBlockGroup.StatesGroup.Device.UnitId, 
					processingBlockGroup.BeginAddress, 
					processingBlockGroup.Length);
			}
			catch (SlaveException e)
			{
				_logger.Warning("[{0}] Can not read data holding registers addresses [{1}-{2}] due to: {3}",
					_modbusDevice,
					processingBlockGroup.BeginAddress,
					processingBlockGroup.BeginAddress + processingBlockGroup.Length - 1,
					global::Lantaria.Modbus.Driver.Helper.GetSlaveExceptionCodeDetails(e.SlaveExceptionCode));

				// Rethrows after logging, so Update skips this group without adding any states for
				// it.
				throw;
			}

			foreach (var stateEntity in processingBlockGroup.StateEntities)
			{
				_logger.Trace("[{0}]: Parsing {1}-{2}",
					_modbusDevice,
					stateEntity.Name,
					stateEntity.Address);

				IModbusStateValueConverter parser;
				if (global::Lantaria.Modbus.Driver.StateValueGetterRegistry.Instance.TryGetValueGetter(stateEntity, out parser))
				{
					var valueStartIndex = stateEntity.Address - processingBlockGroup.BeginAddress;
					var value = parser.GetValue(stateEntity, readData[valueStartIndex]);
					createdDataItems.AddRange(
						_statesItemsCreator.CreateStates(
							stateEntity.Identifier,
							value,
							timestamp));
				}
			}
		}
		
		/// <summary>
		/// Follows the same flow with discrete-input bits. The block comes back as a bool array,
		/// indexed the same way as the register arrays.
		/// </summary>
		private void ReadDiscreteInputs(
			List<StateItemNotification> createdDataItems, 
			DateTime timestamp,
			IModbusMaster server,
			ModbusStateRegisterGroup statesGroup)
		{
			bool[] readData;
			try
			{
				readData = server.ReadInputs(
					statesGroup.StatesGroup.Device.UnitId,
					statesGroup.BeginAddress,
					statesGroup.Length);
			}
			catch (SlaveException e)
			{
				_logger.Warning("[{0}] Can not read data coils addresses [{1}-{2}] due to: {3}",
					_modbusDevice,
					statesGroup.BeginAddress,
					statesGroup.BeginAddress + statesGroup.Length - 1,
					global::Lantaria.Modbus.Driver.Helper.GetSlaveExceptionCodeDetails(e.SlaveExceptionCode));

				throw;
			}

			foreach (var stateEntity in statesGroup.StateEntities)
			{
				_logger.Trace("[{0}]: Parsing {1}-{2}",
					_modbusDevice,
					stateEntity.Name,
					stateEntity.Address);

				IModbusStateValueConverter parser;
				if (global::Lantaria.Modbus.Driver.StateValueGetterRegistry.Instance.TryGetValueGetter(stateEntity, out parser))
				{
					var valueStartIndex = stateEntity.Address - statesGroup.BeginAddress;
					// For example, BeginAddress 8 and an entity at Address 8 give index 0, which
					// is the first bit returned.
					var value = parser.GetValue(stateEntity, readData[valueStartIndex]);
					createdDataItems.AddRange(
						_statesItemsCreator.CreateStates(
							stateEntity.Identifier,
							value,
							timestamp));
				}
			}
		}

		/// <summary>
		/// Follows the same flow with coils, read as a bool array of Length bits starting at
		/// BeginAddress.
		/// </summary>
		private void ReadCoils(
			List<StateItemNotification> createdDataItems, 
			DateTime timestamp,
			IModbusMaster server, 
			ModbusStateRegisterGroup statesGroup)
		{
			bool[] readData;
			try
			{
				readData = server.ReadCoils(
					statesGroup.StatesGroup.Device.UnitId,
					statesGroup.BeginAddress,
					statesGroup.Length);
			}
			catch (SlaveException e)
			{
				_logger.Warning("[{0}] Can not read data coils addresses [{1}-{2}] due to: {3}",
					_modbusDevice, 
					statesGroup.BeginAddress,
					statesGroup.BeginAddress + statesGroup.Length - 1, 
					global::Lantaria.Modbus.Driver.Helper.GetSlaveExceptionCodeDetails(e.SlaveExceptionCode));

				throw;
			}

			foreach (var stateEntity in statesGroup.StateEntities)
			{
				_logger.Trace("[{0}]: Parsing {1}-{2}", 
					_modbusDevice, 
					stateEntity.Name,
					stateEntity.Address);

				IModbusStateValueConverter parser;
				if (global::Lantaria.Modbus.Driver.StateValueGetterRegistry.Instance.TryGetValueGetter(stateEntity, out parser))
				{
					var valueStartIndex = stateEntity.Address - statesGroup.BeginAddress;
					var value = parser.GetValue(stateEntity, readData[valueStartIndex]);
					createdDataItems.AddRange(
						_statesItemsCreator.CreateStates(
							stateEntity.Identifier, 
							value, 
							timestamp));
				}
			}
		}
	}
}
