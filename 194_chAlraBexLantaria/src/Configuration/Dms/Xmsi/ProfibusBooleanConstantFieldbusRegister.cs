/*
 * Concrete Profibus register whose bit comes from a constant boolean entity. It adds no persisted
 * properties, so the bit number, entity reference, copying and validation all come from the
 * boolean-entity register base.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    public class ProfibusBooleanConstantFieldbusRegister : ProfibusBooleanEntityFieldbusRegister
    {
        #region Fields

        /// <summary>
        /// Registers the type under its own name with an empty property list. The factory rebuilds
        /// instances from a Guid, and the parent definition supplies the inherited properties.
        /// </summary>
        public static readonly PersistedElementDefinition<ProfibusBooleanConstantFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfibusBooleanConstantFieldbusRegister>(
            "ProfibusBooleanConstantFieldbusRegister",
            new IPropertyDefinition<ProfibusBooleanConstantFieldbusRegister>[]
            {

            },
            id => new ProfibusBooleanConstantFieldbusRegister(id),
            ProfibusBooleanEntityFieldbusRegister.PersistanceDefinition
            );
        #endregion

        #region Properties

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }
        #endregion

        #region Constructors

        public ProfibusBooleanConstantFieldbusRegister(DmsXmsiConstantBooleanEntity entity)
            : base(entity)
        {
        }

        public ProfibusBooleanConstantFieldbusRegister(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// A null argument selects the entity constructor because Guid is a value type and cannot
        /// take null, so the register starts without an entity.
        /// </summary>
        public ProfibusBooleanConstantFieldbusRegister()
            : this(null)
        {
        }

        #endregion
    }
}
