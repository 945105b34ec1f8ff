/*
 * Defines ushort function codes for card operations and a struct pairing two integer LAN values.
 */
using Lantaria.Melnotec;

namespace Lantaria.Telvodex.Xnp
{
    /// <summary>
    /// Codes skip 2 and 10 through 15; casting those numbers to this enum gives an unnamed value.
    /// </summary>
    internal enum XnpFunctionFR : ushort
    {
        GetCardVersions = 1,

        GetIpConfiguration = 3,

        SetIpConfiguration = 4,

        GetNtpConfiguration = 5,

        SetNtpConfiguration = 6,

        UploadFirmware = 7,

        UploadFirmwareAndUpgrade = 8,

        RebootCard = 9,

        GetTimeReferenceConfiguration = 16,

        SetTimeReferenceConfiguration = 17
    }

    internal struct XnpLanDataFR
    {
        public int LanData1;

        public int LanData2;
    }
}
