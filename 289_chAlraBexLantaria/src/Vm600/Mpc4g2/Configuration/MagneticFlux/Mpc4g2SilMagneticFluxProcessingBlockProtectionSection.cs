using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Persistance.Definitions;
namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux;

/// <summary>
/// Represents a SIL magnetic flux processing block protection section.
/// </summary>
[LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "ProtectionSection")]
public class Mpc4g2SilMagneticFluxProcessingBlockProtectionSection : Mpc4g2MagneticFluxProcessingBlockProtectionSection
{
    #region Public static fields

    /// <summary>
    /// Persistance definition.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2SilMagneticFluxProcessingBlockProtectionSection>
        PersistanceDefinition = new(nameof(Mpc4g2SilMagneticFluxProcessingBlockProtectionSection),
                                    Array.Empty<ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2SilMagneticFluxProcessingBlockProtectionSection>>(),
                                    (id) => new Mpc4g2SilMagneticFluxProcessingBlockProtectionSection(id),
                                    Mpc4g2MagneticFluxProcessingBlockProtectionSection.PersistanceDefinition);

    #endregion Public static fields

    #region Public properties

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => Mpc4g2SilMagneticFluxProcessingBlockProtectionSection.PersistanceDefinition;

    #endregion Public properties

    #region Private constructors

    /// <summary>
    /// The empty static constructor stops the type being marked beforefieldinit, so
    /// PersistanceDefinition is initialized when the type is first touched rather than at a time
    /// the runtime picks.
    /// </summary>
    static Mpc4g2SilMagneticFluxProcessingBlockProtectionSection()
    {
    }

    #endregion Private constructors

    #region Public constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2SilMagneticFluxProcessingBlockProtectionSection"/> class.
    /// </summary>
    public Mpc4g2SilMagneticFluxProcessingBlockProtectionSection() :
        base(SystemRectifierProvider.FrequencyDomain.BandRms.Rms)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2SilMagneticFluxProcessingBlockProtectionSection"/> class.
    /// </summary>
    /// <param name="id">The identifier for the section.</param>
    public Mpc4g2SilMagneticFluxProcessingBlockProtectionSection(Guid id) :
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
        // The match is exact on the SIL device type. An empty devices array returns false, and a
        // standard-only list also returns false. A null array throws from the List constructor.
        return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
    }

    /// <inheritdoc />
    public override ValidationRuleSet GetValidationRules()
    {
        // The base rules are built first so they can be chained as the parent of this set. Both
        // sets then apply to a SIL section.
        ValidationRuleSet baseValidationRuleSet = base.GetValidationRules();

        // This rule only fires when both the high-pass filter and its low-latency mode are
        // enabled. With either one off, any cut-off value passes this check.
        List<IValidationRule> rules = new List<IValidationRule>
            {
                new ValueComparisonValidationRule<Mpc4g2SilMagneticFluxProcessingBlockProtectionSection>(
                    ValidationResultLevel.ActivationError,
                    m => m.FrequencySpanParameters.HighPassCutOffFrequency,
                    m => Mpc4g2SilFrequencySpanHelper.MAX_HIGH_PASS_CUT_OFF_VALUE_WHEN_LOW_LATENCE_MODE_IS_ENABLED,
                    ValueComparisonType.LessOrEquals,
                    _ => Localization.Packages.Vm600.Mpc4g2.HighPassMaximumValueWhenLowLatencyEnabledInAnMpc4ModuleMessage,
                    ps => ps.FrequencySpanParameters.HighPassEnabled &&
                    ps.FrequencySpanParameters.HighPassCutOffFrequencyLowLatencyModeEnabled)
            };

        // GetType() is used so a subclass still reports its own type as the owner of the combined
        // rule set.
        return new ValidationRuleSet(GetType(), rules, baseValidationRuleSet);
    }
    #endregion Public methods
}
