using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Persistance.Definitions;
namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux;

/// <summary>
/// Represents a Standard magnetic flux processing block monitoring section.
/// </summary>
[LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "MonitoringSection")]
public class Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSection : Mpc4g2MagneticFluxProcessingBlockMonitoringSection
{
    #region Public static fields

    /// <summary>
    /// Persistance definition.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSection>
        PersistanceDefinition = new(nameof(Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSection),
                                    Array.Empty<ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSection>>(),
                                    (id) => new Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSection(id),
                                    Mpc4g2MagneticFluxProcessingBlockMonitoringSection.PersistanceDefinition);

    #endregion Public static fields

    #region Public properties

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSection.PersistanceDefinition;

    #endregion Public properties

    #region Public constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSection"/> class.
    /// </summary>
    public Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSection() :
        base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSection"/> class.
    /// </summary>
    /// <param name="id">The identifier for the section.</param>
    public Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSection(Guid id) :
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
        // A monitoring section only belongs to the standard device type. A SIL device list, or an
        // empty one, gives false.
        return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
    }

    #endregion Public methods
}
