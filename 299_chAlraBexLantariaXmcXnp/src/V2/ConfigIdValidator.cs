using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2.PacketDescription;

namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

/// <summary>
/// Checks consistency between packet config id and data config id.
/// </summary>
public abstract class ConfigIdValidator : PacketDescriptionValidator
{
    /// <summary>
    /// The DESC config id is read as an immediate value, while the data config id is looked up as a
    /// variable whose section and offset locate it in received data.
    /// </summary>
    private const string DATA_CONFIG_ID = "DataConfigId";
    private const string PACKET_DESCRIPTION_ID = "DescConfigId";

    private ValueElement m_dataConfigIdValueElement;
    private int? m_version;

    /// <summary>
    /// Can be called once per description; every later description must carry the same config id as
    /// the first, or it throws.
    /// </summary>
    public override void Initialize(string packetDescription)
    {
        base.Initialize(packetDescription);

        ImmediateValueElement descConfigIdValueElement
             = this.Parser.GetSingleImmediateValueElement(PACKET_DESCRIPTION_ID);

        // A non-integer DESC config id is rejected outright instead of leaving the stored version
        // unset.
        if (TryParseConfigId(descConfigIdValueElement.Value, out int currentVersion))
        {
            // store first configuration even if it is DESC 0
            if (this.m_version.HasValue && this.m_version.Value != currentVersion)
            {
                throw new InvalidVersionException(
                    $"Data configuration ID does not match: {this.m_version.Value} != {currentVersion}");
            }

            // The first value is stored even when it is 0, so later calls are compared against 0.
            this.m_version = currentVersion; // number from DESC CONFIG_ID: 0 1 2 ... n
        }
        else
        {
            throw new InvalidVersionException("Invalid configuration ID, has to be an integer");
        }

        this.m_dataConfigIdValueElement = this.Parser.GetSingleValueElement(DATA_CONFIG_ID); // not immediately accessible in DESC, access as variable
    }

    private static bool TryParseConfigId(string value, out int configId)
    {
        if (uint.TryParse(value, out uint checksum))
        {
            configId = unchecked((int)checksum);
            return true;
        }

        return int.TryParse(value, out configId);
    }

    protected void CheckDataConfigId(XnpSectionCollection sectionCollection)
    {
        // Received number is 32 bit
        uint receivedVersion;
        try
        {
            // A missing section or an offset too close to the end of the data gets reported as a
            // missing config id.
            receivedVersion = BitConverter.ToUInt32(
                sectionCollection[this.m_dataConfigIdValueElement.Section].Data,
                this.m_dataConfigIdValueElement.DataSizeOffset);
        }
        catch
        {
            throw new InvalidVersionException("Data did not contain configuration ID");
        }

        // stored DESC version is longer than 32 bit, as the DESC internally produces a 32 bit ID, in stored DESC usually CRC is used
        if (this.m_version.HasValue && unchecked((uint)this.m_version.Value) != receivedVersion)
        {
            throw new InvalidVersionException(
                            $"Data configuration ID does not match: {unchecked((uint)this.m_version.Value)} != {receivedVersion}");
        }
    }
}
