/*
 * Ways to reach a server: host name or IP address, Bonjour discovery, or serial number. The type
 * converter and attributes show localized names from the network-settings resources instead of
 * member names; Serial uses the key "SerialNumber".
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Converters;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;

namespace ch.AlraBex.Lantaria
{
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum ConnectionMode
    {
        [LocalizedDisplayName(typeof(NetworkSettings), "HostNameOrIpAddress")]
        HostNameOrIpAddress = 0,
        [LocalizedDisplayName(typeof(NetworkSettings), "BonjourDiscovery")]
        BonjourDiscovery = 1,
        [LocalizedDisplayName(typeof(NetworkSettings), "SerialNumber")]
        Serial = 2
    }
}
