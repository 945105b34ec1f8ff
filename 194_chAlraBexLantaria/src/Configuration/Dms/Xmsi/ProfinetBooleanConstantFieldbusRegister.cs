using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Represents a Profinet boolean constant register
    /// </summary>
    public class ProfinetBooleanConstantFieldbusRegister : ProfinetBooleanEntityFieldbusRegister
    {
        /// <summary>
        /// PersistanceDefinition of the object
        /// </summary>
        public static readonly PersistedElementDefinition<ProfinetBooleanConstantFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfinetBooleanConstantFieldbusRegister>(
            "ProfinetBooleanConstantFieldbusRegister",
            new IPropertyDefinition<ProfinetBooleanConstantFieldbusRegister>[0],
            id => new ProfinetBooleanConstantFieldbusRegister(id),
            ProfinetBooleanEntityFieldbusRegister.PersistanceDefinition);

        /// <summary>
        /// Gets the <see cref="IElementDefinition"/> of the node
        /// </summary>
        public override IElementDefinition ElementDefinition => ProfinetBooleanConstantFieldbusRegister.PersistanceDefinition;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfinetBooleanConstantFieldbusRegister"/> class
        /// </summary>
        public ProfinetBooleanConstantFieldbusRegister(DmsXmsiConstantBooleanEntity entity)
            : base(entity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfinetBooleanConstantFieldbusRegister"/> class
        /// </summary>
        /// <param name="id">Identifier</param>
        public ProfinetBooleanConstantFieldbusRegister(Guid id) 
            : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfinetBooleanConstantFieldbusRegister"/> class
        /// </summary>
        public ProfinetBooleanConstantFieldbusRegister() { }
    }
}
