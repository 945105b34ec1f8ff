using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

/// <summary>
/// Class to validate if the status of the module is configured with the expected configuration
/// </summary>
public class ConfigIdValidator : PacketDescriptionValidator
{
    /// <summary>
    /// Element names looked up in the packet description, one giving the description's config id
    /// and one locating the config id inside data packets.
    /// </summary>
    private const string DATA_CONFIG_ID = "DataConfigId";
    private const string PACKET_DESCRIPTION_ID = "DescConfigId";

    private readonly int _configId;
    private ValueElement _dataConfigIdValueElement;

    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigIdValidator"/> class.
    /// </summary>
    /// <param name="configId">The expected configuration ID.</param>
    public ConfigIdValidator(int configId)
    {
        _configId = configId;
    }

    /// <summary>
    /// Gets the name of the validator.
    /// </summary>
    public override string Name => nameof(ConfigIdValidator);

    /// <inheritdoc />
    public override void Initialize(string packetDescription)
    {
        // The base class parses the description first, and Parser is used only after that.
        base.Initialize(packetDescription);

        // A missing or non-numeric value is reported as a version problem, not as a parse error.
        if (int.TryParse(Parser.GetSingleImmediateValueElement(PACKET_DESCRIPTION_ID).Value, out int triggerModuleConfigId))
        {
            if (_configId != triggerModuleConfigId)
            {
                throw new InvalidVersionException($"Expected config Id: {_configId} does not match config Id: {triggerModuleConfigId} in module");
            }
        }
        else
        {
            throw new InvalidVersionException("Can't get Config Id from module.");
        }

        // Stores where the config id sits in data packets, so CheckDataConfigId only works after
        // Initialize.
        _dataConfigIdValueElement = Parser.GetSingleValueElement(DATA_CONFIG_ID);
    }

    /// <summary>
    /// Checks if the data config ID matches the expected configuration ID.
    /// </summary>
    /// <param name="sectionCollection">The section collection containing the data config ID.</param>
    /// <exception cref="InvalidVersionException">Thrown when the config ID is invalid or does not match.</exception>
    protected void CheckDataConfigId(XnpSectionCollection sectionCollection)
    {
        uint deviceConfigId;

        try
        {
            // Reads four bytes at the offset given by the description, inside the section it
            // names.
            deviceConfigId = BitConverter.ToUInt32(sectionCollection[_dataConfigIdValueElement.Section].Data, _dataConfigIdValueElement.DataSizeOffset);
        }
        catch
        {
            throw new InvalidVersionException("Invalid configId provided.");
        }

        // The int is compared with the uint read as long values, so a negative expected id never
        // matches.
        if (_configId != deviceConfigId)
        {
            throw new InvalidVersionException($"Expected config Id: {_configId} does not match module config Id {deviceConfigId}.");
        }
    }
}
