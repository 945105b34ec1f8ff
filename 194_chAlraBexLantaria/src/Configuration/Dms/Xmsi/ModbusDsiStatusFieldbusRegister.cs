/*
 * Binds a DSI boolean entity to a bit of a Modbus register. It relies entirely on the
 * boolean-entity base for persistence, address comparison, reference removal, cloning and
 * validation, and answers false to both real-time network queries.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class ModbusDsiStatusFieldbusRegister : ModbusBooleanEntityFieldbusRegister
    {
        public static readonly PersistedElementDefinition<ModbusDsiStatusFieldbusRegister> PersistanceDefinition;

        static ModbusDsiStatusFieldbusRegister()
        {
            // Declares no properties; the Guid factory recreates the register when it is loaded.
            PersistanceDefinition = new PersistedElementDefinition<ModbusDsiStatusFieldbusRegister>(nameof(ModbusDsiStatusFieldbusRegister), Array.Empty<IPropertyDefinition<ModbusDsiStatusFieldbusRegister>>(), id => new ModbusDsiStatusFieldbusRegister(id), ModbusBooleanEntityFieldbusRegister.PersistanceDefinition);
        }

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public ModbusDsiStatusFieldbusRegister(DsiBooleanEntity entity) : base(entity)
        {
        }

        public ModbusDsiStatusFieldbusRegister(Guid id) : base(id)
        {
        }

        public ModbusDsiStatusFieldbusRegister()
        {
        }
    }
}
