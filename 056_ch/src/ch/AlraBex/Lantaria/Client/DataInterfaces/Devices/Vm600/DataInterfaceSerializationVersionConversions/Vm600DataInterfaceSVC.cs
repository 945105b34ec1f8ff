using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Resources;
using System;
using System.Collections.Generic;
using System.Resources;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.DataInterfaceSerializationVersionConversions;

public static class Vm600DataInterfaceSVC
{
    public static readonly PackageIdentifier PackageId;

    /// <summary>
    /// The package identifier must exist before any upgrade is constructed, because each upgrade
    /// passes it to its base. The static constructor guarantees this.
    /// </summary>
    static Vm600DataInterfaceSVC()
    {
        // The below will also initialize the PackageId stuff for this package.
        PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("9c050a18-9700-44b3-bd60-29124de2c9b9"));

        var resourceManager = new ResourceManager(typeof(Vm600DataInterfaceSVC));
        LantariaResourceHelper.RegisterResourceProvider(Vm600SvcResourceStrings.vm600_dataInterfaceSVC_ResourceProviderName, resourceManager);

    }
    public static IEnumerable<IPackageUpgrade> GetPackagesUpgrades()
    {
        return new List<IPackageUpgrade>()
        {
            new Upgrade_Vm600_v1_0_to_1_1()
        };
    }
}

class Upgrade_Vm600_v1_0_to_1_1 : GenericXmlUpgrade
{
    public Upgrade_Vm600_v1_0_to_1_1() : base(
        Vm600DataInterfaceSVC.PackageId,
        new Version(1, 0),
        new Version(1, 1),
        DoUpdate)
    {
    }

    /// <summary>
    /// Renames old node types to the new configuration class names. Passing null means no extra
    /// change beyond the rename.
    /// </summary>
    static XDocument DoUpdate(XDocument document)
    {
        var objectModifications = new List<XmlObjectModification>()
        {
            new XmlObjectNodeTypeModification(
                "Xmx_DataInterfaceConnector", 
                "XmxManualDataInterfaceConnectorConfiguration",
                null
                ),
             new XmlObjectNodeTypeModification(
                "Xmx_DiscoveredDataInterfaceConnector",
                "XmxDiscoveredDataInterfaceConnectorConfiguration",
                null
                ),
        };

        SerializationConversionHelper.ApplyObjectModifications(document, objectModifications);

        return document;
    }

}
