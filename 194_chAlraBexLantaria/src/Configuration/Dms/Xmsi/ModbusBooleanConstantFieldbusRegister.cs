/*
 * Persists a Modbus register bit bound to a constant boolean entity, with no behaviour beyond the
 * boolean-entity base class. Both IsUsedOnRealTimeNetwork overloads stay false. Its persistence
 * definition declares no properties and chains to the base definition for bit number and entity.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class ModbusBooleanConstantFieldbusRegister : ModbusBooleanEntityFieldbusRegister
    {
        public static readonly PersistedElementDefinition<ModbusBooleanConstantFieldbusRegister> PersistanceDefinition;

        static ModbusBooleanConstantFieldbusRegister()
        {
            // A loader calls the factory lambda with the stored id to recreate the register.
            PersistanceDefinition = new PersistedElementDefinition<ModbusBooleanConstantFieldbusRegister>(nameof(ModbusBooleanConstantFieldbusRegister), Array.Empty<IPropertyDefinition<ModbusBooleanConstantFieldbusRegister>>(), id => new ModbusBooleanConstantFieldbusRegister(id), ModbusBooleanEntityFieldbusRegister.PersistanceDefinition);
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// This constructor narrows the entity type, but the inherited setter still accepts any
        /// IBooleanEntity.
        /// </summary>
        public ModbusBooleanConstantFieldbusRegister(DmsXmsiConstantBooleanEntity entity) : base(entity)
        {
        }

        public ModbusBooleanConstantFieldbusRegister(Guid id) : base(id)
        {
        }

        public ModbusBooleanConstantFieldbusRegister()
        {
        }
    }
}
