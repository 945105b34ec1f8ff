/*
 * Turns each SourceType value into its localized display name from the resources.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;
    public static class SourceTypeExtension
    {
        public static string ToLocalizedString(this SourceType type)
        {
            switch (type)
            {
                case SourceType.Server:
                    return Resources.SourceType_Server;
                case SourceType.XmlFile:
                    return Resources.SourceType_XmlFile;
                case SourceType.Device:
                    return Resources.SourceType_Device;
                case SourceType.HdaFile:
                    return Resources.SourceType_HdaFile;
                // Any SourceType not listed above throws, so adding a new enum member needs a
                // matching case here.
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
