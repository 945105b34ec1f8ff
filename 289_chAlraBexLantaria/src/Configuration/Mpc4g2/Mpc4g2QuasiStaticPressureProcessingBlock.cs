/*
 * Declares the shared static data for quasi-static pressure processing blocks. A static
 * constructor builds one persistence definition and one single-channel descriptor with the
 * pressure-sensor family and DC coupling. Image and Coupling are copied from the descriptor into
 * each instance when that instance is constructed.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2QuasiStaticPressureProcessingBlock : Mpc4g2QuasiStaticProcessingBlock
{
    public static readonly PersistedElementDefinition<Mpc4g2QuasiStaticPressureProcessingBlock> PersistanceDefinition;

    /// <summary>
    /// Unlike the other descriptors, this field is not readonly. If it is reassigned, instances
    /// that already exist keep their old Image and Coupling.
    /// </summary>
    public static SingleChannelProcessingBlockDescriptor Descriptor;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

    /// <summary>
    /// The static constructor runs before any instance initializer, so Descriptor is already set
    /// when this copy is taken.
    /// </summary>
    public override Uri Image { get; } = Descriptor.Image;

    public override SignalCoupling Coupling { get; } = Descriptor.Coupling;

    protected Mpc4g2QuasiStaticPressureProcessingBlock()
    {
    }

    protected Mpc4g2QuasiStaticPressureProcessingBlock(Guid id)
        : base(id)
    {
    }

    /// <summary>
    /// The persistence definition declares no properties and chains to the quasi-static processing
    /// block's definition.
    /// </summary>
    static Mpc4g2QuasiStaticPressureProcessingBlock()
    {
        PersistanceDefinition = new PersistedElementDefinition<Mpc4g2QuasiStaticPressureProcessingBlock>(EmbeddedStrings.GetString(51922), new IPropertyDefinition<Mpc4g2QuasiStaticPressureProcessingBlock>[0], Mpc4g2QuasiStaticProcessingBlock.PersistanceDefinition, null);
        Descriptor = new SingleChannelProcessingBlockDescriptor(ProcessingBlocks.QuasiStaticPressureProcessingBlock_Name, ProcessingBlockFamilies.PressureSensor, new Uri(EmbeddedStrings.GetString(51245)), SignalCoupling.Dc, Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2QuasiStaticPressureProcessingBlock, true);
    }
}
