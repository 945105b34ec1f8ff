/*
 * Presents the X and Y spectra of a dual channel as one full spectrum. It follows the owner's
 * processing block to an XmxDualChannel, takes its X and Y single channels, and reads each axis
 * spectrum from that channel's standard dynamic processing. Most spectral settings are read from
 * the X spectrum and fall back to Y when X does not resolve. Only the preferred rectifier is
 * stored on the entity itself, and it is the only property listed in PersistanceDefinition. The
 * phase members throw because the entity reports no phase.
 */
namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;
using System;
using System.Collections.Generic;

/// <summary>
/// Derived display ranges: the amplitude minimum is zero in the unit of the larger axis maximum,
/// and the frequency range runs from minus to plus the selected spectrum's frequency maximum. For
/// example, a 1000 Hz maximum gives -1000 to 1000. MeasurementMode assumes at least one axis
/// spectrum resolves, because it dereferences Y without a null check when X is missing.
/// </summary>
public class XmxFullSpectrumDataEntity : XmxDataEntity, IXmxFullSpectrumDataEntity, IXmxSpectrumDataEntity
{
    #region Instances Members

    /// <summary>
    /// Resolves only when the owner's channel is an XmxDualChannel whose X slot holds an
    /// XmxSingleChannel. Any missing link, or a channel of another type, yields null, and every
    /// X-derived member then falls back or returns null.
    /// </summary>
    private XmxSingleChannel? XSingleChannel => EntityOwner?.ProcessingBlock?.Channel is XmxDualChannel dualChannel ? dualChannel.XSingleChannelSlot?.Object as XmxSingleChannel : default;

    private XmxSingleChannel? YSingleChannel => EntityOwner?.ProcessingBlock?.Channel is XmxDualChannel dualChannel ? dualChannel.YSingleChannelSlot?.Object as XmxSingleChannel : default;

    /// <summary>
    /// The cast assumes the single channel's processing block is an
    /// XmxDynamicWithProcessingsProcessingBlock. A null block yields null, but a block of another
    /// type throws instead.
    /// </summary>
    private XmxStandardDynamicProcessing? XStandardProcessing => ((XmxDynamicWithProcessingsProcessingBlock?)XSingleChannel?.ProcessingBlock)?.Monitoring.StandardProcessing;

    private XmxStandardDynamicProcessing? YStandardProcessing => ((XmxDynamicWithProcessingsProcessingBlock?)YSingleChannel?.ProcessingBlock)?.Monitoring.StandardProcessing;

    /// <inheritdoc />
    protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxFullSpectrumDataEntity;

    #endregion

    #region Constructors

    /// <summary>
    /// The public constructor is for newly created entities and sets a default preferred rectifier.
    /// The Guid constructor, which the persistence factory calls, leaves the value to be restored
    /// from the persisted property.
    /// </summary>
    public XmxFullSpectrumDataEntity()
    {
        // A band RMS scaled-peak rectifier from the frequency-domain set is the default that the
        // user can later change through the sealed PreferredRectifier setter.
        this.PreferredRectifier = SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak;
    }

    /// <inheritdoc />
    private XmxFullSpectrumDataEntity(Guid id)
        : base(id)
    {
    }

    #endregion

    #region Overrides

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc />
    public override DataType DataType => DataType.Spectrum;
    #endregion

    #region Methods

    /// <inheritdoc />
    protected override T GetProcessingBlock<T>()
    {
        // The "as" cast returns null both when there is no owner and when the owner's block is not
        // of type T.
        return this.XmxDataEntityOwner?.ProcessingBlock as T;
    }

    #endregion

    #region IFullSpectrumDataEntity implementation

    /// <inheritdoc />
    public IXmxSpectrumDataEntity? XSpectrum => this.XStandardProcessing?.Spectrum;

    /// <inheritdoc />
    public IXmxSpectrumDataEntity? YSpectrum => this.YStandardProcessing?.Spectrum;

    /// <inheritdoc />
    ISpectrumDataEntity? IFullSpectrumDataEntity.XSpectrum => this.XSpectrum;

