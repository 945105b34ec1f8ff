using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Data.Hydro
{
    /// <summary>
    /// Provides extension methods regarding the <see cref="DataFlags"/> enumeration.
    /// </summary>
    public static class DataFlagsExtension
    {
        /// <summary>
        /// The DataFlags corresponding to a Bad Data Quality
        /// </summary>
        private const DataFlags BAD_MASK =
            DataFlags.MissingInputData |
            DataFlags.NoPoleDetected |
            DataFlags.PartialCalculation |
            DataFlags.BadInputData |
            DataFlags.DuplicatePoleDetectionError |
            DataFlags.MissingPoleDetectionError |
            DataFlags.NoRotationDirectionInformationOnInputData |
            DataFlags.LessThan4InputValues |
            DataFlags.ChannelDisabled |
            DataFlags.WaveformDiscarded |
            DataFlags.OutOfScale;

        /// <summary>
        /// The DataFlags corresponding to an Uncertain Data Quality.
        /// </summary>
        private const DataFlags UNCERTAIN_MASK =
            DataFlags.UncertainInputData;

        /// <summary>
        /// Converts the <see cref="DataFlags"/> to the corresponding <see cref="LantariaQuality"/> value.
        /// </summary>
        /// <param name="flags">
        /// The <see cref="DataFlags"/>.
        /// </param>
        /// <returns>
        /// The corresponding <see cref="LantariaQuality"/>.
        /// </returns>
        public static LantariaQuality ToLantariaQuality(this DataFlags flags)
        {
            // Any bad flag wins over an uncertain one, so an item carrying both UncertainInputData
            // and, say, OutOfScale is reported as Bad.
            if ((flags & BAD_MASK) != 0)
            {
                return LantariaQuality.Bad;
            }

            // Only reached when no bad flag is set; UncertainInputData is the only flag that
            // lowers quality to Uncertain.
            if ((flags & UNCERTAIN_MASK) != 0)
            {
                return LantariaQuality.Uncertain;
            }

            // None, FullRevolutionDetectedCorrectly and any flag outside both masks leave the
            // quality Good.
            return LantariaQuality.Good;
        }

        /// <summary>
        /// Converts the <see cref="DataFlags"/> to a collection of string providing the corresponding errors.
        /// </summary>
        /// <param name="flags">
        /// The <see cref="DataFlags"/>.
        /// </param>
        /// <returns>
        /// The corresponding collection of strings.
        /// </returns>
        public static IEnumerable<string> ToLantariaError(this DataFlags flags)
        {
            // A fresh list is built on every call; Good or Uncertain input gives an empty list,
            // never null.
            List<string> errors = new List<string>();
            // Values are visited in the order Enum.GetValues returns them, sorted by their
            // unsigned value, so the error texts come out in that order.
            foreach (DataFlags flagValue in Enum.GetValues(typeof(DataFlags))
                .Cast<DataFlags>())
            {
                // The second test keeps UncertainInputData and other non-bad flags out of the
                // list, and also drops None, because None has no bits to intersect.
                if ((flags & flagValue) != 0 && (flagValue & BAD_MASK) != 0)
                {
                    string error = flagValue.ToLocalizedString();
                    // Flags that map to an empty text are skipped, so no blank entries reach the
                    // caller.
                    if (error != string.Empty)
                    {
                        errors.Add(error);
                    }
                }
            }
            return errors;
        }

        /// <summary>
        /// Converts the <see cref="DataFlags"/> to the corresponding localized string.
        /// </summary>
        /// <param name="flags">
        /// The <see cref="DataFlags"/>.
        /// </param>
        /// <returns>
        /// The corresponding localized string.
        /// </returns>
        public static String ToLocalizedString(this DataFlags flags)
        {
            // The switch only matches single flag values; a combined value such as
            // MissingInputData | BadInputData falls to default and yields an empty string.
            switch (flags)
            {
                case DataFlags.None:
                    return ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources.DataFlags_None;
                case DataFlags.MissingInputData:
                    return ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources.DataFlags_MissingInputData;
                case DataFlags.PartialCalculation:
                    return ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources.DataFlags_PartialCalculation;
                case DataFlags.BadInputData:
                    return ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources.DataFlags_BadInputData;
                case DataFlags.UncertainInputData:
                    return ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources.DataFlags_UncertainInputData;
                case DataFlags.DuplicatePoleDetectionError:
                    return ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources.DataFlags_DuplicatePoleDetectionError;
                case DataFlags.MissingPoleDetectionError:
                    return ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources.DataFlags_MissingPoleDetectionError;
                case DataFlags.NoPoleDetected:
                    return ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources.DataFlags_NoPoleDetectedError;
                case DataFlags.NoRotationDirectionInformationOnInputData:
                    return ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources.DataFlags_NoRotationDirectionInformation;
                case DataFlags.LessThan4InputValues:
                    return ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources.DataFlags_LessThan4InputValues;
                case DataFlags.ChannelDisabled:
                    return ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources.DataFlags_ChannelDisabled;
                case DataFlags.WaveformDiscarded:
                    return ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources.DataFlags_WaveformDiscarded;
                // This flag has no resource text; it returns empty so that it never adds an error
                // line.
                case DataFlags.FullRevolutionDetectedCorrectly:
                    return string.Empty;
                case DataFlags.OutOfScale:
                    return ch.AlraBex.Lantaria.Configuration.Hydro.Properties.Resources.DataFlags_OutOfScale;
                // Values without a case, including combinations, give an empty string instead of
                // throwing, and ToLantariaError relies on that to skip them.
                default:
                    return string.Empty;
            }
        }
    }
}
