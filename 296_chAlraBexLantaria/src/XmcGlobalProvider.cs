/*
 * Holds the Xmc device type identifiers and the package identifier, which are created once in the
 * static constructor. That constructor also registers this assembly's resources for the Cartesian
 * and polar value names.
 */
using System;
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria
{
    public static class XmcGlobalProvider
    {
        public static readonly DeviceType XmccDeviceType;

        public static readonly DeviceType XmcvDeviceType;

        public static readonly DeviceType XmcvsDeviceType;

        public static readonly PackageIdentifier PackageId;

        static XmcGlobalProvider()
        {
            XmccDeviceType = new DeviceType(new Guid("{C650C99A-58F1-4DDA-A933-E783879FDF7A}"));
            XmcvDeviceType = new DeviceType(new Guid("{F9B96D79-FBA2-4e94-9239-619E379AD05D}"));
            XmcvsDeviceType = new DeviceType(new Guid("{CE5DCB75-BF16-459B-919D-3699A091A61E}"));

            PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid("{A4B3C822-BEA7-4DB0-88E5-14E598D940D3}"));

            // One ResourceManager based on this type serves both registered keys.
            ResourceManager resourceManager = new ResourceManager(typeof(XmcGlobalProvider));
            LantariaResourceHelper.RegisterResourceProvider("XmcCartesianValue", resourceManager);
            LantariaResourceHelper.RegisterResourceProvider("XmcPolarValue", resourceManager);
        }

        /// <summary>
        /// Has no body. Calling it triggers the static constructor if it has not run yet, so that
        /// the fields and resource providers are set up.
        /// </summary>
        internal static void Register()
        {
        }
    }
}
