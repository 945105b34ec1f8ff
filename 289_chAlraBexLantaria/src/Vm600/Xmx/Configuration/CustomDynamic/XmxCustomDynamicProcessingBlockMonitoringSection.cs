/*
 * Holds the monitoring settings of the custom dynamic block as two processings: a standard one and
 * a demodulation auxiliary one. It adds one validation rule of its own on top of the inherited
 * rules. Persistence stores no properties beyond the base definition. Name always returns a fixed
 * localized string and ignores assignment. The parameterless constructor creates both processings,
 * disables the auxiliary one and seeds the standard one with a default data entity, while the Guid
 * constructor leaves the processings for persistence. Only the non-null processings are reported
 * as children, standard first.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;


namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.CustomDynamic;

/// <summary>
/// Represents a high-level monitoring configuration section for the XMX custom dynamic processing block.
/// </summary>
public class XmxCustomDynamicProcessingBlockMonitoringSection : XmxDynamicWithProcessingsProcessingBlockMonitoringSection
{
    /// <summary>
    /// Persistence definition of <see cref="XmxCustomDynamicProcessingBlockMonitoringSection"/> class.
    /// </summary>
    public static readonly PersistedElementDefinition<XmxCustomDynamicProcessingBlockMonitoringSection> PersistanceDefinition =
            new ("XmxCustomDynamicProcessingBlockMonitoringSection", new IPropertyDefinition<XmxCustomDynamicProcessingBlockMonitoringSection>[] { }, id => new XmxCustomDynamicProcessingBlockMonitoringSection(id), XmxDynamicWithProcessingsProcessingBlockMonitoringSection.PersistanceDefinition);

    /// <inheritdoc />
    protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxCustomDynamicProcessingBlockMonitoringSection;

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc />
    public override string Name { get => Localization.Packages.Vm600.ProcessingBlocks.MonitoringSectionName; set { } }

    /// <inheritdoc />
    public new XmxDemodulationAuxiliaryDynamicProcessing AuxiliaryProcessing { get => (XmxDemodulationAuxiliaryDynamicProcessing)base.AuxiliaryProcessing; set => base.AuxiliaryProcessing = value; }

    /// <inheritdoc />
    public new XmxCustomDynamicProcessingBlockStandardDynamicProcessing StandardProcessing { get => (XmxCustomDynamicProcessingBlockStandardDynamicProcessing)base.StandardProcessing; set => base.StandardProcessing = value; }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmxCustomDynamicProcessingBlockMonitoringSection"/> class.
    /// </summary>
    public XmxCustomDynamicProcessingBlockMonitoringSection()
    {
        // Both processings get the same default preferred spectrum rectifier, the band-RMS scaled
        // peak-peak rectifier.
        StandardProcessing = new (SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak);
        // The object initializer sets IsDisabled after the constructor has run, so the auxiliary
        // processing starts out disabled.
        AuxiliaryProcessing = new (SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak)
        {
            IsDisabled = true
        };

        // This call must come after StandardProcessing is assigned, because AddDefaultDataEntities
        // dereferences it. The Guid constructor does not call it, so a loaded section gets no
        // extra default entity on top of its persisted ones.
        AddDefaultDataEntities();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmxCustomDynamicProcessingBlockMonitoringSection"/> class.
    /// </summary>
    /// <param name="id">Specific ID.</param>
    public XmxCustomDynamicProcessingBlockMonitoringSection(Guid id)
            : base(id)
    {
    }

    /// <inheritdoc />
    public override ValidationRuleSet GetValidationRules()
    {
        // The base rules are collected first and passed in as the inherited set, so the rule below
        // is added to them rather than replacing them.
        var inheritedValidationRuleSets = base.GetValidationRules();

        // The rule compares AuxiliaryProcessing.Waveform.IsActive against true with NotEquals and
        // reports at ActivationError level with the localized demodulation message. It also uses a
        // selector on the demodulation provider's IsEnabled and a selector on the Waveform.
        // AuxiliaryProcessing is dereferenced here without a null check.
        var validationRuleSets = new List<IValidationRule>
        {
            new ValueComparisonValidationRule<XmxCustomDynamicProcessingBlockMonitoringSection>(
                Common.Configuration.Validation.ValidationResultLevel.ActivationError,
                p => p.AuxiliaryProcessing.Waveform.IsActive,
                _ => true,
                ValueComparisonType.NotEquals,
                _ => Localization.Packages.Demodulation.Demodulation.ErrorAuxiliaryWavformShouldBeEnabledForDemodulation,
                p => p.AuxiliaryProcessing.DemodulationProvider.IsEnabled,
                p => p.AuxiliaryProcessing.Waveform)
        };

        // GetType() is used rather than the declared type, so a derived section's rule set is
        // labelled with its runtime type.
        return new ValidationRuleSet(GetType(), validationRuleSets, inheritedValidationRuleSets);
    }

    /// <inheritdoc />
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        // The null checks matter for a section built by the Guid constructor, which has no
        // processings until persistence assigns them. base.GetChildren is not called, so these two
        // processings are the only children.
        if (StandardProcessing is not null)
        {
            children.Add(StandardProcessing);
        }

        if (AuxiliaryProcessing is not null)
        {
            children.Add(AuxiliaryProcessing);
        }
    }

    /// <summary>
    /// The section is seeded with exactly one scalar entity, which uses time-domain parameters with
    /// the true-RMS rectifier, automatic naming and measurement output number 0.
    /// </summary>
    private void AddDefaultDataEntities()
    {
        StandardProcessing.StaticDataEntities.AddRange([new XmxScalarDomainDataEntity(new TimeDomainParameters() { Rectifier = SystemRectifierProvider.TimeDomain.TrueRms.Rms }) { IsAutoNaming = true, MeasurementOutputNumber = 0 }]);
    }
}
