/*
 * Defines the abstract two-probe processing block for axial position measured on a shaft collar,
 * built on the dual quasi-static block. Its protection settings are a collar-specific section read
 * from the element's stored values. The persistence definition adds no properties, so the stored
 * form is entirely the parent's. One static descriptor supplies the display name, family, image
 * and node type to every instance. Pasting accepts only channels that hold the matching
 * single-channel collar block.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2DualShaftAxialPositionCollarProcessingBlock :
    Mpc4g2DualQuasiStaticProcessingBlock
{
    #region Constructors

    protected Mpc4g2DualShaftAxialPositionCollarProcessingBlock() { }


    protected Mpc4g2DualShaftAxialPositionCollarProcessingBlock(Guid id) : base(id) { }


    #endregion

    /// <summary>
    /// Looked up by the string "Protection", so the stored value must be kept under exactly that
    /// property name for this to resolve.
    /// </summary>
    public Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection Protection =>
        GetValue<Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection>(nameof(Protection));


    #region Public Properties

    /// <summary>
    /// The empty property array means this level persists nothing itself; everything stored comes
    /// from the chained dual quasi-static definition.
    /// </summary>
    public new static readonly PersistedElementDefinition<Mpc4g2DualShaftAxialPositionCollarProcessingBlock>
        PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2DualShaftAxialPositionCollarProcessingBlock>(
                "Mpc4g2DualShaftAxialPositionCollarProcessingBlock",
                new IPropertyDefinition<Mpc4g2DualShaftAxialPositionCollarProcessingBlock>[0],
                Mpc4g2DualQuasiStaticProcessingBlock.PersistanceDefinition);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Static, so every instance shares this descriptor, and Image below copies its image when each
    /// instance is created.
    /// </summary>
    public static new ProcessingBlockDescriptor Descriptor = new MultiChannelProcessingBlockDescriptor(
        ProcessingBlocks.DualShaftAxialPositionCollarProcessingBlock_Name,
        ProcessingBlockFamilies.TwoProximityProbes,
        new Uri(
            "packageref://ch.AlraBex.Lantaria.Frontend/ch.AlraBex.Lantaria.Frontend.Mpc4g2/Images/Mpc4g2DualShaftAxialPositionCollarProcessingBlock_medium.png"),
        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualShaftAxialPositionCollarProcessingBlock);


    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

    public override Uri Image { get; } = Descriptor.Image;

    #endregion

    /// <summary>
    /// The destination slot is not consulted; only the pasted channel's block type decides, and a
    /// null channel gives false through the null-conditional.
    /// </summary>
    public override bool CanPasteChannel(ISlot destinationSlot, Mpc4g2SingleChannel channelToPaste)
    {
        return channelToPaste?.ProcessingBlock is Mpc4g2ShaftAxialPositionCollarProcessingBlock;
    }
}
