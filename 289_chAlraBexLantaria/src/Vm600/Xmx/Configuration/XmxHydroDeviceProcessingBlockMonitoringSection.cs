/*
 * Defines an abstract hydro-device monitoring section that builds on the section with standard and
 * auxiliary processings. Its name is fixed, and its speed reference is derived rather than stored:
 * the machinery speed reference is traced to its source tacho input, and the device's matching
 * active tacho channel supplies the speed data entity. Validation adds an activation-error rule
 * requiring that derived reference to exist and be active. The configuration tree exposes the
 * present processings as children. Persistence adds no properties of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Hydro;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public abstract class XmxHydroDeviceProcessingBlockMonitoringSection : XmxDynamicWithProcessingsProcessingBlockMonitoringSection
{
    public static readonly Persistance.Definitions.PersistedElementDefinition<XmxHydroDeviceProcessingBlockMonitoringSection> PersistanceDefinition;

    public override Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

    public override string Name
    {
        // The setter ignores any assignment, so renaming has no effect and reads always return the
        // shared section name.
        get => ProcessingBlocks.MonitoringSectionName; set { } // The XmxMonitoringSection name is fixed
    }

    /// <summary>
    /// Recomputed on every read with no caching, so it follows the current device channels and the
    /// processing block's speed reference.
    /// </summary>
    public override IXmxScalarDataEntity SpeedReference => GetSpeedReference();

    protected XmxHydroDeviceProcessingBlockMonitoringSection() { }

    protected XmxHydroDeviceProcessingBlockMonitoringSection(Guid id) : base(id) { }

    /// <summary>
    /// Feeds the computed SpeedReference, which may be null, to the same helper GetSpeedReference
    /// uses for matching channels.
    /// </summary>
    public ITachoInputChannel GetSourceTachoInputChannel()
    {
        return Vm600HydroHelper.GetSourceTachoInputChannel(SpeedReference);
    }

    public override ValidationRuleSet GetValidationRules()
    {
        // The base rules become the parent set of the returned rule set, so they still apply
        // alongside the speed-reference rule.
        var baseRuleSet = base.GetValidationRules();

        // Rules to verify SpeedReference is active
        List<IValidationRule> list = new()
        {
            new PredicateValidationRule<XmxHydroDeviceProcessingBlockMonitoringSection, IXmxScalarDataEntity>(
                ValidationResultLevel.ActivationError,
                (XmxHydroDeviceProcessingBlockMonitoringSection p) => p.SpeedReference,
                (XmxHydroDeviceProcessingBlockMonitoringSection p, IXmxScalarDataEntity v) => v != null && v.IsActive,
                (XmxHydroDeviceProcessingBlockMonitoringSection _) => HydroProcessingBlock.SpeedReferenceMustBeEnable)
        };

        // GetType() keys the rule set on the runtime subclass rather than this abstract type.
        return new ValidationRuleSet(GetType(), list, baseRuleSet);
    }

    /// <summary>
    /// Does not call the base implementation; children are listed as standard then auxiliary,
    /// skipping any that are null.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        if (StandardProcessing is not null)
        {
            children.Add(StandardProcessing);
        }

        if (AuxiliaryProcessing is not null)
        {
            children.Add(AuxiliaryProcessing);
        }
    }

    private XmxScalarDomainDataEntity? GetSpeedReference()
    {
        // For example, if the block's speed reference comes from tacho input A, the lines below
        // look for an active tacho channel whose input also resolves to A.
        var speedReference = Vm600HydroHelper.GetMachinerySpeedReference(ProcessingBlock);

        // With no machinery speed reference there is nothing to match, so the section has no speed
        // reference and the validation rule reports an activation error.
        if (speedReference is null) return null;
        var machinerySpeedReferenceSourceTachoInputChannel = Vm600HydroHelper.GetSourceTachoInputChannel(speedReference);

        // Only active channels are searched and the first match wins; if the matched channel has
        // no speed processing block or monitoring, the null-conditionals yield null.
        return ProcessingBlock.Device.Channels.ActiveElements.OfType<XmxTachoChannel>()
            .FirstOrDefault(channel => Vm600HydroHelper.GetSourceTachoInputChannel(channel.InputChannel) == machinerySpeedReferenceSourceTachoInputChannel)
            ?.SpeedProcessingBlock?.Monitoring?.SpeedDataEntity;
    }
    static XmxHydroDeviceProcessingBlockMonitoringSection()
    {
        var name = nameof(XmxHydroDeviceProcessingBlockMonitoringSection);

        // No properties are added; the definition still exists so this type persists under its own
        // name with the inherited properties.
        IPropertyDefinition<XmxHydroDeviceProcessingBlockMonitoringSection>[] properties = [];

        PersistanceDefinition = new PersistedElementDefinition<XmxHydroDeviceProcessingBlockMonitoringSection>(name, properties, XmxDynamicWithProcessingsProcessingBlockMonitoringSection.PersistanceDefinition);
    }
}
