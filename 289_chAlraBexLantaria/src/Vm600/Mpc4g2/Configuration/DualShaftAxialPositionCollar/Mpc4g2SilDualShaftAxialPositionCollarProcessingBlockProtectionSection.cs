using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;
namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionCollar;

/// <summary>
/// Represents a SIL dual shaft axial position collar processing block protection section.
/// </summary>
[LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "ProtectionSection")]
public class Mpc4g2SilDualShaftAxialPositionCollarProcessingBlockProtectionSection : Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection
{
    #region Public static fields

    /// <summary>
    /// Persistance definition.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2SilDualShaftAxialPositionCollarProcessingBlockProtectionSection>
        PersistanceDefinition = new(nameof(Mpc4g2SilDualShaftAxialPositionCollarProcessingBlockProtectionSection),
                                    Array.Empty<IPropertyDefinition<Mpc4g2SilDualShaftAxialPositionCollarProcessingBlockProtectionSection>>(),
                                    (id) => new Mpc4g2SilDualShaftAxialPositionCollarProcessingBlockProtectionSection(id),
                                    Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection.PersistanceDefinition);

    #endregion Public static fields

    #region Public properties

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => Mpc4g2SilDualShaftAxialPositionCollarProcessingBlockProtectionSection.PersistanceDefinition;

    #endregion Public properties

    #region Public constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2SilDualShaftAxialPositionCollarProcessingBlockProtectionSection"/> class.
    /// </summary>
    public Mpc4g2SilDualShaftAxialPositionCollarProcessingBlockProtectionSection() :
        base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2SilDualShaftAxialPositionCollarProcessingBlockProtectionSection"/> class.
    /// </summary>
    /// <param name="id">The identifier for the section.</param>
    public Mpc4g2SilDualShaftAxialPositionCollarProcessingBlockProtectionSection(Guid id) :
        base(id)
    {
    }

    #endregion Public constructors

    #region Public methods

    /// <summary>
    /// Determines whether this section is involved in the different devices.
    /// </summary>
    /// <param name="devices">The concerned devices.</param>
    /// <returns>True if this section is involved in at least one the devices, false otherwise.</returns>
    public override bool IsInvolvedInDevice(params DeviceType[] devices)
    {
        // The result is true only when the SIL device type is in the list. Duplicates do not
        // matter, and an empty array gives false.
        return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
    }

    #endregion Public methods
}
