/*
 * Maps gateway data quality flags to the platform's quality level and to localized error texts.
 * ToLantariaQuality puts None and the Good values into Good, the Bad family into Bad and the
 * Uncertain family into Uncertain. ToLantariaError returns no text for the Good group and one
 * resource string for each other listed value. Both switches list the same values. The data item
 * base class calls them from GetQuality and GetQualityErrors, so an unlisted value makes those
 * throw.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Data.CsvGateway.Data
{
    using Properties = ch.AlraBex.Lantaria.CsvGateway.Properties;

    /// <summary>
    /// The error texts come from the assembly's resource manager using Resources.Culture. That
    /// culture stays null unless set, so lookups fall back to the current UI culture.
    /// ResourceManager.GetString returns null for a missing key, so such a key yields a null entry
    /// inside the returned array.
    /// </summary>
    public static class XmcDataFlagsExtension
    {
        /// <summary>
        /// convert a data quality from CsvGateway to a LantaRia Quality
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaQuality ToLantariaQuality(this CsvGatewayDataFlags flags)
        {
            // Only exact single flag values match; a combined or unlisted value falls through to
            // the exception, so a new flag must be added here and in ToLantariaError.
            return flags switch
            {
                CsvGatewayDataFlags.None
                or CsvGatewayDataFlags.Good
                or CsvGatewayDataFlags.GoodLocalOverrideValueForced
                    => ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaQuality.Good,

                CsvGatewayDataFlags.Bad
                or CsvGatewayDataFlags.BadConfigurationErrorInServer
                or CsvGatewayDataFlags.BadNotConnected
                or CsvGatewayDataFlags.BadDeviceFailure
                or CsvGatewayDataFlags.BadSensorFailure
                or CsvGatewayDataFlags.BadLastKnowValuePassed
                or CsvGatewayDataFlags.BadCommFailure
                or CsvGatewayDataFlags.BadItemSetInactive
                    => ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaQuality.Bad,

                CsvGatewayDataFlags.Uncertain
                or CsvGatewayDataFlags.UncertainLastUsableValueTimeoutOfSomeKind
                or CsvGatewayDataFlags.UncertainSensorNotAccurateOutsideOfLimits
                or CsvGatewayDataFlags.UncertainEngineeringUnitsExceeded
                or CsvGatewayDataFlags.UncertainValueFromMultipleSourcesWithLessThenRequiredGoodValues
                    => ch.AlraBex.Lantaria.Common.Configuration.Items.LantariaQuality.Uncertain,

                _ => throw new ArgumentOutOfRangeException(nameof(flags), flags, null)
            };
        }

        /// <summary>
        /// convert a data quality from CsvGateway to the list of LantaRia Errors
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        public static IEnumerable<string> ToLantariaError(this CsvGatewayDataFlags flags)
        {
            // For example, BadSensorFailure yields a one-element array holding
            // Error_BadQualitySensorFailure, while Good yields the shared empty array from
            // Array.Empty, so callers can enumerate the result without a null check. The plain Bad
            // and Uncertain values map to the generic texts. Each specific value maps only to its
            // own text, not to the generic one as well. A new array is built on every call for a
            // value outside the Good group.
            return flags switch
            {
                CsvGatewayDataFlags.None
                or CsvGatewayDataFlags.Good
                or CsvGatewayDataFlags.GoodLocalOverrideValueForced
                    => Array.Empty<string>(),

                CsvGatewayDataFlags.Bad => new[] {Properties.Resources.Error_BadQuality},

                CsvGatewayDataFlags.BadConfigurationErrorInServer
                    => new[] {Properties.Resources.Error_BadQualityConfigurationErrorInServer},
                CsvGatewayDataFlags.BadNotConnected => new[] {Properties.Resources.Error_BadQualityNotConnected},
                CsvGatewayDataFlags.BadDeviceFailure => new[] {Properties.Resources.Error_BadQualityDeviceFailure},
                CsvGatewayDataFlags.BadSensorFailure => new[] {Properties.Resources.Error_BadQualitySensorFailure},
                CsvGatewayDataFlags.BadLastKnowValuePassed
                    => new[] {Properties.Resources.Error_BadQualityLastKnowValuePassed},
                CsvGatewayDataFlags.BadCommFailure => new[] {Properties.Resources.Error_BadQualityCommFailure},
                CsvGatewayDataFlags.BadItemSetInactive => new[] {Properties.Resources.Error_BadQualityItemSetInactive},
                CsvGatewayDataFlags.Uncertain => new[] {Properties.Resources.Error_UncertainQuality},
                CsvGatewayDataFlags.UncertainLastUsableValueTimeoutOfSomeKind
                    => new[] {Properties.Resources.Error_UncertainQualityLastUsableValueTimeoutOfSomeKind},
                CsvGatewayDataFlags.UncertainSensorNotAccurateOutsideOfLimits
                    => new[] {Properties.Resources.Error_UncertainQualitySensorNotAccurateOutsideOfLimits},
                CsvGatewayDataFlags.UncertainEngineeringUnitsExceeded
                    => new[] {Properties.Resources.Error_UncertainQualityEngineeringUnitsExceeded},
                CsvGatewayDataFlags.UncertainValueFromMultipleSourcesWithLessThenRequiredGoodValues
                    => new[]
                        {Properties.Resources.Error_UncertainQualityValueFromMultipleSourcesWithLessThenRequiredGoodValues},

                _ => throw new ArgumentOutOfRangeException(nameof(flags), flags, null)
            };
        }
    }
}
