namespace ch.AlraBex.Lantaria.Common.XmlSchemaVersionManagement;

/// <summary>
/// Maps an XML schema version to the pattern of the application versions that write it.
/// </summary>
public class XmlSchemaMapping
{
    public Version XmlSchemaVersion { get; }

    public string ApplicationVersionPattern { get; }

    public XmlSchemaMapping(Version xmlSchemaVersion, string applicationVersionPattern)
    {
        XmlSchemaVersion = xmlSchemaVersion;
        ApplicationVersionPattern = applicationVersionPattern;
    }
}
