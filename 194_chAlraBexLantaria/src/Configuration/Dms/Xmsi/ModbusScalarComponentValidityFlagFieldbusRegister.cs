using System;

using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Represents a <see cref="ModbusBooleanEntityFieldbusRegister"/> that can represent
    //  a <see cref="ValidityFlagBooleanEntity"/>
    /// </summary>
    public class ModbusScalarComponentValidityFlagFieldbusRegister : ModbusBooleanEntityFieldbusRegister
    {
        /// <summary>
        /// Adds no properties of its own; persistence relies entirely on the boolean entity
        /// register base definition.
        /// </summary>
        public static readonly PersistedElementDefinition<ModbusScalarComponentValidityFlagFieldbusRegister> PersistanceDefinition =
            new PersistedElementDefinition<ModbusScalarComponentValidityFlagFieldbusRegister>(
                "lantariaXmsiDmsScalarComponentValidityFlagFieldbusRegister",
                new IPropertyDefinition<ModbusScalarComponentValidityFlagFieldbusRegister>[]
                {
                },
                id => new ModbusScalarComponentValidityFlagFieldbusRegister(id),
                ModbusBooleanEntityFieldbusRegister.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #region Constructors

        /// <summary>
        /// Constructor with an <see cref="ValidityFlagBooleanEntity"/> as parameter
        /// </summary>
        /// <param name="entity">An <see cref="ValidityFlagBooleanEntity"/></param>
        public ModbusScalarComponentValidityFlagFieldbusRegister(ValidityFlagBooleanEntity entity)
            : base(entity)
        {
        }

        /// <summary>
        /// Constructor with an <see cref="Guid"/> as parameter
        /// </summary>
        /// <param name="id">An <see cref="Guid"/></param>
        public ModbusScalarComponentValidityFlagFieldbusRegister(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ModbusScalarComponentValidityFlagFieldbusRegister()
        {
        }

        #endregion Constructors

        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            // Counts as in use only when the held entity is a validity flag whose scalar component
            // equals the given one.
            return BooleanEntity is ValidityFlagBooleanEntity validityFlagBooleanEntity && Equals(validityFlagBooleanEntity.ScalarComponent, scalarComponent);
        }
    }
}
