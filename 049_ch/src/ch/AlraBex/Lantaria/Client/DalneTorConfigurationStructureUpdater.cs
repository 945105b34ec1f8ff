/*
 * Recognises an XML document whose root element is the earlier CymeDorConfiguration name and
 * replaces it with a new PersistedElements document holding a package header and an empty merged
 * configuration collection. Callers check IsExecutionRequired before calling Execute. Execute
 * reads nothing from the old document and builds a new one.
 */
using System;
using System.Xml.Linq;

using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Client;

internal class DalneTorConfigurationStructureUpdater : IStructureUpdater
{
    private const string PREVIOUS_ROOT_NODE = "CymeDorConfiguration";

    private const string NODE_TYPE = "ConfigurationCollection";

    /// <summary>
    /// Stamped as the package version of the header, so the rebuilt document is marked as version
    /// 1.0.
    /// </summary>
    private static readonly Version m_originalVersion = new Version(1, 0);

    public bool IsExecutionRequired(XDocument document)
    {
        var root = document.Root;
        // A document with no root element is never migrated.
        return root is not null && root.Name == PREVIOUS_ROOT_NODE;
    }

    public XDocument Execute(XDocument document)
    {
        // The header takes the name and identifier from ClientPersistence.PackageIdentifier.
        var newElement = new XElement(nameof(DataInterfaceConfigurationCollection),
                                      new XElement(nameof(PackageIdentifier),
                                                   new XAttribute(nameof(PackageIdentifier.Name), ClientPersistence.PackageIdentifier.Name),
                                                   new XAttribute(nameof(PackageIdentifier.Identifier), ClientPersistence.PackageIdentifier.Identifier),
                                                   new XAttribute(XmlSerializationConstants.PACKAGE_VERSION, m_originalVersion)));
        // The collection starts with an empty Configurations dictionary, so any configurations in
        // the old document are not carried over.
        var newConfigElement = new XElement(NODE_TYPE,
                                            new XAttribute(nameof(PackageIdentifier.Name), "MERGED"),
                                            new XAttribute(nameof(PackageIdentifier.Identifier), "MERGED_GENERATED"),
                                            new XElement("Dictionary", new XAttribute("Name", "Configurations")));

        var newDocument = new XDocument(new XElement("PersistedElements", newElement, newConfigElement));

        // The hash is reset only after the new element is placed in the document, and the element
        // is named by its local name, ConfigurationCollection.
        StructureUpdaterManager.ResetHash(newDocument, newConfigElement.Name.LocalName);

        return newDocument;
    }
}
