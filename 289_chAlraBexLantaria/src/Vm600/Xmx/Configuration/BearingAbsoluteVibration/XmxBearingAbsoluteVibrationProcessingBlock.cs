/*
 * Defines the configuration node for a single-channel bearing absolute vibration block. The block
 * is in the velocity family, uses AC coupling and allows radial and axial sensor positions. It
 * stores its monitoring section in the base class and exposes it both as a bearing-specific type
 * and through the shaft absolute vibration interface. The parameterless constructor builds the
 * section with its defaults; the Guid constructor, used by the persistence factory, leaves it to
 * the base. GetChildren appends the section after the base children.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.BearingAbsoluteVibration;

public class XmxBearingAbsoluteVibrationProcessingBlock : XmxDynamicWithProcessingsProcessingBlock, IXmxShaftAbsoluteVibrationSingleChannelProcessingBlock
{
    #region Fields

    /// <summary>
    /// No own properties; chained to the base block's definition so inherited settings persist,
    /// with instances created through the Guid constructor.
    /// </summary>
    public new static readonly PersistedElementDefinition<XmxBearingAbsoluteVibrationProcessingBlock> PersistanceDefinition
        = new PersistedElementDefinition<XmxBearingAbsoluteVibrationProcessingBlock>(
            typeof(XmxBearingAbsoluteVibrationProcessingBlock).FullName, new IPropertyDefinition<XmxBearingAbsoluteVibrationProcessingBlock>[0], id => new XmxBearingAbsoluteVibrationProcessingBlock(id),
            XmxDynamicWithProcessingsProcessingBlock.PersistanceDefinition);

    /// <summary>
    /// Image, ProcessingBlockDescriptor and Coupling read this field on each access, so all of them
    /// reflect whatever descriptor it currently holds.
    /// </summary>
    public new static SingleChannelProcessingBlockDescriptor Descriptor =
        new SingleChannelProcessingBlockDescriptor(Localization.Packages.Vm600.ProcessingBlocks.BearingAbsoluteVibration_Name,
            ProcessingBlockFamilies.Velocity, new Uri(@"../resources/images/Alrabex/Vm600/Processings.bearingabsolute.png", UriKind.Relative), SignalCoupling.Ac,
            XmxConfigurationNodeTypeProvider.XmxBearingAbsoluteVibrationProcessingBlock);

    #endregion

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public new XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection Monitoring
    {
        // Casts the inherited section and throws InvalidCastException if a different section type
        // was stored; returns null if none is set.
        get => (XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection)base.Monitoring;
        set => base.Monitoring = value;
    }

    IXmxShaftAbsoluteVibrationSingleChannelMonitoringSection IXmxShaftAbsoluteVibrationSingleChannelProcessingBlock.
        Monitoring => Monitoring;

    /// <inheritdoc />
    public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.Radial | SensorPositionOption.Axial;

    /// <inheritdoc />
    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

    /// <inheritdoc />
    public PhysicalQuantity? PhysicalQuantity => InputChannel?.PhysicalQuantity;

    public override Uri Image => Descriptor.Image;

    public override SignalCoupling Coupling => Descriptor.Coupling;


    public XmxBearingAbsoluteVibrationProcessingBlock()
    {
        // The new section brings its standard and auxiliary processings and the default data
        // entities.
        Monitoring = new XmxBearingAbsoluteVibrationProcessingBlockMonitoringSection();
    }

    public XmxBearingAbsoluteVibrationProcessingBlock(Guid id) : base(id)
    {
    }

    /// <inheritdoc />
    public override IXmxMonitoringConfigurationSection GetMonitoringSection()
    {
        return Monitoring;
    }

    /// <inheritdoc />
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        base.GetChildren(children);
        // Added after the base children, so the monitoring section is the last child.
        children.Add(Monitoring);
    }
}
