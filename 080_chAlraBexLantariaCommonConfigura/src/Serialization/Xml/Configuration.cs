/*
 * Writes and reads the XML Versions element, which pairs package identifiers with version numbers.
 * The first time the class is used, it registers this package's schema version with
 * ReadBackVersionManager. WriteVersions emits one attribute-only PackageInformation child per
 * dictionary entry. ReadVersions expects the reader to be on the Versions element and collects the
 * PackageInformation elements that follow one another.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ch.AlraBex.Common.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.VersionManager;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;

public static class Configuration
{
    /// <summary>
    /// The static constructor runs once, before the first use of the class, so the schema version
    /// is registered exactly once per application domain.
    /// </summary>
    static Configuration()
    {
        SCHEMA_VERSION = new Version(1, 1);

        // Register schema version with version manager
        ReadBackVersionManager.Instance.RegisterPackage(PackageIdentifier.Standard, SCHEMA_VERSION);
    }

    #region Constants

    public const string
        NAMESPACE = "ch.AlraBex.Lantaria.Configuration.Serialization",
        FILE_NAMESPACE = "ch.AlraBex.Lantaria.Configuration.Serialization.Xml.Configuration.xsd";

    #endregion

    public static readonly Version SCHEMA_VERSION;

    public static void WriteVersions(XmlWriter writer, Dictionary<PackageIdentifier, Version> packagesVersion)
    {
        writer.WriteStartElement("Versions", NAMESPACE);
        foreach (var packageInformation in packagesVersion)
        {
            // Write the packageInformation node
            writer.WriteStartElement("PackageInformation", NAMESPACE);
            writer.WriteAttributeString("Name", packageInformation.Key.Name);

            //Write the packageId attribute
            writer.WriteAttributeString("PackageIdentifier", (Guid)packageInformation.Key);

            // Write the version attribute
            writer.WriteAttributeString("Version", packageInformation.Value.ToString());

            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    public static Dictionary<PackageIdentifier, Version> ReadVersions(XmlReader reader)
    {
        // The reader must already be on the Versions element; otherwise an ArgumentException is
        // thrown before anything is read.
        if (reader.LocalName != "Versions")
        {
            throw new ArgumentException(Strings.readerNotInitialized, nameof(reader));
        }

        Dictionary<PackageIdentifier, Version> versions = new Dictionary<PackageIdentifier, Version>();

        bool readPackages = true;
        // The loop advances one node at a time and stops at the first node whose name is not
        // PackageInformation, such as the Versions end tag or a whitespace node. The reader is
        // left on that node.
        while (readPackages)
        {
            reader.Read();

            if (reader.LocalName == "PackageInformation")
            {
                //Read packageInformation
                string? packageId = reader.GetAttribute("PackageIdentifier");
                string? versionValue = reader.GetAttribute("Version");
                // An entry missing either attribute is skipped silently.
                if (packageId != null && versionValue != null)
                {
                    // A value one character long is read as a minor number under major 1, so "3"
                    // becomes 1.3, while "1.1" is parsed in full. An empty string reaches
                    // int.Parse and throws FormatException.
                    Version version = versionValue.Length <= 1 ? new Version(1, int.Parse(versionValue)) : new Version(versionValue);

                    // Dictionary.Add throws if two entries carry the same package identifier.
                    versions.Add(PackageIdentifier.GetPackageIdentifier(new Guid(packageId)), version);
                }
            }
            else
            {
                readPackages = false;
            }
        }
        return versions;
    }
}