    /// <inheritdoc />
    ISpectrumDataEntity? IFullSpectrumDataEntity.YSpectrum => this.YSpectrum;

    #endregion

    #region IXmxSpectrumDataEntity implementation

    /// <inheritdoc />
    int IXmxSpectrumDataEntity.IntegrationCount => 0;

    /// <inheritdoc />
    public IEnumerable<ISpectrumDataEntity> SourceSpectrums
    {
        get
        {
            // The capacity of two matches the most it can hold, X then Y. The sequence is empty
            // when neither spectrum resolves, unlike SourceEntities, which always yields two
            // elements, nulls included.
            var l = new List<ISpectrumDataEntity>(2);
            // Each axis spectrum is looked up again through the owner chain on every read, so the
            // list reflects the current channel wiring.
            if (this.XSpectrum != null)
            {
                l.Add(this.XSpectrum);
            }

            if (this.YSpectrum != null)
            {
                l.Add(this.YSpectrum);
            }

            return l;
        }
    }

    /// <inheritdoc />
    public bool IsDataProducedByCard => false;

    /// <inheritdoc />
    IDataEntity? IDualChannelDataEntity.XDataEntity => this.XSpectrum;

    /// <inheritdoc />
    IDataEntity? IDualChannelDataEntity.YDataEntity => this.YSpectrum;

    #endregion

    #region IXmxFullSpectrumDataEntity implementation

    /// <inheritdoc />
    [DependsOnProperty(nameof(Parent))]
    public IXmxDataEntityOwner? EntityOwner => this.GetValue<IXmxDataEntityOwner>(nameof(EntityOwner));

    /// <inheritdoc />
    public AngleValue? XSensorOrientation => this.XSingleChannel?.InputChannel?.SensorOrientation;

    /// <inheritdoc />
    public AngleValue? YSensorOrientation => this.YSingleChannel?.InputChannel?.SensorOrientation;

    #endregion

    #region IXmxDataEntity implementation

    /// <inheritdoc />
    public override PhysicalQuantity PhysicalQuantity => this.XSpectrum?.PhysicalQuantity ?? this.YSpectrum?.PhysicalQuantity;

    /// <inheritdoc />
    public PhysicalValue? DefaultMaxFullDisplayValue => PhysicalValue.Max(this.XSpectrum?.DefaultMaxFullDisplayValue, this.YSpectrum?.DefaultMaxFullDisplayValue);

    /// <inheritdoc />
    public PhysicalValue? DefaultMinFullDisplayValue => this.DefaultMaxFullDisplayValue != null ? new PhysicalValue(0.0F, DefaultMaxFullDisplayValue.Unit) : null;

    /// <inheritdoc />
    public PhysicalValue? MaxFullDisplayValue => this.DefaultMaxFullDisplayValue;

    /// <inheritdoc />
    public PhysicalValue? MinFullDisplayValue => this.DefaultMinFullDisplayValue;

    /// <inheritdoc />
    public PhysicalValue? FrequencyMaxFullDisplayValue => this.XSpectrum == null ? this.YSpectrum?.FrequencyMaxFullDisplayValue : this.XSpectrum.FrequencyMaxFullDisplayValue;

    /// <inheritdoc />
    public PhysicalValue? FrequencyMinFullDisplayValue => this.XSpectrum == null ? this.YSpectrum == null ? null : this.YSpectrum.FrequencyMaxFullDisplayValue * -1.0F : this.XSpectrum.FrequencyMaxFullDisplayValue * -1.0F;

    /// <inheritdoc />
    public override Rectifier? MeasuredDataRectifier => this.XSpectrum == null ? this.YSpectrum?.MeasuredDataRectifier : this.XSpectrum.MeasuredDataRectifier;

