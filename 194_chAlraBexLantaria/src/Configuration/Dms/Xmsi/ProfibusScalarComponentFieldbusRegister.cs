/*
 * Maps a Profibus float register onto one scalar component of a DMS static data entity and
 * persists that link under the element key "XO", layered on the float register's definition. The
 * component is held both as a direct reference and as its source entity plus index, so the getter
 * can look it up again from the entity. Assigning a component can replace the rectifier with the
 * component's preferred one. The unit and rectifier getters return null unless their stored values
 * still fit the current component. Two status boolean entities are created at construction for
 * other registers to bind to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Fieldbus register for a DMS-DDS scalar component
    /// </summary>
    public class ProfibusScalarComponentFieldbusRegister : ProfibusFloatFieldbusRegister, IDmsScalarComponentFieldbusRegister, IBooleanEntityProvider
    {
        /// <summary>
        /// Persistance definition of this fieldbus register
        /// </summary>
        public static readonly PersistedElementDefinition<ProfibusScalarComponentFieldbusRegister> PersistanceDefinition = new PersistedElementDefinition<ProfibusScalarComponentFieldbusRegister>
        (
            "XO",//{950D272D-80AF-466A-8BD9-90B82FDFF2E4}
            new IPropertyDefinition<ProfibusScalarComponentFieldbusRegister>[]
            {
                new ObjectDefinition<ProfibusScalarComponentFieldbusRegister, IDmsScalarComponent>
                (
                    "YL",//{BFFEFBD4-6E60-4F40-B896-A754195F09F9}
                    fieldbusRegister => fieldbusRegister.ScalarComponent,
                    (fieldbusRegister, scalar) => fieldbusRegister.ScalarComponent = scalar,
                    false
                ),
            },
            id => new ProfibusScalarComponentFieldbusRegister(id),
            ProfibusFloatFieldbusRegister.PersistanceDefinition);//end persistefinition

        /// <summary>
        /// Stored unit; the Unit getter only returns it while it belongs to the current component's
        /// units group.
        /// </summary>
        private Unit _unit;
        /// <summary>
        /// Stored rectifier; the Rectifier getter only returns it while the component's preferred
        /// rectifier lists it as compatible.
        /// </summary>
        private Rectifier _rectifier;
        /// <summary>
        /// Data entity owning the scalar component; together with the index it lets the component
        /// be looked up again.
        /// </summary>
        private IDmsStaticDataEntity _scalarComponentSourceEntity;
        /// <summary>
        /// Position of the component in its entity's ScalarComponents; -1 means no component is
        /// set.
        /// </summary>
        private int _scalarComponentIndex;
        /// <summary>
        /// Cached component reference, filled lazily from the entity and index when empty.
        /// </summary>
        private IDmsScalarComponent _scalarComponent;
        /// <summary>
        /// Created once in Initialize and exposed through BooleanEntities and GetBooleanEntities.
        /// </summary>
        private IEnumerable<DmsXmsiExtractedDataStatusBooleanEntity> _booleanEntities;

        public override IElementDefinition ElementDefinition
        {
            get { return  PersistanceDefinition; }
        }

        /// <summary>
        /// The DMS scalar component for this fieldbus register
        /// </summary>
        public IDmsScalarComponent ScalarComponent
        {
            get
            {
                // Resolves the component from the stored entity and index only when the cache is
                // empty and both are set.
                if ((_scalarComponent == null) && (_scalarComponentSourceEntity != null) && (_scalarComponentIndex > -1))
                {
                    _scalarComponent = _scalarComponentSourceEntity.ScalarComponents.ElementAt(_scalarComponentIndex);
                }
                return _scalarComponent;
            }

            set
            {
                // Reassigning the same instance is a no-op, so the rectifier is not re-evaluated.
                if (ReferenceEquals(value, _scalarComponent) == false)
                {
                    if (value != null)
                    {
                        // Keeps the current rectifier if its compatible list contains the new
                        // component's preferred rectifier; otherwise, or when none is set, the
                        // preferred one replaces it.
                        if (_rectifier == null || _rectifier.CompatibleRectifiers.Contains(value.PreferredRectifier) != true)
                        {
                            Rectifier = value.PreferredRectifier;
                        }
                    }

                    // All three fields are updated together so that the lazy getter and the cache
                    // agree; for example, a component with Index 2 stores index 2, and null stores
                    // -1 and clears the entity.
                    _scalarComponent = value;
                    _scalarComponentSourceEntity = value?.DataEntity;
                    _scalarComponentIndex = value?.Index ?? -1;
                }
            }
        }

        public override object ConfigurationItem
        {
            get
            {
                return ScalarComponent;
            }
        }

        /// <summary>
        /// The measurement unit of the fieldbus variable
        /// </summary>
        public override Unit Unit
        {
            get
            {
                // A unit from another units group, left over after the component changed, reads as
                // null while the stored value is kept.
                if (ScalarComponent?.PhysicalQuantity == null || _unit == null || _unit.UnitsGroup.Equals(ScalarComponent.PhysicalQuantity.UnitsGroup) == false)
                {
                    return null;
                }
                return _unit;
            }

            set
            {
                _unit = value;
            }
        }

        public override Unit DefaultUnit
        {
            get
            {
                return ScalarComponent.DataEntity.DefaultUnit;
            }
        }

        /// <summary>
        /// The rectifier
        /// </summary>
        public override Rectifier Rectifier
        {
            get
            {
                // Any exception raised while checking compatibility is caught and reported as no
                // rectifier.
                try
                {
                    if (ScalarComponent == null)
                    {
                        return null;
                    }

                    // Unlike the setter, this check uses the preferred rectifier's compatible list
                    // and looks for the stored rectifier in it.
                    if ((ScalarComponent.PreferredRectifier == null) || (ScalarComponent.PreferredRectifier.CompatibleRectifiers.Contains(_rectifier) == false))
                    {
                        return null;
                    }
                }
                catch (Exception)
                {
                    return (null);
                }

                return _rectifier;
            }

            set
            {
                _rectifier = value;
            }
        }

        public IConfigurationNode ConfigurationNode
        {
            get
            {
                return Slot;
            }
        }

        public IEnumerable<IBooleanEntity> BooleanEntities
        {
            get
            {
                return _booleanEntities;
            }
        }

        public override DmsModule ReferencedModule
        {
            get
            {
                // Module of the processing block that owns the component's data entity, or null
                // when no component is set.
                return ScalarComponent?.DataEntity.ProcessingBlock.Module;
            }
        }

        public ProfibusScalarComponentFieldbusRegister()
        {
            Initialize();
        }

        public ProfibusScalarComponentFieldbusRegister(Guid id) : base(id)
        {
            Initialize();
        }

        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // Clears the link only when the removed node is the component's data entity, and
            // reports this register as modified.
            if (ScalarComponent != null && object.Equals(objToRemove, ScalarComponent.DataEntity))
            {
                ScalarComponent = null;
                modifiedObjects.Add(this);
            }
        }

        public void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter) where TBooleanEntity : IBooleanEntity
        {
            // Appends entities of the requested type; a null filter accepts all of them.
            list.AddRange(_booleanEntities.OfType<TBooleanEntity>().Where(input => filter == null || filter(input)));
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // The base state is copied first, and then the component reference is redirected into
            // the cloned graph.
            base.CopyFrom(sourceNode, cloneManager);

            var source = sourceNode as ProfibusScalarComponentFieldbusRegister;
            if (source != null && source.ScalarComponent != null)
            {
                var clonedDataEntity = cloneManager.GetClone<IDmsStaticDataEntity>(source.ScalarComponent.DataEntity);
                // Picks the component with the same Index inside the clone of the source's data
                // entity, so the copy never points at the source's entity.
                ScalarComponent = clonedDataEntity.ScalarComponents.First(s => s.Index == source.ScalarComponent.Index);
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Warns when no scalar component is set.
            this.ValidateProperty(
                s => s.ScalarComponent,
                ValidationResultLevel.Warning,
                DmsValidationResultMessageProvider.ScalarComponentFieldbusRegisterHasNoScalarComponent,
                new NotNullValidator<IDmsScalarComponentFieldbusRegister, IDmsScalarComponent>(),
                results);

            // If scalar component is set, it must be active
            if (ScalarComponent != null)
            {
                // Runs only when a component is set, and warns when it is not active.
                this.ValidateProperty(
                    s => ScalarComponent.IsActive,
                    ValidationResultLevel.Warning,
                    DmsValidationResultMessageProvider.ScalarComponentFieldbusRegisterHasNotActiveScalarComponent,
                    nameof(ScalarComponent),
                    new ComparisonValidator<IDmsScalarComponentFieldbusRegister, bool>(ComparisonOperator.Equal, true),
                    results);
            }
        }

        /// <summary>
        /// Assert if a scalar component is used on the Real Time Network
        /// </summary>
        internal override bool IsUsedOnRealTimeNetwork(IDmsScalarComponent scalarComponent)
        {
            // Uses static object.Equals, so two nulls count as a match.
            return (Equals(ScalarComponent, scalarComponent));
        }

        private void Initialize()
        {
            // Both status entities are bound to this register, one for the DataHealthy bit and one
            // for the Overflow bit.
            var berScalarComponentValue = new DmsXmsiExtractedDataStatusBooleanEntity(this, XmsiExtractedDataStatusBit.DataHealthy);
            var berScalarComponentValidityFlag = new DmsXmsiExtractedDataStatusBooleanEntity(this, XmsiExtractedDataStatusBit.Overflow);

            // Runs from every constructor, so BooleanEntities is never null after construction.
            _booleanEntities = new List<DmsXmsiExtractedDataStatusBooleanEntity>()
            {
                berScalarComponentValue,
                berScalarComponentValidityFlag,
            };
        }
    }
}
