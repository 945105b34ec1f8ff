using System;
using System.Resources;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Dms;

/// <summary>
///     This class contains global definitions for the Dms hardware modules.
/// </summary>
public static class DmsGlobalProvider
{
    #region Constructors

    // register the resource providers
    static DmsGlobalProvider()
    {
        // The same resource manager is registered under both keys, so both look up strings from
        // this type's resources.
        const string langKey = "Language";
        const string deuKey = "Deu";

        // Resources are found by the full name of DmsGlobalProvider, so moving or renaming the
        // type changes which resources load.
        var resourceManager = new ResourceManager(typeof(DmsGlobalProvider));
        LantariaResourceHelper.RegisterResourceProvider(langKey, resourceManager);
        LantariaResourceHelper.RegisterResourceProvider(deuKey, resourceManager);
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// The <see cref="SystemType"/> of the Dms System.
    /// </summary>
    public static readonly SystemType SystemType = new(new Guid("010de207-d87d-42b8-9db8-6a8225da8eeb"));

    /// <summary>
    /// The one device type for all Dms modules.
    /// </summary>
    public static readonly DeviceType DeviceType = new(new Guid("C66BE0F9-AC2A-4565-A1E3-D932F1B85CB0"));

    /// <summary>
    /// The <see cref="DeviceType"/> of the Dms module Xtran.
    /// </summary>
    public static readonly DeviceType DmsXtranModule = new(new Guid("c25b5818-27fc-4a88-9c49-109a8191dbbe"));

    /// <summary>
    ///     The device type for the Dms Xstat module.
    /// </summary>
    public static readonly DeviceType DmsXstatModule = new(new Guid("11608C45-5D46-4e26-B9B9-599ABBC6D130"));

    /// <summary>
    ///     The device type for the Dms Xmsi module.
    /// </summary>
    public static readonly DeviceType DmsXmsiModule = new(new Guid("4653656E-4C7A-4F8B-90C5-EAECD4B66CCE"));

    /// <summary>
    ///     The <see cref="PackageIdentifier" /> for this package.
    /// </summary>
    public static readonly PackageIdentifier PackageId =
        PackageIdentifier.CreatePackageIdentifier(new Guid("110043b8-1f54-4c79-b0ec-265a9acb4afc"));

    #endregion Properties

    #region Other Methods

    /// <summary>
    /// Registers this instance.
    /// </summary>
    internal static void Register()
    {
    }

    #endregion
}
