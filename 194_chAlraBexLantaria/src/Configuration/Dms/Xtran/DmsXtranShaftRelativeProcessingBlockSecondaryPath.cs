/*
 * Configures the secondary, low-pass path of a shaft-relative processing block. It holds the
 * low-pass cutoff, the FFT settings, a collection of frequency-domain extractions and three data
 * entities (waveform, spectrum, direct data), and acts as parent to all of them through several
 * explicit interface implementations. Those children read their sampling settings, band limits,
 * point and line counts and speed reference from this node, so changing the cutoff or FftLineCount
 * changes what they see. PersistanceDefinition drives serialization, and cloning, child
 * enumeration, reference removal and validation each extend the base path node by calling into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

public class DmsXtranShaftRelativeProcessingBlockSecondaryPath : DmsXtranShaftRelativeProcessingBlockPath, IDmsXtranFrequencyDomainExtractionParent,
    IDmsXtranWaveformDataEntityParent, IDmsXtranSpectrumDataEntityParent, IDmsXtranDirectDataEntityParent
{
    #region Constants and Statics

    /// <summary>
    /// Ratio between FFT lines and time-domain points: 100 lines give 256 points and 1600 lines
    /// give 4096.
    /// </summary>
    private const float                  LINES_POINTS_RATIO = 2.56f;
    /// <summary>
    /// Backing field for LowPassFilterFrequency. Sampling and CopyFrom read it directly, so they
    /// see the stored value, not the normalized one the getter returns.
    /// </summary>
    private       PhysicalValue          _lowPassFilterFrequency;
    private static readonly PhysicalValue _minimumInclusiveValue;
    private static readonly PhysicalValue _defaultLowPassFilterFrequency;

    /// <summary>
    /// Serialization map that pairs each property getter with a setter. The Extractions collection
    /// is rebuilt by adding items one at a time. New instances come from the Guid constructor, and
    /// the base path's definition is passed as the last argument.
    /// </summary>
    public static readonly PersistedElementDefinition<DmsXtranShaftRelativeProcessingBlockSecondaryPath> PersistanceDefinition
        = new(PersistancePropertyNames.ShaftRelativeProcessingBlockSecondaryPath, new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<DmsXtranShaftRelativeProcessingBlockSecondaryPath>[] {
              CreateProperty(p => p.LowPassFilterFrequency, (processingBlock, lowPassFilterFrequency) => processingBlock.LowPassFilterFrequency = lowPassFilterFrequency),
              new CollectionDefinition<DmsXtranShaftRelativeProcessingBlockSecondaryPath, DmsXtranFrequencyDomainExtraction>(nameof(Extractions), n => n.Extractions, (processingBlock, extractions) => processingBlock.Extractions.Add(extractions), (n, v) => n.Extractions.Remove(v)),
              CreateProperty(p => p.FftLineCount, (processingBlock, fftLineCount) => processingBlock.FftLineCount = fftLineCount),
              CreateProperty(p => p.FftWindowFunction, (processingBlock, fftWindowFunction) => processingBlock.FftWindowFunction = fftWindowFunction),
              CreateProperty(n => n.FftSpectrumExponentialAverageNumber, (processingBlock, fftSpectrumExponentialAverageNumber) => processingBlock.FftSpectrumExponentialAverageNumber = fftSpectrumExponentialAverageNumber),
              CreateProperty(p => p.Waveform, (processingBlock, waveform) => processingBlock.Waveform = waveform),
              CreateProperty(p => p.Spectrum, (processingBlock, spectrum) => processingBlock.Spectrum = spectrum),
              CreateProperty(p => p.DirectData, (processingBlock, directData) => processingBlock.DirectData = directData) },
              id => new DmsXtranShaftRelativeProcessingBlockSecondaryPath(id), DmsXtranShaftRelativeProcessingBlockPath.PersistanceDefinition);

    /// <summary>
    /// Lets the definition above infer TU from the property expression instead of spelling out each
    /// ObjectDefinition type.
    /// </summary>
    private static ObjectDefinition<DmsXtranShaftRelativeProcessingBlockSecondaryPath, TU> CreateProperty<TU>(System.Linq.Expressions.Expression<Func<DmsXtranShaftRelativeProcessingBlockSecondaryPath, TU>> getItem, Action<DmsXtranShaftRelativeProcessingBlockSecondaryPath, TU> setItem) => new(getItem, setItem);

    /// <summary>
    /// FFT line counts that ValidateNode accepts through EnumerationValidator. Entry 0, which is
    /// 100, is the default set by Initialize.
    /// </summary>
    public static readonly int[] PossibleFftLineCount =
    [
      100, 200, 400, 800, 1600, 1000, 2000, 3200, 6400, 50, 80, 160, 320, 100, 160, 320, 640, 200, 320, 500, 640, 800, 1600, 3200, 6400
    ];

    /// <summary>
    /// Allowed cutoffs in ascending order. The order matters to
    /// GetClosestPossibleLowPassFilterFrequency, where a tie between two neighbors resolves to the
    /// earlier, lower entry.
    /// </summary>
    public static readonly PhysicalValue[] PossibleLowPassFilterFrequencies =
    [
      (4000f.Hz()), (5000f.Hz()), (6000f.Hz()), (8000f.Hz()), (10000f.Hz()), (12000f.Hz()), (16000f.Hz()), (20000f.Hz()),
      (24000f.Hz()), (25600f.Hz()), (28000f.Hz())
    ];
    

    #endregion

    #region Constructors

    /// <summary>
    /// Builds a new node: it sets defaults, then creates named waveform and spectrum entities and a
    /// direct-data entity queried by number of samples.
    /// </summary>
    public DmsXtranShaftRelativeProcessingBlockSecondaryPath()
    {
        Initialize();

        Waveform = new DmsXtranWaveformDataEntity
                   {
                       Name = Properties.Resources.WaveformDataEntity_WaveformName
                   };
        Spectrum = new DmsXtranSpectrumDataEntity
                   {
                       Name = Properties.Resources.SpectrumDataEntity_SpectrumName
                   };

        DirectData = new DmsXtranDirectDataEntity(DirectDataQueryMode.NumberOfSamples);
    }

    /// <summary>
    /// Used by PersistanceDefinition's factory. Only defaults are set here; the data entities are
    /// left to the persisted Waveform, Spectrum and DirectData setters.
    /// </summary>
    internal DmsXtranShaftRelativeProcessingBlockSecondaryPath(Guid id) : base(id)
    {
        Initialize();
    }

    #endregion

    #region Public Properties

    protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranShaftRelativeProcessingBlockSecondaryPath;

    /// <summary>
    /// Low-pass sampling with the cutoff in the reference unit. A null field yields 0 rather than
    /// the default that the property getter would substitute.
    /// </summary>
    public DmsSamplingSettings Sampling => new(SamplingMode.LowPass, _lowPassFilterFrequency != null ? _lowPassFilterFrequency.ConvertToReference().Value : 0);

    public DmsXtranExtractionParentType ParentType => DmsXtranExtractionParentType.SecondaryPath;

    public override string Name
    {
        get => Properties.Resources.ProcessingBlockSecondaryPath_Name;
        // Assignments are ignored, so the name always comes from the resource string.
        set { }
    }

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public PhysicalValue LowPassFilterFrequency
    {
        get
        {
            // Falls back to the default when nothing is stored, or when the stored value's unit
            // belongs to a different units group than the default's.
            if (_lowPassFilterFrequency == null || !_lowPassFilterFrequency.Unit.UnitsGroup.Equals(_defaultLowPassFilterFrequency.Unit.UnitsGroup))
            {
                _lowPassFilterFrequency = _defaultLowPassFilterFrequency;
            }

            // Snaps any value not found in the allowed list to its nearest entry. The getter
            // writes the result back into the field, so reading the property can change the stored
            // state.
            if (!PossibleLowPassFilterFrequencies.Contains(_lowPassFilterFrequency))
            {
                _lowPassFilterFrequency = GetClosestPossibleLowPassFilterFrequency(_lowPassFilterFrequency);
            }

            return _lowPassFilterFrequency;
        }
        // Stores the value unchanged. Normalization happens only on the next read through the
        // getter.
        set { _lowPassFilterFrequency = value; }
    }

    public ItemCollection<DmsXtranFrequencyDomainExtraction> Extractions
    {
        get => GetValue<ItemCollection<DmsXtranFrequencyDomainExtraction>>();
        set => SetValue(value);
    }

    public bool IsFrequencyDomainProcessingDisabled
    {
        get
        {
            // Returns false for an inactive path. On an active path it is true when the waveform
            // exists and is active; otherwise it is true only if at least one extraction is
            // active. For example, an active path with a null waveform and no active extraction
            // gives false.
            if (IsActive)
            {
                if (Waveform == null || !Waveform.IsActive)
                {
                    return Extractions.Count(e => e.IsActive) > 0;
                }

                return true;
            }

            return false;
        }
    }

    DmsXtranProcessingBlock IDmsXtranExtractionParent.ProcessingBlock => ProcessingBlock;

    PhysicalQuantity IDmsXtranFrequencyDomainExtractionParent.PhysicalQuantity => PhysicalQuantity;

    PhysicalValue IDmsXtranFrequencyDomainExtractionParent.DefaultMaxFullDisplayValue => DefaultMaxFullDisplayValue;

    PhysicalValue IDmsXtranFrequencyDomainExtractionParent.DefaultMinFullDisplayValue => DefaultMinFullDisplayValue;

    PhysicalValue IDmsXtranFrequencyDomainExtractionParent.MinInclusiveBandLimit => _minimumInclusiveValue;

    /// <summary>
    /// Extractions are bounded above by the normalized cutoff, so their upper band limit follows
    /// any snapping the getter does.
    /// </summary>
    PhysicalValue IDmsXtranFrequencyDomainExtractionParent.MaxInclusiveBandLimit => LowPassFilterFrequency;

    /// <summary>
    /// Returns null when no processing block is attached.
    /// </summary>
    IDmsRealTimeNetworkTachoChannel IDmsXtranFrequencyDomainExtractionParent.TachoInputChannel => ProcessingBlock?.TachoInputChannel;

    SamplingMode IDmsXtranFrequencyDomainExtractionParent.SamplingMode => SamplingMode.LowPass;

    public int FftLineCount { get; set; }

    public DmsXtranWindowType FftWindowFunction { get; set; }

    public int FftSpectrumExponentialAverageNumber { get; set; }

    public DmsXtranWaveformDataEntity Waveform
    {
        get => GetValue<DmsXtranWaveformDataEntity>();
        set => SetValue(value);
    }

    public DmsXtranSpectrumDataEntity Spectrum
    {
        get => GetValue<DmsXtranSpectrumDataEntity>();
        set => SetValue(value);
    }

    public DmsXtranDirectDataEntity DirectData
    {
        get => GetValue<DmsXtranDirectDataEntity>();
        set => SetValue(value);
    }

    IPoint IDmsXtranWaveformDataEntityParent.Point => Point;

    PhysicalQuantity IDmsXtranWaveformDataEntityParent.PhysicalQuantity => PhysicalQuantity;

    DmsSamplingSettings IDmsXtranWaveformDataEntityParent.Sampling => Sampling;

    /// <summary>
    /// Time-domain length derived from the line count: 400 lines give round(1024.0) = 1024 points.
    /// </summary>
    int IDmsXtranWaveformDataEntityParent.PointCount => (int)Math.Round(FftLineCount * LINES_POINTS_RATIO);
    
    PhysicalValue IDmsXtranWaveformDataEntityParent.DefaultMaxFullDisplayValue => DefaultMaxFullDisplayValue;

    PhysicalValue IDmsXtranWaveformDataEntityParent.DefaultMinFullDisplayValue => DefaultMinFullDisplayValue;

    IPoint IDmsXtranSpectrumDataEntityParent.Point => Point;

    PhysicalQuantity IDmsXtranSpectrumDataEntityParent.PhysicalQuantity => PhysicalQuantity;

    DmsSamplingSettings IDmsXtranSpectrumDataEntityParent.Sampling => Sampling;

    /// <summary>
    /// Spectrum resolution equals the FFT line count directly, without the 2.56 ratio.
    /// </summary>
    int IDmsXtranSpectrumDataEntityParent.LineCount => FftLineCount;

    PhysicalValue IDmsXtranSpectrumDataEntityParent.DefaultMaxFullDisplayValue => DefaultMaxFullDisplayValue;

    PhysicalValue IDmsXtranSpectrumDataEntityParent.DefaultMinFullDisplayValue => DefaultMinFullDisplayValue;

    IPoint IDmsXtranDirectDataEntityParent.Point => Point;

    PhysicalQuantity IDmsXtranDirectDataEntityParent.PhysicalQuantity => PhysicalQuantity;

    DmsSamplingSettings IDmsXtranDirectDataEntityParent.Sampling => Sampling;

    /// <summary>
    /// Same derivation as the waveform point count, so waveform and direct data ask for equal
    /// lengths.
    /// </summary>
    int IDmsXtranDirectDataEntityParent.PointCount => (int)Math.Round(FftLineCount * LINES_POINTS_RATIO);
    
    PhysicalValue IDmsXtranDirectDataEntityParent.DefaultMaxFullDisplayValue => DefaultMaxFullDisplayValue;

    PhysicalValue IDmsXtranDirectDataEntityParent.DefaultMinFullDisplayValue => DefaultMinFullDisplayValue;

    /// <summary>
    /// Gives direct data access to this path's sibling waveform entity.
    /// </summary>
    IWaveformDataEntity IDmsXtranDirectDataEntityParent.SecondaryPathWaveform => Waveform;

    DmsXtranWindowType IDmsXtranSpectrumDataEntityParent.WindowType => FftWindowFunction;

    #endregion
    
    #region Public Methods
    
    /// <summary>
    /// Collects data entities of type TEntity keyed by Id: extractions add theirs first, then the
    /// waveform, spectrum and direct data are added if they match TEntity. Null entities fail the
    /// type test and are skipped. Dictionary.Add throws ArgumentException on a key already present,
    /// so an Id that is already in the caller's dictionary or reached twice aborts the collection.
    /// </summary>
    public void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity
    {
        Extractions?.ForEach(e => e.GetEntities(entities));

        if (Waveform is TEntity)
        {
            entities.Add(Waveform.Id, Waveform as TEntity);
        }

        if (Spectrum is TEntity)
        {
            entities.Add(Spectrum.Id, Spectrum as TEntity);
        }

        if (DirectData is TEntity)
        {
            entities.Add(DirectData.Id, DirectData as TEntity);
        }
    }
    
    public override bool AddChild(ConfigurationNode childObj)
    {
        // Extractions are taken into the collection and reported as handled; any other child type
        // goes to the base path.
        if (childObj is DmsXtranFrequencyDomainExtraction extraction)
        {
            Extractions.Add(extraction);

            return true;
        }

        return base.AddChild(childObj);
    }

    public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
    {
        // Removes the node from Extractions first, passing modifiedObjects along, then lets the
        // base clear its own references.
        RemoveReference(Extractions, objToRemove, modifiedObjects);
        
        base.RemoveReference(objToRemove, modifiedObjects);
    }

    T IDmsXtranWaveformDataEntityParent.GetProcessingBlock<T>()
    {
        // Cast with as, so a block of another type yields null instead of an exception.
        return ProcessingBlock as T;
    }

    IDmsScalarDataEntity IDmsXtranWaveformDataEntityParent.GetSpeedReference()
    {
        // Reads ProcessingBlock without a null check, so the block must be attached before this is
        // called.
        return ProcessingBlock.SpeedReference;
    }

    T IDmsXtranSpectrumDataEntityParent.GetProcessingBlock<T>()
    {
        return ProcessingBlock as T;
    }

    IDmsScalarDataEntity IDmsXtranSpectrumDataEntityParent.GetSpeedReference()
    {
        return ProcessingBlock.SpeedReference;
    }

    T IDmsXtranDirectDataEntityParent.GetProcessingBlock<T>()
    {
        return ProcessingBlock as T;
    }

    IDmsScalarDataEntity IDmsXtranDirectDataEntityParent.GetSpeedReference()
    {
        return ProcessingBlock.SpeedReference;
    }

    #endregion

    #region Protected Methods

    protected override void CopyFrom(ConfigurationNode sourceNode,
                                     ConfigCloneManager cloneManager)
    {
        // Base state is copied before the fields below.
        base.CopyFrom(sourceNode, cloneManager);

        if (sourceNode is DmsXtranShaftRelativeProcessingBlockSecondaryPath source)
        {
            // The cutoff goes through Clone() rather than being assigned by reference; a null
            // stays null.
            _lowPassFilterFrequency    = source._lowPassFilterFrequency != null ? source._lowPassFilterFrequency.Clone() : null;
            IsDisabled                 = source.IsDisabled;
            FftLineCount               = source.FftLineCount;
            FftWindowFunction          = source.FftWindowFunction;
            FftSpectrumExponentialAverageNumber = source.FftSpectrumExponentialAverageNumber;

            // Clones are appended to the collection this node already holds, which is not cleared
            // first.
            foreach (var extraction in source.Extractions)
            {
                Extractions.Add(cloneManager.GetClone(extraction));
            }

            // Data entities come from the clone manager; a missing source entity leaves this one
            // null.
            Waveform   = source.Waveform != null ? cloneManager.GetClone(source.Waveform) : null;
            Spectrum   = source.Spectrum != null ? cloneManager.GetClone(source.Spectrum) : null;
            DirectData = source.DirectData != null ? cloneManager.GetClone(source.DirectData) : null;
        }
    }

    /// <summary>
    /// Full child list: extractions, then waveform, spectrum and direct data, with nulls skipped.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        Extractions?.ForEach(children.Add);
        Waveform.DoIfNotNull(children.Add);
        Spectrum.DoIfNotNull(children.Add);
        DirectData.DoIfNotNull(children.Add);
    }

    protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
    {
        // View-filtered list that never includes direct data. Waveform and spectrum are also
        // hidden when the block's module is a DmsXstatModule, so ProcessingBlock must be set here.
        Extractions.DoIfNotNull(children.AddRange);

        if (ProcessingBlock.Module is not DmsXstatModule)
        {
            Waveform.DoIfNotNull(children.Add);
            Spectrum.DoIfNotNull(children.Add);
        }
    }

    protected override void ValidateNode(ValidationResultCollection results)
    {
        base.ValidateNode(results);

        // Checks that the cutoff is present and lies within the secondary low-pass bounds from
        // DmsXtranBandFiltering, all as warnings under Ordinal.Zero. The value is read through the
        // getter, which snaps it first.
        this.ValidateProperty(p => p.LowPassFilterFrequency, ValidationResultLevel.Warning, Ordinal.Zero, Singleton<NotNullValidator<DmsXtranShaftRelativeProcessingBlockSecondaryPath, PhysicalValue>>.Instance, results);
        this.ValidateProperty(p => p.LowPassFilterFrequency, ValidationResultLevel.Warning, Ordinal.Zero, new ComparisonValidator<DmsXtranShaftRelativeProcessingBlockSecondaryPath, PhysicalValue>(ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveSecondaryLowPassCutOffFrequency),
                                                     results);
        this.ValidateProperty(p => p.LowPassFilterFrequency, ValidationResultLevel.Warning, Ordinal.Zero, new ComparisonValidator<DmsXtranShaftRelativeProcessingBlockSecondaryPath, PhysicalValue>(ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveLowPassCutOffFrequency),
                                                     results);
        // Allows at most 8 active extractions and ignores inactive ones, so 10 extractions with 8
        // active still pass.
        this.ValidateProperty(p => p.Extractions, ValidationResultLevel.Warning, Ordinal.One, new CountValidator<DmsXtranShaftRelativeProcessingBlockSecondaryPath, DmsXtranFrequencyDomainExtraction>(ComparisonOperator.LessOrEqual, 8, e => e.IsActive), results);
        this.ValidateProperty(p => p.FftLineCount, ValidationResultLevel.Warning, Ordinal.Two, new EnumerationValidator<DmsXtranShaftRelativeProcessingBlockSecondaryPath, int>(PossibleFftLineCount), results);
        // The average number must lie in 1..100, with both ends included.
        this.ValidateProperty(p => p.FftSpectrumExponentialAverageNumber, ValidationResultLevel.Warning, Ordinal.Three, new RangeValidator<DmsXtranShaftRelativeProcessingBlockSecondaryPath, int>(1, true, 100, true),
                                                     results);
        // A missing waveform or spectrum is an activation error rather than a warning. DirectData
        // is not checked here.
        this.ValidateProperty(p => p.Waveform, ValidationResultLevel.ActivationError, Ordinal.Four, Singleton<NotNullValidator<DmsXtranShaftRelativeProcessingBlockSecondaryPath, DmsXtranWaveformDataEntity>>.Instance, results);
        this.ValidateProperty(p => p.Spectrum, ValidationResultLevel.ActivationError, Ordinal.Four, Singleton<NotNullValidator<DmsXtranShaftRelativeProcessingBlockSecondaryPath, DmsXtranSpectrumDataEntity>>.Instance, results);
    }

    #endregion

    #region Private Methods

    private void Initialize()
    {
        // Shared by both constructors: a fresh extraction collection, 100 FFT lines, averaging of
        // 1 and the default cutoff.
        Extractions              = new ();
        FftLineCount             = PossibleFftLineCount[0];
        FftSpectrumExponentialAverageNumber = 1;
        
        _lowPassFilterFrequency  = _defaultLowPassFilterFrequency;
    }

    public PhysicalValue GetClosestPossibleLowPassFilterFrequency(PhysicalValue value)
    {
        // Picks the allowed cutoff with the smallest absolute difference, comparing both values in
        // the reference unit. OrderBy is stable, so a tie goes to the earlier array entry: 7000 Hz
        // is 1000 Hz from both 6000 and 8000 and returns 6000 Hz, while 30000 Hz returns 28000 Hz.
        // The list is never empty, so First always finds an element.
        return PossibleLowPassFilterFrequencies.OrderBy(possibleLowPassFilterFrequency => Math.Abs(possibleLowPassFilterFrequency.ConvertToReference().Value - value.ConvertToReference().Value)).First();
    }

    #endregion
}
