/*
 * Holds the package identifier and device type for the OPC UA package, both created from fixed
 * GUIDs in the static constructor. The constructor also registers one resource manager for this
 * type under two provider keys, and Register has an empty body whose call only forces that
 * constructor to run.
 */
using System;
using System.Resources;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.OpcUa
{
    /// <summary>
    /// This class exposes IDs required for package identification system.
    /// </summary>
    public static class OpcUaGlobalProvider
    {
        #region Fields

        /// <summary>
        /// ID of the package.
        /// </summary>
        public static readonly PackageIdentifier PackageId;

        /// <summary>
        /// Device type of this package.
        /// </summary>
        public static readonly DeviceType DeviceType;

        #endregion

        #region Constructors

        static OpcUaGlobalProvider()
        {
            PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("{4EF6AF46-2E94-408E-A071-DB233381FB53}"));
            DeviceType = new DeviceType(new Guid("{380CD67B-0A44-4F06-A99F-387FE7E5F263}"));

            var resourceManager = new ResourceManager(typeof(OpcUaGlobalProvider));
            // Both keys receive the same ResourceManager instance, so either key resolves the same
            // resources.
            LantariaResourceHelper.RegisterResourceProvider("{efb283be-25a0-4e35-ae45-8ab7f6605a03}", resourceManager);
            LantariaResourceHelper.RegisterResourceProvider("{f63440c4-925e-4c31-94c2-509603660845}", resourceManager);
        }

        #endregion

        #region X.Y.Z

        internal static void Register() {}

        #endregion
    }
}
