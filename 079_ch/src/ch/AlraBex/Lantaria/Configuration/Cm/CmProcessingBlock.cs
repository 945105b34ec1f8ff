/*
 * Models a processing block that acts as a point in the configuration tree, holding a list of
 * input spectrum entries and a collection of processings, and persisting both plus a point name
 * through a static element definition. Most spectrum-derived properties read the first entry that
 * has a spectrum, while the full-display bounds combine values from every entry. Entities are
 * gathered from the processings and feed the alarm lookups, data entity collection and the
 * SinglePoints set. Both constructors run Initialize, which creates the two collections and wires
 * Processings changes to SinglePointsChanged. Validation runs the basic checks first and only
 * reaches the spectrum consistency checks when no result has been reported by then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.Hierarchy;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using System.Collections.Specialized;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    public class CmProcessingBlock :
        ServerProcessingBlock,
        IMultiPoint,
        IAlarmStateEntityOwner
    {
        #region Events

        /// <summary>
        /// Raised by the CollectionChanged handler that Initialize attaches to the Processings
        /// collection it creates, for any change to that collection.
        /// </summary>
        public event EventHandler SinglePointsChanged;

        #endregion

        #region Fields

        /// <summary>
        /// Backing field whose value is kept in step with the node's Points list by the
        /// AssociatedMachineryNode setter.
        /// </summary>
        private MachineryConfigurationNode _associatedMachineryNode;
        /// <summary>
        /// Null or empty means no name has been set, so the PointName getter falls back to Name and
        /// stores it here.
        /// </summary>
        private string _pointName;

        #endregion

        #region Properties

        protected override ConfigurationNodeType NodeType => CmConfigurationNodeTypeProvider.CombustionMonitoringProcessingBlock;

        internal int LineCount
        {
            get
            {
                if (InputSpectra.Count == 0)
                {
                    return 0;
                }

                // FirstOrDefault returns 0 when entries exist but none has a spectrum. The first
                // entry with a spectrum decides the count for the whole block.
                return InputSpectra.FirstOrDefault(x => x.SpectrumDataEntity != null)?.SpectrumDataEntity?.LineCount ?? 0;
            }
        }

        internal bool IsFullSpectrum
        {
            get
            {
                if (InputSpectra.Count == 0)
                {
                    return false;
                }

                // Same rule as LineCount: false when every entry lacks a spectrum, and only the
                // first spectrum found is consulted.
                var spectrumDataEntity = InputSpectra.FirstOrDefault(x => x.SpectrumDataEntity != null)?.SpectrumDataEntity;
                return spectrumDataEntity != null && spectrumDataEntity.IsFullSpectrum;
            }
        }


        /// <summary>
        /// Takes the largest non-null value across all entries, not just the first. For example,
        /// entries with 10, 20 and no spectrum give 20. An InvalidOperationException raised during
        /// the scan is turned into null.
        /// </summary>
        internal PhysicalValue MaxFullDisplayValue
        {
            get
            {
                try
                {
                    return InputSpectra.Where(x => x.SpectrumDataEntity?.MaxFullDisplayValue != null)
                                       .Select(y => y.SpectrumDataEntity.MaxFullDisplayValue)
                                       .Max();
                }
                catch (InvalidOperationException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Mirror of MaxFullDisplayValue: smallest non-null value across all entries, null on
        /// InvalidOperationException.
        /// </summary>
        internal PhysicalValue MinFullDisplayValue
        {
            get
            {
                try
                {
                    return InputSpectra.Where(x => x.SpectrumDataEntity?.MinFullDisplayValue != null)
                        .Select(y => y.SpectrumDataEntity.MinFullDisplayValue)
                        .Min();
                }
                catch (InvalidOperationException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Same aggregation as MaxFullDisplayValue, but no exception is caught here, so anything
        /// Max throws reaches the caller.
        /// </summary>
        internal PhysicalValue FrequencyMaxFullDisplayValue
        {
            get
            {
                return InputSpectra.Where(x => x.SpectrumDataEntity?.FrequencyMaxFullDisplayValue != null)
                    .Select(y => y.SpectrumDataEntity.FrequencyMaxFullDisplayValue)
                    .Max();
            }
        }

        /// <summary>
        /// Smallest non-null frequency bound over all entries, with no exception handling.
        /// </summary>
        internal PhysicalValue FrequencyMinFullDisplayValue
        {
            get
            {
                return InputSpectra.Where(x => x.SpectrumDataEntity?.FrequencyMinFullDisplayValue != null)
                    .Select(y => y.SpectrumDataEntity.FrequencyMinFullDisplayValue)
                    .Min();
            }
        }
        /// <summary>
        /// The rectifier, quantity and speed reference come from the first entry that has a
        /// spectrum. They are null when the list is empty or no entry has one.
        /// </summary>
        internal Rectifier MeasuredDataRectifier => InputSpectra.Count == 0
    ? null
    : (InputSpectra.FirstOrDefault(x => x.SpectrumDataEntity != null)?.SpectrumDataEntity)?.MeasuredDataRectifier;
        internal PhysicalQuantity PhysicalQuantity => InputSpectra.Count == 0
    ? null
    : (InputSpectra.FirstOrDefault(x => x.SpectrumDataEntity != null)?.SpectrumDataEntity)?.PhysicalQuantity;
        internal IScalarDataEntity SpeedReference => InputSpectra.Count == 0
    ? null
    : (InputSpectra.FirstOrDefault(x => x.SpectrumDataEntity != null)?.SpectrumDataEntity)?.SpeedReference;
        /// <summary>
        /// Uses the same first-spectrum rule as the properties above, returning null when there is
        /// nothing to read.
        /// </summary>
        internal string WindowTypeInfo
        {
            get
            {
                if (InputSpectra.Count == 0)
                {
                    return null;
                }

                var spectrumDataEntity = InputSpectra.FirstOrDefault(x => x.SpectrumDataEntity != null)?.SpectrumDataEntity;
                return spectrumDataEntity?.WindowTypeInfo;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Creates the collections and also adds the alarm state entity. The Guid constructor used
        /// by the persistence factory does only the first step.
        /// </summary>
        public CmProcessingBlock()
        {
            Initialize();
            CreateStateEntities();
        }

        public CmProcessingBlock(Guid id) : base(id)
        {
            Initialize();
        }

        #endregion

        #region Public Methods Overrides

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// The Hardware view shows the node name. Every other view shows PointName, which itself
        /// falls back to Name when unset.
        /// </summary>
        public override string GetName(ConfigurationView configurationView)
        {
            return Equals(configurationView, ConfigurationView.Hardware)
                ? Name
                : PointName;
        }

        /// <summary>
        /// Describes how the block is stored: InputSpectra, Processings and PointName, with add and
        /// remove delegates that act on the live collections.
        /// </summary>
        public static readonly PersistedElementDefinition<CmProcessingBlock> PersistanceDefinition;

        static CmProcessingBlock()
        {
            // Instances are rebuilt through the Guid constructor, and the base processing block
            // definition supplies the inherited properties.
            PersistanceDefinition = new PersistedElementDefinition<CmProcessingBlock>(
                LegacyTypeNameProvider.CmProcessingBlockTypeName,
                new IPropertyDefinition<CmProcessingBlock>[]
                {
                    new CollectionDefinition<CmProcessingBlock, CmSpectrumDataEntityEntry>(
                        "InputSpectra",
                        n => n.InputSpectra,
                        (n, v) => n.InputSpectra.Add(v),
                        (n, v) => n.InputSpectra.Remove(v),
                        true),

                    new CollectionDefinition<CmProcessingBlock, CmProcessing>(
                        "Processings",
                        n => n.Processings,
                        (n, v) => n.Processings.Add(v),
                        (n, v) => n.Processings.Remove(v),
                        true),

                    new ObjectDefinition<CmProcessingBlock, string>(
                        "PointName",
                        n => n.PointName,
                        (n, v) => n.PointName = v,
                        true)
                },
                id => new CmProcessingBlock(id),
                ServerProcessingBlock.PersistanceDefinition,
                null);
        }

        /// <summary>
        /// Collects entities from every processing, then adds only those whose Id is not yet a key.
        /// Entries already in the dictionary are kept, and if two processings yield the same Id,
        /// the first one found wins.
        /// </summary>
        public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
        {
            var processingEntities = new List<TEntityType>();
            foreach (var processing in Processings)
            {
                processingEntities.AddRange(processing.GetEntities<TEntityType>());
            }

            foreach (var entity in processingEntities.Where(entity => !entities.ContainsKey(entity.Id)))
            {
                entities.Add(entity.Id, entity);
            }
        }

        /// <summary>
        /// Removes at most one InputSpectra entry, the first whose spectrum equals the removed
        /// object. The block is added to modifiedObjects only when that removal succeeded and it is
        /// not already listed.
        /// </summary>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            var modified = false;
            if (objToRemove is ISpectrumDataEntity && InputSpectra.Count > 0)
            {
                // Entries without a spectrum are skipped by the predicate.
                var toRemove =
                    InputSpectra.FirstOrDefault(
                        x =>
                        x.SpectrumDataEntity != null && x.SpectrumDataEntity.Equals(objToRemove));
                if (toRemove != null)
                {
                    modified = InputSpectra.Remove(toRemove);
                }
            }
            if (modified && !modifiedObjects.Contains(this))
            {
                modifiedObjects.Add(this);
            }
            // The processings are always searched, whether or not an input spectrum matched.
            RemoveReference(Processings, objToRemove, modifiedObjects);
            // Setting the association to null also takes this block out of that node's Points
            // through the property setter.
            if (objToRemove == AssociatedMachineryNode)
            {
                AssociatedMachineryNode = null;
            }

            base.RemoveReference(objToRemove, modifiedObjects);
        }

        /// <summary>
        /// Keeps only the gathered static entities that own state entities, takes each one's alarm
        /// state entity, and returns them as a list built at call time.
        /// </summary>
        public IEnumerable<ILantariaEntity> GetAlarmSourceEntities()
        {
            return GetEntities<IStaticDataEntity>().Values.OfType<IAlarmStateEntityOwner>()
                .Select(e => e.GetStateEntity(StatesDefinitionProvider.AlarmState.Definition.Id)).ToList();
        }

        /// <summary>
        /// Flattens the alarms of every gathered static entity into one list.
        /// </summary>
        public IEnumerable<IAlarm> GetSourceAlarms()
        {
            return GetEntities<IStaticDataEntity>().Values.SelectMany(e => e.Alarms).ToList();
        }

        /// <summary>
        /// Always returns null, so this block supplies no contextual name map.
        /// </summary>
        public Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
        {
            return null;
        }

        /// <summary>
        /// Unlike the override above, duplicates are not filtered here. Dictionary.Add throws if
        /// two processings yield the same Id.
        /// </summary>
        Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
        {
            var entities = new Dictionary<Guid, TEntity>();
            foreach (var processing in Processings)
            {
                processing.GetEntities<TEntity>().ForEach(e => entities.Add(e.Id, e));
            }

            return entities;
        }

        /// <summary>
        /// Any machinery node is accepted.
        /// </summary>
        bool IPoint.CanBeAssociated(MachineryConfigurationNode configurationNode)
        {
            return true;
        }

        /// <summary>
        /// The default view lists the base children followed by each processing.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            Processings.ForEach(children.Add);
        }

        /// <summary>
        /// In the Hardware view only the processings are children. Other views use the base
        /// behaviour.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            if (Equals(view, ConfigurationView.Hardware))
            {
                Processings.ForEach(children.Add);
            }
            else
            {
                base.GetChildren(children, view);
            }
        }

        /// <summary>
        /// In the Machinery view the parent is the associated node, which may be null.
        /// </summary>
        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            if (view.Equals(ConfigurationView.Machinery))
            {
                return AssociatedMachineryNode;
            }
            return base.GetParent(view);
        }

        /// <summary>
        /// Copies PointName through the source's getter, so an unset source name arrives as the
        /// source's Name. Each processing is cloned through the shared clone manager. InputSpectra
        /// and the machinery association are not copied here.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            var cmProcessingBlock = sourceNode as CmProcessingBlock;
            if (cmProcessingBlock != null)
            {
                PointName = cmProcessingBlock.PointName;
                foreach (var rawSignalProcessing in cmProcessingBlock.Processings)
                {
                    Processings.Add(rawSignalProcessing.Clone(cloneManager) as CmProcessing);
                }
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);
            PointValidationHelper.Validate(this, results);

            // Activation error unless at least one processing is not locally disabled.
            this.ValidateProperty(
                f => f.Processings,
                ValidationResultLevel.ActivationError,
                "Processings",
                new CountValidator<CmProcessingBlock, CmProcessing>(ComparisonOperator.Greater, 0, CountValidator<CmProcessing>.IsNotLocalyDisabled),
                results);

            // Entries without a spectrum are dropped first, so the warning appears unless some
            // attached spectrum is not locally disabled.
            this.ValidateProperty(
               f => f.InputSpectra.Select(x => x.SpectrumDataEntity).Where(x => x != null),
               ValidationResultLevel.Warning,
               "InputSpectra",
               new CountValidator<CmProcessingBlock, ISpectrumDataEntity>(ComparisonOperator.Greater, 0, CountValidator<ISpectrumDataEntity>.IsNotLocalyDisabled),
               results);

            // An entry counts as a problem when it is enabled but its spectrum is missing or not
            // active, since IsActive != true covers both null and false. For example, one enabled
            // entry with an inactive spectrum makes the value true, which fails the expected
            // false.
            this.ValidateProperty(
                f => f.InputSpectra.Any(i => i.SpectrumDataEntity?.IsActive != true && !i.IsDisabled),
                ValidationResultLevel.Warning,
                CmValidationResultMessageProvider.SpectraCantBeUsedAndDisabled,
                "InputSpectra",
                new ComparisonValidator<CmProcessingBlock, bool>(ComparisonOperator.Equal, false),
                results);

            // The quantity comparison is skipped when no entry has a spectrum, because there would
            // be nothing to compare.
            if (InputSpectra.Any(x => x.SpectrumDataEntity != null))
            {
                this.ValidateProperty(
                    f => f.InputSpectra.Select(x => x.SpectrumDataEntity).Where(x => x != null),
                    ValidationResultLevel.Warning,
                    "QuantityCategory",
                    new SpectraPhysicalQuantityEqualityValidator<CmProcessingBlock>(),
                    results);
            }

            // Any result already in the collection, including those from the base class or added
            // before this call, stops the consistency checks below. They therefore run only when
            // nothing has been reported.
            if (results.Count > 0)
            {
                return;
            }

            // These consistency validators receive the unfiltered sequence, including null
            // spectra, unlike the filtered checks above.
            this.ValidateProperty(
                f => f.InputSpectra.Select(x => x.SpectrumDataEntity),
                ValidationResultLevel.Warning,
                "LineCount",
                new SpectraLineCountEqualityValidator<CmProcessingBlock>(),
                results);

            this.ValidateProperty(
                f => f.InputSpectra.Select(x => x.SpectrumDataEntity),
                ValidationResultLevel.Warning,
                "SpectrumMaxFreq",
                new SpectraDataDomainEqualityValidator<CmProcessingBlock>(),
                results);

            this.ValidateProperty(
                f => f.InputSpectra.Select(x => x.SpectrumDataEntity),
                ValidationResultLevel.Warning,
                "MeasuredDataRectifier",
                new SpectraMeasuredRectifierEqualityValidator<CmProcessingBlock>(),
                results);

            this.ValidateProperty(
                f => f.InputSpectra.Select(x => x.SpectrumDataEntity),
                ValidationResultLevel.Warning,
                "SpeedReference",
                new SpectraSpeedReferenceEqualityValidator<CmProcessingBlock>(),
                results);

            // This validator is handed the whole block rather than a projected sequence.
            this.ValidateProperty(
                f => f,
                ValidationResultLevel.Warning,
                "InputSpectra",
                new InputSpectraSamplingSettingsValidator<CmProcessingBlock>(),
                results);
            
            // Warns when two entries share the same UserId.
            this.ValidateProperty(
                f => f.InputSpectra.Select(x => x.UserId),
                ValidationResultLevel.Warning,
                CmValidationResultMessageProvider.InputSpectraUserIdDuplicates,
                "InputSpectra",
                new UniqueSequenceValidator<CmProcessingBlock, int>(),
                results);
        }

        /// <summary>
        /// doneNodes stops the same block from being visited twice in one walk. The HashSet ignores
        /// entities already gathered through other nodes.
        /// </summary>
        protected override void GetDataEntities(
            HashSet<IDataEntity> entities,
            List<Guid> doneNodes)
        {
            if (doneNodes.Contains(Id))
            {
                return;
            }

            GetEntities<IDataEntity>().Values.ForEach(
                e =>
                    {
                        entities.Add(e);
                    });

            // The Id is recorded only after this block's entities have been added.
            doneNodes.Add(Id);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// First throws InvalidOperationException when no entry has a spectrum, unlike the
        /// FirstOrDefault-based properties. Callers must ensure at least one spectrum is attached.
        /// </summary>
        internal PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
        {
            return InputSpectra.First(x => x.SpectrumDataEntity != null).SpectrumDataEntity?.GetFrequencyPhysicalQuantity(samplingMode);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Both constructors call this before anything reads the collections. The change handler is
        /// attached only to the Processings instance created here.
        /// </summary>
        private void Initialize()
        {
            Processings = new ItemCollection<CmProcessing>();
            Processings.CollectionChanged += OnProcessingsCollectionChanged;
            InputSpectra = new LantariaObservableCollection<CmSpectrumDataEntityEntry>();
        }

        /// <summary>
        /// Gives the block the alarm state entity that IAlarmStateEntityOwner lookups resolve
        /// against.
        /// </summary>
        private void CreateStateEntities()
        {
            StateEntities.Add(new LantariaAlarmStateEntity());
        }

        /// <summary>
        /// Every change to Processings can alter the set returned by SinglePoints, so listeners are
        /// told to re-read it.
        /// </summary>
        private void OnProcessingsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SinglePointsChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region IPoint implementation

        public string PointName
        {
            get
            {
                // The getter also writes: the first read of an unset name stores Name, and later
                // renames of the node do not update it.
                if (string.IsNullOrEmpty(_pointName))
                {
                    _pointName = Name;
                }

                return _pointName;
            }

            set { _pointName = value; }
        }

        /// <summary>
        /// Stored through GetValue and SetValue under the same key that the persistence definition
        /// uses.
        /// </summary>
        public LantariaObservableCollection<CmSpectrumDataEntityEntry> InputSpectra
        {
            get { return GetValue<LantariaObservableCollection<CmSpectrumDataEntityEntry>>("InputSpectra"); }
            set { SetValue(value, "InputSpectra"); }
        }

        public ItemCollection<CmProcessing> Processings
        {
            get { return GetValue<ItemCollection<CmProcessing>>("Processings"); }
            set { SetValue(value, "Processings"); }
        }

        PointType IPoint.PointType => PointType.SinglePoint;

        /// <summary>
        /// Keeps a two-way link with the machinery node. Assigning the same reference does nothing.
        /// For example, moving from node A to node B removes this block from A.Points and adds it
        /// to B.Points once, and assigning null only detaches it.
        /// </summary>
        public MachineryConfigurationNode AssociatedMachineryNode
        {
            get { return _associatedMachineryNode; }
            set
            {
                if (_associatedMachineryNode != value)
                {
                    if (_associatedMachineryNode != null && _associatedMachineryNode.Points.Contains(this))
                    {
                        _associatedMachineryNode.Points.Remove(this);
                    }

                    _associatedMachineryNode = value;

                    if (value != null && !value.Points.Contains(this))
                    {
                        value.Points.Add(this);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a set from the points of all gathered data entities. Single points are added
        /// directly, and other multi-points are expanded through their own SinglePoints. An entity
        /// whose point is this block is skipped so the property does not call into itself. Null
        /// points and other point types match no case and are ignored, and the HashSet drops
        /// repeats.
        /// </summary>
        IEnumerable<ISinglePoint> IMultiPoint.SinglePoints
        {
            get
            {
                var points = new HashSet<ISinglePoint>();
                foreach (var iDataEntity in GetEntities<IDataEntity>().Values)
                {
                    switch (iDataEntity.Point)
                    {
                        case ISinglePoint point:
                            points.Add(point);
                            break;

                        case IMultiPoint multiPoint:
                            {
                                if (!Equals(iDataEntity.Point, this))
                                {
                                    foreach (var pt in multiPoint.SinglePoints)
                                    {
                                        points.Add(pt);
                                    }
                                }

                                break;
                            }
                    }
                }

                return points;
            }
        }

        #endregion
    }
}
