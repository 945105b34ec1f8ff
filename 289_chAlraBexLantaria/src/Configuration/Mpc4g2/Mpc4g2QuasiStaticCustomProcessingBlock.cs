/*
 * Declares the shared static data for quasi-static custom processing blocks. A static constructor
 * builds one persistence definition and one single-channel descriptor for the type. The descriptor
 * sets the DC coupling, the custom-sensor family, the node type and the image. Image and Coupling
 * read the descriptor on every access, so all instances share its values.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2QuasiStaticCustomProcessingBlock : Mpc4g2QuasiStaticProcessingBlock
{
    private const string ICON_PATH = "pack://application:,,,/Lantaria.Resources;component/Packages/Vm600/Processings/custom_thumbnail.png";

    public static readonly PersistedElementDefinition<Mpc4g2QuasiStaticCustomProcessingBlock> PersistanceDefinition;

    /// <summary>
    /// Built once in the static constructor and returned by ProcessingBlockDescriptor, Image and
    /// Coupling.
    /// </summary>
    public static readonly SingleChannelProcessingBlockDescriptor Descriptor;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

    public override Uri Image => Descriptor.Image;

    public override SignalCoupling Coupling => Descriptor.Coupling;

    protected Mpc4g2QuasiStaticCustomProcessingBlock()
    {
    }

    protected Mpc4g2QuasiStaticCustomProcessingBlock(Guid id)
        : base(id)
    {
    }

    /// <summary>
    /// The persistence definition adds no properties and chains to the quasi-static processing
    /// block's definition.
    /// </summary>
    static Mpc4g2QuasiStaticCustomProcessingBlock()
    {
        PersistanceDefinition = new PersistedElementDefinition<Mpc4g2QuasiStaticCustomProcessingBlock>(EmbeddedStrings.GetString(50948), new IPropertyDefinition<Mpc4g2QuasiStaticCustomProcessingBlock>[0], Mpc4g2QuasiStaticProcessingBlock.PersistanceDefinition, null);
        Descriptor = new SingleChannelProcessingBlockDescriptor(ProcessingBlocks.QuasiStaticCustomProcessingBlock_Name, ProcessingBlockFamilies.CustomSensor, new Uri(EmbeddedStrings.GetString(50364)), SignalCoupling.Dc, Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2QuasiStaticCustomProcessingBlock, true);
    }
}
