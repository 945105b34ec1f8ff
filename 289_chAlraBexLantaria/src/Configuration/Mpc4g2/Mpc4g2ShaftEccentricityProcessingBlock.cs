/*
 * Describes a DC-coupled, single-channel shaft eccentricity processing block in the proximity
 * probe family and links it to its protection section. Static descriptor data supplies the image,
 * coupling and block descriptor. The protection section is looked up by its stored key and is
 * exposed both for protection access and as a child node in the configuration tree. The input
 * channel comes from the block's channel when that channel is a single channel.
 */
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

public abstract class Mpc4g2ShaftEccentricityProcessingBlock : Mpc4g2SingleProcessingBlock
{
    #region Fields

    /// <summary>
    /// Adds no persisted properties, so persistence is that of the single processing block base.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2ShaftEccentricityProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2ShaftEccentricityProcessingBlock>("Mpc4g2ShaftEccentricityProcessingBlockId", new IPropertyDefinition<Mpc4g2ShaftEccentricityProcessingBlock>[0], Mpc4g2SingleProcessingBlock.PersistanceDefinition, null);

    public static SingleChannelProcessingBlockDescriptor Descriptor = new SingleChannelProcessingBlockDescriptor(Lantaria.Localization.Packages.Vm600.ProcessingBlocks.ShaftEccentricityProcessingBlock_Name, ProcessingBlockFamilies.ProximityProbe, new Uri("/BriletroInterceptor.ProcessingUnit;component/ResourcesImages/BlocksMpc4g/BriletroGuard_Rotor_seal_clearance_8925_500.png"), SignalCoupling.Dc, Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2ShaftEccentricityProcessingBlock, true);

    #endregion

    #region Properties

    #region public

    public Mpc4g2ShaftEccentricityProcessingBlockProtectionSection Protection => base.GetValue<Mpc4g2ShaftEccentricityProcessingBlockProtectionSection>("ProtectionSection");

    public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.Default;

    /// <summary>
    /// Image and Coupling are copied from Descriptor when an instance is built, whereas
    /// ProcessingBlockDescriptor reads the static field on each access.
    /// </summary>
    public override Uri Image { get; } = Descriptor.Image;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public override SignalCoupling Coupling { get; } = Mpc4g2ShaftEccentricityProcessingBlock.Descriptor.Coupling;

    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Mpc4g2ShaftEccentricityProcessingBlock.Descriptor;

    /// <summary>
    /// The cast goes through object to allow the conversion from the Channel type. A null Channel
    /// yields null, and a channel of another type throws InvalidCastException.
    /// </summary>
    public override IMpc4g2InputChannel InputChannel => ((Mpc4g2SingleChannel)(object)this.Channel)?.InputChannel;

    #endregion

    #endregion

    #region Constructors

    protected Mpc4g2ShaftEccentricityProcessingBlock()
    { }

    protected Mpc4g2ShaftEccentricityProcessingBlock(Guid id)
        : base(id)
    { }

    #endregion

    #region Methods

    public override IMpc4g2ProtectionConfigurationSection GetProtectionSection() => Protection;

    protected override void GetChildren(List<IConfigurationNode> children)
    {
        base.GetChildren(children);
        // Protection is read by its key on each call and is added after the base children, so it
        // comes last in the list.
        children.Add(Protection);
    }

    #endregion
}
