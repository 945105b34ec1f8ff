/*
 * Describes a rotor expansion collar processing block. It persists under the element name
 * "RotorExpansionCollarPB" with no properties of its own. Its display metadata comes from a static
 * descriptor: Image and Coupling are copied from it at each construction, while
 * ProcessingBlockDescriptor returns the field itself.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

/// <summary>
/// Processing block dedicated to Rotor expansion measurements.
/// </summary>
public abstract class Mpc4g2RotorExpansionCollarProcessingBlock : Mpc4g2QuasiStaticProcessingBlock
{
    /// <summary>
    /// The persistance definition of the rotor expansion processing block.
    /// </summary>
    public static readonly
        PersistedElementDefinition<Mpc4g2RotorExpansionCollarProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2RotorExpansionCollarProcessingBlock>(
                "RotorExpansionCollarPB", new IPropertyDefinition<Mpc4g2RotorExpansionCollarProcessingBlock>[] { },
                Mpc4g2QuasiStaticProcessingBlock.PersistanceDefinition);

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Groups the localized name, the ProximityProbe family, the eddy-current image resource, DC
    /// coupling and the node type. Because this static initializer runs before any instance exists,
    /// the Image and Coupling initializers below always find it set.
    /// </summary>
    public static SingleChannelProcessingBlockDescriptor Descriptor = new
        (
            Localization.Packages.Vm600.ProcessingBlocks.RotorExpansionCollarProcessingBlock_Name,
            ProcessingBlockFamilies.ProximityProbe, new Uri("pack://application:,,,/Resources/Eddycurrent.bmp"),
            Common.Configuration.SignalCoupling.Dc, Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2RotorExpansionCollarProcessingBlock
        );

    /// <inheritdoc />
    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

    /// <inheritdoc />
    public override Uri Image { get; } = Descriptor.Image;

    /// <inheritdoc />
    public override Common.Configuration.SignalCoupling Coupling { get; } = Descriptor.Coupling;

    /// <summary>
    /// Contributes no setup; construction is left to the base class.
    /// </summary>
    protected Mpc4g2RotorExpansionCollarProcessingBlock()
    {
    }

    /// <summary>
    /// Forwards the id to the base class unchanged, preserving an existing block's identity.
    /// </summary>
    protected Mpc4g2RotorExpansionCollarProcessingBlock(Guid id)
        : base(id)
    {
    }
}
