/*
 * Shared validation limits: the maximum name length is 160 and the maximum description length is
 * 1000.
 */
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public static class ConfigurationValidatorConstants
    {
        public const int NAME_MAX_LENGTH = 160;
        public const int DESCRIPTION_MAX_LENGTH = 1000;
    }
}
