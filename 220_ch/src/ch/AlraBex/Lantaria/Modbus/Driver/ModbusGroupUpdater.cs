/*
 * Polls a set of Modbus register groups from one device and turns the replies into timestamped
 * data items. Update walks the groups, skips those no controller currently uses, and dispatches on
 * each group's memory space to one of four read methods. Each read method sends a single request
 * covering the group's whole address span, then slices that reply per entity and hands each slice
 * to Helper.GetConvertedValue. Results are appended to the caller's list. A slave protocol error
 * abandons only the current group, and a conversion error drops only the current entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Data.Modbus;

using Modbus;
using Modbus.Device;

using ModbusDevice = ch.AlraBex.Lantaria.Configuration.Modbus.ModbusDevice;

namespace ch.AlraBex.Lantaria.Modbus.Driver
{
    /// <summary>
    /// Holds a fixed set of groups that must all share one memory space. Between Update calls it
    /// keeps no state beyond the device and group references given to the constructor.
    /// </summary>
    internal class ModbusGroupUpdater
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(ModbusGroupUpdater));
        /// <summary>
        /// Used only in log messages; the unit id sent on the wire comes from each group's
        /// ProcessingBlock.Device instead.
        /// </summary>
        private readonly ModbusDevice _modbusDevice;

        /// <summary>
        /// Stored as given, without copying. The constructor enumerates it once for its check, and
        /// every Update call enumerates it again.
        /// </summary>
        private readonly IEnumerable<ModbusRegisterGroup> _groups;


        public ModbusGroupUpdater(ModbusDevice modbusDevice, IEnumerable<ModbusRegisterGroup> groups)
        {
            if (modbusDevice == null)
            {
                throw new ArgumentNullException(nameof(modbusDevice));
            }
            if (groups == null)
            {
                throw new ArgumentNullException(nameof(groups));
            }


            // Counts the distinct memory spaces across the groups. Mixing, for example,
            // CoilDiscretes and HoldingRegisters gives 2 and throws. An empty sequence gives 0 and
            // is accepted, after which Update reads nothing.
            if (groups.Select(g => g.ModbusFunction).Distinct().Count() > 1)
            {
                throw new ArgumentException(
                    $"The {nameof(ModbusMemorySpace)} of the entities has to be the same in one group.", nameof(groups));
            }


            _modbusDevice = modbusDevice;
            _groups = groups;
        }


        /// <summary>
        /// Adds one item per successfully converted entity to createdDataItems, all stamped with
        /// the same timestamp. Items from earlier groups stay in the caller's list even when a
        /// later group fails. Exceptions other than SlaveException, such as I/O errors from server
        /// or the NotSupportedException below, leave the loop and propagate to the caller.
        /// </summary>
        public void Update(List<ILantariaDataItem> createdDataItems, DateTime timestamp, IModbusMaster server)
        {
            foreach (var group in _groups)
            {
                // The read methods log a SlaveException and rethrow it. Catching it inside the
                // loop ends only this group, so the remaining groups are still read.
                try
                {
                    // A group is read when at least one of its entity controllers reports IsUsed;
                    // otherwise no request is sent for it.
                    if (group.IsUsed == false)
                    {
                        continue;
                    }


                    // Because the constructor allows only one memory space across all groups,
                    // every iteration takes the same branch.
                    switch (group.ModbusFunction)
                    {
                        case ModbusMemorySpace.CoilDiscretes:
                            _logger.Trace(
                                "Reading {1} Modbus entities of Modbus Device {0} from Coils. Addresses: {2}-{3}.",
                                _modbusDevice, group.DataEntities.Count(), group.BeginAddress,
                                group.Length);
                            ReadCoils(createdDataItems, timestamp, server, group);
                            break;
                        case ModbusMemorySpace.InputDiscretes:
                            _logger.Trace(
                            "Reading {1} Modbus entities of Modbus Device {0} from DiscreteInputs. Addresses: {2}-{3}.",
                                _modbusDevice, group.DataEntities.Count(), group.BeginAddress,
                                group.Length);
                            ReadDiscreteInputs(createdDataItems, timestamp, server, group);
                            break;
                        case ModbusMemorySpace.HoldingRegisters:
                            _logger.Trace(
                                "Reading {1} Modbus entities of Modbus Device {0} from HoldingRegisters. Addresses: {2}-{3}.",
                                _modbusDevice, group.DataEntities.Count(), group.BeginAddress,
                                group.Length);
                            ReadHoldingRegisters(createdDataItems, timestamp, server, group);
                            break;
                        case ModbusMemorySpace.InputRegisters:
                            _logger.Trace(
                                "Reading {1} Modbus entities of Modbus Device {0} from InputRegisters. Addresses: {2}-{3}.",
                                _modbusDevice, group.DataEntities.Count(), group.BeginAddress,
                                group.Length);
                            ReadInputRegisters(createdDataItems, timestamp, server, group);
                            break;
                        default:
                            // Reached only for a memory space outside the four handled ones. It is
                            // not caught here, so it ends the whole Update.
                            throw new NotSupportedException();
                    }
                }
                catch (SlaveException)
                {
                    // Ignore slave protocol error
                }
            }
        }


        /// <summary>
        /// Reads the group's span of input registers in one request, then copies each entity's
        /// registers out of the reply, starting at the entity's offset from the group start.
        /// Example: a group with BeginAddress 100 and Length 6, and an entity with Address 103 and
        /// Length 2, gives i from 3 to 4, so registerValues is { data[3], data[4] }. This relies on
        /// every entity lying inside the group span, which ModbusRegisterGroup.AddEntity keeps true
        /// by widening the group.
        /// </summary>
        private void ReadInputRegisters(
            List<ILantariaDataItem> createdDataItems,
            DateTime timestamp,
            IModbusMaster server,
            ModbusRegisterGroup processingBlockGroup)
        {
            ushort[] data;
            try
            {
                // The unit id comes from the group's processing block device, which AddEntity
                // requires all entities of the group to share.
                data =
                    server.ReadInputRegisters(processingBlockGroup.ProcessingBlock.Device.UnitId,
                        processingBlockGroup.BeginAddress,
                        processingBlockGroup.Length);
            }
            catch (SlaveException ex)
            {
                _logger.Warning(
                    "Reading DataEntities of Modbus Device {0} while reading {1}. Addresses: {2}-{3}. Exception Message: {4}",
                    _modbusDevice,
                    processingBlockGroup.BeginAddress, processingBlockGroup.BeginAddress + processingBlockGroup.Length - 1,
                    global::Lantaria.Modbus.Driver.Helper.GetSlaveExceptionCodeDetails(ex.SlaveExceptionCode));
                // Rethrown so that Update abandons this group; no items are added for any of its
                // entities.
                throw;
            }


            foreach (var entity in processingBlockGroup.DataEntities)
            {
                _logger.Trace("Reading Modbus entity of Modbus Device {0} from InputRegisters: {1}. Address: {2}, Length: {3}",
                    _modbusDevice, entity.Name, entity.Address, entity.Length);

                // A fresh array per entity, since the converter receives only that entity's
                // registers, indexed from 0.
                var registerValues = new ushort[entity.Length];
                var j = 0;
                for (var i = entity.Address - processingBlockGroup.BeginAddress;
                    i < entity.Address - processingBlockGroup.BeginAddress + entity.Length;
                    i++)
                {
                    registerValues[j++] = data[i];
                }

                // If the conversion throws InvalidOperationException, the entity is logged and
                // skipped, and the loop continues with the next entity of the same group.
                try
                {
                    // Turning the raw words into a value is left entirely to
                    // Helper.GetConvertedValue, which gets the entity so it can apply that
                    // entity's settings.
                    var floatValue = global::Lantaria.Modbus.Driver.Helper.GetConvertedValue(entity, registerValues, _logger);
                    createdDataItems.Add(new ModbusDataItem(entity, timestamp, floatValue));
                }
                catch (InvalidOperationException ex)
                {
                    _logger.Warning(ex, "Entity of Modbus Device {0}. MemorySpace: {1}, EntityName: {2}, Address: {3}, Count {4}.",
                        _modbusDevice, entity.MemorySpace, entity.Name, entity.Address, entity.Length);
                }
            }
        }


        /// <summary>
        /// Same flow as ReadInputRegisters, but sends a holding-register read. The slicing
        /// arithmetic and error handling are identical, so the two must be kept in step when either
        /// changes.
        /// </summary>
        private void ReadHoldingRegisters(
            List<ILantariaDataItem> createdDataItems,
            DateTime timestamp,
            IModbusMaster server,
            ModbusRegisterGroup processingBlockGroup)
        {
            ushort[] data;
            try
            {
                data =
                    server.ReadHoldingRegisters(processingBlockGroup.ProcessingBlock.Device.UnitId,
                        processingBlockGroup.BeginAddress,
                        processingBlockGroup.Length);
            }
            catch (SlaveException ex)
            {
                _logger.Warning(
                    "Reading DataEntities of Modbus Device {0} while reading {1}. Addresses: {2}-{3}. Exception Message: {4}",
                    _modbusDevice,
                    processingBlockGroup.BeginAddress, processingBlockGroup.BeginAddress + processingBlockGroup.Length - 1,
                    global::Lantaria.Modbus.Driver.Helper.GetSlaveExceptionCodeDetails(ex.SlaveExceptionCode));
                // Rethrown for Update to catch, ending only this group.
                throw;
            }


            // Each entity is converted on its own, so one failing entity does not affect the
            // others in the reply.
            foreach (var entity in processingBlockGroup.DataEntities)
            {
                _logger.Trace("Reading Modbus entity of Modbus Device {0} from HoldingRegisters: {1}. Address: {2}, Length: {3}",
                    _modbusDevice, entity.Name, entity.Address, entity.Length);

                var registerValues = new ushort[entity.Length];
                var j = 0;
                for (var i = entity.Address - processingBlockGroup.BeginAddress;
                    i < entity.Address - processingBlockGroup.BeginAddress + entity.Length;
                    i++)
                {
                    registerValues[j++] = data[i];
                }

                try
                {
                    var floatValue = global::Lantaria.Modbus.Driver.Helper.GetConvertedValue(entity, registerValues, _logger);
                    createdDataItems.Add(new ModbusDataItem(entity, timestamp, floatValue));
                }
                catch (InvalidOperationException ex)
                {
                    _logger.Warning(ex, "Entity of Modbus Device {0}. MemorySpace: {1}, EntityName: {2}, Address: {3}, Count {4}.",
                        _modbusDevice, entity.MemorySpace, entity.Name, entity.Address, entity.Length);
                }
            }
        }


        /// <summary>
        /// Reads a span of discrete inputs as bools, slices the reply per entity like the register
        /// readers, then converts each slice with the bool overload of GetConvertedValue.
        /// </summary>
        private void ReadDiscreteInputs(
            List<ILantariaDataItem> createdDataItems,
            DateTime timestamp,
            IModbusMaster server,
            ModbusRegisterGroup processingBlockGroup)
        {
            bool[] data;
            try
            {
                data =
                    server.ReadInputs(processingBlockGroup.ProcessingBlock.Device.UnitId,
                        processingBlockGroup.BeginAddress,
                        processingBlockGroup.Length);
            }
            catch (SlaveException ex)
            {
                _logger.Warning(
                    "Reading DataEntities of Modbus Device {0} while reading {1}. Addresses: {2}-{3}. Exception Message: {4}",
                    _modbusDevice,
                    processingBlockGroup.BeginAddress, processingBlockGroup.BeginAddress + processingBlockGroup.Length - 1,
                    global::Lantaria.Modbus.Driver.Helper.GetSlaveExceptionCodeDetails(ex.SlaveExceptionCode));
                // Rethrown for Update to catch; no entity of this group is converted.
                throw;
            }


            foreach (var entity in processingBlockGroup.DataEntities)
            {
                _logger.Trace("Reading Modbus entity of Modbus Device {0} from DiscreteInputs: {1}. Address: {2}, Length: {3}",
                    _modbusDevice, entity.Name, entity.Address, entity.Length);

                var registerValues = new bool[entity.Length];
                // Buffer.BlockCopy counts in bytes, and a bool takes one byte there, so the offset
                // and count equal element indices. Example: a group at BeginAddress 40 and an
                // entity at Address 42 with Length 3 copies data[2] to data[4].
                Buffer.BlockCopy(data, entity.Address - processingBlockGroup.BeginAddress, registerValues, 0,
                    entity.Length);


                try
                {
                    var floatValue = global::Lantaria.Modbus.Driver.Helper.GetConvertedValue(entity, registerValues, _logger);
                    createdDataItems.Add(new ModbusDataItem(entity, timestamp, floatValue));
                }
                catch (InvalidOperationException ex)
                {
                    _logger.Warning(ex, "Entity of Modbus Device {0}. MemorySpace: {1}, EntityName: {2}, Address: {3}, Count {4}.",
                        _modbusDevice, entity.MemorySpace, entity.Name, entity.Address, entity.Length);
                }
            }
        }


        /// <summary>
        /// Coil counterpart of ReadDiscreteInputs; it differs only in the request sent to server.
        /// </summary>
        private void ReadCoils(
            List<ILantariaDataItem> createdDataItems,
            DateTime timestamp,
            IModbusMaster server,
            ModbusRegisterGroup processingBlockGroup)
        {
            bool[] data;
            try
            {
                data =
                    server.ReadCoils(processingBlockGroup.ProcessingBlock.Device.UnitId,
                        processingBlockGroup.BeginAddress,
                        processingBlockGroup.Length);
            }
            catch (SlaveException ex)
            {
                _logger.Warning(
                    "Reading DataEntities of Modbus Device {0} while reading {1}. Addresses: {2}-{3}. Exception Message: {4}",
                    _modbusDevice,
                    processingBlockGroup.BeginAddress, processingBlockGroup.BeginAddress + processingBlockGroup.Length - 1,
                    global::Lantaria.Modbus.Driver.Helper.GetSlaveExceptionCodeDetails(ex.SlaveExceptionCode));
                // Rethrown so that Update skips this group and moves on to the next one.
                throw;
            }


            foreach (var entity in processingBlockGroup.DataEntities)
            {
                _logger.Trace("Reading Modbus entity of Modbus Device {0} from Coils: {1}. Address: {2}, Length: {3}",
                    _modbusDevice, entity.Name, entity.Address, entity.Length);

                var registerValues = new bool[entity.Length];
                // Same byte-based copy as in ReadDiscreteInputs: entity.Length bools are taken
                // starting at the entity's offset within the group.
                Buffer.BlockCopy(data, entity.Address - processingBlockGroup.BeginAddress, registerValues, 0,
                    entity.Length);

                try
                {
                    var floatValue = global::Lantaria.Modbus.Driver.Helper.GetConvertedValue(entity, registerValues, _logger);
                    createdDataItems.Add(new ModbusDataItem(entity, timestamp, floatValue));
                }
                catch (InvalidOperationException ex)
                {
                    _logger.Warning(ex, "Entity of Modbus Device {0}. MemorySpace: {1}, EntityName: {2}, Address: {3}, Count {4}.",
                        _modbusDevice, entity.MemorySpace, entity.Name, entity.Address, entity.Length);
                }
            }
        }
    }
}
