/*
 * Singleton factory that picks the table subclass and the DataStore collection for a Modbus data
 * type. Coils and discrete inputs get a bool parser, and holding and input registers get a ushort
 * parser, each bound to the matching store collection.
 */
using System;
using System.Collections.Generic;
using Modbus.Data;
using ch.AlraBex.Lantaria.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Modbus.Driver;

internal class ModbusCompleteDataBlockTableFactory
{
    public static ModbusCompleteDataBlockTableFactory Instance { get; } = new();

    /// <summary>
    /// Each entry takes the entities and the shared DataStore and returns a table bound to one of
    /// that store's collections.
    /// </summary>
    private readonly Dictionary<ModbusDataType, Func<IEnumerable<ModbusDataEntity>, DataStore, ModbusCompleteDataBlockTable>> _dataTableConstructorByDataType = new();

    private ModbusCompleteDataBlockTableFactory()
    {
        _dataTableConstructorByDataType.Add(ModbusDataType.Coil, (entities, dataStore) => new ModbusDataEntityBoolParser(entities, dataStore.CoilDiscretes));
        _dataTableConstructorByDataType.Add(ModbusDataType.Input, (entities, dataStore) => new ModbusDataEntityBoolParser(entities, dataStore.InputDiscretes));
        _dataTableConstructorByDataType.Add(ModbusDataType.HoldingRegister, (entities, dataStore) => new ModbusDataEntityUshortParser(entities, dataStore.HoldingRegisters));
        _dataTableConstructorByDataType.Add(ModbusDataType.InputRegister, (entities, dataStore) => new ModbusDataEntityUshortParser(entities, dataStore.InputRegisters));
    }

    public ModbusCompleteDataBlockTable CreateDataTable(ModbusDataType modbusDataType, IEnumerable<ModbusDataEntity> dataEntities, DataStore dataStore)
    {
        // A type with no registered entry throws KeyNotFoundException from the dictionary indexer.
        return _dataTableConstructorByDataType[modbusDataType](dataEntities, dataStore);
    }
}
