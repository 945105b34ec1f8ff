/*
 * Gives display text for the two OpcReadMode values from the Resources class in
 * ch.AlraBex.Lantaria.Properties; any other value throws ArgumentOutOfRangeException.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Opc
{
    using System;

    using ch.AlraBex.Lantaria.Csv;
    using ch.AlraBex.Lantaria.Properties;

    public static class OpcReadModeExtension
    {
        public static string ToLocalizedString(this OpcReadMode readMode)
        {
            switch (readMode)
            {
                case OpcReadMode.DeviceRead:
                    return Resources.OpcReadMode_DeviceRead;
                case OpcReadMode.CacheRead:
                    return Resources.OpcReadMode_CacheRead;
                default:
                    throw new ArgumentOutOfRangeException(nameof(readMode));
            }
        }
    }
}
