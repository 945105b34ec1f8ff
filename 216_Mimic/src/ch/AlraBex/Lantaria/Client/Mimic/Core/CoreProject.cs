namespace ch.AlraBex.Lantaria.Client.Mimic.Core;

using System.Xml;

using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.XmlSchemaVersionManagement;
using ch.AlraBex.Lantaria.FileVersionManagement;

using Rebex.IO.Compression;

/// <summary>
/// Represents the settings specific to the core client.
/// </summary>
public partial class CoreProject : CoreProjectBase
{
    #region Private Fields

    /// <summary>
    /// Path of the configuration entry inside the project archive; the version converter uses the
    /// same path.
    /// </summary>
    private const string CONFIGURATION_FILENAME = "\\Content\\configuration.xml";

    #endregion

    #region Properties

    /// <summary>
    /// Gets the file version used by the current file version of the core client.
    /// </summary>
    public static new Version ProjectFileVersion => new(3, 0);

    /// <summary>
    /// Gets the XML schema version used by the current file version of the core client.
    /// </summary>
    public static new Version XmlSchemaVersion => new(3, 0);

    /// <summary>
    /// Gets a list of all file format converters for the project file of this application.
    /// </summary>
    public static IEnumerable<IFileVersionConverter> FileVersionConverters => new IFileVersionConverter[]
    {
        new FileVersionConverter20To30(),
    };

    /// <summary>
    /// Gets the supported XML schema mappings for projects of this application.
    /// </summary>
    public static IEnumerable<XmlSchemaMapping> XmlSchemaMappings => new[]
    {
        new XmlSchemaMapping(new Version(3, 0), "1.3.0.*"),
    };

    #endregion

    #region Initialization and Cleanup

    /// <summary>
    /// Initializes a new instance of the <see cref="CoreProject"/> class.
    /// </summary>
    public CoreProject()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CoreProject"/> class.
    /// </summary>
    /// <param name="projectName"> The project name. </param>
    public CoreProject(string projectName) : base(projectName)
    {
    }

    #endregion

    #region Overridden Methods

    /// <inheritdoc />
    public override void Serialize(XmlTextWriter writer)
    {
        base.Serialize(writer);
        WriteMimicConfigurations(writer);
    }

    /// <inheritdoc />
    public override void Deserialize(Stream stream, string projectPath)
    {
        using var buffer = new MemoryStream();
        stream.CopyTo(buffer);
        buffer.Position = 0;
        base.Deserialize(buffer, projectPath);
        buffer.Position = 0;
        ReadMimicConfigurations(buffer);
        IsModified = false;
    }

    /// <inheritdoc />
    public override IEnumerable<Version> GetAllVersions()
    {
        // The core file version and the data-interface version are both reported, so each can be
        // checked separately.
        return
        [
            ProjectFileVersion,
            DataInterfaces.ProjectFileVersion
        ];
    }

    /// <inheritdoc />
    public override void WritePackageAndXmlSchemaVersion(ZipArchive zipArchive, string rootProjectFileName)
    {
        WriteCoreVersionFile(zipArchive, rootProjectFileName, ProjectFileVersion, XmlSchemaVersion);
        DataInterfaces.WriteVersionInformation(zipArchive, rootProjectFileName);
    }

    /// <inheritdoc />
    protected override string GetDefaultRootNodeName(ZipArchive zipArchive)
    {
        // Two layouts are read: when config elements exist, each one's Base64 Content is decoded
        // and parsed as XML, and the first that matches wins; when there are none, the file itself
        // is searched.
        if (ArchiveHelper.TryExtractFile(zipArchive, CONFIGURATION_FILENAME, out var configurationStream))
        {
            XmlDocument configurationDoc = new();
            configurationDoc.Load(configurationStream);

            // Disposed by hand, so an exception while loading leaves the stream open.
            configurationStream.Dispose();

            // If the entry is missing or nothing matches, the method throws.
            var configs = configurationDoc.SelectNodes("/root/config");
            if (configs != null)
            {
                if (configs.Count > 0)
                {
                    foreach (var c in configs)
                    {
                        if (c is XmlNode { Attributes: not null } config &&
                            config.Attributes.GetNamedItem("Content") is { } content)
                        {
                            var rootContent =
                                Base64.Decode(content
                                    .Value!);

                            using var rootContentStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(rootContent));
                            XmlDocument rootContentDoc = new();
                            rootContentDoc.Load(rootContentStream);
                            if (TryGetDefaultRootNodeName(rootContentDoc, out var rootNodeName))
                            {
                                return rootNodeName!;
                            }
                        }
                    }
                }
                else
                {
                    if (TryGetDefaultRootNodeName(configurationDoc, out var rootNodeName))
                    {
                        return rootNodeName!;
                    }

                }
            }
        }

        throw new ApplicationException("Cannot retrieve the default root node name");
    }

    /// <summary>
    /// Both a DeviceType with a value attribute and a Configuration element under root are
    /// required; the name comes from DeviceType.
    /// </summary>
    private static bool TryGetDefaultRootNodeName(XmlDocument configurationDoc, out string? rootNodeName)
    {
        var name = configurationDoc.SelectSingleNode("/root/DeviceType")?.Attributes?.GetNamedItem("value");
        var root = configurationDoc.SelectSingleNode("/root/Configuration");
        if (name != null && root != null)
        {
            rootNodeName = name.Value;
            return true;
        }

        rootNodeName = null;
        return false;
    }
    #endregion
}
