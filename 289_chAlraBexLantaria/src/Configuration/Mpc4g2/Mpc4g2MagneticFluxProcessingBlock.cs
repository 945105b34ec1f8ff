/*
 * Declares the abstract Mpc4g2 magnetic flux processing block used as a hydro flux device.
 * Protection and Monitoring are read by name through GetValue on each access. The hydro interface
 * members (flux probe, source waveform, speed reference, tacho input channel) all go through
 * Monitoring. The static persistence definition adds no properties over the single processing
 * block definition. The static descriptor sets the MagneticFluxSensor family with AC/DC coupling.
 * When the node tree is walked, GetChildren adds the base children, then Protection, then
 * Monitoring if it exists.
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
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2MagneticFluxProcessingBlock : Mpc4g2SingleProcessingBlock, IHydroFluxDeviceProcessingBlock, IHydroDeviceProcessingBlock
{
    private const string ICON_PATH = "pack://application:,,,/Lantaria.Resources;component/Packages/Vm600/Processings/magnetic_flux_thumbnail.png";

    public static readonly PersistedElementDefinition<Mpc4g2MagneticFluxProcessingBlock> PersistanceDefinition;

    public static readonly SingleChannelProcessingBlockDescriptor Descriptor;

    public Mpc4g2MagneticFluxProcessingBlockProtectionSection Protection => GetValue<Mpc4g2MagneticFluxProcessingBlockProtectionSection>("Protection");

    public Mpc4g2MagneticFluxProcessingBlockMonitoringSection Monitoring => GetValue<Mpc4g2MagneticFluxProcessingBlockMonitoringSection>("Monitoring");

    /// <summary>
    /// This block offers no sensor position choices.
    /// </summary>
    public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.None;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

    /// <summary>
    /// A null Channel gives null, but a Channel that is not an Mpc4g2SingleChannel throws on the
    /// explicit cast.
    /// </summary>
    public override IMpc4g2InputChannel InputChannel => ((Mpc4g2SingleChannel)Channel)?.InputChannel;

    public override Uri Image => Descriptor.Image;

    public override SignalCoupling Coupling => Descriptor.Coupling;

    /// <summary>
    /// Unlike the members below, FluxProbe dereferences Monitoring directly, so both get and set
    /// need the monitoring section to exist.
    /// </summary>
    public HydroFluxProbe FluxProbe
    {
        get
        {
            return Monitoring.FluxProbe;
        }
        set
        {
            Monitoring.FluxProbe = value;
        }
    }

    /// <summary>
    /// Gives null when there is no monitoring section.
    /// </summary>
    public IWaveformDataEntity SourceWaveform => Monitoring?.DirectWaveform;

    public IScalarDataEntity SpeedReference => Monitoring?.SpeedReference;

    /// <summary>
    /// Satisfies the hydro interface by exposing the inherited Channel as IChannel.
    /// </summary>
    IChannel IHydroDeviceProcessingBlock.Channel => Channel;

    protected Mpc4g2MagneticFluxProcessingBlock()
    {
    }

    protected Mpc4g2MagneticFluxProcessingBlock(Guid id)
        : base(id)
    {
    }

    public override IMpc4g2ProtectionConfigurationSection GetProtectionSection()
    {
        return Protection;
    }

    public override IMpc4g2MonitoringConfigurationSection GetMonitoringSection()
    {
        return Monitoring;
    }

    public override string GetChannelDefaultName()
    {
        return Localization.Packages.Hydro.HydroProcessingBlock.MagneticFluxDefaultChannelName;
    }

    /// <summary>
    /// Gives null when there is no monitoring section; otherwise the lookup is left to Monitoring.
    /// </summary>
    public ITachoInputChannel GetSourceTachoInputChannel()
    {
        return Monitoring?.GetSourceTachoInputChannel();
    }

    protected override void GetChildren(List<IConfigurationNode> children)
    {
        // The base children come first, so the sections follow them in the child list.
        base.GetChildren(children);
        // Protection is added unconditionally, while the null-conditional call skips Monitoring
        // when it is absent.
        children.Add(Protection);
        Monitoring?.DoIfNotNull(children.Add);
    }

    static Mpc4g2MagneticFluxProcessingBlock()
    {
        PersistanceDefinition = new PersistedElementDefinition<Mpc4g2MagneticFluxProcessingBlock>("Mpc4g2MagneticFluxProcessingBlock", new IPropertyDefinition<Mpc4g2MagneticFluxProcessingBlock>[0], Mpc4g2SingleProcessingBlock.PersistanceDefinition, null);
        Descriptor = new SingleChannelProcessingBlockDescriptor(Lantaria.Localization.Packages.Vm600.ProcessingBlocks.Magnetic_Flux_Name, ProcessingBlockFamilies.MagneticFluxSensor, new Uri("pack://application:,,,/Lantaria.Resources;component/Packages/Vm600/Processings/magnetic_flux_thumbnail.png"), SignalCoupling.AcDc, Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2MagneticFluxProcessingBlock, true);
    }

    /// <summary>
    /// Explicit IPoint implementation that simply forwards to the inherited generic GetEntities.
    /// </summary>
    Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
    {
        return base.GetEntities<TEntity>();
    }
}
