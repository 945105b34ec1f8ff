/*
 * Specialises the Modbus boolean-entity register for operating-mode entities without adding
 * fields. Persistence uses an empty property list with this type's element name and delegates
 * every stored value to the ModbusBooleanEntityFieldbusRegister definition it chains to.
 */
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using Lantaria.Common.Configuration;
using Lantaria.Common.Configuration.CloneManager;

public class ModbusOperatingModeFieldbusRegister : ModbusBooleanEntityFieldbusRegister
{
    /// <summary>
    /// PersistenceDefinition
    /// </summary>
    public static readonly PersistedElementDefinition<ModbusOperatingModeFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ModbusOperatingModeFieldbusRegister>
        (
            "ModbusFieldbusOperatingModeRegister(v2)",
            new IPropertyDefinition<ModbusOperatingModeFieldbusRegister>[]
            {
            },
            id => new ModbusOperatingModeFieldbusRegister(id),
            ModbusBooleanEntityFieldbusRegister.PersistanceDefinition
        );

    /// <summary>
    /// Element definition
    /// </summary>
    public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Binds the register to an OperatingModeBooleanEntity, with storage of that entity handled by
    /// the base class.
    /// </summary>
    public ModbusOperatingModeFieldbusRegister(OperatingModeBooleanEntity entity) : base(entity)
    {
    }

    /// <summary>
    /// Used by the persistence factory to recreate the register with its stored id.
    /// </summary>
    public ModbusOperatingModeFieldbusRegister(Guid id) : base(id)
    {
    }

    public ModbusOperatingModeFieldbusRegister()
    {
    }
}
