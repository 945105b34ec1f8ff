/*
 * Represents a Profibus fieldbus register bound to a logical-function boolean entity, with no
 * behaviour beyond the boolean-entity register base. Its persistence definition lists no
 * properties of its own and chains to the base register's definition, so every stored value is
 * handled by that parent definition.
 */
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
    using ch.AlraBex.Lantaria.Configuration.Serialization;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using JetBrains.Annotations;
    using System;

    
    public class ProfibusLogicalFunctionOutputByteFieldbusRegister : ProfibusBooleanEntityFieldbusRegister
    {
        
        /// <summary>
        /// The persistence layer calls the factory lambda with a stored id, so loaded registers are
        /// built through the Guid constructor, not the entity one.
        /// </summary>
        public static readonly PersistedElementDefinition<ProfibusLogicalFunctionOutputByteFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfibusLogicalFunctionOutputByteFieldbusRegister>("0D04FA48-60A8-77D7-4E47-06251972B19D", Array.Empty<IPropertyDefinition<ProfibusLogicalFunctionOutputByteFieldbusRegister>>(), (Guid id) => new ProfibusLogicalFunctionOutputByteFieldbusRegister(id), ProfibusBooleanEntityFieldbusRegister.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        
        public ProfibusLogicalFunctionOutputByteFieldbusRegister(DmsLogicalFunctionBooleanEntity entity)
            : base(entity)
        {
        }

        
        public ProfibusLogicalFunctionOutputByteFieldbusRegister(Guid id)
            : base(id)
        {
        }

        
        public ProfibusLogicalFunctionOutputByteFieldbusRegister()
        {
        }
    }
}
