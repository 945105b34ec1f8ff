/*
 * Defines the configuration node for an air-gap sensor block. It ties a fixed static descriptor
 * (DC coupling, air-gap family, image) and a persistence definition to the block, and forwards the
 * hydro air-gap interface members (probe, sensor thickness, source waveform, speed reference,
 * tacho channel) to a typed monitoring section held in the base class. The parameterless
 * constructor creates that section; the Guid constructor, used by the persistence factory, does
 * not. GetChildren appends the section so it appears in the configuration tree.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.CustomDynamic;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.AirGap;

public class XmxAirGapProcessingBlock : XmxDynamicWithProcessingsProcessingBlock, IHydroAirGapDeviceProcessingBlock, ISinglePoint
{
    #region Fields

    /// <summary>
    /// Persistence entry with an empty own-property list. It builds instances through the Guid
    /// constructor and chains to the base block's definition, so inherited properties are still
    /// stored.
    /// </summary>
    public new static readonly PersistedElementDefinition<XmxAirGapProcessingBlock> PersistanceDefinition
        = new PersistedElementDefinition<XmxAirGapProcessingBlock>(
            typeof(XmxAirGapProcessingBlock).FullName, new IPropertyDefinition<XmxCustomDynamicProcessingBlock>[0], id => new XmxAirGapProcessingBlock(id),
            XmxDynamicWithProcessingsProcessingBlock.PersistanceDefinition);

    /// <summary>
    /// Shared descriptor read by Image, ProcessingBlockDescriptor and Coupling, which fixes DC
    /// coupling and the radial-only air-gap family for every instance.
    /// </summary>
    public new static readonly SingleChannelProcessingBlockDescriptor Descriptor =
        new SingleChannelProcessingBlockDescriptor(
            Localization.Packages.Vm600.ProcessingBlocks.AirGapProcessingBlock_Name, ProcessingBlockFamilies.AirGapSensor,
            new Uri(@"../resources/images/Alrabex/Vm600/Processings.airgap.png", UriKind.Relative), SignalCoupling.Dc, XmxConfigurationNodeTypeProvider.XmxAirGapProcessingBlock);

    #endregion

    /// <inheritdoc />
    protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxAirGapProcessingBlock;

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;


    public new XmxAirGapProcessingBlockMonitoringSection Monitoring
    {
        // Casts the section stored by the base class: it throws InvalidCastException if a section
        // of another type is stored, and returns null while none is set.
        get => (XmxAirGapProcessingBlockMonitoringSection)base.Monitoring;
        set => base.Monitoring = value;
    }

    /// <summary>
    /// The hydro interface gets no protection section from this block; it always receives null.
    /// </summary>
    IProtectionConfigurationSection IHydroAirGapDeviceProcessingBlock.Protection => null;

    IMonitoringConfigurationSection
        IHydroAirGapDeviceProcessingBlock.Monitoring => Monitoring;

    /// <inheritdoc />
    public PhysicalValue SensorThickness => Monitoring.SensorThickness;

    /// <inheritdoc />
    public HydroProbe Probe
    {
        // The probe lives on the monitoring section, so reading or writing it needs Monitoring to
        // be set, unlike SourceWaveform and SpeedReference, which use null-conditional access.
        get => Monitoring.Probe;
        set => Monitoring.Probe = value;
    }

    /// <inheritdoc />
    public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.Radial;

    public override Uri Image => Descriptor.Image;

    /// <inheritdoc />
    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

    /// <inheritdoc />
    IChannel IHydroDeviceProcessingBlock.Channel => Channel;

    /// <inheritdoc />
    public IWaveformDataEntity SourceWaveform => Monitoring?.StandardProcessing?.Waveform;

    /// <inheritdoc />
    public IScalarDataEntity SpeedReference => Monitoring?.SpeedReference;

    /// <summary>
    /// Copied once per instance from the static descriptor when the object is constructed.
    /// </summary>
    public override SignalCoupling Coupling { get; } = Descriptor.Coupling;

    public XmxAirGapProcessingBlock()
    {
        Monitoring = new XmxAirGapProcessingBlockMonitoringSection();
    }

    /// <summary>
    /// Creates no monitoring section itself; this is the constructor the persistence factory calls.
    /// </summary>
    public XmxAirGapProcessingBlock(Guid id) : base(id)
    {
    }

    #region Methods

    /// <inheritdoc />
    public override IXmxMonitoringConfigurationSection GetMonitoringSection()
    {
        return Monitoring;
    }


    /// <inheritdoc />
    public ITachoInputChannel GetSourceTachoInputChannel()
    {
        return Monitoring.GetSourceTachoInputChannel();
    }

    /// <inheritdoc />
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        base.GetChildren(children);
        // Added after the base children, so the monitoring section comes last in the list.
        children.Add(Monitoring);
    }
    #endregion
}
