/*
 * Specialises the Modbus boolean-entity register for outputs of logical functions and adds no
 * state of its own. Its persistence definition has an empty property list, so all stored data
 * comes from the chained ModbusBooleanEntityFieldbusRegister definition, saved under this type's
 * own element name. The Guid constructor is the one the persistence factory uses when recreating
 * an instance.
 */
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

using ch.AlraBex.Lantaria.Configuration.Serialization;

using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using Lantaria.Common.Configuration;
using Lantaria.Common.Configuration.CloneManager;

public class ModbusLogicalFunctionOutputByteFieldbusRegister : ModbusBooleanEntityFieldbusRegister
{
    /// <summary>
    /// PersistenceDefinition
    /// </summary>
    public static readonly PersistedElementDefinition<ModbusLogicalFunctionOutputByteFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ModbusLogicalFunctionOutputByteFieldbusRegister>
        (
            "ModbusFieldbusLogicalFunctionOutputByteRegister(v2)",
            new IPropertyDefinition<ModbusLogicalFunctionOutputByteFieldbusRegister>[]
            {
            },
            id => new ModbusLogicalFunctionOutputByteFieldbusRegister(id),
            ModbusBooleanEntityFieldbusRegister.PersistanceDefinition
        );

    /// <summary>
    /// Element definition
    /// </summary>
    public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Binds the register to a logical function boolean entity; storing and handling the entity is
    /// left to the base class.
    /// </summary>
    public ModbusLogicalFunctionOutputByteFieldbusRegister(DmsLogicalFunctionBooleanEntity entity) : base(entity)
    {
    }

    /// <summary>
    /// Called by the persistence factory lambda with the stored id.
    /// </summary>
    public ModbusLogicalFunctionOutputByteFieldbusRegister(Guid id) : base(id)
    {
    }

    /// <summary>
    /// Parameterless constructor that leaves all initialisation to the base class.
    /// </summary>
    public ModbusLogicalFunctionOutputByteFieldbusRegister()
    {
    }
}
