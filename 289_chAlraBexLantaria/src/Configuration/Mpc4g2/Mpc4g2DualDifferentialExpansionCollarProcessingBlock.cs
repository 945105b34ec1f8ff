/*
 * Declares the abstract dual differential-expansion collar processing block, a quasi-static block
 * in the two-proximity-probe family. Its persistence definition adds no properties of its own and
 * chains to the quasi-static base definition. Its static descriptor supplies the localized name,
 * family, image and node type that the overrides return. The Protection section is kept in the
 * base property store through GetValue and SetValue, keyed by the property's name.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Persistance.Definitions;
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2DualDifferentialExpansionCollarProcessingBlock : Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock
{
    #region public fields

    /// <summary>
    /// The property array is empty, so every persisted property comes from the parent definition
    /// passed as the last argument.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2DualDifferentialExpansionCollarProcessingBlock>
        PersistanceDefinition = new(nameof(Mpc4g2DualDifferentialExpansionCollarProcessingBlock),
            new ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2DualDifferentialExpansionCollarProcessingBlock>[] { },
            Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock.PersistanceDefinition);

    /// <summary>
    /// Unlike PersistanceDefinition, this field is not readonly. Image copies Descriptor.Image when
    /// each instance is constructed, so reassigning Descriptor later does not change the Image of
    /// blocks that already exist.
    /// </summary>
    public static MultiChannelProcessingBlockDescriptor Descriptor = new(
        Lantaria.Localization.Packages.Vm600.ProcessingBlocks.DualDifferentialExpansionCollarProcessingBlock_Name,
        ProcessingBlockFamilies.TwoProximityProbes,
        new Uri("pack://application:,,,/Lantaria.Configuration.Mpc4g2;Component/Images/Mpc4g2DiffGapBlock24.png"),
        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualDifferentialExpansionCollarProcessingBlock);

    #endregion

    #region public properties

    public override IElementDefinition ElementDefinition
    {
        get => PersistanceDefinition;
    }

    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

    public Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection Protection
    {
        // The getter and setter use the same nameof key, and the two must stay identical for a
        // stored section to be read back.
        get => GetValue<Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection>(
            nameof(Mpc4g2DualDifferentialExpansionCollarProcessingBlock.Protection));

        // The setter is protected, so only derived blocks can attach or replace the section.
        protected set => SetValue(value,
            nameof(Mpc4g2DualDifferentialExpansionCollarProcessingBlock.Protection));
    }

    public override Uri Image { get; } = Descriptor.Image;

    #endregion

    #region protected constructor

    /// <summary>
    ///     Initializes a new instance of the <see cref="Mpc4g2DualDifferentialExpansionCollarProcessingBlock" /> class.
    /// </summary>
    protected Mpc4g2DualDifferentialExpansionCollarProcessingBlock(Mpc4g2DualChannel dualChannel) : base(dualChannel)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="Mpc4g2DualDifferentialExpansionCollarProcessingBlock" /> class.
    /// </summary>
    protected Mpc4g2DualDifferentialExpansionCollarProcessingBlock(Guid id) : base(id)
    {
    }

    #endregion
}
