/*
 * Declares the abstract dual processing block that combines two other processing blocks, A and B,
 * through a mathematical function, for any two sensors. Its protection section, read from the base
 * property store, holds the two source blocks. Activation state, contextual point names and the
 * child list are all derived from that section. A static descriptor supplies the name, family,
 * image and node type, and the persistence definition adds nothing beyond the dual block's.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Persistance.Definitions;
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

/// <summary>
///     Base class for A-B and A+B processing blocks.
/// </summary>
public abstract class Mpc4g2DualMathematicalFunctionProcessingBlock : Mpc4g2DualProcessingBlock
{
    #region public fields

    /// <summary>
    /// The property array is empty, so persistence is entirely inherited from
    /// Mpc4g2DualProcessingBlock's definition.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2DualMathematicalFunctionProcessingBlock>
        PersistanceDefinition = new(nameof(Mpc4g2DualMathematicalFunctionProcessingBlock),
            new ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2DualMathematicalFunctionProcessingBlock>[] { },
            Mpc4g2DualProcessingBlock.PersistanceDefinition);

    /// <summary>
    /// This field is not readonly. Image copies Descriptor.Image when each instance is constructed,
    /// so a later reassignment does not affect blocks that already exist.
    /// </summary>
    public static MultiChannelProcessingBlockDescriptor Descriptor = new(
        Lantaria.Localization.Packages.Vm600.ProcessingBlocks.DualMathematicalFunctionProcessingBlock_Name,
        ProcessingBlockFamilies.AnyTwoSensors,
        new Uri("pack://application:,,,/Lantaria.Configuration.Mpc4g2;Component/Images/Mpc4g2MathFct24.png"),
        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualMathematicalFunctionProcessingBlock);

    #endregion

    #region public properties

    /// <summary>
    ///     Gets the <see cref="Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection" /> section for this dual
    ///     processing block.
    /// </summary>
    /// <value>The protection.</value>
    public Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection Protection =>
        GetValue<Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection>(
            nameof(Protection));

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc />
    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

    /// <inheritdoc />
    /// <summary>
    ///     Gets the processing block's activation state.
    /// </summary>
    /// <value>The activation state.</value>
    public override ActivationState ActivationState => ConfigurationNode.DetermineActivationState(IsDisabled,
        Protection.ProcessingBlockA, Protection.ProcessingBlockB, Parent);

    /// <inheritdoc />
    public override Uri Image { get; } = Descriptor.Image;

    /// <summary>
    /// Exposes the same Protection section through the protection-section interface that callers of
    /// the dual block use.
    /// </summary>
    public override IMpc4g2ProtectionConfigurationSection GetProtectionSection()
    {
        return Protection;
    }

    #endregion

    #region protected constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="Mpc4g2DualMathematicalFunctionProcessingBlock"/> class.
    /// </summary>
    protected Mpc4g2DualMathematicalFunctionProcessingBlock()
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="Mpc4g2DualMathematicalFunctionProcessingBlock" /> class.
    /// </summary>
    protected Mpc4g2DualMathematicalFunctionProcessingBlock(Guid id) : base(id)
    {
    }

    #endregion

    /// <inheritdoc />
    public override bool CanPasteChannel(ISlot destinationSlot, Mpc4g2SingleChannel channelToPaste)
    {
        // Only the channel being pasted is checked; the destination slot is ignored. A null
        // channel, or a channel without a processing block, gives false through the
        // null-conditional operator.
        return channelToPaste?.ProcessingBlock != null;
    }

    /// <summary>
    /// Links the A and B contextual point names to the section's two source blocks.
    /// </summary>
    public override Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
    {
        // A new dictionary is built on every call, and each Protection access goes back through
        // GetValue, so the entries reflect the section as it stands at call time.
        return new Dictionary<ContextualPointName, ISinglePoint>
        {
            { Mpc4g2ConfigurationNodeTypeProvider.AProcessingBlockContextualPointName, Protection.ProcessingBlockA },
            { Mpc4g2ConfigurationNodeTypeProvider.BProcessingBlockContextualPointName, Protection.ProcessingBlockB }
        };
    }

    /// <inheritdoc />
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        // The base children are added first and the protection section is appended after them, so
        // it is the last entry in the list.
        base.GetChildren(children);
        children.Add(Protection);
    }
}
