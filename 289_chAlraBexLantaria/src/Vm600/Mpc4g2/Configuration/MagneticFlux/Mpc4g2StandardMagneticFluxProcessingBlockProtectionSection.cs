using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Persistance.Definitions;
namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux;

/// <summary>
/// Represents a Standard magnetic flux processing block protection section.
/// </summary>
[LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "ProtectionSection")]
public class Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection : Mpc4g2MagneticFluxProcessingBlockProtectionSection
{
    #region Public static fields

    /// <summary>
    /// Persistance definition.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection>
        PersistanceDefinition = new(nameof(Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection),
                                    Array.Empty<ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection>>(),
                                    (id) => new Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection(id),
                                    Mpc4g2MagneticFluxProcessingBlockProtectionSection.PersistanceDefinition);

    #endregion Public static fields

    #region Public properties

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection.PersistanceDefinition;

    #endregion Public properties

    #region Public constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection"/> class.
    /// </summary>
    public Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection() :
        base(SystemRectifierProvider.FrequencyDomain.BandRms.Rms)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection"/> class.
    /// </summary>
    /// <param name="id">The identifier for the section.</param>
    public Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection(Guid id) :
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
        // The standard protection section answers only for the standard device type. Its SIL
        // counterpart checks the SIL type and adds the low-latency cut-off rule.
        return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
    }

    #endregion Public methods
}
