using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Fieldbus register for a DMS-DDS scalar component validity flag boolean entity
    /// </summary>
    public class ProfibusScalarComponentValidityFlagFieldbusRegister : ProfibusBooleanEntityFieldbusRegister
    {
        /// <summary>
        /// Persistance definition of this fieldbus register
        /// </summary>
        public static readonly PersistedElementDefinition<ProfibusScalarComponentValidityFlagFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfibusScalarComponentValidityFlagFieldbusRegister>
        (
            "Xm",//{346CB3EB-68E5-4483-BA01-0E1E21F87C08}
            new IPropertyDefinition<ProfibusScalarComponentValidityFlagFieldbusRegister>[0],
            id => new ProfibusScalarComponentValidityFlagFieldbusRegister(id),
            ProfibusBooleanEntityFieldbusRegister.PersistanceDefinition);//end persistefinition

        /// <summary>
        /// Returns this class's persistence definition, which adds no properties of its own to
        /// those of the boolean entity register.
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            get { return  PersistanceDefinition; }
        }

        /// <summary>
        /// Binds the register to the validity flag boolean entity it puts on the bus.
        /// </summary>
        public ProfibusScalarComponentValidityFlagFieldbusRegister(ValidityFlagBooleanEntity entity) : base(entity)
        {

        }

        public ProfibusScalarComponentValidityFlagFieldbusRegister(Guid id) : base(id)
        {

        }
        public ProfibusScalarComponentValidityFlagFieldbusRegister()
        {

        }

        /// <summary>
        /// Assert if a scalar component is used on the Real Time Network
        /// </summary>
        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            var entity = BooleanEntity as ValidityFlagBooleanEntity;

            // False when the boolean entity is not a validity flag entity, so only registers bound
            // to one can mark a component as used.
            return (entity != null && Equals(entity.ScalarComponent, scalarComponent));
        }
    }
}
