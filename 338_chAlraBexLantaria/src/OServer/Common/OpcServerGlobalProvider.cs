/*
 * Builds the package identifier from a GUID string in the string table, then registers a resource
 * manager for this type's resources with the shared resource helper.
 */
using System;
using System.Resources;

using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.OServer.Common;

public static class OpcServerGlobalProvider
{
    public static readonly PackageIdentifier PackageId;

    static OpcServerGlobalProvider()
    {
        // If the looked-up text is not in GUID form, this throws, and the first use of the class
        // fails with a TypeInitializationException.
        PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid(StringTable.Get("UJIAHKWGEAV")));

        var resourceManager = new ResourceManager(typeof(OpcServerGlobalProvider));
        // Register stringTableReference
        LantariaResourceHelper.RegisterResourceProvider(StringTable.Get("DQENLETORUP"), resourceManager);
    }
}
