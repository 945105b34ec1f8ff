/*
 * Abstract configuration section for a dynamic processing block that persists a speed reference,
 * sampling settings and frequency span parameters, validates them, and keeps the sampling
 * bandwidth in step with the span bandwidth. The parameterless constructor creates default
 * sampling and a default span. Assigning a span goes through HandleAfterNewValueSet, which moves
 * the PropertyChanged subscription from the old span to the new one and resyncs sampling. Later
 * edits inside the span resync it again through OnFrequencySpanParametersChanged. Validation adds
 * speed reference, order-tracked rate and fixed-frequency bandwidth rules on top of the base rule
 * set.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.FrequencySpan;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public abstract class XmxDynamicProcessingBlockMonitoringSection : XmxMonitoringConfigurationSection, ISamplingSettingsOwner, IMonitoringFrequencySpanParametersOwner, IXmxSpeedReferenceOwner
{
    /// <summary>
    /// Serves both as the default span bandwidth and, converted to hertz, as the bandwidth of newly
    /// created sampling settings: 6.25 kHz gives 6250.
    /// </summary>
    private static readonly PhysicalValue _defaultBandwidth = new PhysicalValue(6.25f, SystemUnitsProvider.Units.Kilohertz, true);
    private static readonly PhysicalValue _defaultHighPassFrequency = new PhysicalValue(1f, SystemUnitsProvider.Units.Hertz, true);

    /// <summary>
    /// Lists only this level's three persisted objects and chains to the base section's definition
    /// for the inherited ones.
    /// </summary>
    public static readonly PersistedElementDefinition<XmxDynamicProcessingBlockMonitoringSection> PersistanceDefinition =
        new(nameof(XmxDynamicProcessingBlockMonitoringSection),
            new IPropertyDefinition<XmxDynamicProcessingBlockMonitoringSection>[]
            {
                new ObjectDefinition<XmxDynamicProcessingBlockMonitoringSection, IXmxScalarDataEntity>(nameof(SpeedReference), pb => pb.SpeedReference, (pb, speedReference) => pb.SpeedReference = speedReference, false),
                new ObjectDefinition<XmxDynamicProcessingBlockMonitoringSection, XmxSamplingSettings>(nameof(Sampling), pb => pb.Sampling, (pb, s) => pb.Sampling = s, true),
                new ObjectDefinition<XmxDynamicProcessingBlockMonitoringSection, MonitoringFrequencySpanParameters>(nameof(FrequencySpanParameters), pb => pb.FrequencySpanParameters, (pb, frequencySpanParameters) => pb.FrequencySpanParameters = frequencySpanParameters, true)
            },
            XmxMonitoringConfigurationSection.PersistanceDefinition,
            null
        );

    public override IElementDefinition ElementDefinition => PersistanceDefinition;
    /// <summary>
    /// Yields null when there is no processing block or no input channel.
    /// </summary>
    public PhysicalQuantity PhysicalQuantity => ProcessingBlock?.InputChannel?.PhysicalQuantity;

    [LocalizedDisplayName(typeof(global::ch.AlraBex.Lantaria.Localization.Packages.Common.Base), nameof(global::ch.AlraBex.Lantaria.Localization.Packages.Common.Base.FrequencySpan_Name))]
    public MonitoringFrequencySpanParameters FrequencySpanParameters
    {
        get => GetValue<MonitoringFrequencySpanParameters>(nameof(FrequencySpanParameters));
        set => SetValue(value, nameof(FrequencySpanParameters));
    }

    public XmxSamplingSettings Sampling
    {
        get => GetValue<XmxSamplingSettings>(nameof(Sampling));
        set => SetValue(value, nameof(Sampling));
    }

    /// <summary>
    /// Hands out the same Sampling object through the interface.
    /// </summary>
    ISamplingSettings ISamplingSettingsOwner.Sampling => Sampling;

    [LocalizedDisplayName(typeof(ProcessingBlocks),
        nameof(ProcessingBlocks.ReferenceSpeed))]
    public virtual IXmxScalarDataEntity SpeedReference
    {
        get => GetValue<IXmxScalarDataEntity>(nameof(SpeedReference));
        set => SetValue<IXmxScalarDataEntity>(value, nameof(SpeedReference));
    }

    public IMonitoringFrequencySpanParametersValidationValues FrequencySpanParametersValidationValues { get; } = new XmxMonitoringFrequencySpanParametersValidationValues();

    /// <summary>
    /// Order matters here. Sampling is still null, so UpdateSamplingSettings creates
    /// fixed-frequency sampling at 6250 Hz. Assigning the span afterwards lets
    /// HandleAfterNewValueSet subscribe to it and copy its bandwidth into sampling.
    /// </summary>
    internal XmxDynamicProcessingBlockMonitoringSection()
    {
        UpdateSamplingSettings();
        FrequencySpanParameters = new XmxMonitoringFrequencySpanParameters(_defaultHighPassFrequency, _defaultBandwidth);
    }

    /// <summary>
    /// Sets no defaults: sampling and span stay as assigned later. No span subscription exists
    /// until FrequencySpanParameters is set.
    /// </summary>
    internal XmxDynamicProcessingBlockMonitoringSection(Guid id) : base(id)
    {
    }

    public override ValidationRuleSet GetValidationRules()
    {
        var baseRules = base.GetValidationRules();
        // The speed reference rule applies only when a reference is set and fails if it is
        // inactive. The order-tracked rate must be one of the allowed points-per-rotation values.
        // In fixed-frequency mode the bandwidth, in its reference unit, must lie between 6.25 and
        // 38146.97 inclusive. A value of 5 fails the first comparison and 40000 fails the second,
        // and both report the same message with both bounds.
        List<IValidationRule> rules = [
            new PredicateValidationRule<XmxDynamicProcessingBlockMonitoringSection, IXmxScalarDataEntity>
            (
                ValidationResultLevel.ActivationError,
                pb => pb.SpeedReference,
                (pb, speedReference) => speedReference.IsActive,
                _ => ProcessingBlocks.SpeedReferenceMustBeEnableIfItIsReferenced,
                pb => pb.SpeedReference != null,
                pb => pb.SpeedReference
            ),
            new AllowedValuesValidationRule<XmxDynamicProcessingBlockMonitoringSection, float>(
                ValidationResultLevel.ActivationError,
                s => s.Sampling.Rate,
                _ => XmxSamplingSettings.ORDER_TRACKED_AVAILABLE_POINTS_PER_ROTATION_VALUES,
                isApplicable: s => s.Sampling.Mode == SamplingMode.OrderTracked),
            new ValueComparisonValidationRule<XmxDynamicProcessingBlockMonitoringSection>
            (
                ValidationResultLevel.ActivationError,
                x => x.FrequencySpanParameters.Bandwidth.ConvertToReference().Value,
                _ => 6.25f,
                ValueComparisonType.GreaterOrEquals,
                _ => string.Format(ProcessingBlocks.FixedFrequencyMinMaxHighPassFrequencyNotRespected, 6.25f, 38146.97f),
                isApplicable: monitoringSection => monitoringSection.Sampling.Mode == SamplingMode.FixedFrequency
            ),
            new ValueComparisonValidationRule<XmxDynamicProcessingBlockMonitoringSection>
            (
                ValidationResultLevel.ActivationError,
                x => x.FrequencySpanParameters.Bandwidth.ConvertToReference().Value,
                _ => 38146.97f,
                ValueComparisonType.LessOrEquals,
                _ => string.Format(ProcessingBlocks.FixedFrequencyMinMaxHighPassFrequencyNotRespected, 6.25f, 38146.97f),
                isApplicable: monitoringSection => monitoringSection.Sampling.Mode == SamplingMode.FixedFrequency
            )
        ];
        // Appends the span's own generic rules, evaluated against this section.
        rules.AddRange(XmxMonitoringFrequencySpanParameters.GetValidationRules<XmxDynamicProcessingBlockMonitoringSection>());
        // Base rules are passed separately rather than merged into the list.
        return new ValidationRuleSet(GetType(), rules, baseRules);
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        // Runs the base handling before the span-specific resync.
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        if (propertyName == nameof(FrequencySpanParameters))
        {
            // Detaching from the old span stops its edits from driving this section. Reassigning
            // the same object detaches and then reattaches it, so it keeps a single subscription.
            if (previousValue is MonitoringFrequencySpanParameters m1)
            {
                m1.PropertyChanged -= OnFrequencySpanParametersChanged;
            }

            if (newValue is MonitoringFrequencySpanParameters m2)
            {
                m2.PropertyChanged += OnFrequencySpanParametersChanged;
            }

            // A newly assigned span immediately pushes its bandwidth into sampling.
            UpdateSamplingSettings();
        }
    }

    private void UpdateSamplingSettings()
    {
        if (Sampling == null)
        {
            // With no sampling yet, creates a fixed-frequency default at 6250 Hz and ignores any
            // span bandwidth.
            Sampling = new XmxSamplingSettings(SamplingMode.FixedFrequency, _defaultBandwidth.ConvertValueTo(SystemUnitsProvider.Units.Hertz));
        }
        else
        {
            // Order-tracked sampling keeps its own bandwidth, and a null span leaves sampling
            // unchanged.
            if (Sampling.Mode == SamplingMode.FixedFrequency && FrequencySpanParameters != null)
            {
                // Converts the span bandwidth to hertz before copying it, so a 6.25 kHz span sets
                // 6250.
                Sampling.Bandwidth = FrequencySpanParameters.Bandwidth.ConvertTo(SystemUnitsProvider.Units.Hertz).Value;
            }
        }
    }

    /// <summary>
    /// Resyncs on any span property change, whatever property name is reported.
    /// </summary>
    private void OnFrequencySpanParametersChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        UpdateSamplingSettings();
    }
}
