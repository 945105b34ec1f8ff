/*
 * Keeps the latest decoded value of each configured Modbus data entity in one data block. The
 * constructor files every entity under each address it spans. UpdateDataEntityValues is then
 * called with a received block's start address and data, and asks the subclass's GetValue for a
 * fresh value of every entity that touches that range. CreateDataItem later reads that value back.
 * Values are stored under a lock, so updates and reads may run on different threads.
 */
using Modbus.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Data.Modbus;
using ch.AlraBex.Lantaria.Extension;

namespace ch.AlraBex.Lantaria.Modbus.Driver;

internal abstract class ModbusCompleteDataBlockTable
{
    /// <summary>
    /// Maps an address to every entity that covers it. Overlapping entities share an address, and
    /// the sort keeps each list in ascending start-address order.
    /// </summary>
    private readonly Dictionary<int, List<ModbusDataEntity>> _dataEntitiesByAddress = new();
    private readonly Dictionary<ModbusDataEntity, float> _valuesByEntity = new();

    protected ModbusCompleteDataBlockTable(IEnumerable<ModbusDataEntity> dataEntities)
    {
        foreach (ModbusDataEntity entity in dataEntities.OrderBy(e => e.Address))
        {
            // An entity with Address 10 and Length 2 is filed under 10 and 11. A Length of 0 files
            // it nowhere.
            for (int address = entity.Address; address < entity.Address + entity.Length; address++)
            {
                if (!_dataEntitiesByAddress.TryGetValue(address, out List<ModbusDataEntity> entityList))
                {
                    entityList = new List<ModbusDataEntity>();
                    _dataEntitiesByAddress.Add(address, entityList);
                }
                entityList.Add(entity);
            }
        }
    }

    public void UpdateDataEntityValues(ushort startAddress, DiscriminatedUnion<ReadOnlyCollection<bool>, ReadOnlyCollection<ushort>> data)
    {
        // Without this set, an entity spanning several addresses in the range would be recomputed
        // once per address.
        HashSet<ModbusDataEntity> alreadyTakenEntities = new();
        // Start 10 with 4 items visits addresses 10 to 13. An entity that lies only partly inside
        // that range is still refreshed.
        for (int address = startAddress; address < startAddress + GetDataCount(data); address++)
        {
            if (_dataEntitiesByAddress.TryGetValue(address, out List<ModbusDataEntity> entities))
            {
                foreach (ModbusDataEntity entity in entities)
                {
                    if (alreadyTakenEntities.TryAdd(entity))
                    {
                        lock (_valuesByEntity)
                        {
                            _valuesByEntity[entity] = GetValue(entity);
                        }
                    }
                }
            }
        }
    }

    public ModbusDataItem CreateDataItem(ModbusDataEntity dataEntity, DateTime timestamp)
    {
        float value;
        lock (_valuesByEntity)
        {
            // An entity that has never been updated yields 0.
            if (!_valuesByEntity.TryGetValue(dataEntity, out value))
            {
                value = 0;
            }
        }

        return new ModbusDataItem(dataEntity, timestamp, value);
    }

    protected abstract float GetValue(ModbusDataEntity dataEntity);

    protected abstract int GetDataCount(DiscriminatedUnion<ReadOnlyCollection<bool>, ReadOnlyCollection<ushort>> data);
}
