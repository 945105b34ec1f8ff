/*
 * Derives the timing figures of a dynamic measurement from its processing settings. The processing
 * object is read through GetValue, and its processing block supplies the sampling settings. From
 * the waveform size and the sampling rate the class computes the sampling duration and the
 * spectral line count. It also looks up an update period by size in a static table, and gives the
 * overlap between duration and update period. Overlap reads SamplingDuration and UpdateRate, so
 * all three depend on the same processing state.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc;

public abstract class XmcDynamicDataEntity : XmcDataEntity, IDynamicDataEntity
{
    /// <summary>
    /// Pairs of maximum waveform size and update period in milliseconds, searched in order by
    /// UpdateRate; because the sizes ascend, the first match is the smallest bracket that fits.
    /// </summary>
    public static readonly Tuple<Int32, Int32>[]
        UpdateRateAccordingToSize = new Tuple<Int32, Int32>[]
        {
            new Tuple<Int32, Int32>(4096, 100),
            new Tuple<Int32, Int32>(8192, 200),
            new Tuple<Int32, Int32>(16384, 500),
            new Tuple<Int32, Int32>(32768, 5000)
        };

    #region Fields

    public static readonly PersistedElementDefinition<XmcDynamicDataEntity>
        PersistanceDefinition = new PersistedElementDefinition<XmcDynamicDataEntity>(Names.XmcDynamicDataEntity,
                                                                                     new IPropertyDefinition<
                                                                                         XmcDynamicDataEntity>[0],
                                                                                     XmcDataEntity.PersistanceDefinition);

    #endregion

    public override IElementDefinition
        ElementDefinition => PersistanceDefinition;

    [DependsOnProperty("Parent")]
    public XmcDynamicProcessing
        Processing => GetValue<XmcDynamicProcessing>("Processing");

    /// <summary>
    /// Unlike SamplingDuration, this dereferences Processing and its ProcessingBlock without
    /// checks, so both must be set before it is read.
    /// </summary>
    public XmcSamplingSettings Sampling => Processing.ProcessingBlock.SamplingSettings;

    ISamplingSettings IDynamicDataEntity.Sampling => Sampling;

    public override XmcMeasurementMode
        MeasurementMode => Processing.MeasurementMode;

    /// <summary>
    /// Auxiliary processing supplies its own update period; any other processing falls back to the
    /// base value.
    /// </summary>
    public override TimeSpan
        QuickestUpdateRate =>
        Processing is XmcAuxiliaryDynamicProcessing processing ? processing.UpdateRate : base.QuickestUpdateRate;

    public PhysicalValue SamplingDuration
    {
        get
        {
            // A missing processing block, or a rate within 1e-11 of zero, yields null instead of
            // dividing by a near-zero rate.
            if (Processing?.ProcessingBlock == null ||
                Math.Abs(Processing.ProcessingBlock.SamplingSettings.Rate) < 1e-11f)
            {
                return null;
            }

            Unit rateUnit;
            switch (Processing.ProcessingBlock.SamplingSettings.Mode)
            {
                case SamplingMode.FixedFrequency:
                    rateUnit = SystemUnitsProvider.Units.Second;
                    break;

                case SamplingMode.OrderTracked:
                    rateUnit = SystemUnitsProvider.Units.TrackedTimeRevolution;
                    break;

                default:
                    throw new NotSupportedException();
            }

            // Duration is waveform size divided by rate, in seconds or tracked revolutions
            // depending on the mode: 4096 samples at 2560 give 1.6.
            return new PhysicalValue(Processing.WaveformSize * 1.0f / Processing.ProcessingBlock.SamplingSettings.Rate,
                                     rateUnit,
                                     true);
        }
    }

    /// <summary>
    /// Line count is waveform size over 2.56, truncated toward zero: 4096 gives 1600 and 1000 gives
    /// 390.
    /// </summary>
    public Int32 LineCount => (Int32)(Processing.WaveformSize / 2.56f);

    public PhysicalValue UpdateRate
    {
        get
        {
            if (Processing?.ProcessingBlock == null)
            {
                return null;
            }

            // Takes the first entry whose size is not below the waveform size: 5000 matches 8192
            // and yields 200 ms, while anything above 32768 matches nothing and the property
            // returns null.
            Tuple<Int32, Int32> updateRateAccordingToSize =
                UpdateRateAccordingToSize.FirstOrDefault(e => Processing.WaveformSize <= e.Item1);
            if (updateRateAccordingToSize != null)
            {
                return new PhysicalValue(updateRateAccordingToSize.Item2, SystemUnitsProvider.Units.Millisecond, true);
            }

            return null;
        }
    }

    public Single Overlap
    {
        get
        {
            // Overlap is defined only for fixed-frequency sampling; order-tracked or unprocessed
            // entities report NaN.
            if (Processing?.ProcessingBlock == null ||
                Processing.ProcessingBlock.SamplingSettings.Mode != SamplingMode.FixedFrequency)
            {
                return Single.NaN;
            }

            // SamplingDuration and UpdateRate can be null here (zero rate, or a size above the
            // table), in which case there is no overlap to report.
            if (SamplingDuration == null || UpdateRate == null)
            {
                return Single.NaN;
            }

            Single sampleDurationMs = SamplingDuration.ConvertTo(SystemUnitsProvider.Units.Millisecond)
                                                      .Value;
            Single updateRateMs =
                UpdateRate.ConvertTo(SystemUnitsProvider.Units.Millisecond).Value;
            try
            {
                // Fraction of each sample window that the next update repeats: a 1600 ms window
                // with a 100 ms update gives (1600 - 100) / 1600 = 0.9375.
                return (sampleDurationMs - updateRateMs) / sampleDurationMs;
            }
            catch (DivideByZeroException)
            {
                return Single.NaN;
            }
        }
    }

    #region .ctor

    protected XmcDynamicDataEntity() {}

    protected XmcDynamicDataEntity(Guid
                                       id)
      : base(id) {}

    #endregion

    #region Methods

    /// <summary>
    /// Yields null when there is no processing or when its block is not of type T.
    /// </summary>
    protected override T
        GetProcessingBlock<T>() =>
        Processing?.ProcessingBlock as T;

    protected override void
        FillMetaData(MetaDataCollection
                         collection)
    {
        base.FillMetaData(collection);
        // Sampling mode and bandwidth entries are added after those the base filled in.
        collection.Add(XmcMetaData.SamplingMode);
        collection.Add(XmcMetaData.Bandwidth);
    }

    #endregion
}
