/*
 * Holds the OPC package's device type and package identifiers. On first use of the class, it
 * registers a single resource manager for this class under two resource provider names.
 */
using System;
using System.Resources;

using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Opc;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Opc;

public static class OpcGlobalProvider
{
    public static readonly DeviceType DeviceType = new(new Guid("3DFE4CF3-48F8-4823-8DE7-C5C7A4FA28D7"));
    public static readonly PackageIdentifier PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("9b02453a-76da-4d45-a5ad-074ccb17e916"));

    static OpcGlobalProvider()
    {
        // A single ResourceManager built from this type serves both provider names below.
        var resourceManager = new ResourceManager(typeof(OpcGlobalProvider));
        LantariaResourceHelper.RegisterResourceProvider("Lantaria.Common.Configuration.Fos.Imports.Resources", resourceManager);
        LantariaResourceHelper.RegisterResourceProvider("Lantaria.Winform.Configuration.Fos.Imports.Resources", resourceManager);
    }

    /// <summary>
    /// Intentionally empty: calling it only forces the static constructor to run.
    /// </summary>
    internal static void Register()
    {
    }
}
