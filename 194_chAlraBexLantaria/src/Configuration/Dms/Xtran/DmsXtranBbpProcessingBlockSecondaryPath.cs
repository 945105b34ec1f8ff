/*
 * Holds the settings of one secondary processing path as a configuration node: a low pass cutoff,
 * an optional band rejection band, FFT settings, the time and frequency domain extractions it
 * owns, and a waveform and spectrum data entity. The static persistence definition maps each
 * setting and both collections for saving and loading, and chains to the base path definition. The
 * waveform, spectrum and frequency extractions read their sampling, point count, line count and
 * band limits back from this node through explicit interface members, so changing a setting here
 * changes what those children see. The low pass getter normalises the stored cutoff on read,
 * writing the result back to the shared field that Sampling also reads. CopyFrom clones settings
 * and children through the clone manager, and ValidateNode checks ranges, counts and the band
 * rejection limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// Acts as the parent for time domain extractions, frequency domain extractions, the waveform
    /// entity and the spectrum entity, so every parent interface member below is answered from this
    /// node's own settings or from its processing block.
    /// </summary>
    public class DmsXtranBbpProcessingBlockSecondaryPath : DmsXtranBbpProcessingBlockPath
        , IDmsXtranTimeDomainExtractionParent
        , IDmsXtranFrequencyDomainExtractionParent
        , IDmsXtranWaveformDataEntityParent
        , IDmsXtranSpectrumDataEntityParent
    {
        /// <summary>
        /// Minimum inclusive value to be choosed as LowPassFilterFrequency value <see cref="PhysicalValue"/>
        /// </summary>
        private static readonly PhysicalValue _minimumInclusiveValue = new PhysicalValue(0.5f, SystemUnitsProvider.Units.Hertz);


        /// <summary>
        /// Low pass filter frequency (engineering unit) <see cref="PhysicalValue"/>
        /// </summary>
        private PhysicalValue _lowPassFilterFrequency;

        /// <summary>
        /// Band filter secondary limit engineering unit band start <see cref="PhysicalValue"/>
        /// </summary>
        private PhysicalValue _bandRejectionFilterBandStart; 
        /// <summary>
        /// Band filter secondary limit engineering unit band stop <see cref="PhysicalValue"/>
        /// </summary>
        private PhysicalValue _bandRejectionFilterBandStop;

        /// <summary>
        /// Default low pass filter frequency (engineering unit) <see cref="PhysicalValue"/>
        /// </summary>
        private static readonly  PhysicalValue _defaultLowPassFilterFrequency = new PhysicalValue(10000F, SystemUnitsProvider.Units.CyclesPerMinute);
        /// <summary>
        /// Default band filter secondary limit engineering unit band start <see cref="PhysicalValue"/>
        /// </summary>
        private static readonly  PhysicalValue _defaultBandRejectionFilterLimitBandStart = new PhysicalValue(3000.0f, SystemUnitsProvider.Units.CyclesPerMinute);
        /// <summary>
        /// Default band filter secondary limit engineering unit band stop <see cref="PhysicalValue"/>
        /// </summary>
        private static readonly  PhysicalValue _defaultBandRejectionFilterLimitBandStop = new PhysicalValue(6000.0f, SystemUnitsProvider.Units.CyclesPerMinute);

        /// <summary>
        /// Possible values for the FFT line count.
        /// </summary>
        public static readonly int[] PossibleFftLineCount;

        #region Public Static attributes

        /// <summary>
        /// The persistance definition of this object.
        /// </summary>
        public static readonly Lantaria.Persistance.Definitions.PersistedElementDefinition<DmsXtranBbpProcessingBlockSecondaryPath> PersistanceDefinition =
            new Lantaria.Persistance.Definitions.PersistedElementDefinition<DmsXtranBbpProcessingBlockSecondaryPath>(nameof(DmsXtranBbpProcessingBlockSecondaryPath),
                new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<DmsXtranBbpProcessingBlockSecondaryPath>[]
                {
                    new Lantaria.Persistance.Definitions.ObjectDefinition<DmsXtranBbpProcessingBlockSecondaryPath, bool>(nameof(BandRejectionFilterEnabled), processingBlock => processingBlock.BandRejectionFilterEnabled, (processingBlock, value) => processingBlock.BandRejectionFilterEnabled = value),
                    new Lantaria.Persistance.Definitions.ObjectDefinition<DmsXtranBbpProcessingBlockSecondaryPath, PhysicalValue>(nameof(BandRejectionFilterBandStart), processingBlock => processingBlock.BandRejectionFilterBandStart, (processingBlock, value) => processingBlock.BandRejectionFilterBandStart = value),
                    new Lantaria.Persistance.Definitions.ObjectDefinition<DmsXtranBbpProcessingBlockSecondaryPath, PhysicalValue>(nameof(BandRejectionFilterBandStop), processingBlock => processingBlock.BandRejectionFilterBandStop, (processingBlock, value) => processingBlock.BandRejectionFilterBandStop = value),
                    new Lantaria.Persistance.Definitions.ObjectDefinition<DmsXtranBbpProcessingBlockSecondaryPath, PhysicalValue>(nameof(LowPassFilterFrequency), processingBlock => processingBlock.LowPassFilterFrequency, (processingBlock, value) => processingBlock.LowPassFilterFrequency = value),
                    new Lantaria.Persistance.Definitions.ObjectDefinition<DmsXtranBbpProcessingBlockSecondaryPath, int>(nameof(FftLineCount), processingBlock => processingBlock.FftLineCount, (processingBlock, value) => processingBlock.FftLineCount = value),
                    new Lantaria.Persistance.Definitions.ObjectDefinition<DmsXtranBbpProcessingBlockSecondaryPath, DmsXtranWindowType>(nameof(FftWindowFunction), processingBlock => processingBlock.FftWindowFunction, (processingBlock, value) => processingBlock.FftWindowFunction = value),
                    new Lantaria.Persistance.Definitions.ObjectDefinition<DmsXtranBbpProcessingBlockSecondaryPath, int>(nameof(FftSpectrumExponentialAverageNumber), processingBlock => processingBlock.FftSpectrumExponentialAverageNumber, (processingBlock, value) => processingBlock.FftSpectrumExponentialAverageNumber = value),
                    new Lantaria.Persistance.Definitions.ObjectDefinition<DmsXtranBbpProcessingBlockSecondaryPath, DmsXtranWaveformDataEntity>(nameof(Waveform), processingBlock => processingBlock.Waveform, (processingBlock, value) => processingBlock.Waveform = value),
                    new Lantaria.Persistance.Definitions.ObjectDefinition<DmsXtranBbpProcessingBlockSecondaryPath, DmsXtranSpectrumDataEntity>(nameof(Spectrum), processingBlock => processingBlock.Spectrum, (processingBlock, value) => processingBlock.Spectrum = value),
                    new Lantaria.Persistance.Definitions.CollectionDefinition<DmsXtranBbpProcessingBlockSecondaryPath, DmsXtranTimeDomainExtraction>(nameof(TimeDomainExtractions), n => n.TimeDomainExtractions, (n, v) => n.TimeDomainExtractions.Add(v), (n, v) => n.TimeDomainExtractions.Remove(v)),
                    new Lantaria.Persistance.Definitions.CollectionDefinition<DmsXtranBbpProcessingBlockSecondaryPath, DmsXtranFrequencyDomainExtraction>(nameof(FrequencyDomainExtractions), n => n.FrequencyDomainExtractions, (n, v) => n.FrequencyDomainExtractions.Add(v), (n, v) => n.FrequencyDomainExtractions.Remove(v))
                },
                id => new DmsXtranBbpProcessingBlockSecondaryPath(id), DmsXtranBbpProcessingBlockPath.PersistanceDefinition);

        #endregion Public Static attributes

        #region private static methods

        /// <summary>
        /// Lower bound used only by the band rejection validators in ValidateNode, which require
        /// both band start and band stop to be greater than or equal to this zero hertz value; a
        /// new instance is built on each read.
        /// </summary>
        private PhysicalValue MinInclusiveBandRejectionFilterLimit
        {
            get
            {
                return new PhysicalValue(0f, SystemUnitsProvider.Units.Hertz, true);
            }
        }

        #endregion private static methods

        #region Protected properties

        /// <summary>
        /// Specific child implementaion of node type, owned by the current configuration node
        /// </summary>
        /// <value></value>
        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranBbpProcessingBlockSecondaryPath;

        #endregion Protected properties

        #region Public properties

        /// <summary>
        /// Defines the type of extraction parent.
        /// </summary>
        public DmsXtranExtractionParentType ParentType
        {
            // Constant for every instance, so extractions attached here can tell that their parent
            // is this kind of path rather than another extraction parent.
            get { return DmsXtranExtractionParentType.SecondaryPath; }
        }

        /// <summary>
        /// Gets or sets the name property
        /// </summary>
        public override string Name
        {
            // The display name always comes from the resource string, whatever was assigned.
            get
            {
                return Properties.Resources.ProcessingBlockSecondaryPath_Name;
            }
            // Assigned values are discarded, so setting Name has no effect and the persisted or
            // copied state never carries a name for this node.
            set
            {
            }
        }

        /// <summary>
        /// Points persistence at the static definition above, whose factory builds instances
        /// through the Guid constructor and whose base definition handles the inherited path
        /// properties.
        /// </summary>
        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Only when this is true does ValidateNode check the band start and stop; the band values
        /// are persisted and copied either way.
        /// </summary>
        public bool BandRejectionFilterEnabled { get; set; }

        /// <summary>
        /// Gets settings of sampling, which are the sampling mode and the lowpass cutoff-frquency.
        /// </summary>
        public DmsSamplingSettings Sampling => new DmsSamplingSettings(SamplingMode.Automatic,
            _lowPassFilterFrequency == null ? 0 : _lowPassFilterFrequency.ConvertToReference().Value);

        /// <summary>
        /// BAND START  <see cref="PhysicalValue"/>
        /// </summary>
        public PhysicalValue BandRejectionFilterBandStart
        {
            // A missing band start is replaced by the 3000 cycles per minute default on first
            // read, so callers and the not-null validator always see a value through this getter.
            get
            {
                if (_bandRejectionFilterBandStart == null)
                {
                    _bandRejectionFilterBandStart = _defaultBandRejectionFilterLimitBandStart;
                }
                return _bandRejectionFilterBandStart;
            }
            // Stored as given; no range check happens here, only in ValidateNode.
            set { _bandRejectionFilterBandStart = value; }
        }

        /// <summary>
        /// BAND STOP  <see cref="PhysicalValue"/>
        /// </summary>
        public PhysicalValue BandRejectionFilterBandStop
        {
            // A missing band stop is replaced by the 6000 cycles per minute default on first read,
            // which keeps the default band start below the default band stop.
            get
            {
                if (_bandRejectionFilterBandStop == null)
                {
                    _bandRejectionFilterBandStop = _defaultBandRejectionFilterLimitBandStop;
                }
                return _bandRejectionFilterBandStop;
            }
            // Stored as given; ValidateNode enforces that the stop lies above the start and at or
            // below the low pass cutoff.
            set { _bandRejectionFilterBandStop = value; }
        }

        /// <summary>
        /// Possible values for LowPassFilterFrequency. This should contain all the possible enum values for
        /// the <see cref="LowPassFilterFrequency"/> values in order from lowest to highest.  
        /// </summary>
        public static readonly PhysicalValue[] PossibleLowPassFilterFrequencies = new[]
        {
            new PhysicalValue(10.0f, SystemUnitsProvider.Units.CyclesPerMinute),
            new PhysicalValue(50.0f, SystemUnitsProvider.Units.CyclesPerMinute),
            new PhysicalValue(100.0f, SystemUnitsProvider.Units.CyclesPerMinute),
            new PhysicalValue(500.0f, SystemUnitsProvider.Units.CyclesPerMinute),
            new PhysicalValue(1000.0f, SystemUnitsProvider.Units.CyclesPerMinute),
            new PhysicalValue(10000.0f, SystemUnitsProvider.Units.CyclesPerMinute)
        };

        /// <summary>
        /// The low pass filter frequency.
        /// </summary>
        public PhysicalValue LowPassFilterFrequency
        {
            // Normalises the stored cutoff each time it is read and writes the normalised value
            // back, so reading this property changes the field that Sampling reads directly.
            get
            {
                // A missing value, or one whose unit belongs to a different units group than the
                // cycles-per-minute default, is replaced by the 10000 cycles per minute default
                // before any snapping.
                if (_lowPassFilterFrequency == null || !_lowPassFilterFrequency.Unit.UnitsGroup.Equals(_defaultLowPassFilterFrequency.Unit.UnitsGroup))
                {
                    _lowPassFilterFrequency = _defaultLowPassFilterFrequency;
                }

                // Relies on PhysicalValue equality to decide whether the value is one of the six
                // allowed cutoffs; the default itself is the last entry of the list.
                if (!PossibleLowPassFilterFrequencies.Contains(_lowPassFilterFrequency))
                {
                    // Snaps to the allowed cutoff with the smallest absolute difference in
                    // reference units; for example 800 cycles per minute is 200 from 1000 and 300
                    // from 500, so 1000 cycles per minute is stored.
                    _lowPassFilterFrequency = GetClosestPossibleLowPassFilterFrequency(_lowPassFilterFrequency);
                }

                return _lowPassFilterFrequency;
            }
            set
            {
                // Stores the value unchecked; unit group and allowed-value normalisation only
                // happen on the next read through the getter.
                _lowPassFilterFrequency = value;
            }
        }

        /// <summary>
        /// Push collection with implementaion of IConfigurationNodeChild added between children
        /// </summary>        
        public ItemCollection<DmsXtranTimeDomainExtraction> TimeDomainExtractions
        {
            // Kept in the base node's value storage rather than a field; Initialize assigns an
            // empty collection so AddChild, CopyFrom and the persistence add and remove lambdas
            // can use it straight away.
            get { return GetValue<ItemCollection<DmsXtranTimeDomainExtraction>>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Push collection with implementaion of IConfigurationNodeChild added between children
        /// </summary>        
        public ItemCollection<DmsXtranFrequencyDomainExtraction> FrequencyDomainExtractions
        {
            // Same storage as the time domain collection; ValidateNode allows at most five active
            // frequency domain extractions here.
            get { return GetValue<ItemCollection<DmsXtranFrequencyDomainExtraction>>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Gets a value indicating whether user requested for frequency domain processing to be disabled, or all
        /// configured extractions are disabled.
        /// </summary>
        public bool IsFrequencyDomainProcessingDisabled =>
            IsActive && ((Waveform != null && Waveform.IsActive) ||
            FrequencyDomainExtractions.Count(e => e.IsActive) > 0);

        /// <summary>
        /// Sets or gets the FFT count.
        /// </summary>
        public int FftLineCount { get; set; }

        /// <summary>
        /// Sets or gets setting for FFT windowing.
        /// </summary>
        public DmsXtranWindowType FftWindowFunction { get; set; }

        /// <summary>
        /// Sets or gets the exponential average number for the FFT.
        /// </summary>
        public int FftSpectrumExponentialAverageNumber { get; set; }

        /// <summary>
        /// Calculated waveform of frequency domain processing.
        /// </summary>
        public DmsXtranWaveformDataEntity Waveform
        {
            // Held in base node storage; the public constructor creates it, while the Guid
            // constructor leaves it to persistence or CopyFrom, and a null value only raises a
            // validation warning.
            get { return GetValue<DmsXtranWaveformDataEntity>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// Calculated spectrum of frequency domain processing.
        /// </summary>
        public DmsXtranSpectrumDataEntity Spectrum
        {
            // Same handling as Waveform; the spectrum reads its line count and window type from
            // this node through the interface members below.
            get { return GetValue<DmsXtranSpectrumDataEntity>(); }
            set { SetValue(value); }
        }

        #endregion Public properties

        #region Constructor

        /// <summary>
        /// Builds a new path with default settings and creates a named waveform and spectrum
        /// entity, which persisted loads do not get because they go through the Guid constructor.
        /// </summary>
        public DmsXtranBbpProcessingBlockSecondaryPath()
        {
            // Must run before the entities are assigned so that the collections and default FFT
            // and cutoff settings exist first.
            Initialize();

            Waveform = new DmsXtranWaveformDataEntity() { Name = Properties.Resources.EntityName_Waveform };
            Spectrum = new DmsXtranSpectrumDataEntity() { Name = Properties.Resources.EntityName_FrequencySpectrum };
        }

        /// <summary>
        /// Used by the persistence factory; only defaults are set, and the waveform, spectrum and
        /// extractions are expected to arrive from the persisted data.
        /// </summary>
        internal DmsXtranBbpProcessingBlockSecondaryPath(Guid id) : base(id)
        {
            Initialize();
        }

        #endregion Constructor

        #region Public methods

        /// <summary>
        /// Gets all data entities.
        /// </summary>
        public void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
            where TEntity : class, IDataEntity
        {
            // Collects entities from every extraction first, then this node's own waveform and
            // spectrum, into the caller's dictionary.
            TimeDomainExtractions?.ForEach(e => e.GetEntities(entities));
            FrequencyDomainExtractions?.ForEach(e => e.GetEntities(entities));

            // Only entities of the requested type are added; a null waveform fails the type test
            // and is skipped.
            if (Waveform is TEntity waveform)
            {
                // Dictionary.Add throws if an entry with the same Id is already present, so the
                // caller's dictionary must not already hold this entity.
                entities.Add(Waveform.Id, waveform);
            }

            if (Spectrum is TEntity spectrum)
            {
                entities.Add(Spectrum.Id, spectrum);
            }
        }

        #endregion Public methods

        #region Protected Methods

        /// <summary>
        /// The AddChild method adds a child to the node's collection
        /// </summary>
        /// <param name="childObj">
        /// The child obj.
        /// </param>
        /// <returns>
        /// true if the child was successfully added.
        /// </returns>
        public override bool AddChild(ConfigurationNode childObj)
        {
            // Routes a child by its runtime type into the matching collection; any other type is
            // left to the base node, whose result is returned as is.
            switch (childObj)
            {
                case DmsXtranTimeDomainExtraction timeDomainExtraction:
                    // Appended without a duplicate check in this method and reported as added.
                    TimeDomainExtractions.Add(timeDomainExtraction);
                    return true;

                case DmsXtranFrequencyDomainExtraction frequencyDomainExtraction:
                    FrequencyDomainExtractions.Add(frequencyDomainExtraction);
                    return true;

                default:
                    return base.AddChild(childObj);
            }
        }

        /// <summary>
        /// Remove reference to the specified object in the children and parent
        /// </summary>
        /// <param name="objToRemove">The object to remove</param>
        /// <param name="modifiedObjects">List of modified objects</param>
        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // Clears references to the removed node from both extraction collections before the
            // base node handles its own children and parent, passing the same modified list so all
            // changes are reported together.
            base.RemoveReference(TimeDomainExtractions, objToRemove, modifiedObjects);
            base.RemoveReference(FrequencyDomainExtractions, objToRemove, modifiedObjects);
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        #endregion Public methods 

        #region Private methods

        #region IDmsXtranWaveformDataEntityParent

        /// <summary>
        /// Returns the owning processing block cast to the requested type, or null when it is not
        /// of that type.
        /// </summary>
        T IDmsXtranWaveformDataEntityParent.GetProcessingBlock<T>()
        {
            return ProcessingBlock as T;
        }

        /// <summary>
        /// Dereferences ProcessingBlock directly, so the waveform can only ask for the speed
        /// reference while this path belongs to a processing block.
        /// </summary>
        IDmsScalarDataEntity IDmsXtranWaveformDataEntityParent.GetSpeedReference()
        {
            return ProcessingBlock.SpeedReference;
        }

        #endregion

        #region IDmsXtranSpectrumDataEntityParent

        /// <summary>
        /// Same cast as for the waveform parent, answering the spectrum's request for its
        /// processing block.
        /// </summary>
        T IDmsXtranSpectrumDataEntityParent.GetProcessingBlock<T>()
        {
            return ProcessingBlock as T;
        }

        /// <summary>
        /// The spectrum shares the processing block's speed reference with the waveform, so both
        /// are read against the same speed channel.
        /// </summary>
        IDmsScalarDataEntity IDmsXtranSpectrumDataEntityParent.GetSpeedReference()
        {
            return ProcessingBlock.SpeedReference;
        }

        #endregion

        /// <summary>
        /// Copy the configuration of a node
        /// </summary>
        /// <param name="sourceNode">The source node of the copy</param>
        /// <param name="cloneManager">The clone manager</param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // The base copy runs first so inherited path settings are in place before this node's
            // own settings are applied.
            base.CopyFrom(sourceNode, cloneManager);
            var processingBlock = sourceNode as DmsXtranBbpProcessingBlockSecondaryPath;
            // When the source is of another type only the base settings are copied and the
            // collections and entities stay as they were.
            if (processingBlock != null)
            {
                // Copies the raw fields rather than the getters, so a null or not-yet-normalised
                // source value stays that way in the copy and is only defaulted or snapped when
                // read.
                _lowPassFilterFrequency = processingBlock._lowPassFilterFrequency?.Clone();
                BandRejectionFilterEnabled = processingBlock.BandRejectionFilterEnabled;
                _bandRejectionFilterBandStart = processingBlock._bandRejectionFilterBandStart?.Clone();
                _bandRejectionFilterBandStop = processingBlock._bandRejectionFilterBandStop?.Clone();
                // Copied here explicitly together with the other settings of this node.
                IsDisabled = processingBlock.IsDisabled;
                FftLineCount = processingBlock.FftLineCount;
                FftWindowFunction = processingBlock.FftWindowFunction;
                FftSpectrumExponentialAverageNumber = processingBlock.FftSpectrumExponentialAverageNumber;

                // Clones are appended to the existing collections, so a target that already holds
                // extractions keeps them alongside the copied ones.
                foreach (var extraction in processingBlock.TimeDomainExtractions)
                {
                    // The clone manager supplies the clone for each extraction, letting shared
                    // objects map to a single clone across the copied tree.
                    TimeDomainExtractions.Add(cloneManager.GetClone<DmsXtranTimeDomainExtraction>(extraction));
                }

                foreach (var extraction in processingBlock.FrequencyDomainExtractions)
                {
                    FrequencyDomainExtractions.Add(cloneManager.GetClone<DmsXtranFrequencyDomainExtraction>(extraction));
                }

                // Replaces the waveform created by the public constructor, keeping null when the
                // source had none.
                Waveform = processingBlock.Waveform == null ? null
                    : cloneManager.GetClone<DmsXtranWaveformDataEntity>(processingBlock.Waveform);

                // Same replacement for the spectrum, so the copy's entity set matches the source
                // exactly.
                Spectrum = processingBlock.Spectrum == null ? null
                    : cloneManager.GetClone<DmsXtranSpectrumDataEntity>(processingBlock.Spectrum);
            }
        }

        /// <summary>
        /// Get the list of children directly accessible to perform the visit in the composite
        /// </summary>
        /// <param name="children">List of node of the children</param>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Lists children in a fixed order: time domain extractions, frequency domain
            // extractions, then the waveform and spectrum when present.
            TimeDomainExtractions?.ForEach(children.Add);
            FrequencyDomainExtractions?.ForEach(children.Add);
            Waveform.DoIfNotNull(children.Add);
            Spectrum.DoIfNotNull(children.Add);
        }

        /// <summary>
        /// Gets all children with view consideration.
        /// </summary>
        /// <param name="children">The collection of children.</param>
        /// <param name="view">The view to be considered.</param>
        protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
        {
            // Adds the same children in the same order as the plain overload.
            TimeDomainExtractions.DoIfNotNull(children.AddRange);
            FrequencyDomainExtractions.DoIfNotNull(children.AddRange);
            Waveform.DoIfNotNull(children.Add);
            Spectrum.DoIfNotNull(children.Add);
        }

        /// <summary>
        /// Validation of the node
        /// </summary>
        /// <param name="results"></param>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            // Base checks run first; every check below adds to the same result collection, and
            // most are activation errors while missing entities are warnings.
            base.ValidateNode(results);
            // Goes through the getter, so the value checked is already defaulted and snapped to
            // one of the allowed cutoffs.
            this.ValidateProperty(p => p.LowPassFilterFrequency, ValidationResultLevel.ActivationError, Properties.Resources.SLIC_MD_DMS_XTRAN_LowPassFilterFrequency, Singleton<NotNullValidator<DmsXtranBbpProcessingBlockSecondaryPath, PhysicalValue>>.Instance, results);
            // The cutoff must not exceed the maximum secondary low pass cutoff defined by the band
            // filtering settings.
            this.ValidateProperty(p => p.LowPassFilterFrequency, ValidationResultLevel.ActivationError, Properties.Resources.SLIC_MD_DMS_XTRAN_LowPassFilterFrequency, new ComparisonValidator<DmsXtranBbpProcessingBlockSecondaryPath, PhysicalValue>(ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveSecondaryLowPassCutOffFrequency), results);
            // The cutoff must also be at least the shared minimum low pass cutoff, so together
            // these give an inclusive range.
            this.ValidateProperty(p => p.LowPassFilterFrequency, ValidationResultLevel.ActivationError, Properties.Resources.SLIC_MD_DMS_XTRAN_LowPassFilterFrequency, new ComparisonValidator<DmsXtranBbpProcessingBlockSecondaryPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveLowPassCutOffFrequency), results);

            // Only active extractions are counted, so any number of inactive time domain
            // extractions passes as long as at most three are active.
            this.ValidateProperty(p => p.TimeDomainExtractions, ValidationResultLevel.ActivationError, Properties.Resources.SLIC_MD_DMS_XTRAN_TimeDomainExtractions, new CountValidator<DmsXtranBbpProcessingBlockSecondaryPath, DmsXtranTimeDomainExtraction>(ComparisonOperator.LessOrEqual, 3, e => e.IsActive), results);
            // Same rule for frequency domain extractions with a limit of five active ones.
            this.ValidateProperty(p => p.FrequencyDomainExtractions, ValidationResultLevel.ActivationError, Properties.Resources.SLIC_MD_DMS_XTRAN_FrequencyDomainExtractions, new CountValidator<DmsXtranBbpProcessingBlockSecondaryPath, DmsXtranFrequencyDomainExtraction>(ComparisonOperator.LessOrEqual, 5, e => e.IsActive), results);
            // The line count must be one of the values in PossibleFftLineCount, the same list
            // Initialize takes its default from.
            this.ValidateProperty(p => p.FftLineCount, ValidationResultLevel.ActivationError, Properties.Resources.SLIC_MD_DMS_XTRAN_FftLineCount, new EnumerationValidator<DmsXtranBbpProcessingBlockSecondaryPath, int>(PossibleFftLineCount), results);
            // Inclusive range of 1 to 100, so the default of 1 set by Initialize is the lowest
            // accepted value.
            this.ValidateProperty(p => p.FftSpectrumExponentialAverageNumber, ValidationResultLevel.ActivationError, Properties.Resources.SLIC_MD_DMS_XTRAN_FftSpectrumExponentialAverageNumber, new RangeValidator<DmsXtranBbpProcessingBlockSecondaryPath, int>(1, true, 100, true), results);
            // A missing waveform or spectrum only yields a warning rather than an activation
            // error.
            this.ValidateProperty(p => p.Waveform, ValidationResultLevel.Warning, Properties.Resources.SLIC_MD_DMS_XTRAN_Waveform, Singleton<NotNullValidator<DmsXtranBbpProcessingBlockSecondaryPath, DmsXtranWaveformDataEntity>>.Instance, results);
            this.ValidateProperty(p => p.Spectrum, ValidationResultLevel.Warning, Properties.Resources.SLIC_MD_DMS_XTRAN_Spectrum, Singleton<NotNullValidator<DmsXtranBbpProcessingBlockSecondaryPath, DmsXtranSpectrumDataEntity>>.Instance, results);

            // Band checks apply only when the filter is enabled; with defaults 3000 to 6000 cycles
            // per minute under a 10000 cutoff all pass, while a 1000 cutoff fails both LessOrEqual
            // checks.
            if (BandRejectionFilterEnabled)
            {
                this.ValidateProperty(e => e.BandRejectionFilterBandStart, ValidationResultLevel.ActivationError, Properties.Resources.SLIC_MD_DMS_XTRAN_BandStart, Singleton<NotNullValidator<DmsXtranBbpProcessingBlockSecondaryPath, PhysicalValue>>.Instance, results);
                this.ValidateProperty(e => e.BandRejectionFilterBandStop, ValidationResultLevel.ActivationError, Properties.Resources.SLIC_MD_DMS_XTRAN_BandStop, Singleton<NotNullValidator<DmsXtranBbpProcessingBlockSecondaryPath, PhysicalValue>>.Instance, results);
                // Band stop must be strictly greater than band start, so an empty band with equal
                // limits is rejected.
                this.ValidateProperty(e => e.BandRejectionFilterBandStop, ValidationResultLevel.ActivationError, Properties.Resources.SLIC_MD_DMS_XTRAN_BandStop, new ComparisonWithValidator<DmsXtranBbpProcessingBlockSecondaryPath, PhysicalValue>(ComparisonOperator.Greater, e => e.BandRejectionFilterBandStart, Properties.Resources.SLIC_MD_DMS_XTRAN_BandStart), results);
                this.ValidateProperty(e => e.BandRejectionFilterBandStart, ValidationResultLevel.ActivationError, Properties.Resources.SLIC_MD_DMS_XTRAN_BandStart, new ComparisonWithValidator<DmsXtranBbpProcessingBlockSecondaryPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, e => e.MinInclusiveBandRejectionFilterLimit, Properties.Resources.SLIC_MD_DMS_Xtran_BandLimitMinInclusive), results);
                // Both limits are compared with the normalised low pass cutoff, so the rejection
                // band must lie inside the passband between zero hertz and the cutoff.
                this.ValidateProperty(e => e.BandRejectionFilterBandStart, ValidationResultLevel.ActivationError, Properties.Resources.SLIC_MD_DMS_XTRAN_BandStart, new ComparisonWithValidator<DmsXtranBbpProcessingBlockSecondaryPath, PhysicalValue>(ComparisonOperator.LessOrEqual, e => e.LowPassFilterFrequency, Properties.Resources.SLIC_MD_DMS_XTRAN_LowPassFilterFrequency), results);
                this.ValidateProperty(e => e.BandRejectionFilterBandStop, ValidationResultLevel.ActivationError, Properties.Resources.SLIC_MD_DMS_XTRAN_BandStop, new ComparisonWithValidator<DmsXtranBbpProcessingBlockSecondaryPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, e => e.MinInclusiveBandRejectionFilterLimit, Properties.Resources.SLIC_MD_DMS_Xtran_BandLimitMinInclusive), results);
                this.ValidateProperty(e => e.BandRejectionFilterBandStop, ValidationResultLevel.ActivationError, Properties.Resources.SLIC_MD_DMS_XTRAN_BandStop, new ComparisonWithValidator<DmsXtranBbpProcessingBlockSecondaryPath, PhysicalValue>(ComparisonOperator.LessOrEqual, e => e.LowPassFilterFrequency, Properties.Resources.SLIC_MD_DMS_XTRAN_LowPassFilterFrequency), results);
            }
        }

        #endregion  Private methods

        #region private methods

        /// <summary>
        /// Initialize the object after constructor call
        /// </summary>
        private void Initialize()
        {
            // Both constructors call this, so every instance starts with empty collections, the
            // first allowed FFT line count, an average number of 1 and the default cutoff.
            InitializeCollections();
            FftLineCount = PossibleFftLineCount[0];
            FftSpectrumExponentialAverageNumber = 1;
            // The default is the last allowed cutoff, so the first read of LowPassFilterFrequency
            // returns it without snapping.
            _lowPassFilterFrequency = _defaultLowPassFilterFrequency;
        }

        /// <summary>
        /// Initialize the collection defined on the current object
        /// </summary>
        private void InitializeCollections()
        {
            // Fresh collections each time, so collections from an earlier call are not kept.
            TimeDomainExtractions = new ItemCollection<DmsXtranTimeDomainExtraction>();
            FrequencyDomainExtractions = new ItemCollection<DmsXtranFrequencyDomainExtraction>();
        }

        #endregion private methods

        #region public methods

        #region IDmsXtranExtractionParent

        /// <summary>
        /// Extractions reach the owning processing block through this member.
        /// </summary>
        DmsXtranProcessingBlock IDmsXtranExtractionParent.ProcessingBlock => ProcessingBlock;

        #endregion

        #region IDmsXtranFrequencyDomainExtractionParent

        /// <summary>
        /// Frequency domain extractions may use band limits from 0.5 hertz up to the current
        /// normalised low pass cutoff, so changing the cutoff moves their allowed upper limit.
        /// </summary>
        PhysicalValue IDmsXtranFrequencyDomainExtractionParent.MinInclusiveBandLimit => _minimumInclusiveValue;

        PhysicalValue IDmsXtranFrequencyDomainExtractionParent.MaxInclusiveBandLimit => LowPassFilterFrequency;

        /// <summary>
        /// Returns null when the path is not attached to a processing block instead of throwing.
        /// </summary>
        IDmsRealTimeNetworkTachoChannel IDmsXtranFrequencyDomainExtractionParent.TachoInputChannel => ProcessingBlock?.TachoInputChannel;

        #endregion
        
        #region IDmsXtranWaveformDataEntityParent

        /// <summary>
        /// Fixed to automatic, matching the sampling mode reported by Sampling.
        /// </summary>
        SamplingMode IDmsXtranFrequencyDomainExtractionParent.SamplingMode => SamplingMode.Automatic;

        /// <summary>
        /// Waveform and spectrum both use the point and physical quantity inherited from the base
        /// path.
        /// </summary>
        IPoint IDmsXtranWaveformDataEntityParent.Point => Point;

        PhysicalQuantity IDmsXtranWaveformDataEntityParent.PhysicalQuantity => PhysicalQuantity;

        /// <summary>
        /// Sampling reads the cutoff field directly, so it reports 0 when the field is null and may
        /// report a value the getter has not yet snapped.
        /// </summary>
        DmsSamplingSettings IDmsXtranWaveformDataEntityParent.Sampling => Sampling;

        /// <summary>
        /// Waveform length is 2.56 samples per FFT line, rounded; for example 400 lines give 1024
        /// points and 800 lines give 2048.
        /// </summary>
        int IDmsXtranWaveformDataEntityParent.PointCount => (int)Math.Round(FftLineCount * 2.56f);

        PhysicalValue IDmsXtranWaveformDataEntityParent.DefaultMaxFullDisplayValue => DefaultMaxFullDisplayValue;

        PhysicalValue IDmsXtranWaveformDataEntityParent.DefaultMinFullDisplayValue => DefaultMinFullDisplayValue;

        IPoint IDmsXtranSpectrumDataEntityParent.Point => Point;

        PhysicalQuantity IDmsXtranSpectrumDataEntityParent.PhysicalQuantity => PhysicalQuantity;

        DmsSamplingSettings IDmsXtranSpectrumDataEntityParent.Sampling => Sampling;

        /// <summary>
        /// The spectrum uses the line count unchanged, so spectrum lines and waveform points stay
        /// tied by the 2.56 ratio whenever FftLineCount changes.
        /// </summary>
        int IDmsXtranSpectrumDataEntityParent.LineCount => FftLineCount;

        PhysicalValue IDmsXtranSpectrumDataEntityParent.DefaultMaxFullDisplayValue => DefaultMaxFullDisplayValue;

        PhysicalValue IDmsXtranSpectrumDataEntityParent.DefaultMinFullDisplayValue => DefaultMinFullDisplayValue;

        /// <summary>
        /// Sets or gets the window function used for processing this spectrum.
        /// </summary>
        DmsXtranWindowType IDmsXtranSpectrumDataEntityParent.WindowType => FftWindowFunction;

        #endregion

        /// <summary>
        /// Gets the closest possible low pass filter frequency value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The <see cref="PhysicalValue"/>.
        /// </returns>
        public PhysicalValue GetClosestPossibleLowPassFilterFrequency(PhysicalValue value)
        {
            // use LINQ to return the closest possible frequency to the one provided
            return PossibleLowPassFilterFrequencies.OrderBy(possibleLowPassFilterFrequency => Math.Abs(possibleLowPassFilterFrequency.ConvertToReference().Value - value.ConvertToReference().Value)).First();
        }

        #endregion

    }
}
