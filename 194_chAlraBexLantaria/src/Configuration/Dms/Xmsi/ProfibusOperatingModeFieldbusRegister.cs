/*
 * Represents a Profibus fieldbus register bound to an operating-mode boolean entity. Its
 * persistence definition passes an empty property list, a factory that calls the Guid constructor,
 * and the parent definition, so the base register's properties cover everything that is stored.
 */
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
    using ch.AlraBex.Lantaria.Configuration.Serialization;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using JetBrains.Annotations;
    using System;

    public class ProfibusOperatingModeFieldbusRegister : ProfibusBooleanEntityFieldbusRegister
    {
        
        public static readonly PersistedElementDefinition<ProfibusOperatingModeFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfibusOperatingModeFieldbusRegister>("0D04FA48-60A8-77D7-4E47-06251972B039", Array.Empty<IPropertyDefinition<ProfibusOperatingModeFieldbusRegister>>(), (Guid id) => new ProfibusOperatingModeFieldbusRegister(id), ProfibusBooleanEntityFieldbusRegister.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        
        /// <summary>
        /// The entity is handed straight to the base constructor, and this class keeps no reference
        /// of its own.
        /// </summary>
        public ProfibusOperatingModeFieldbusRegister(OperatingModeBooleanEntity entity)
            : base(entity)
        {
        }

        
        public ProfibusOperatingModeFieldbusRegister(Guid id)
            : base(id)
        {
        }

        
        public ProfibusOperatingModeFieldbusRegister()
        {
        }
    }
}
