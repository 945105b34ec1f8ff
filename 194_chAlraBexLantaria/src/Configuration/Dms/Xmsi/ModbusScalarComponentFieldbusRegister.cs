/*
 * Binds a Modbus float register to one scalar component of a static data entity, and persists only
 * that component on top of the float register's properties. The component is held both as a direct
 * reference and as its source entity plus index, so the getter can re-resolve it by index when the
 * reference is empty. Assigning a component also aligns the rectifier with the component's
 * preferred rectifier. Unit and rectifier overrides are reported only while they suit the
 * component, otherwise as null. Each instance owns two status boolean entities built at
 * construction, copying remaps the component into the cloned entity, and validation requires an
 * active component.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Represents a <see cref="ModbusFieldbusRegister"/> that can represent a <see cref="IDmsScalarComponent"/>
    /// </summary>
    public class ModbusScalarComponentFieldbusRegister : ModbusFloatFieldbusRegister, IDmsScalarComponentFieldbusRegister
    {
        /// <summary>
        /// Unit override; reported only while it belongs to the component's physical quantity's
        /// units group.
        /// </summary>
        private Unit _unit;
        /// <summary>
        /// Rectifier override; reported only while the component's preferred rectifier lists it as
        /// compatible.
        /// </summary>
        private Rectifier _rectifier;

        /// <summary>
        /// Entity that owns the component; together with the index it lets the getter find the
        /// component again.
        /// </summary>
        private IDmsStaticDataEntity _scalarComponentSourceEntity;
        /// <summary>
        /// Position of the component within the source entity's ScalarComponents; -1 when no
        /// component is set.
        /// </summary>
        private int _scalarComponentIndex;
        private IDmsScalarComponent _scalarComponent;

        /// <summary>
        /// Status boolean entities owned by this register, created once in Initialize.
        /// </summary>
        private IEnumerable<DmsXmsiExtractedDataStatusBooleanEntity> _booleanEntities;

        /// <summary>
        /// Persists only the component under "scalar"; unit and rectifier are not in this list.
        /// </summary>
        public static readonly PersistedElementDefinition<ModbusScalarComponentFieldbusRegister> PersistanceDefinition =
            new PersistedElementDefinition<ModbusScalarComponentFieldbusRegister>(
                    "modbusScalarComponentFieldbusRegister",
                    new IPropertyDefinition<ModbusScalarComponentFieldbusRegister>[]
                    {
                        new ObjectDefinition<ModbusScalarComponentFieldbusRegister, IDmsScalarComponent>("scalar",
                                                                                                         fieldbusRegister => fieldbusRegister.ScalarComponent,
                                                                                                         (fieldbusRegister, scalar) => fieldbusRegister.ScalarComponent = scalar,
                                                                                                         false)
                    },
                    id => new ModbusScalarComponentFieldbusRegister(id),
                    ModbusFloatFieldbusRegister.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets or sets the <see cref="IDmsScalarComponent"/> of the <see cref="ModbusScalarComponentFieldbusRegister"/>
        /// </summary>
        public IDmsScalarComponent ScalarComponent
        {
            get
            {
                // Re-resolves the component only when the cached reference is empty and a source
                // entity and a non-negative index are known.
                if (_scalarComponent == null && _scalarComponentSourceEntity != null && _scalarComponentIndex > -1)
                {
                    // ElementAt throws if the index is beyond the entity's current
                    // ScalarComponents count.
                    _scalarComponent = _scalarComponentSourceEntity.ScalarComponents.ElementAt(_scalarComponentIndex);
                }
                return _scalarComponent;
            }
            set
            {
                // Assigning the same instance again is a no-op, so the rectifier is not
                // re-evaluated.
                if (!ReferenceEquals(value, _scalarComponent))
                {
                    if (value != null)
                    {
                        // This is done because the PreferredRectifierIndex of the scalar is linked to the type of scalar,
                        // but for fieldbus, the terms Magnitude,Temperature and Power are deprecated, so only for cosmetic purpose of the Modbus attribute editor
                        // we change it to a caracteristic fieldbus "Rectifier", it's easier to read and maintain.
                        if (_rectifier == null || !_rectifier.CompatibleRectifiers.Contains(value.PreferredRectifier))
                        {
                            // Goes through the Rectifier setter, which only stores the value in
                            // _rectifier.
                            Rectifier = value.PreferredRectifier;
                        }
                    }

                    // Reference, source entity and index are updated together so the lazy getter
                    // stays consistent; null clears all three, leaving index -1.
                    _scalarComponent = value;
                    _scalarComponentSourceEntity = value != null ? value.DataEntity : null;
                    _scalarComponentIndex = value != null ? value.Index : -1;
                }
            }
        }

        /// <summary>
        /// The configured item behind this register is the scalar component.
        /// </summary>
        public override object ConfigurationItem => ScalarComponent;

        /// <summary>
        /// Gets or sets the <see cref="Unit"/> of the <see cref="ModbusScalarComponentFieldbusRegister"/>
        /// </summary>
        public override Unit Unit
        {
            get
            {
                if (ScalarComponent == null)
                {
                    return null;
                }
                // The physical quantity decides which units group an override must belong to.
                var psq = ScalarComponent.PhysicalQuantity;

                // Unlike the stored value, a mismatched override is only hidden here, not cleared,
                // so it shows again if the physical quantity returns to a matching units group.
                return psq != null && _unit != null && _unit.UnitsGroup.Equals(psq.UnitsGroup) ? _unit : null;
            }
            set
            {
                _unit = value;
            }
        }

        /// <summary>
        /// Gets the default unit of the <see cref="ModbusFieldbusRegister"/>
        /// </summary>
        public override Unit DefaultUnit => ScalarComponent.DataEntity.DefaultUnit;

        /// <summary>
        /// Gets or sets the <see cref="Rectifier"/> of the <see cref="ModbusScalarComponentFieldbusRegister"/>
        /// </summary>
        public override Rectifier Rectifier
        {
            // Any exception thrown while checking compatibility is swallowed, and the register
            // then reports no rectifier.
            get
            {
                try
                {
                    // Returns the override only when a component with a preferred rectifier exists
                    // and that rectifier lists the override as compatible; otherwise null.
                    return ScalarComponent != null
                            && ScalarComponent.PreferredRectifier != null
                            && ScalarComponent.PreferredRectifier.CompatibleRectifiers.Contains(_rectifier)
                        ? _rectifier
                        : null;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            set
            {
                // Stored unchecked; the getter filters it on every read.
                _rectifier = value;
            }
        }

        /// <summary>
        /// The port this register sits on is exposed as its configuration node.
        /// </summary>
        public IConfigurationNode ConfigurationNode => Port;

        public IEnumerable<IBooleanEntity> BooleanEntities => _booleanEntities;

        /// <summary>
        /// Null when no component is set; otherwise the component's entity must have a processing
        /// block.
        /// </summary>
        public override DmsModule ReferencedModule => ScalarComponent?.DataEntity.ProcessingBlock.Module;

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public ModbusScalarComponentFieldbusRegister()
        {
            // Both constructors run Initialize, so BooleanEntities is never null after
            // construction.
            Initialize();
        }

        /// <summary>
        /// Constructor with an <see cref="Guid"/> as parameter
        /// </summary>
        /// <param name="id">An <see cref="Guid"/></param>
        public ModbusScalarComponentFieldbusRegister(Guid id)
            : base(id)
        {
            Initialize();
        }

        #endregion Constructors

        #region Overrides of FieldbusRegister

        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // Only removal of the component's own data entity affects this register; other nodes
            // are ignored.
            if (ScalarComponent != null && Equals(objToRemove, ScalarComponent.DataEntity))
            {
                ScalarComponent = null;
                // Reports this register as changed so the caller can act on it.
                modifiedObjects.Add(this);
            }
        }
        public void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter) where TBooleanEntity : IBooleanEntity
        {
            // Appends the owned entities of the requested type; a null filter keeps all of them.
            list.AddRange(_booleanEntities.OfType<TBooleanEntity>().Where(input => filter == null || filter(input)));
        }

        #endregion Overrides of FieldbusRegister

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // Base properties are copied first; the component is remapped afterwards.
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is ModbusScalarComponentFieldbusRegister source && source.ScalarComponent != null)
            {
                // When the source has a component, the clone's component with the same index is
                // chosen so the copy points into the cloned entity rather than the original.
                var staticClone = cloneManager.GetClone<IDmsStaticDataEntity>(source.ScalarComponent.DataEntity);
                // First throws if the cloned entity has no component with the source component's
                // index.
                ScalarComponent = staticClone.ScalarComponents.First(s => s.Index == source.ScalarComponent.Index);
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            // A missing component is an activation error.
            Common.Configuration.Validation.ConfigurationValidable.ValidateProperty(this,
                                                                             s => ScalarComponent,
                                                                             ValidationResultLevel.ActivationError,
                                                                             nameof(ScalarComponent),
                                                                             new NotNullValidator<IDmsScalarComponentFieldbusRegister, IDmsScalarComponent>(),
                                                                             results);

            // The active check runs only with a component, so the lambda never dereferences null.
            if (ScalarComponent != null)
            {
                // The component must be active, i.e. IsActive must equal true, or activation
                // fails.
                Common.Configuration.Validation.ConfigurationValidable.ValidateProperty(this,
                                                                                 s => ScalarComponent.IsActive,
                                                                                 ValidationResultLevel.ActivationError,
                                                                                 DmsValidationResultMessageProvider.ScalarComponentFieldbusRegisterHasNotActiveScalarComponent,
                                                                                 nameof(ScalarComponent),
                                                                                 new ComparisonValidator<IDmsScalarComponentFieldbusRegister, bool>(ComparisonOperator.Equal, true),
                                                                                 results);
            }
        }

        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            // Static Equals: also true when both the component and the argument are null.
            return Equals(ScalarComponent, scalarComponent);
        }

        private void Initialize()
        {
            // One boolean entity per status bit, DataHealthy and Overflow, each owned by this
            // register.
            var ms = new DmsXmsiExtractedDataStatusBooleanEntity(this, XmsiExtractedDataStatusBit.DataHealthy);
            var sr = new DmsXmsiExtractedDataStatusBooleanEntity(this, XmsiExtractedDataStatusBit.Overflow);
            // The list is built once and only read afterwards.
            _booleanEntities = new List<DmsXmsiExtractedDataStatusBooleanEntity>()
            {
                ms,
                sr
            };
        }
    }
}
