/*
 * Exposes fixed device-type and package identifiers, each built from a GUID string fetched from
 * EmbeddedStrings by key. It also groups related device types into lists. Static fields initialize
 * in textual order, so each list is built after the device types it contains. The static
 * constructor registers one ResourceManager for this type under two names.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Standard.Vm600
{
    using static EmbeddedStrings;
    public static class GlobalProvider
    {
        /// <summary>
        /// new Guid throws FormatException if the fetched string is not in a GUID format.
        /// </summary>
        public static readonly DeviceType Mpc4g2StandardDeviceType = new(new Guid(GetString(key: 215956)));
        public static readonly DeviceType Mpc4g2SilDeviceType = new(new Guid(GetString(key: 215884)));
        /// <summary>
        /// The SIL variant is listed before the standard one.
        /// </summary>
        public static IEnumerable<DeviceType> Mpc4G2DeviceTypes = new List<DeviceType> { Mpc4g2SilDeviceType, Mpc4g2StandardDeviceType };

        public static readonly DeviceType Rlc16StandardDeviceType = new(new Guid(GetString(key: 215849)));
        public static readonly DeviceType Rlc16SilDeviceType = new(new Guid(GetString(key: 215814)));

        public static readonly DeviceType CpuDeviceType = new(new Guid(GetString(key: 215267)));
        public static readonly DeviceType XmcDeviceType = new(new Guid(GetString(key: 215224)));
        public static readonly DeviceType XmvDeviceType = new(new Guid(GetString(key: 215189)));
        public static readonly DeviceType XmvsDeviceType = new(new Guid(GetString(key: 215154)));
        public static IEnumerable<DeviceType> XmxDeviceTypes = new List<DeviceType> { XmcDeviceType, XmvDeviceType, XmvsDeviceType };

        public static readonly PackageIdentifier PackageId = PackageIdentifier.CreatePackageIdentifier(new Guid(GetString(key: 215119)));

        static GlobalProvider()
        {
            // ResourceManager(Type) finds resources by the type's full name in its assembly.
            var resources = new ResourceManager(typeof(GlobalProvider));
            ch.AlraBex.Lantaria.Resources.LantariaResourceHelper.RegisterResourceProvider(GetString(key: 215076), resources);
            ch.AlraBex.Lantaria.Resources.LantariaResourceHelper.RegisterResourceProvider(GetString(key: 215075), resources);
        }

        /// <summary>
        /// The body is empty, but calling it forces the static constructor and field initializers
        /// to run.
        /// </summary>
        internal static void Register()
        {
        }
    }
}
