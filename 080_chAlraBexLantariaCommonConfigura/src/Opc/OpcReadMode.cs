/*
 * OPC read source, either the device or the cache, stored as a byte; the type converter shows each
 * member by the localized display name it takes from the OPC resource package.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Converters;
using ch.AlraBex.Lantaria.Localization.Packages.Opc;

namespace ch.AlraBex.Lantaria.Common.Configuration.Opc
{
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum OpcReadMode : byte
    {
        [LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Opc.Opc), nameof(Lantaria.Localization.Packages.Opc.Opc.DeviceRead))]
        DeviceRead = 0,

        [LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Opc.Opc), nameof(Lantaria.Localization.Packages.Opc.Opc.CacheRead))]
        CacheRead = 1
    }
}
