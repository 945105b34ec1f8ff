/*
 * Fieldbus boolean register for a DmsScalarComponentRefreshBooleanEntity, persisted with no
 * properties beyond those of the boolean entity register. It counts as used on the real-time
 * network for a scalar component only when its boolean entity is a refresh entity pointing at that
 * component. Validation adds a port-wide check of all the port's registers to the base checks.
 */
using System;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Represents a <see cref="ModbusBooleanEntityFieldbusRegister"/> that can represent
    //  a <see cref="DmsScalarComponentRefreshBooleanEntity"/>
    /// </summary>
    public class ModbusScalarComponentRefreshFieldbusRegister : ModbusBooleanEntityFieldbusRegister
    {
        /// <summary>
        /// The empty property list means the base definition supplies everything that is saved; the
        /// factory lambda rebuilds an instance from its id.
        /// </summary>
        public static readonly PersistedElementDefinition<ModbusScalarComponentRefreshFieldbusRegister> PersistanceDefinition =
            new PersistedElementDefinition<ModbusScalarComponentRefreshFieldbusRegister>(
                "lantariaXmsiDmsScalarComponentRefreshFieldbusRegister",
                new IPropertyDefinition<ModbusScalarComponentRefreshFieldbusRegister>[]
                {
                },
                id => new ModbusScalarComponentRefreshFieldbusRegister(id),
                ModbusBooleanEntityFieldbusRegister.PersistanceDefinition);

        /// <summary>
        /// Persistence metadata for this register is the static definition above.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #region Constructors

        /// <summary>
        /// Constructor with an <see cref="DmsScalarComponentRefreshBooleanEntity"/> as parameter
        /// </summary>
        /// <param name="entity">An <see cref="DmsScalarComponentRefreshBooleanEntity"/></param>
        public ModbusScalarComponentRefreshFieldbusRegister(DmsScalarComponentRefreshBooleanEntity entity)
            : base(entity)
        {
        }

        /// <summary>
        /// Constructor with an <see cref="Guid"/> as parameter
        /// </summary>
        /// <param name="id">An <see cref="Guid"/></param>
        public ModbusScalarComponentRefreshFieldbusRegister(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ModbusScalarComponentRefreshFieldbusRegister()
        {
        }

        #endregion Constructors

        /// <summary>
        /// Decides by the boolean entity's own scalar component, not by any component stored on
        /// this register.
        /// </summary>
        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            // False when the boolean entity is of another type; otherwise true only if its
            // ScalarComponent equals the argument.
            return BooleanEntity is DmsScalarComponentRefreshBooleanEntity refreshBooleanEntity && Equals(refreshBooleanEntity.ScalarComponent, scalarComponent);
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            // Base validation runs first, then the port-level check.
            base.ValidateNode(results);

            // Validates the whole list of the port's registers with
            // FieldbusRefreshOkRegistersValidator, reporting failures as activation errors under
            // the Port property; Port must be set for this to run.
            Common.Configuration.Validation.ConfigurationValidable.ValidateProperty<IBooleanEntityFieldbusRegister, List<FieldbusRegister>>(this,
                                                                             register => Port.Registers.ToList<FieldbusRegister>(),
                                                                             ValidationResultLevel.ActivationError,
                                                                             nameof(Port),
                                                                             new FieldbusRefreshOkRegistersValidator(),
                                                                             results);
        }
    }
}