    /// <inheritdoc />
    [LocalizedDisplayName(typeof(Measurements), nameof(Measurements.Qualifier))]
    public sealed override Rectifier PreferredRectifier
    {
        // The value lives in the base property store under the name PreferredRectifier, which is
        // the same name PersistanceDefinition uses to save and restore it.
        get => this.GetValue<Rectifier>(nameof(PreferredRectifier));
        // Assignment goes through SetValue rather than a field, so change handling in the base
        // store applies.
        set => this.SetValue(value, nameof(PreferredRectifier));
    }

    /// <inheritdoc />
    public int LineCount
    {
        get
        {
            // A combined line count is given only when both spectra exist and each has at least
            // one line. A single available axis still produces 0.
            if (this.XSpectrum != null
                && this.YSpectrum != null
                && this.XSpectrum.LineCount > 0
                && this.YSpectrum.LineCount > 0)
            {
                // The axes overlap by one line. For example, 400 X lines and 400 Y lines give 400
                // + 400 - 1 = 799.
                return (this.XSpectrum.LineCount + this.YSpectrum.LineCount) - 1;
            }

            // Zero signals that no combined spectrum can be formed.
            return 0;
        }
    }

    /// <inheritdoc />
    public XmxSamplingSettings? Sampling => this.XSpectrum == null ? this.YSpectrum?.Sampling : this.XSpectrum.Sampling;

    /// <inheritdoc />
    ISamplingSettings? IDynamicDataEntity.Sampling => this.Sampling;

    #endregion

    #region ISpectrumDataEntity implementation

    /// <inheritdoc />
    public string? WindowTypeInfo => this.XSpectrum == null ? this.YSpectrum?.WindowTypeInfo : this.XSpectrum.WindowTypeInfo;

    /// <inheritdoc />
    public bool IsFullSpectrum => true;

    /// <inheritdoc />
    public bool HasPhase => false;

    /// <inheritdoc />
    public Rectifier PhasePreferredRectifier => throw new NotSupportedException();

    /// <inheritdoc />
    public Rectifier PhaseMeasuredDataRectifier => throw new NotSupportedException();

    /// <inheritdoc />
    public PhysicalValue? PhaseMaxFullDisplayValue => throw new NotSupportedException();

    /// <inheritdoc />
    public PhysicalValue? PhaseMinFullDisplayValue => throw new NotSupportedException();

    #endregion

    #region IXmxMultiChannelSpectrumDataEntity implementation

    /// <inheritdoc />
    public PhysicalQuantity? GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
    {
        // Follows the same rule as the other forwarded settings: the X spectrum decides, Y is used
        // only when X is absent, and the result is null when neither resolves.
        return this.XSpectrum == null ? this.YSpectrum?.GetFrequencyPhysicalQuantity(samplingMode) : this.XSpectrum.GetFrequencyPhysicalQuantity(samplingMode);
    }

    #endregion

    /// <inheritdoc />
    public override IEnumerable<ILantariaEntity> SourceEntities => new ILantariaEntity[] { this.XSpectrum, this.YSpectrum };

    /// <inheritdoc />
    public override XmxMeasurementMode MeasurementMode => this.XSpectrum == null ? this.YSpectrum!.MeasurementMode : this.XSpectrum.MeasurementMode;

    /// <inheritdoc />
    public static readonly PersistedElementDefinition<XmxFullSpectrumDataEntity> PersistanceDefinition = new("FullSpectrum",
        new IPropertyDefinition<XmxFullSpectrumDataEntity>[] { new ObjectDefinition<XmxFullSpectrumDataEntity, Rectifier>(nameof(PreferredRectifier), fullSpectrumDataEntity => fullSpectrumDataEntity.PreferredRectifier, (fullSpectrumDataEntity, preferredRectifier) => fullSpectrumDataEntity.PreferredRectifier = preferredRectifier) },
        static id => new XmxFullSpectrumDataEntity(id),
        XmxDataEntity.PersistanceDefinition);

    /// <inheritdoc />
    public override string GetDefaultName()
    {
        // The name comes from the VM600 localization package, so it follows the current UI culture
        // rather than being stored with the entity.
        return Localization.Packages.Vm600.DataEntities.DataEntityDefaultName_FullSpectrum;
    }
}
