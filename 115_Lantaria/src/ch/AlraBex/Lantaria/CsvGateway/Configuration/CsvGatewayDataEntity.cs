/*
 * Holds the settings shared by CSV gateway data entities: physical quantity, unit, rectifier and a
 * quality column name template, and passes them to the DataEntity base through overrides. The
 * template is resolved against the parent processing block's name and the entity's Name, and
 * GetCsvColumnNames collects the resolved names so derived types can extend the list. Constructors
 * fill in defaults, CopyFrom copies the four settings between nodes, and ValidateNode reports an
 * empty quality template. The static constructor registers the four settings for persistence,
 * chained onto the DataEntity definition. Update rates are fixed at zero and not used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    /// <summary>
    /// Base class for CSV gateway data entities.
    /// </summary>
    public abstract class CsvGatewayDataEntity : DataEntity, IAlarmStateEntityOwner
    {
        /// <summary>
        /// Backing field read lazily by EntityPhysicalQuantity; CopyFrom copies it directly, so
        /// that getter's fallback is not applied during a copy.
        /// </summary>
        private PhysicalQuantity _physicalQuantity;
        /// <summary>
        /// Stored rectifier; the Rectifier getter may clear it when it does not fit the current
        /// physical quantity.
        /// </summary>
        private Rectifier _rectifier;

        /// <summary>
        /// Built once in the static constructor; derived types chain their own definitions onto it.
        /// </summary>
        public static readonly PersistedElementDefinition<CsvGatewayDataEntity> PersistanceDefinition;

        /// <inheritdoc />
        protected override ConfigurationNodeType NodeType => CsvGatewayConfigurationNodeTypeProvider.CsvGatewayDataEntity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets the parent processing block.
        /// </summary>
        [DependsOnProperty(nameof(Parent))]
        public CsvGatewayProcessingBlock ProcessingBlock => GetValue<CsvGatewayProcessingBlock>("Parent");

        /// <summary>
        /// Gets or sets the physical quantity used by this entity.
        /// </summary>
        public PhysicalQuantity EntityPhysicalQuantity
        {
            get
            {
                // Falls back only when no quantity is stored: it takes the first quantity of the
                // unit's group and caches it in the field. For example, a null field and a unit
                // whose group lists one quantity yields that quantity. With no unit or an empty
                // list, the result stays null.
                if (_physicalQuantity == null && Unit != null && Unit.UnitsGroup.PhysicalQuantities.Count > 0)
                {
                    _physicalQuantity = Unit.UnitsGroup.PhysicalQuantities[0];
                }

                return _physicalQuantity;
            }
            set => _physicalQuantity = value;
        }

        /// <inheritdoc />
        public override PhysicalQuantity PhysicalQuantity => EntityPhysicalQuantity;

        /// <summary>
        /// Gets or sets the rectifier.
        /// </summary>
        public Rectifier Rectifier
        {
            get
            {
                // A null quantity or a null rectifier skips filtering, and the stored value is
                // returned unchanged.
                if (PhysicalQuantity != null && _rectifier != null)
                {
                    // Phase quantities accept only the phase rectifier list, and all others accept
                    // only the non-phase list. A rectifier outside the matching list is cleared in
                    // the field, not just hidden, so switching the quantity back later returns
                    // null rather than the earlier rectifier. The persistence definition reads
                    // this getter, so the same filter applies when saving.
                    if (PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase))
                    {
                        if (!GenericSupportedRectifiersHelper.SupportedPhaseRectifiers.Contains(_rectifier))
                        {
                            _rectifier = null;
                        }
                    }
                    else
                    {
                        if (!GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers.Contains(_rectifier))
                        {
                            _rectifier = null;
                        }
                    }
                }

                return _rectifier;
            }
            set => _rectifier = value;
        }

        /// <inheritdoc />
        public override Rectifier MeasuredDataRectifier => Rectifier;

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        public virtual Unit Unit { get; set; }

        /// <summary>
        /// Gets or sets the quality column name with placeholder options.
        /// </summary>
        public string QualityCsvColumnNameWithPlaceholders { get; set; }

        /// <summary>
        /// Gets the quality column name.
        /// </summary>
        public string QualityCsvColumnName =>
            QualityCsvColumnNameWithPlaceholders.Replace(CsvGatewayPlaceholders.SensorCsvColumnPlaceholder, ProcessingBlock.Name).Replace(CsvGatewayPlaceholders.EntityCsvColumnPlaceholder, Name);

        /// <inheritdoc />
        public override Unit DefaultUnit => Unit;

        /// <inheritdoc />
        public override TimeSpan QuickestUpdateRate => TimeSpan.Zero;

        /// <inheritdoc />
        public override TimeSpan UpdateRate => TimeSpan.Zero;

        /// <inheritdoc />
        public override bool UseUpdateRate => false;

        /// <inheritdoc />
        public override IPoint Point => ProcessingBlock;

        /// <inheritdoc />
        public override PackageIdentifier Package => CsvGatewayPackageGlobalProvider.PackageId;

        /// <inheritdoc />
        public override DeviceType DeviceType => CsvGatewayPackageGlobalProvider.DeviceType;

        /// <summary>
        /// Constructor.
        /// </summary>
        protected CsvGatewayDataEntity()
        {
            // State entities are added before defaults are set; the id constructor only sets
            // defaults and adds no alarm state entity.
            CreateStateEntities();
            SetDefaultValues();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">The id.</param>
        protected CsvGatewayDataEntity(Guid id)
            : base(id)
        {
            SetDefaultValues();
        }

        /// <inheritdoc />
        public override bool IsSynchronizedWith(IDataEntity other)
        {
            // Two entities count as synchronized only when the other is also a CSV gateway entity
            // under the same processing block.
            return other is CsvGatewayDataEntity entity && entity.ProcessingBlock == ProcessingBlock;
        }

        /// <inheritdoc />
        public void CopyFrom(ConfigurationNode sourceNode, bool keepId)
        {
            // Id is saved before the clone copy in case the copy changes it, and is restored only
            // when keepId is true.
            Guid initalId = Id;
            CopyFrom(sourceNode, new ConfigCloneManager(sourceNode.Type));
            if (keepId)
            {
                Id = initalId;
            }
        }

        /// <inheritdoc />
        public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
        {
            // The entity itself is the single alarm source.
            return new List<ILantariaEntity> { this };
        }

        /// <inheritdoc />
        public IEnumerable<IAlarm> GetSourceAlarms()
        {
            return Alarms;
        }

        internal virtual IEnumerable<string> GetCsvColumnNames()
        {
            var columnNames = new List<string>();

            // Resolving the name replaces the sensor placeholder with the processing block's name
            // and the entity placeholder with Name, so the default template yields just Name. Both
            // ProcessingBlock and the template must be non-null here. An empty result is left out
            // of the list.
            if (QualityCsvColumnName != string.Empty)
            {
                columnNames.Add(QualityCsvColumnName);
            }

            return columnNames;
        }

        /// <inheritdoc />
        protected override T GetProcessingBlock<T>()
        {
            // The as cast yields null when the parent is not a T.
            return ProcessingBlock as T;
        }

        /// <inheritdoc />
        protected override IScalarDataEntity GetSpeedReference()
        {
            // These entities have no speed reference.
            return null;
        }

        /// <inheritdoc />
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // Fields are copied directly, so the source's rectifier is taken as stored, without
            // the getter's filter. A source that is not a CSV gateway entity copies only base
            // state.
            if (sourceNode is CsvGatewayDataEntity sourceEntity)
            {
                _physicalQuantity = sourceEntity._physicalQuantity;
                _rectifier = sourceEntity._rectifier;
                Unit = sourceEntity.Unit;
                QualityCsvColumnNameWithPlaceholders = sourceEntity.QualityCsvColumnNameWithPlaceholders;
            }
        }

        /// <inheritdoc />
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // An empty quality template is reported at activation-error level.
            this.ValidateProperty(
                x => x.QualityCsvColumnNameWithPlaceholders,
                ValidationResultLevel.ActivationError,
                CsvGatewayValidationResultMessageProvider.QualityColumnNameIsEmpty,
                string.Empty,
                new StringWithLitteralValidator<CsvGatewayDataEntity>(
                    string.Empty,
                    Lantaria.Common.Configuration.Validation.Validators.ComparisonOperator.NotEqual,
                    false),
                results);
        }

        private void SetDefaultValues()
        {
            // Defaults are the Generic quantity, its default unit, and a quality template that
            // holds only the entity placeholder and so resolves to the entity's Name.
            _physicalQuantity = SystemUnitsProvider.PhysicalQuantities.Generic;
            Unit = _physicalQuantity.DefaultUnit;
            QualityCsvColumnNameWithPlaceholders = CsvGatewayPlaceholders.EntityCsvColumnPlaceholder;
        }

        private void CreateStateEntities()
        {
            // Registers a single alarm state entity on this node.
            StateEntities.Add(new Common.Configuration.Items.States.LantariaAlarmStateEntity());
        }

        static CsvGatewayDataEntity()
        {
            var persistedElementName = CsvGatewayPersistenceNames.CsvGatewayDataEntity;

            // Each definition persists one setting through its public getter and setter, so
            // loading and saving run the same property logic as other code.
            var persistedPropertyDefinitions = new IPropertyDefinition<CsvGatewayDataEntity>[]
            {
                new ObjectDefinition<CsvGatewayDataEntity, PhysicalQuantity>(CsvGatewayPersistenceNames.PhysicalQuantity,
                    entity => entity.EntityPhysicalQuantity, (entity, v) => entity.EntityPhysicalQuantity = v,
                    isPersisted: true),
                new ObjectDefinition<CsvGatewayDataEntity, Unit>(CsvGatewayPersistenceNames.Unit, entity => entity.Unit,
                    (entity, v) => entity.Unit = v, isPersisted: true),
                new ObjectDefinition<CsvGatewayDataEntity, Rectifier>(CsvGatewayPersistenceNames.Rectifier,
                    entity => entity.Rectifier, (entity, v) => entity.Rectifier = v, isPersisted: true),
                new ObjectDefinition<CsvGatewayDataEntity, string>(CsvGatewayPersistenceNames.QualityColumnName,
                    entity => entity.QualityCsvColumnNameWithPlaceholders, (entity, v) => entity.QualityCsvColumnNameWithPlaceholders = v, isPersisted: true)
            };

            // Chaining onto the DataEntity definition also persists the base properties; no
            // factory is passed because this type is abstract.
            PersistanceDefinition = new PersistedElementDefinition<CsvGatewayDataEntity>(persistedElementName,
                persistedPropertyDefinitions, DataEntity.PersistanceDefinition);
        }
    }
}
