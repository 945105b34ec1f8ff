/*
 * Declares ushort command codes for card and network operations, and a struct holding two
 * integers.
 */
using System.Security.Cryptography;
using Lantaria.Melnotec;

namespace Lantaria.Belrevia.Xnp
{
    /// <summary>
    /// Codes 3 and 4 are left out here; those values appear in NetworkCommand.
    /// </summary>
    internal enum CardCommand : ushort 
    {
        GetCardVersions = 1,

        GetNtpConfiguration = 5,
        SetNtpConfiguration = 6,
        UploadFirmware = 7,
        UploadFirmwareAndUpgrade = 8,
        RebootCard = 9,

        GetTimeReferenceConfiguration = 16,
        SetTimeReferenceConfiguration = 17
    }

    internal enum NetworkCommand : ushort {
        GetIpConfiguration = 3, // 获取IP配置
        SetIpConfiguration = 4, // 设置IP配置
    }

    /// <summary>
    /// Both fields default to zero when unassigned.
    /// </summary>
    internal struct ValuePair {
 
        public int First;

        public int Second;
    }

}
