/*
 * Defines a custom dynamic processing block whose signal coupling is chosen by the user and saved,
 * and which owns one monitoring section. The persistence definition adds SelectedCoupling to the
 * base definition and rebuilds instances through the Guid constructor. Coupling returns
 * SelectedCoupling, and DependsOnProperty links Coupling's change notification to it. The
 * parameterless constructor builds a fresh block with a new monitoring section and DC coupling,
 * while the Guid constructor leaves both for persistence to fill in. The monitoring section is
 * returned as the node's monitoring section and also listed as a child node after the base
 * children.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;



namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.CustomDynamic;

/// <summary>
/// Represents a processing block specifically designed for custom dynamic monitoring.
/// </summary>
public class XmxCustomDynamicProcessingBlock : XmxDynamicWithProcessingsProcessingBlock, IDynamicMultiSignalCouplingProcessingBlock
{
    /// <summary>
    /// Persistence definition of <see cref="XmxCustomDynamicProcessingBlock"/> class.
    /// </summary>
    public static readonly PersistedElementDefinition<XmxCustomDynamicProcessingBlock> PersistanceDefinition =
            new (nameof(XmxCustomDynamicProcessingBlock), new IPropertyDefinition<XmxCustomDynamicProcessingBlock>[]
            {
                new ObjectDefinition<XmxCustomDynamicProcessingBlock, SignalCoupling>(nameof(SelectedCoupling), processingBlock => processingBlock.SelectedCoupling, (processingBlock, selectedCoupling) => processingBlock.SelectedCoupling = selectedCoupling, true),
            }, processingBlock => new XmxCustomDynamicProcessingBlock(processingBlock), XmxDynamicWithProcessingsProcessingBlock.PersistanceDefinition);

    /// <summary>
    /// Descriptor of <see cref="XmxCustomDynamicProcessingBlock"/> class.
    /// </summary>
    public static readonly SingleChannelProcessingBlockDescriptor Descriptor = new (Localization.Packages.Vm600.ProcessingBlocks.Dynamic_Custom_Name, ProcessingBlockFamilies.CustomSensor,
                                                                                  new Uri("Lantaria.Vm600;component/Xmx/Configuration/CustomDynamic/Resources/VM600_CustomDynamic_Processing_Block_PB130.png", UriKind.Relative),
                                                                                  SignalCoupling.Ac, XmxConfigurationNodeTypeProvider.XmxCustomDynamicProcessingBlock, true);

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc />
    public new XmxCustomDynamicProcessingBlockMonitoringSection Monitoring { get => (XmxCustomDynamicProcessingBlockMonitoringSection)base.Monitoring; set => base.Monitoring = value; }

    /// <inheritdoc />
    public SignalCoupling SelectedCoupling { get => GetValue<SignalCoupling>(nameof(SelectedCoupling)); set => SetValue(value, nameof(SelectedCoupling)); }

    /// <inheritdoc />
    [DependsOnProperty(nameof(SelectedCoupling))]
    public override SignalCoupling Coupling => SelectedCoupling;

    /// <inheritdoc />
    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

    /// <inheritdoc />
    public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.Radial;

    /// <inheritdoc />
    public override Uri Image => Descriptor.Image;

    /// <summary>
    /// Initializes a new instance of the <see cref="XmxCustomDynamicProcessingBlock"/> class.
    /// </summary>
    public XmxCustomDynamicProcessingBlock()
    {
        // The target-typed new creates an XmxCustomDynamicProcessingBlockMonitoringSection,
        // because that is the type of the hiding Monitoring property. That section's own
        // parameterless constructor sets up its default processings, and the setter stores the
        // section in base.Monitoring.
        Monitoring = new ();
        // A new block starts with DC coupling, and since Coupling returns SelectedCoupling the
        // block reports DC until the user changes it. The value goes through SetValue, so the
        // usual property-change handling runs.
        SelectedCoupling = SignalCoupling.Dc;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XmxCustomDynamicProcessingBlock"/> class.
    /// </summary>
    /// <param name="id">Specific ID.</param>
    public XmxCustomDynamicProcessingBlock(Guid id)
            : base(id)
    {
    }

    /// <inheritdoc />
    public override IXmxMonitoringConfigurationSection GetMonitoringSection()
    {
        // This is the same instance as Monitoring. The Guid constructor does not assign it, so for
        // a loaded block it is whatever persistence set afterwards.
        return Monitoring;
    }

    /// <inheritdoc />
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        // Base children come first, so the monitoring section is always the last entry added here.
        base.GetChildren(children);
        // The section is added without a null check, so Monitoring is expected to be assigned
        // before the children are collected.
        children.Add(Monitoring);
    }
}
