/*
 * Base for steps that upgrade one package's XML document from InitialVersion to
 * DestinationVersion. Upgrade takes the document and returns nothing, so subclasses change the
 * passed document. ToString names the package and both versions.
 */
using System.Xml;

namespace ch.AlraBex.Lantaria.VersionManager;

public abstract class ReadBackUpdater
{
    protected ReadBackUpdater(PackageIdentifier packageIdentifier, System.Version initialVersion, System.Version destinationVersion)
    {
        PackageIdentifier = packageIdentifier;
        InitialVersion = initialVersion;
        DestinationVersion = destinationVersion;
    }

    public System.Version InitialVersion { get; private set; }
    public System.Version DestinationVersion { get; private set; }

    public PackageIdentifier PackageIdentifier { get; private set; }

    public abstract void Upgrade(XmlDocument document);

    public override string ToString()
    {
        return this.PackageIdentifier + " from " + this.InitialVersion + " to " + this.DestinationVersion;
    }
}
