/*
 * Abstract base for configuration data entities that sit under a point in the configuration tree
 * and carry server alarms and state entities. Derived types supply the data type, device type,
 * point, rates and processing details. This class turns those into tree links, analysis
 * parameters, metadata and a persistence definition. Both constructors call Initialize, so the
 * alarm and state collections exist before any tree walk, copy or persistence code uses them.
 * CopyFrom and RenewIds extend the base node behaviour so that server alarms are cloned and
 * re-identified along with the entity itself.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    using ch.AlraBex.Lantaria.Collections;
    using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
    using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
    using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
    using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
    using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
    using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
    using ch.AlraBex.Lantaria.Model;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;

    using JetBrains.Annotations;

    public abstract partial class DataEntity : ConfigurationNode, IDataEntity
    {
        /// <summary>
        /// Backing value for SourceEntities. It is readonly and always empty, so a derived type
        /// with real source entities has to override SourceEntities.
        /// </summary>
        private readonly IEnumerable<ILantariaEntity> _sourceEntities = Enumerable.Empty<ILantariaEntity>();
        /// <summary>
        /// Drives CheckState. In this class it is only written by CopyFrom, which takes the value
        /// from the source entity.
        /// </summary>
        private bool _isDisabled;
        /// <summary>
        /// Both constructors run Initialize, so ServerAlarms and StateEntities are never null after
        /// construction.
        /// </summary>
        protected DataEntity()
        {
            Initialize();
        }

        /// <summary>
        /// Shared by every instance through ElementDefinition. It is built once from
        /// CreatePersistanceDefinition and chains to the ConfigurationNode definition.
        /// </summary>
        public static readonly PersistedElementDefinition<DataEntity> PersistanceDefinition = CreatePersistanceDefinition();

        protected DataEntity(Guid id)
            : base(id)
        {
            Initialize();
        }

        /// <summary>
        ///     Gets the type of the data entity.
        /// </summary>
        /// <value>
        ///     The <see cref="DataType" /> of the current data entity.
        /// </value>
        public abstract DataType DataType { get; }

        public abstract DeviceType DeviceType { get; }

        public abstract PackageIdentifier Package { get; }

        public abstract PhysicalQuantity PhysicalQuantity { get; }

        public abstract Rectifier MeasuredDataRectifier { get; }

        public abstract IPoint Point { get; }

        protected override string HardwareUserId => Name;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// The top-level entity reports the main sub id. Nested entities override it so that Id
        /// plus SubId tells them apart in Identifier.
        /// </summary>
        public virtual Guid SubId => DataEntitySubIdProvider.MainDataEntity;

        /// <summary>
        /// Gets the unit associated with the physical quantity managed by this data entity.
        /// <br/>If the physical quantity is <see langword="null"/>, this property will be <see langword="null"/> too.
        /// </summary>
        public virtual Unit DefaultUnit
        {
            get => PhysicalQuantity?.DefaultUnit;
        }

        public string EntityName => Name;

        /// <summary>
        /// Gets the value indicating whether the <see cref="IDataEntity"/> has any meaning in the system.
        /// </summary>
        /// <value>True if the channel has a meaning in the system; otherwise, False.</value>
        public bool IsEntityActive => IsActive;

        private ILantariaDataEntityIdentifier _identifier;
        /// <summary>
        /// Built from the current Id and Revision on every access, so later changes (for example
        /// after RenewIds) are reflected in the returned identifier.
        /// </summary>
        public virtual ILantariaDataEntityIdentifier Identifier => _identifier = new LantariaDataEntityIdentifier(Id, SubId, Revision);

        /// <summary>
        /// The explicit interface member forwards to the public Identifier, so both views get an
        /// identifier built from the same current Id, SubId and Revision.
        /// </summary>
        ILantariaEntityIdentifier ILantariaEntity.Identifier => Identifier;

        public virtual IEnumerable<ILantariaEntity> SourceEntities => _sourceEntities;

        public abstract TimeSpan QuickestUpdateRate { get; }

        public abstract TimeSpan UpdateRate { get; }

        public abstract bool IsSynchronizedWith(IDataEntity other);

        protected abstract T GetProcessingBlock<T>() where T : ProcessingBlock;

        protected abstract IScalarDataEntity GetSpeedReference();

        public LantariaObservableCollection<ILantariaStateEntity> StateEntities
        {
            // The collection is stored through the node's GetValue/SetValue storage rather than a
            // field. Initialize assigns the first instance.
            get { return GetValue<LantariaObservableCollection<ILantariaStateEntity>>(); }
            set { SetValue(value); }
        }

        public virtual IDataEntity ParentEntity => null;

        public virtual IEnumerable<IDataEntity> SubEntities => Enumerable.Empty<IDataEntity>();

        /// <summary>
        /// Asks the derived type for its block typed as the ProcessingBlock base class.
        /// </summary>
        public ProcessingBlock ProcessingBlock => GetProcessingBlock<ProcessingBlock>();

        public virtual IScalarDataEntity SpeedReference => GetSpeedReference();

        /// <summary>
        ///     Gets the state indicating whether the channel is checked in the channel checklist.
        /// </summary>
        /// <value> The check state. </value>
        public CheckState CheckState =>
            _isDisabled ? CheckState.NotChecked : CheckState.Checked;

        public virtual DataDomain DataDomain => DataDomain.Machine;

        public virtual Rectifier PreferredRectifier
        {
            get { return MeasuredDataRectifier; }
            // Writing is rejected here because the preference can only be stored by a measured
            // data entity. Reading falls back to MeasuredDataRectifier.
            set { throw new NotSupportedException(ExceptionMessages.RectifierPreferenceCanOnlyBeStoredInMeasuredDataEntity); }
        }

        /// <summary>
        /// Union is evaluated lazily on each enumeration and drops duplicates, so an alarm present
        /// in both ServerAlarms and SpecificAlarms is returned once.
        /// </summary>
        public virtual IEnumerable<IAlarm> Alarms => ServerAlarms.Union(SpecificAlarms);

        public ItemCollection<ServerAlarm> ServerAlarms
        {
            get { return GetValue<ItemCollection<ServerAlarm>>(); }
            set { SetValue(value); }
        }

        public virtual IEnumerable<IAlarm> SpecificAlarms => Enumerable.Empty<IAlarm>();

        /// <summary>
        ///     Gets the MetaData of this data entity. May include multiple <see cref="KeyValuePair" />s.
        /// </summary>
        public IMetaDataCollection MetaData
        {
            get
            {
                // Lazily built on first access and then reused for the life of the object.
                if (_metaData == null)
                {
                    var metaData = new MetaDataCollection();
                    FillMetaData(metaData);
                    // The field is assigned only after FillMetaData returns. If filling throws,
                    // nothing is cached and the next access tries again.
                    _metaData = metaData;
                }

                return _metaData;
            }
        }

        private MetaDataCollection _metaData;

        /// <summary>
        /// <inheritdoc cref="IDataEntity.UseUpdateRate" />
        /// </summary>
        [PublicAPI]
        // ReSharper disable once MemberCanBeProtected.Global
        public virtual bool UseUpdateRate => true;

        #region Public Methods and Operators

        /// <summary>
        ///     Gets the linked data entities <see cref="IDataEntity" /> of the current data entity using the given
        ///     <see cref="DataEntityLink" />.
        /// </summary>
        /// <typeparam name="T"> A class that implements this interface. </typeparam>
        /// <param name="link"> The traversal of the link relationship. </param>
        /// <returns> <see cref="IEnumerable{T}" /> of <see cref="IDataEntity" />. </returns>
        public virtual IEnumerable<T> GetLinkedDataEntities<T>(DataEntityLink link) where T : class, IDataEntity
        {
            // An always-true predicate makes this the unfiltered form of the overload below.
            return GetLinkedDataEntities<T>(link, item => true);
        }

        /// <summary>
        ///     Gets the linked data entities <see cref="IDataEntity" /> of the current data entity using the given
        ///     <see cref="DataEntityLink" />.
        /// </summary>
        /// <typeparam name="T"> A class that implements this interface. </typeparam>
        /// <param name="link"> The traversal of the link relationship. </param>
        /// <param name="filter"> Only data entities matching the filter are returned. </param>
        /// <returns> <see cref="IEnumerable{T}" /> of <see cref="IDataEntity" />. </returns>
        public virtual IEnumerable<T> GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter)
            where T : class, IDataEntity
        {
            // The list is filled by the protected hook. In this class that hook adds nothing, so
            // the base result is an empty list until a derived type overrides it.
            var linkedDataEntities = new List<T>();

            GetLinkedDataEntities(link, filter, linkedDataEntities);

            return linkedDataEntities;
        }

        #endregion
        public override string ToString()
        {
            // With Name "Pump1" the result is DataEntity "Pump1" with Id followed by the Guid. A
            // null or empty name gives the shorter form.
            if (!string.IsNullOrEmpty(Name))
            {
                return $"DataEntity \"{Name}\" with Id {Id}";
            }

            return $"DataEntity with Id {Id}";
        }

        #region Abstract and Virtual methods
        public virtual Color GetSeverityColor(SeverityLevel level)
        {
            // Uses the colours of the configuration root when one is attached. Otherwise it falls
            // back to the level's own colour.
            return Root?.GetSeverityColor(level) ?? level.GetColor();
        }

        public virtual string GetSeverityName(SeverityLevel level, bool appendValue)
        {
            // Same root-first rule as GetSeverityColor, applied to the display name with or
            // without the value appended.
            return Root == null ? level.GetName(appendValue) : Root.GetSeverityName(level, appendValue);
        }

        #endregion

        public virtual T GetSubDataEntity<T>(Guid subId) where T : class, IDataEntity
        {
            // The base entity has no sub entities, so every lookup yields null.
            return null;
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            var parentPoint = Point;
            // Adds the point at most once and adds nothing when the entity has no point.
            if (parentPoint != null && !parents.Contains(parentPoint))
            {
                parents.Add(parentPoint);
            }
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // The point counts as the parent only in the Machinery view. Every other view reports
            // no parent.
            if (!view.Equals(ConfigurationView.Machinery))
            {
                return null;
            }

            return Point;
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Alarms are added before state entities, and that order is the order callers see.
            children.AddRange(ServerAlarms);
            children.AddRange(StateEntities);
        }

        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            // Only the two views accepted by IsInView expose children. Any other view leaves the
            // list unchanged.
            if (view.Equals(ConfigurationView.Hardware) || view.Equals(ConfigurationView.Machinery))
            {
                children.AddRange(ServerAlarms);
                children.AddRange(StateEntities);
            }
        }

        protected override bool IsInView(ConfigurationView view)
        {
            // Kept in line with the view-specific GetChildren above.
            return
                Equals(view, ConfigurationView.Machinery) ||
                Equals(view, ConfigurationView.Hardware);
        }

        protected override void GetDataTypes(List<DataType> dataTypes)
        {
            // The list is shared across nodes, so a data type is added only when it is not already
            // present.
            if (!dataTypes.Contains(DataType))
            {
                dataTypes.Add(DataType);
            }
        }

        /// <summary>
        /// Extension point for the public GetLinkedDataEntities overloads. Derived types append the
        /// entities matching link and filter to entities.
        /// </summary>
        protected virtual void GetLinkedDataEntities<T>(DataEntityLink link, Predicate<T> filter, List<T> entities)
            where T : class, IDataEntity
        {
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // Call essential method throughout all hierarchy levels
            base.CopyFrom(sourceNode, cloneManager);

            // The alarms are cleared first so that copying into an existing entity replaces its
            // alarms instead of appending to them.
            ServerAlarms.Clear();
            // When the source is not a DataEntity, the alarms stay empty and _isDisabled keeps its
            // current value.
            var sourceDataEntity = sourceNode as DataEntity;
            if (sourceDataEntity != null)
            {
                _isDisabled = sourceDataEntity._isDisabled;
                foreach (var serverAlarm in sourceDataEntity.ServerAlarms)
                {
                    // Alarms come from the clone manager rather than being shared, so the copy
                    // gets its own alarm instances.
                    ServerAlarms.Add(cloneManager.GetClone(serverAlarm));
                }
            }
        }

        public override void RenewIds()
        {
            base.RenewIds();
            // Runs after the base renews this entity's id, so each server alarm also gets fresh
            // ids. Entries are passed through DoIfNotNull before RenewIds is called.
            ServerAlarms.ForEach(alarm => alarm.DoIfNotNull(a => a.RenewIds()));
        }

        #region Templates

        /// <summary>
        ///     Allows to override the default implementation of the <see cref="MetaData" /> property.
        /// </summary>
        /// <remarks>
        ///     Singleton behaviour is already handled by the base class.
        /// </remarks>
        /// <param name="collection"> The collection that should be filled. </param>
        protected virtual void FillMetaData(MetaDataCollection collection)
        {
        }

        #endregion

        protected override void FillAnalysisParameters(AnalysisParameterEntityCollection analysisParameters)
        {
            base.FillAnalysisParameters(analysisParameters);

            // Each branch casts this to the interface that matches DataType, so a derived type
            // must implement that interface. For example, a Vector entity gets BaseLine plus
            // SlowRollCompensation, giving two added entries. Data types not listed add nothing
            // beyond the base parameters.
            if (DataType == DataType.Scalar)
            {
                analysisParameters.Add(new DataEntityScalarAnalysisParameterEntity(
                    (IScalarDataEntity)this,
                    AnalysisParameterDefinitionProvider.BaseLine));
            }
            else if (DataType == DataType.Vector)
            {
                analysisParameters.Add(new DataEntityVectorAnalysisParameterEntity(
                    (IVectorDataEntity)this,
                    AnalysisParameterDefinitionProvider.BaseLine));
                // Vector and Phasor entities get a second parameter for slow roll compensation
                // next to the baseline.
                analysisParameters.Add(new DataEntityVectorAnalysisParameterEntity(
                    (IVectorDataEntity)this,
                    AnalysisParameterDefinitionProvider.SlowRollCompensation));
            }
            else if (DataType == DataType.Phasor)
            {
                analysisParameters.Add(new DataEntityPhasorAnalysisParameterEntity(
                    (IPhasorDataEntity)this,
                    AnalysisParameterDefinitionProvider.BaseLine));
                analysisParameters.Add(new DataEntityPhasorAnalysisParameterEntity(
                    (IPhasorDataEntity)this,
                    AnalysisParameterDefinitionProvider.SlowRollCompensation));
            }
            else if (DataType == DataType.FrequencyLine)
            {
                analysisParameters.Add(new DataEntityFrequencyLineAnalysisParameterEntity(
                    (IFrequencyLineDataEntity)this,
                    AnalysisParameterDefinitionProvider.BaseLine));
            }
            else if (DataType == DataType.Cartesian)
            {
                // Cartesian entities are handled as vector entities and get a DC gap reference
                // parameter in addition to the baseline.
                analysisParameters.Add(new DataEntityCartesianPairAnalysisParameterEntity(
                    (IVectorDataEntity)this,
                    AnalysisParameterDefinitionProvider.BaseLine));
                analysisParameters.Add(new DataEntityCartesianPairAnalysisParameterEntity(
                    (IVectorDataEntity)this,
                    AnalysisParameterDefinitionProvider.DcGapReference));
            }
            else if (DataType == DataType.Waveform)
            {
                analysisParameters.Add(new DataEntityWaveformAnalysisParameterEntity(
                    (IWaveformDataEntity)this,
                    AnalysisParameterDefinitionProvider.BaseLine));
            }
            else if (DataType == DataType.Orbit)
            {
                analysisParameters.Add(new DataEntityOrbitAnalysisParameterEntity(
                    (IOrbitDataEntity)this,
                    AnalysisParameterDefinitionProvider.BaseLine));
            }
            else if (DataType == DataType.Spectrum)
            {
                analysisParameters.Add(new DataEntitySpectrumAnalysisParameterEntity(
                    (ISpectrumDataEntity)this,
                    AnalysisParameterDefinitionProvider.BaseLine));
            }
        }
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Returns true as soon as one requested device equals DeviceType. With devices {A, B}
            // and DeviceType B the result is true on the second item. An empty argument list gives
            // false.
            for (var i = 0; i < devices.Length; i++)
            {
                if (Equals(devices[i], DeviceType))
                {
                    return true;
                }
            }

            return false;
        }

        private void Initialize()
        {
            // Fresh, empty collections for every new instance. CopyFrom and the persistence
            // definition add to these through the properties.
            ServerAlarms = new ItemCollection<ServerAlarm>();
            StateEntities = new LantariaObservableCollection<ILantariaStateEntity>();
        }

        private static PersistedElementDefinition<DataEntity> CreatePersistanceDefinition()
        {
            // Describes the two child collections for persistence, each with a getter plus add and
            // remove delegates that work on the live collections.
            var propertyDefinitions = new IPropertyDefinition<DataEntity>[]
            {
                new CollectionDefinition<DataEntity, ServerAlarm>(
                    nameof(ServerAlarms),
                    dataEntity => dataEntity.ServerAlarms,
                    (dataEntity, alarm) => dataEntity.ServerAlarms.Add(alarm),
                    (dataEntity, alarm) => dataEntity.ServerAlarms.Remove(alarm),
                    true),
                new CollectionDefinition<DataEntity, ILantariaStateEntity>(
                    nameof(StateEntities),
                    dataEntity => dataEntity.StateEntities,
                    (dataEntity, stateEntity) => dataEntity.StateEntities.Add(stateEntity),
                    (dataEntity, stateEntity) => dataEntity.StateEntities.Remove(stateEntity),
                    true)
            };

            // ConfigurationNode's definition is passed as the parent, so the inherited node data
            // is persisted together with these collections.
            return new PersistedElementDefinition<DataEntity>(
                nameof(DataEntity),
                propertyDefinitions,
                ConfigurationNode.PersistanceDefinition,
                null);
        }
    }
}
