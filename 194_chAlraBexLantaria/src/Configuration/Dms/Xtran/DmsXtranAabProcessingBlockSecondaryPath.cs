/*
 * Configures the secondary path of an AAB processing block: a low-pass sampled branch that holds
 * waveform, spectrum and direct-data entities, time- and frequency-domain extractions, and a
 * Hilbert-transform demodulation spectrum with its extracted values and condition indicators. The
 * class acts as the parent that those child entities and extractions query for sampling, point
 * counts, physical quantities and display limits, and it also feeds the demodulation engine
 * through IDemodulationProvider. Child nodes live in four item collections created by Initialize
 * and in single-entity slots set in the public constructor. Those nodes are gathered by
 * GetChildren and GetEntities, copied by CopyFrom and checked by ValidateNode. The low-pass cutoff
 * is snapped to a short list of allowed frequencies whenever it is read.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

/// <summary>
/// Each parent interface is implemented explicitly and mostly forwards to a shared member, so one
/// setting reaches every child that reads it. Examples are Sampling, LowPassFilterFrequency and
/// FftLineCount.
/// </summary>
public class DmsXtranAabProcessingBlockSecondaryPath : DmsXtranAabProcessingBlockPath,
    IDmsXtranTimeDomainExtractionParent,
    IDmsXtranFrequencyDomainExtractionParent,
    IDmsXtranWaveformDataEntityParent,
    IDmsXtranSpectrumDataEntityParent,
    IDmsXtranDirectDataEntityParent,
    IDemodulationProvider
{
    /// <summary>
    /// One of the values in PossibleDemodulationSpectrumSizes. The public constructor assigns it,
    /// and it also drives the direct-data point count.
    /// </summary>
    private const int DEFAULT_DEMODULATION_SPECTRUM_SIZE = 1600;

    /// <summary>
    /// Raw backing value for LowPassFilterFrequency. The Sampling property reads it directly, so
    /// the snapping done by the property getter does not apply there.
    /// </summary>
    private PhysicalValue _lowPassFilterFrequency;
    /// <summary>
    /// Stored integrated quantity. SpectrumIntegratedPhysicalQuantity returns it only while its
    /// units group still matches the input channel's integrated group.
    /// </summary>
    private PhysicalQuantity _integratedPhysicalQuantity;

    #region Fields

    /// <summary>
    /// Lower band limit that frequency-domain extractions receive through MinInclusiveBandLimit.
    /// </summary>
    private static readonly PhysicalValue _minimumInclusiveValue = new(1.0f, SystemUnitsProvider.Units.Hertz, true);
    /// <summary>
    /// Fallback cutoff used when none is set or the stored one has a different units group. It is
    /// not in PossibleLowPassFilterFrequencies, so the getter snaps it further. The differences are
    /// 994.6 kHz, 990 kHz and 998 kHz, so it becomes 10 kHz.
    /// </summary>
    private static readonly PhysicalValue _defaultLowPassFilterFrequency =
        new(1000f, SystemUnitsProvider.Units.Kilohertz, false);

    /// <summary>
    /// A single shared parameters instance for every path. The DemodulationMethodParameters setter
    /// rejects replacement.
    /// </summary>
    private static readonly IDemodulationMethodParameters _demodulationMethodParameters =
        new DemodulationAabMethodParameters();

    /// <summary>
    /// Only these values pass the FftLineCount enumeration check in ValidateNode.
    /// </summary>
    public static readonly int[] PossibleFftLineCount =
    {
        10, 20, 25, 50, 63, 80, 100, 125, 160, 200, 250, 400, 500, 800, 1000, 1600, 2000, 2500,
        3200, 4000, 8000
    };

    public static readonly int[] PossibleDemodulationSpectrumSizes = { 1000, 1600, 2000, 3200, 4000 };

    /// <summary>
    /// GetClosestPossibleLowPassFilterFrequency searches this list in this order. When two entries
    /// are equally close, the earlier one wins.
    /// </summary>
    public static readonly PhysicalValue[] PossibleLowPassFilterFrequencies =
    {
        new(5.4f, SystemUnitsProvider.Units.Kilohertz),
        new(10f, SystemUnitsProvider.Units.Kilohertz),
        new(2f, SystemUnitsProvider.Units.Kilohertz)
    };

    public static readonly PersistedElementDefinition<DmsXtranAabProcessingBlockSecondaryPath> PersistanceDefinition;

    #endregion

    protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranAabProcessingBlockSecondaryPath;

    /// <summary>
    /// A null cutoff gives a frequency of 0 instead of failing. Because a new settings object is
    /// built on every read, callers never share an instance.
    /// </summary>
    public DmsSamplingSettings Sampling => new(
        SamplingMode.LowPass, _lowPassFilterFrequency?.ConvertToReference().Value ?? 0);

    public override string Name
    {
        // The name is always the fixed resource text, and the setter ignores assignments, so a
        // user cannot rename the path.
        get => Properties.Resources.ProcessingBlockSecondaryPath_Name;
        set
        {
            /* Nothing */
        }
    }

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public PhysicalValue LowPassFilterFrequency
    {
        // The getter fixes the stored value as a side effect, so the first read after loading or
        // setting can change the field.
        get
        {
            // A value whose unit belongs to another units group than the default is discarded and
            // replaced by the default. The snapping below then applies to that default.
            if (_lowPassFilterFrequency == null ||
                !_lowPassFilterFrequency.Unit.UnitsGroup.Equals(_defaultLowPassFilterFrequency.Unit.UnitsGroup))
            {
                _lowPassFilterFrequency = _defaultLowPassFilterFrequency;
            }

            // For example, a stored 7 kHz is off by 1.6 kHz, 3 kHz and 5 kHz from the listed
            // values, so it is replaced by 5.4 kHz.
            if (!PossibleLowPassFilterFrequencies.Contains(_lowPassFilterFrequency))
            {
                _lowPassFilterFrequency = GetClosestPossibleLowPassFilterFrequency(_lowPassFilterFrequency);
            }

            // The getter never returns null, because both branches leave a non-null value or a
            // list entry in the field.
            return _lowPassFilterFrequency;
        }
        set => _lowPassFilterFrequency = value;
    }

    [DefaultValue(100)]
    public int FftLineCount { get; set; } = 100;

    [DefaultValue(1)]
    public int FftSpectrumExponentialAverageNumber { get; set; } = 1;
    public ItemCollection<DmsXtranTimeDomainExtraction> TimeDomainExtractions
    {
        get => GetValue<ItemCollection<DmsXtranTimeDomainExtraction>>(nameof(TimeDomainExtractions));
        set => SetValue(value, nameof(TimeDomainExtractions));
    }

    public ItemCollection<DmsXtranFrequencyDomainExtraction> FrequencyDomainExtractions
    {
        get => GetValue<ItemCollection<DmsXtranFrequencyDomainExtraction>>(nameof(FrequencyDomainExtractions));
        set => SetValue(value, nameof(FrequencyDomainExtractions));
    }

    /// <summary>
    /// This is true only while the path is active and either the waveform is active or at least one
    /// frequency-domain extraction is active.
    /// </summary>
    public bool IsFrequencyDomainProcessingDisabled => IsActive &&
        (Waveform?.IsActive == true || FrequencyDomainExtractions.Count(e => e.IsActive) > 0);

    public DmsXtranWindowType FftWindowFunction { get; set; }

    public int SpectrumIntegrationCount { get; set; }

    public PhysicalQuantity SpectrumIntegratedPhysicalQuantity
    {
        get
        {
            // Without an input channel there is no quantity to integrate, so the result is null
            // regardless of the stored value.
            if (ProcessingBlock?.InputChannel == null) return null;

            // A stored quantity whose units group differs from the channel quantity integrated
            // SpectrumIntegrationCount times is treated as stale.
            if (_integratedPhysicalQuantity != null && !_integratedPhysicalQuantity.UnitsGroup.Equals(
                    ProcessingBlock.InputChannel.PhysicalQuantity.
                        GetTimeIntegratedUnitGroup(SpectrumIntegrationCount)))
            {
                // The replacement is the first quantity of the matching group. It is returned but
                // not stored, so this check runs again on every read.
                var integratedUnitsGroup = ProcessingBlock.InputChannel.PhysicalQuantity.
                    GetTimeIntegratedUnitGroup(SpectrumIntegrationCount);
                if (integratedUnitsGroup?.PhysicalQuantities.Count > 0)
                {
                    return integratedUnitsGroup.PhysicalQuantities[0];
                }
                return null;
            }
            // When nothing is stored this returns null even if a matching group exists, and the
            // NotNull check in ValidateNode then reports it.
            return _integratedPhysicalQuantity;
        }
        set => _integratedPhysicalQuantity = value;
    }
    public DmsXtranWaveformDataEntity Waveform
    {
        get => GetValue<DmsXtranWaveformDataEntity>(nameof(Waveform));
        set => SetValue(value, nameof(Waveform));
    }

    public DmsXtranSpectrumDataEntity Spectrum
    {
        get => GetValue<DmsXtranSpectrumDataEntity>(nameof(Spectrum));
        set => SetValue(value, nameof(Spectrum));
    }

    public DmsXtranDirectDataEntity DirectData
    {
        get => GetValue<DmsXtranDirectDataEntity>(nameof(DirectData));
        set => SetValue(value, nameof(DirectData));
    }
    public TimeSpan UpdateRate
    {
        get => GetValue<TimeSpan>(nameof(UpdateRate));
        set => SetValue(value, nameof(UpdateRate));
    }

    public PhysicalValue DemodulationHighPassFilter
    {
        get => GetValue<PhysicalValue>(nameof(DemodulationHighPassFilter));
        set => SetValue(value, nameof(DemodulationHighPassFilter));
    }

    /// <summary>
    /// Demodulation counts as enabled when the demodulation spectrum is active. Setting the flag
    /// toggles that spectrum's IsDisabled, and does nothing if there is no spectrum.
    /// </summary>
    bool IDemodulationProvider.IsEnabled
    {
        get => DemodulationSpectrum?.IsActive == true;
        set
        {
            if (DemodulationSpectrum != null)
            {
                DemodulationSpectrum.IsDisabled = !value;
            }
        }
    }

    /// <summary>
    /// Only the high-pass cutoff is given to the demodulation. The low-pass stage is switched off,
    /// and DemodulationHighPassFilter supplies the frequency, 2 kHz by default.
    /// </summary>
    CutoffFrequenciesParameters IDemodulationProvider.CutoffFrequencies => new(
        true,
        DemodulationHighPassFilter,
        false,
        null);

    /// <summary>
    /// The direct data with which to perform the demodulation on.
    /// </summary>
    public IWaveformDataEntity SourceWaveform => DirectData;

    /// <summary>
    /// This exposes the inherited ProcessingBlock under the provider's return type.
    /// </summary>
    ProcessingBlock IDemodulationProvider.ProcessingBlock => ProcessingBlock;

    /// <summary>
    /// The speed reference with which to perform the demodulation on.
    /// </summary>
    public IScalarDataEntity SpeedReference => ProcessingBlock?.SpeedReference;

    public Unit SensitivityPhysicalUnit => ProcessingBlock?.InputChannel?.SensitivityPhysicalUnit;

    /// <summary>
    /// The input channel's maximum measurement range is converted to a reference value and wrapped
    /// in PhysicalQuantity's reference unit. It is then converted to the default unit and rounded
    /// to significant digits. With no input channel the result is null.
    /// </summary>
    PhysicalValue IDemodulationProvider.MaxFullDisplayValue =>
        ProcessingBlock?.InputChannel is { } processingBlock
            ? new PhysicalValue(
                    processingBlock.MaxMeasurementRangeValue.ConvertToReference().Value,
                    PhysicalQuantity.ReferenceUnit,
                    true)
                .ConvertTo(PhysicalQuantity.DefaultUnit).RoundSignificantDigits()
            : null;

    /// <summary>
    /// The demodulated output is always reported as enveloping acceleration, not as the path's own
    /// quantity.
    /// </summary>
    PhysicalQuantity IDemodulationProvider.PhysicalQuantity =>
        SystemUnitsProvider.PhysicalQuantities.EnvelopingAcceleration;

    public DemodulationMethod DemodulationMethod
    {
        // The method is fixed to the Hilbert transform, and assignments throw
        // NotSupportedException.
        get => DemodulationMethod.HilbertTransform;
        set => throw new NotSupportedException();
    }

    public IDemodulationMethodParameters DemodulationMethodParameters
    {
        get => _demodulationMethodParameters;
        set => throw new NotSupportedException();
    }

    public int DemodulationSpectrumSize
    {
        get => GetValue<int>(nameof(DemodulationSpectrumSize));
        set => SetValue(value, nameof(DemodulationSpectrumSize));
    }

    /// <summary>
    /// The provider exposes no demodulation waveform, because demodulation reads its samples from
    /// SourceWaveform, which is DirectData.
    /// </summary>
    DemodulationWaveformDataEntity IDemodulationProvider.Waveform => null;

    public DemodulationSpectrumDataEntity DemodulationSpectrum
    {
        get => GetValue<DemodulationSpectrumDataEntity>(nameof(DemodulationSpectrum));
        set => SetValue(value, nameof(DemodulationSpectrum));
    }

    DemodulationSpectrumDataEntity IDemodulationProvider.Spectrum => DemodulationSpectrum;

    public ItemCollection<DemodulationExtractionScalarDataEntity> DemodulationExtractedDataEntities
    {
        get => GetValue<ItemCollection<DemodulationExtractionScalarDataEntity>>(nameof(DemodulationExtractedDataEntities));
        set => SetValue(value, nameof(DemodulationExtractedDataEntities));
    }

    IEnumerable<DemodulationExtractionScalarDataEntity> IDemodulationProvider.ExtractedDataEntities =>
        DemodulationExtractedDataEntities;
    public ItemCollection<IDemodulationConditionIndicatorDataEntity> ConditionIndicatorDataEntities
    {
        get => GetValue<ItemCollection<IDemodulationConditionIndicatorDataEntity>>(nameof(ConditionIndicatorDataEntities));
        set => SetValue(value, nameof(ConditionIndicatorDataEntities));
    }



    /// <summary>
    /// Union removes duplicate references that occur in both sequences.
    /// </summary>
    public IEnumerable<IDataEntity> AllDataEntities =>
       DemodulationDataEntities.Union(ConditionIndicatorDataEntities);

    /// <inheritdoc cref="IDemodulationProvider.DemodulationDataEntities" />
    public IEnumerable<IDataEntity> DemodulationDataEntities => DemodulationExtractedDataEntities
        .Cast<IDataEntity>().Union(new[] { DemodulationSpectrum });

    #region IDmsXtranExtractionParent

    /// <summary>
    /// This tells extractions that their parent is the secondary path, not the primary one.
    /// </summary>
    public DmsXtranExtractionParentType ParentType => DmsXtranExtractionParentType.SecondaryPath;

    DmsXtranProcessingBlock IDmsXtranExtractionParent.ProcessingBlock => ProcessingBlock;

    #endregion

    #region IDmsXtranFrequencyDomainExtractionParent

    PhysicalQuantity IDmsXtranFrequencyDomainExtractionParent.PhysicalQuantity => PhysicalQuantity;

    PhysicalValue IDmsXtranFrequencyDomainExtractionParent.DefaultMaxFullDisplayValue => DefaultMaxFullDisplayValue;

    PhysicalValue IDmsXtranFrequencyDomainExtractionParent.DefaultMinFullDisplayValue => DefaultMinFullDisplayValue;

    /// <summary>
    /// Frequency-domain extraction bands must stay between 1 Hz and the snapped low-pass cutoff.
    /// </summary>
    PhysicalValue IDmsXtranFrequencyDomainExtractionParent.MinInclusiveBandLimit => _minimumInclusiveValue;

    PhysicalValue IDmsXtranFrequencyDomainExtractionParent.MaxInclusiveBandLimit => LowPassFilterFrequency;

    IDmsRealTimeNetworkTachoChannel IDmsXtranFrequencyDomainExtractionParent.TachoInputChannel => ProcessingBlock?.TachoInputChannel;

    SamplingMode IDmsXtranFrequencyDomainExtractionParent.SamplingMode => SamplingMode.LowPass;

    #endregion

    #region IDmsXtranTimeDomainExtractionParent

    PhysicalQuantity IDmsXtranTimeDomainExtractionParent.PhysicalQuantity => PhysicalQuantity;

    PhysicalValue IDmsXtranTimeDomainExtractionParent.DefaultMaxFullDisplayValue => DefaultMaxFullDisplayValue;

    PhysicalValue IDmsXtranTimeDomainExtractionParent.DefaultMinFullDisplayValue => DefaultMinFullDisplayValue;

    #endregion

    #region IDmsXtranWaveformDataEntityParent

    IPoint IDmsXtranWaveformDataEntityParent.Point => Point;

    PhysicalQuantity IDmsXtranWaveformDataEntityParent.PhysicalQuantity => PhysicalQuantity;

    DmsSamplingSettings IDmsXtranWaveformDataEntityParent.Sampling => Sampling;

    /// <summary>
    /// The waveform length is 2.56 samples per FFT line, rounded. For example, the default 100
    /// lines give 256 points, and 1600 lines give 4096.
    /// </summary>
    int IDmsXtranWaveformDataEntityParent.PointCount => (int)Math.Round(FftLineCount * 2.56f);

    PhysicalValue IDmsXtranWaveformDataEntityParent.DefaultMaxFullDisplayValue => DefaultMaxFullDisplayValue;

    PhysicalValue IDmsXtranWaveformDataEntityParent.DefaultMinFullDisplayValue => DefaultMinFullDisplayValue;

    T IDmsXtranWaveformDataEntityParent.GetProcessingBlock<T>() => ProcessingBlock as T;

    IDmsScalarDataEntity IDmsXtranWaveformDataEntityParent.GetSpeedReference() => ProcessingBlock.SpeedReference;

    #endregion

    #region IDmsXtranSpectrumDataEntityParent

    IPoint IDmsXtranSpectrumDataEntityParent.Point => Point;

    /// <summary>
    /// Spectra use the time-integrated quantity when one is available and fall back to the path's
    /// own quantity otherwise.
    /// </summary>
    PhysicalQuantity IDmsXtranSpectrumDataEntityParent.PhysicalQuantity => SpectrumIntegratedPhysicalQuantity ?? PhysicalQuantity;
    DmsSamplingSettings IDmsXtranSpectrumDataEntityParent.Sampling => Sampling;

    int IDmsXtranSpectrumDataEntityParent.LineCount => FftLineCount;

    PhysicalValue IDmsXtranSpectrumDataEntityParent.DefaultMaxFullDisplayValue => DefaultMaxFullDisplayValue;

    PhysicalValue IDmsXtranSpectrumDataEntityParent.DefaultMinFullDisplayValue => DefaultMinFullDisplayValue;

    DmsXtranWindowType IDmsXtranSpectrumDataEntityParent.WindowType => FftWindowFunction;

    T IDmsXtranSpectrumDataEntityParent.GetProcessingBlock<T>() => ProcessingBlock as T;

    IDmsScalarDataEntity IDmsXtranSpectrumDataEntityParent.GetSpeedReference() => ProcessingBlock.SpeedReference;

    #endregion

    #region IDmsXtranDirectDataEntityParent

    IPoint IDmsXtranDirectDataEntityParent.Point => Point;

    PhysicalQuantity IDmsXtranDirectDataEntityParent.PhysicalQuantity => PhysicalQuantity;

    DmsSamplingSettings IDmsXtranDirectDataEntityParent.Sampling => Sampling;

    /// <summary>
    /// The direct-data length follows the demodulation spectrum size, not the FFT line count. The
    /// default 1600 gives round(4096.0) = 4096 samples.
    /// </summary>
    int IDmsXtranDirectDataEntityParent.PointCount => (int)Math.Round(DemodulationSpectrumSize * 2.56f);

    PhysicalValue IDmsXtranDirectDataEntityParent.DefaultMaxFullDisplayValue => DefaultMaxFullDisplayValue;

    PhysicalValue IDmsXtranDirectDataEntityParent.DefaultMinFullDisplayValue => DefaultMinFullDisplayValue;

    /// <summary>
    /// The direct-data entity can reach the path's waveform through this property.
    /// </summary>
    IWaveformDataEntity IDmsXtranDirectDataEntityParent.SecondaryPathWaveform => Waveform;

    T IDmsXtranDirectDataEntityParent.GetProcessingBlock<T>() => ProcessingBlock as T;

    IDmsScalarDataEntity IDmsXtranDirectDataEntityParent.GetSpeedReference() => ProcessingBlock.SpeedReference;

    #endregion

    /// <summary>
    /// Initialize runs first, because the child collections must exist before anything adds to
    /// them.
    /// </summary>
    public DmsXtranAabProcessingBlockSecondaryPath()
    {
        Initialize();

        // Set defaults
        _lowPassFilterFrequency = _defaultLowPassFilterFrequency;

        // Direct data is queried by number of samples, which matches the PointCount reported for
        // it above.
        DirectData = new DmsXtranDirectDataEntity(DirectDataQueryMode.NumberOfSamples);
        DemodulationHighPassFilter = new PhysicalValue(
            2, SystemUnitsProvider.Units.Kilohertz, true);
        // Demodulation starts disabled. Enabling it later brings in the validation rules that
        // require an active waveform and acceleration units.
        DemodulationSpectrum = new DemodulationSpectrumDataEntity
        {
            IsDisabled = true, Name = Properties.Resources.DemodulationSpectrumDataEntity_Name,
        };
        DemodulationSpectrumSize = DEFAULT_DEMODULATION_SPECTRUM_SIZE;

        Waveform = new DmsXtranWaveformDataEntity { Name = Properties.Resources.WaveformDataEntity_Name };
        Spectrum = new DmsXtranSpectrumDataEntity { Name = Properties.Resources.SpectrumDataEntity_Name };
    }

    /// <summary>
    /// Only the collections and the default cutoff are set here. The data entities and the
    /// high-pass filter are not assigned by this constructor.
    /// </summary>
    internal DmsXtranAabProcessingBlockSecondaryPath(Guid id)
        : base(id)
    {
        Initialize();

        // Set defaults
        _lowPassFilterFrequency = _defaultLowPassFilterFrequency;
    }

    /// <summary>
    /// Results are added to the caller's dictionary. Dictionary.Add throws if an Id is already
    /// present, so the same entity must not be reached twice.
    /// </summary>
    public void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity
    {
        // Extractions collect their own entities, while the other entities are filtered directly
        // by TEntity.
        TimeDomainExtractions?.ForEach(e => e.GetEntities(entities));
        FrequencyDomainExtractions?.ForEach(e => e.GetEntities(entities));
        DemodulationExtractedDataEntities.OfType<TEntity>().ForEach(e => entities.Add(e.Id, e));
        ConditionIndicatorDataEntities.OfType<TEntity>().ForEach(e => entities.Add(e.Id, e));

        // An is-pattern fails for null, so missing single entities are skipped silently.
        if (Waveform is TEntity waveformDataEntity) entities.Add(Waveform.Id, waveformDataEntity);
        if (Spectrum is TEntity spectrumDataEntity) entities.Add(Spectrum.Id, spectrumDataEntity);
        if (DirectData is TEntity directDataEntity) entities.Add(DirectData.Id, directDataEntity);
        if (DemodulationSpectrum is TEntity demodulationSpectrumDataEntity) entities.Add(DemodulationSpectrum.Id, demodulationSpectrumDataEntity);
    }

    /// <summary>
    /// This convenience overload gives every call a fresh dictionary, so no Id clashes with earlier
    /// calls can occur.
    /// </summary>
    public Dictionary<Guid, TEntity> GetEntities<TEntity>() where TEntity : class, IDataEntity
    {
        var entities = new Dictionary<Guid, TEntity>();
        GetEntities(entities);
        return entities;
    }

    /// <summary>
    /// Time-domain and frequency-domain extractions are stored in this path's own collections. Any
    /// other child type is handed to the base class, whose result is returned.
    /// </summary>
    public override bool AddChild(ConfigurationNode childObj)
    {
        switch (childObj)
        {
            case DmsXtranTimeDomainExtraction timeDomainChild:
                TimeDomainExtractions.Add(timeDomainChild);
                return true;
            case DmsXtranFrequencyDomainExtraction frequencyDomainChild:
                FrequencyDomainExtractions.Add(frequencyDomainChild);
                return true;
            default:
                return base.AddChild(childObj);
        }
    }

    /// <summary>
    /// References are removed from all four owned collections before the base class handles its
    /// own.
    /// </summary>
    public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
    {
        RemoveReference(TimeDomainExtractions, objToRemove, modifiedObjects);
        RemoveReference(FrequencyDomainExtractions, objToRemove, modifiedObjects);
        RemoveReference(DemodulationExtractedDataEntities, objToRemove, modifiedObjects);
        RemoveReference(ConditionIndicatorDataEntities, objToRemove, modifiedObjects);
        base.RemoveReference(objToRemove, modifiedObjects);
    }

    #region Private methods

    /// <summary>
    /// Performs a deep copy from the specified declaring instance to the
    /// current one.
    /// </summary>
    /// <param name="sourceNode">
    /// The <see cref="ConfigurationNode"/> from which to perform the deep
    /// copy.
    /// </param>
    /// <param name="cloneManager">
    /// The <see cref="ConfigCloneManager"/> with which to perform the deep
    /// copy.
    /// </param>
    /// <remarks>
    /// If overriding, don't forget calling the base method.
    /// </remarks>
    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
        // The base class copies its state first. Path-specific values follow only when the source
        // has this exact type.
        base.CopyFrom(sourceNode, cloneManager);

        if (sourceNode is DmsXtranAabProcessingBlockSecondaryPath processingBlock)
        {
            // The cutoff is cloned, but _integratedPhysicalQuantity below is assigned directly
            // without a Clone call.
            _lowPassFilterFrequency = processingBlock._lowPassFilterFrequency?.Clone();
            IsDisabled = processingBlock.IsDisabled;
            FftLineCount = processingBlock.FftLineCount;
            FftWindowFunction = processingBlock.FftWindowFunction;
            FftSpectrumExponentialAverageNumber = processingBlock.FftSpectrumExponentialAverageNumber;
            _integratedPhysicalQuantity = processingBlock._integratedPhysicalQuantity;
            SpectrumIntegrationCount = processingBlock.SpectrumIntegrationCount;
            // Cloned children are appended to the existing collections. The target is expected to
            // hold only the empty collections from Initialize.
            foreach (var timeDomainExtraction in processingBlock.TimeDomainExtractions)
            {
                // Clones come from cloneManager.GetClone, not from new copies, so every child is
                // cloned through the same manager.
                TimeDomainExtractions.Add(cloneManager.GetClone(timeDomainExtraction));
            }
            foreach (var frequencyDomainExtraction in processingBlock.FrequencyDomainExtractions)
            {
                FrequencyDomainExtractions.Add(cloneManager.GetClone(frequencyDomainExtraction));
            }
            foreach (var demodulationExtractedDataEntity in processingBlock.DemodulationExtractedDataEntities)
            {
                DemodulationExtractedDataEntities.Add(cloneManager.GetClone(demodulationExtractedDataEntity));
            }
            foreach (var conditionIndicatorDataEntity in processingBlock.ConditionIndicatorDataEntities)
            {
                ConditionIndicatorDataEntities.Add(cloneManager.GetClone(conditionIndicatorDataEntity));
            }
            // A missing source entity stays missing, so null slots are carried over unchanged.
            Waveform = processingBlock.Waveform != null
                ? cloneManager.GetClone(processingBlock.Waveform)
                : null;
            Spectrum = processingBlock.Spectrum != null
                ? cloneManager.GetClone(processingBlock.Spectrum)
                : null;
            DemodulationHighPassFilter = processingBlock.DemodulationHighPassFilter?.Clone();
            DemodulationSpectrum = processingBlock.DemodulationSpectrum != null
                ? cloneManager.GetClone(processingBlock.DemodulationSpectrum)
                : null;
            DirectData = processingBlock.DirectData != null
                ? cloneManager.GetClone(processingBlock.DirectData)
                : null;
        }
    }

    /// <summary>
    /// The children are listed in this order: extractions, the single entities, then demodulation
    /// extractions and condition indicators.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        TimeDomainExtractions?.ForEach(children.Add);
        FrequencyDomainExtractions?.ForEach(children.Add);
        Waveform?.DoIfNotNull(children.Add);
        Spectrum?.DoIfNotNull(children.Add);
        DirectData?.DoIfNotNull(children.Add);
        DemodulationSpectrum?.DoIfNotNull(children.Add);
        children.AddRange(DemodulationExtractedDataEntities);
        children.AddRange(ConditionIndicatorDataEntities);
    }

    /// <summary>
    /// This overload does not read the view argument. It lists the collections before the single
    /// entities and puts DirectData last, so its order differs from the other overload.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children, ConfigurationView view)
    {
        TimeDomainExtractions?.DoIfNotNull(children.AddRange);
        FrequencyDomainExtractions?.DoIfNotNull(children.AddRange);
        children.AddRange(DemodulationExtractedDataEntities);
        children.AddRange(ConditionIndicatorDataEntities);
        Waveform?.DoIfNotNull(children.Add);
        Spectrum?.DoIfNotNull(children.Add);
        DemodulationSpectrum?.DoIfNotNull(children.Add);
        DirectData?.DoIfNotNull(children.Add);
    }

    protected override void ValidateNode(ValidationResultCollection results)
    {
        base.ValidateNode(results);

        // These three checks require a cutoff that is set and lies within the inclusive band
        // limits taken from DmsXtranBandFiltering. The checks read the snapped getter value.
        this.ValidateProperty(p => p.LowPassFilterFrequency, ValidationResultLevel.ActivationError,
            nameof(LowPassFilterFrequency),
            Singleton<NotNullValidator<DmsXtranAabProcessingBlockSecondaryPath, PhysicalValue>>.Instance, results);
        this.ValidateProperty(p => p.LowPassFilterFrequency, ValidationResultLevel.ActivationError,
            nameof(LowPassFilterFrequency),
            new ComparisonValidator<DmsXtranAabProcessingBlockSecondaryPath, PhysicalValue>(
                ComparisonOperator.LessOrEqual, DmsXtranBandFiltering.MaxInclusiveSecondaryLowPassCutOffFrequency), results);
        this.ValidateProperty(p => p.LowPassFilterFrequency, ValidationResultLevel.ActivationError,
            nameof(LowPassFilterFrequency), new ComparisonValidator<DmsXtranAabProcessingBlockSecondaryPath, PhysicalValue>(
                ComparisonOperator.GreaterOrEquals, DmsXtranBandFiltering.MinInclusiveLowPassCutOffFrequency), results);
        // Only active extractions are counted. At most 3 active time-domain extractions and 5
        // active frequency-domain extractions are allowed, and any number of inactive ones may
        // exist.
        this.ValidateProperty(p => p.TimeDomainExtractions, ValidationResultLevel.ActivationError,
            nameof(TimeDomainExtractions), new CountValidator<DmsXtranAabProcessingBlockSecondaryPath, DmsXtranTimeDomainExtraction>(
                ComparisonOperator.LessOrEqual, 3, e => e.IsActive), results);
        this.ValidateProperty(p => p.FrequencyDomainExtractions, ValidationResultLevel.ActivationError,
            nameof(FrequencyDomainExtractions), new CountValidator<DmsXtranAabProcessingBlockSecondaryPath, DmsXtranFrequencyDomainExtraction>(
                ComparisonOperator.LessOrEqual, 5, e => e.IsActive), results);
        // The line count must be one of the listed values, and the averaging number must lie
        // between 1 and 100, both ends inclusive.
        this.ValidateProperty(p => p.FftLineCount, ValidationResultLevel.ActivationError,
            nameof(FftLineCount),
            new EnumerationValidator<DmsXtranAabProcessingBlockSecondaryPath, int>(PossibleFftLineCount), results);
        this.ValidateProperty(p => p.FftSpectrumExponentialAverageNumber, ValidationResultLevel.ActivationError,
            nameof(FftSpectrumExponentialAverageNumber),
            new RangeValidator<DmsXtranAabProcessingBlockSecondaryPath, int>(1, true, 100, true), results);
        // A missing waveform or spectrum is only a warning, while the rules above are activation
        // errors.
        this.ValidateProperty(p => p.Waveform, ValidationResultLevel.Warning,
            nameof(Waveform),
            Singleton<NotNullValidator<DmsXtranAabProcessingBlockSecondaryPath, DmsXtranWaveformDataEntity>>.Instance, results);
        this.ValidateProperty(p => p.Spectrum, ValidationResultLevel.Warning,
            nameof(Spectrum),
            Singleton<NotNullValidator<DmsXtranAabProcessingBlockSecondaryPath, DmsXtranSpectrumDataEntity>>.Instance, results);
        this.ValidateProperty(p => p.SpectrumIntegratedPhysicalQuantity, ValidationResultLevel.ActivationError,
            nameof(SpectrumIntegratedPhysicalQuantity),
            Singleton<NotNullValidator<DmsXtranAabProcessingBlockSecondaryPath, PhysicalQuantity>>.Instance, results);

        // An enabled demodulation spectrum or an enabled condition indicator needs an active
        // waveform. The comparison of a bool with GreaterOrEquals true accepts only true.
        if (DemodulationSpectrum?.IsDisabled == false || ConditionIndicatorDataEntities.Any(e => !e.IsDisabled))
        {
            this.ValidateProperty(c => c.Waveform?.IsActive == true, ValidationResultLevel.ActivationError,
                LantariaValidationResultMessageProvider.TheWaveFormMustBeEnabledWhenThereAreEnabledDemodulationSpectrumOrConditionIndicatorsInAabProcessingBlock,
                Properties.Resources.ProcessingBlockSecondary_Waveform_IsActive,
                new ComparisonValidator<DmsXtranAabProcessingBlockSecondaryPath, bool>(
                    ComparisonOperator.GreaterOrEquals, true), results);
        }

        // Demodulation needs acceleration input. The check is skipped when the sensitivity unit is
        // unknown.
        if (DemodulationSpectrum?.IsDisabled == false && SensitivityPhysicalUnit != null)
        {
            this.ValidateProperty(c => c.SensitivityPhysicalUnit, ValidationResultLevel.ActivationError,
                LantariaValidationResultMessageProvider.TheInputUnitMustBeAccelerationWhenDemodulationSpectrumIsEnabledInAabProcessingBlock,
                Properties.Resources.ProcessingBlockSecondary_SensitivityPhysicalUnit_ErrorMessage,
                new UnitUnitsGroupValidator<DmsXtranAabProcessingBlockSecondaryPath>(SystemUnitsProvider.UnitsGroups.Acceleration), results);
        }
    }

    /// <summary>
    /// This creates the four owned collections. Both constructors call it, since later code uses
    /// these collections without null checks.
    /// </summary>
    private void Initialize()
    {
        TimeDomainExtractions = new ItemCollection<DmsXtranTimeDomainExtraction>();
        FrequencyDomainExtractions = new ItemCollection<DmsXtranFrequencyDomainExtraction>();
        DemodulationExtractedDataEntities = new ItemCollection<DemodulationExtractionScalarDataEntity>();
        ConditionIndicatorDataEntities = new ItemCollection<IDemodulationConditionIndicatorDataEntity>();
    }

    /// <summary>
    /// The candidates are ordered by their absolute distance from the value, both in reference
    /// units, and the nearest one is taken. OrderBy is stable, so ties fall to the earlier array
    /// entry.
    /// </summary>
    public PhysicalValue GetClosestPossibleLowPassFilterFrequency(PhysicalValue value)
    {
        return PossibleLowPassFilterFrequencies
            .OrderBy(possibleLowPassFilterFrequency => Math.Abs(possibleLowPassFilterFrequency.ConvertToReference().Value - value.ConvertToReference().Value))
            .First();
    }

    #endregion
}
