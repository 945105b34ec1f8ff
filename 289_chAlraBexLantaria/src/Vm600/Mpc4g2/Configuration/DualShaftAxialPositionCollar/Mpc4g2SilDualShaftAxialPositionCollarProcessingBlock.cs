using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Persistance.Definitions;
namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionCollar;

/// <summary>
/// Represents a SIL dual shaft axial position collar processing block.
/// </summary>
[LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), "DualShaftAxialPositionCollarProcessingBlock_Name")]
public class Mpc4g2SilDualShaftAxialPositionCollarProcessingBlock : Mpc4g2DualShaftAxialPositionCollarProcessingBlock
{
    #region Public static fields

    /// <summary>
    /// Persistance definition.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2SilDualShaftAxialPositionCollarProcessingBlock>
        PersistanceDefinition = new(nameof(Mpc4g2SilDualShaftAxialPositionCollarProcessingBlock),
                                    Array.Empty<ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2SilDualShaftAxialPositionCollarProcessingBlock>>(),
                                    (id) => new Mpc4g2SilDualShaftAxialPositionCollarProcessingBlock(id),
                                    Mpc4g2DualShaftAxialPositionCollarProcessingBlock.PersistanceDefinition);

    #endregion Public static fields

    #region Public properties

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => Mpc4g2SilDualShaftAxialPositionCollarProcessingBlock.PersistanceDefinition;

    /// <summary>
    /// Gets or sets the protection section.
    /// </summary>
    public Mpc4g2SilDualShaftAxialPositionCollarProcessingBlockProtectionSection Protection
    {
        // Protection is stored in the keyed value store. No property definition is listed for it
        // here, so its persistence depends on the base definition chain.
        get => GetValue<Mpc4g2SilDualShaftAxialPositionCollarProcessingBlockProtectionSection>();

        // The private setter means only this class can replace the section. No public
        // SetProtectionSection override is shown for this block.
        private set
        {
            SetValue(value);
        }
    }

    #endregion Public properties

    #region Private constructors

    /// <summary>
    /// The empty static constructor makes static field setup happen exactly on first access to the
    /// type, so the chained base definition is ready before this one is used.
    /// </summary>
    static Mpc4g2SilDualShaftAxialPositionCollarProcessingBlock()
    {
    }

    #endregion Private constructors

    #region Public constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2SilDualShaftAxialPositionCollarProcessingBlock"/> class.
    /// </summary>
    public Mpc4g2SilDualShaftAxialPositionCollarProcessingBlock() :
        base()
        =>
        Protection = new Mpc4g2SilDualShaftAxialPositionCollarProcessingBlockProtectionSection();

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2SilDualShaftAxialPositionCollarProcessingBlock"/> class.
    /// </summary>
    /// <param name="id">The identifier for the processing block.</param>
    public Mpc4g2SilDualShaftAxialPositionCollarProcessingBlock(Guid id) :
        base(id)
    {
    }

    #endregion Public constructors

    #region Public methods

    /// <inheritdoc />
    public override bool IsInvolvedInDevice(params DeviceType[] devices) => new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);

    #endregion Public methods
}
