using System;

using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Represents a <see cref="ModbusBooleanEntityFieldbusRegister"/> that can represent
    //  a <see cref="DmsXmsiExtractedDataStatusBooleanEntity"/>
    /// </summary>
    public class ModbusScalarComponentStatusFieldbusRegister : ModbusBooleanEntityFieldbusRegister
    {
        /// <summary>
        /// Adds no properties of its own; persistence relies entirely on the boolean entity
        /// register base definition.
        /// </summary>
        public static readonly PersistedElementDefinition<ModbusScalarComponentStatusFieldbusRegister> PersistanceDefinition =
            new PersistedElementDefinition<ModbusScalarComponentStatusFieldbusRegister>(
                "lantariaXmsiDmsScalarComponentStatusFieldbusRegister",
                new IPropertyDefinition<ModbusScalarComponentStatusFieldbusRegister>[]
                {
                },
                id => new ModbusScalarComponentStatusFieldbusRegister(id),
                ModbusBooleanEntityFieldbusRegister.PersistanceDefinition);

        /// <summary>
        /// The status register does not override IsUsedOnRealTimeNetwork, so the base rule decides
        /// whether it counts.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #region Constructors

        /// <summary>
        /// Constructor with an <see cref="DmsXmsiExtractedDataStatusBooleanEntity"/> as parameter
        /// </summary>
        /// <param name="entity">An <see cref="DmsXmsiExtractedDataStatusBooleanEntity"/></param>
        public ModbusScalarComponentStatusFieldbusRegister(DmsXmsiExtractedDataStatusBooleanEntity entity)
            : base(entity)
        {
        }

        /// <summary>
        /// Constructor with an <see cref="Guid"/> as parameter
        /// </summary>
        /// <param name="id">An <see cref="Guid"/></param>
        public ModbusScalarComponentStatusFieldbusRegister(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ModbusScalarComponentStatusFieldbusRegister()
        {
        }
        #endregion Constructors
    }
}
