/*
 * Exposes a package identifier and, on first use of the type, registers a single resource manager
 * built from this type's resources under two provider keys with LantariaResourceHelper.
 */
#region Using Directives

using System;
using System.Resources;

using ch.AlraBex.Lantaria.Resources;

#endregion Using Directives

namespace ch.AlraBex.Lantaria
{
    public static class XmxGlobalProvider
    {
        #region Fields

        public static readonly PackageIdentifier PackageId;

        #endregion Fields

        #region Constructor

        static XmxGlobalProvider()
        {
            PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("00000000-0000-0000-0000-000000000000"));
            var resourceManager = new ResourceManager(typeof(XmxGlobalProvider));
            LantariaResourceHelper.RegisterResourceProvider("RESOURCE_PROVIDER_KEY_1", resourceManager);
            LantariaResourceHelper.RegisterResourceProvider("RESOURCE_PROVIDER_KEY_2", resourceManager);
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Has no body, but calling it makes the runtime run the static constructor first, so the
        /// identifier and both resource registrations are in place afterwards.
        /// </summary>
        internal static void Register()
        {
        }

        #endregion Methods
    }
}
