/*
 * Models the Standard-device variant of the magnetic flux processing block, holding a protection
 * section and a monitoring section as child elements. The static persistence definition registers
 * both sections as object properties through getter and setter lambdas, supplies a factory that
 * builds instances from an id, and chains to the base block's definition. The parameterless
 * constructor creates a new protection section but assigns no monitoring section. The id
 * constructor assigns neither, so the sections are left to the definition's setter lambdas.
 * SetProtectionSection takes only the Standard protection type, and IsInvolvedInDevice returns
 * true only when the Standard device type is among the devices passed.
 */
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Persistance.Definitions;
namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux;

/// <summary>
/// Represents a Standard E/I magnetic flux processing block.
/// </summary>
[LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), "DynamicCustomProcessingBlock_Name")]
public class Mpc4g2StandardMagneticFluxProcessingBlock : Mpc4g2MagneticFluxProcessingBlock
{
    #region Public static fields

    /// <summary>
    /// Persistance definition.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2StandardMagneticFluxProcessingBlock>
        PersistanceDefinition = new(nameof(Mpc4g2StandardMagneticFluxProcessingBlock),
                                    new ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2StandardMagneticFluxProcessingBlock>[]
                                    {
                                        new ObjectDefinition<Mpc4g2StandardMagneticFluxProcessingBlock, Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection>(nameof(Protection),
                                            processingBlock => processingBlock.Protection,
                                            (processingBlock, protection) => processingBlock.Protection = protection,
                                            true),
                                        new ObjectDefinition<Mpc4g2StandardMagneticFluxProcessingBlock, Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSection>(nameof(Monitoring),
                                            processingBlock => processingBlock.Monitoring,
                                            (processingBlock, monitoring) => processingBlock.Monitoring = monitoring,
                                            true)
                                    },
                                    (id) => new Mpc4g2StandardMagneticFluxProcessingBlock(id),
                                    Mpc4g2MagneticFluxProcessingBlock.PersistanceDefinition);

    #endregion Public static fields

    #region Public properties

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => Mpc4g2StandardMagneticFluxProcessingBlock.PersistanceDefinition;

    /// <summary>
    /// Gets or sets the protection section.
    /// </summary>
    public Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection Protection
    {
        get => GetValue<Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection>();

        // The setter is private, so outside code can replace the section only through
        // SetProtectionSection, which checks the type first. The persistence definition's setter
        // lambda can still reach it because it is declared inside this class.
        private set
        {
            SetValue(value);
        }
    }

    /// <summary>
    /// Gets or sets the monitoring section.
    /// </summary>
    public Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSection Monitoring
    {
        get => GetValue<Mpc4g2StandardMagneticFluxProcessingBlockMonitoringSection>();

        // Unlike Protection, this setter is public, so any caller can replace the monitoring
        // section directly with no check beyond the property type.
        set
        {
            SetValue(value);
        }
    }

    #endregion Public properties

    #region Private constructors

    static Mpc4g2StandardMagneticFluxProcessingBlock()
    {
    }

    #endregion Private constructors

    #region Public constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2StandardMagneticFluxProcessingBlock"/> class.
    /// </summary>
    public Mpc4g2StandardMagneticFluxProcessingBlock() :
        base() => Protection = new Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection();

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2StandardMagneticFluxProcessingBlock"/> class.
    /// </summary>
    /// <param name="id">The identifier for the processing block.</param>
    public Mpc4g2StandardMagneticFluxProcessingBlock(Guid id) :
        base(id)
    {
    }

    #endregion Public constructors

    #region Public methods

    /// <inheritdoc />
    public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
    {
        // The type pattern fails on null as well as on any other section type, so both cases
        // throw. A match binds the typed variable that is stored below.
        if (protectionSection is not Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection concreteProtectionSection)
        {
            throw new ArgumentException($"{nameof(protectionSection)} must be a not null {nameof(Mpc4g2StandardMagneticFluxProcessingBlockProtectionSection)} instance.");
        }

        Protection = concreteProtectionSection;
    }

    /// <inheritdoc />
    public override bool IsInvolvedInDevice(params DeviceType[] devices) => new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);

    #endregion Public methods
}
