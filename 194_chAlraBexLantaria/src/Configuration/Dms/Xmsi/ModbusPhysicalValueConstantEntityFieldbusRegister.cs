/*
 * Ties a Modbus float register to a DmsPhysicalValueConstantEntity and persists the chosen unit,
 * rectifier and constant entity on top of the float register's own persisted properties. Unit and
 * rectifier act as overrides: each getter returns the stored override only while it still suits
 * the constant entity, otherwise it clears the override and falls back to the entity's own value.
 * With no constant entity set, both return null.
 */
using System;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Represents a <see cref="ModbusFieldbusRegister"/> that can represent
    /// a <see cref="DmsPhysicalValueConstantEntity"/>
    /// </summary>
    public class ModbusPhysicalValueConstantEntityFieldbusRegister : ModbusFloatFieldbusRegister, IDmsPhysicalValueConstantEntityFieldbusRegister
    {
        /// <summary>
        /// Unit override for the register; null means the constant value's own unit is used. The
        /// Unit getter clears it once it no longer belongs to that unit's units group.
        /// </summary>
        private Unit _unit;
        /// <summary>
        /// Rectifier override; null means the constant entity's rectifier is used. The Rectifier
        /// getter clears it once the entity's rectifier no longer lists it as compatible.
        /// </summary>
        private Rectifier _rectifier;

        /// <summary>
        /// Unit and rectifier are read and written through the backing fields, not the properties,
        /// so only an explicit override is saved (null when none) and loading skips the fallback
        /// logic. The base property set comes from
        /// ModbusFloatFieldbusRegister.PersistanceDefinition, and the factory lambda rebuilds an
        /// instance from its id.
        /// </summary>
        public static readonly PersistedElementDefinition<ModbusPhysicalValueConstantEntityFieldbusRegister> PersistanceDefinition =
            new PersistedElementDefinition<ModbusPhysicalValueConstantEntityFieldbusRegister>(
                    "modbusPhysicalValueConstantEntityFieldbusRegister",
                    new IPropertyDefinition<ModbusPhysicalValueConstantEntityFieldbusRegister>[]
                    {
                        new ObjectDefinition<ModbusPhysicalValueConstantEntityFieldbusRegister, Unit>("unit",
                                                                                                      fieldbusRegister => fieldbusRegister._unit,
                                                                                                      (fieldbusRegister, unit) => fieldbusRegister._unit = unit,
                                                                                                      true),
                        new ObjectDefinition<ModbusPhysicalValueConstantEntityFieldbusRegister, Rectifier>("rectifier",
                                                                                                            fieldbusRegister => fieldbusRegister._rectifier,
                                                                                                            (fieldbusRegister, rectifier) => fieldbusRegister._rectifier = rectifier,
                                                                                                            true),
                        new ObjectDefinition<ModbusPhysicalValueConstantEntityFieldbusRegister, DmsPhysicalValueConstantEntity>("constantEntity",
                                                                                                                                 fieldbusRegister => fieldbusRegister.ConstantEntity,
                                                                                                                                 (fieldbusRegister, constantEntity) => fieldbusRegister.ConstantEntity = constantEntity,
                                                                                                                                 true)
                    },
                    id => new ModbusPhysicalValueConstantEntityFieldbusRegister(id),
                    ModbusFloatFieldbusRegister.PersistanceDefinition);

        /// <summary>
        /// Persistence metadata for this register is the static definition above.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// The configured item behind this register is the constant entity itself.
        /// </summary>
        public override object ConfigurationItem => ConstantEntity;

        /// <summary>
        /// ConstantEntity must be set before this is read, since the module is taken straight from
        /// it.
        /// </summary>
        public override DmsModule ReferencedModule => ConstantEntity.Module;

        /// <summary>
        /// Gets or sets the <see cref="Unit"/> of the <see cref="ModbusPhysicalValueConstantEntityFieldbusRegister"/>
        /// </summary>
        public override Unit Unit
        {
            get
            {
                // Without a constant entity there is nothing to derive a unit from.
                if (ConstantEntity == null)
                {
                    return null;
                }

                if (_unit != null)
                {
                    // For example, an override in the same units group as the constant's unit is
                    // kept; if the constant later carries a unit from another group, the groups
                    // differ and the override is dropped.
                    if (ConstantEntity.ConstantValue.Unit.UnitsGroup.Equals(_unit.UnitsGroup))
                    {
                        return _unit;
                    }
                    // Clearing is permanent, so switching the constant back to the old units group
                    // does not bring the earlier override back.
                    _unit = null;
                }
                // No usable override: the register reports the constant value's own unit.
                return ConstantEntity.ConstantValue.Unit;
            }
            // No check on write; compatibility is checked on each read instead.
            set { _unit = value; }
        }

        /// <summary>
        /// Gets the default unit of the <see cref="ModbusFieldbusRegister"/>
        /// </summary>
        public override Unit DefaultUnit { get; }

        /// <summary>
        /// Gets or sets the <see cref="Rectifier"/> of the <see cref="ModbusPhysicalValueConstantEntityFieldbusRegister"/>
        /// </summary>
        public override Rectifier Rectifier
        {
            get
            {
                if (ConstantEntity == null)
                {
                    return null;
                }

                // The override is kept only if the entity's rectifier lists it among its
                // CompatibleRectifiers.
                if (_rectifier != null)
                {
                    if (ConstantEntity.Rectifier.CompatibleRectifiers.Contains(_rectifier))
                    {
                        return _rectifier;
                    }
                    // Dropped for good, as with the unit override.
                    _rectifier = null;
                }
                // Falls back to the constant entity's own rectifier.
                return ConstantEntity.Rectifier;
            }
            set { _rectifier = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="DmsPhysicalValueConstantEntity"/> of the <see cref="ModbusPhysicalValueConstantEntityFieldbusRegister"/>
        /// </summary>
        public DmsPhysicalValueConstantEntity ConstantEntity { get; set; }

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public ModbusPhysicalValueConstantEntityFieldbusRegister()
        {
        }

        /// <summary>
        /// Constructor with an <see cref="Guid"/> as parameter
        /// </summary>
        /// <param name="id">An <see cref="Guid"/></param>
        public ModbusPhysicalValueConstantEntityFieldbusRegister(Guid id)
            : base(id)
        {
        }

        #endregion Constructors
    }
}
