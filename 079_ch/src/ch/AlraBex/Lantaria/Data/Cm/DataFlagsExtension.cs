/*
 * Turns the flags carried by a data item into a quality level, a list of localized error texts and
 * single localized names. BAD_MASK groups the flags that make data bad. UncertainInputData is the
 * only other flag that lowers quality, and it never produces an error text. ToLantariaError tests
 * the flags against each declared enum member and names each bad one through ToLocalizedString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Data.Cm
{
    public static class DataFlagsExtension
    {
        private const DataFlags BAD_MASK = DataFlags.MissingInputData |
                                           DataFlags.CalculationFailure |
                                           DataFlags.BadInputData |
                                           DataFlags.SpeedNotEqualsOnInputData |
                                           DataFlags.SamplingSettingsNotEqualsOnInputData |
                                           DataFlags.LineCountNotEqualsOnInputData |
                                           DataFlags.OutOfScale;

        public static LantariaQuality ToLantariaQuality(this DataFlags flags)
        {
            // Bad takes precedence over Uncertain: MissingInputData with UncertainInputData gives
            // Bad, UncertainInputData alone gives Uncertain, and None gives Good.
            if ((flags & BAD_MASK) != 0)
            {
                return LantariaQuality.Bad;
            }

            if ((flags & DataFlags.UncertainInputData) != 0)
            {
                return LantariaQuality.Uncertain;
            }

            return LantariaQuality.Good;
        }

        public static IEnumerable<string> ToLantariaError(this DataFlags flags)
        {
            var result = new List<string>();
            // Each declared DataFlags member is tested on its own, so a value holding two bad
            // flags gives two texts.
            foreach (DataFlags dataFlags in Enum.GetValues(typeof(DataFlags)).Cast<DataFlags>())
            {
                if ((flags & dataFlags) != 0 && ((dataFlags & BAD_MASK) != 0))
                {
                    result.Add(ToLocalizedString(dataFlags));
                }
            }

            return result;
        }

        /// <summary>
        /// Maps one flag to its resource text. A value that is not one of the listed members, such
        /// as two flags combined, throws ArgumentOutOfRangeException.
        /// </summary>
        public static string ToLocalizedString(this DataFlags flags)
        {
            switch (flags)
            {
                case DataFlags.None:
                    return Resource.DataFlag_None;
                case DataFlags.MissingInputData:
                    return Resource.DataFlag_MissingInputData;
                case DataFlags.CalculationFailure:
                    return Resource.DataFlag_CalculationFailure;
                case DataFlags.BadInputData:
                    return Resource.DataFlag_BadInputData;
                case DataFlags.UncertainInputData:
                    return Resource.DataFlag_UncertainInputData;
                case DataFlags.SpeedNotEqualsOnInputData:
                    return Resource.DataFlag_SpeedNotEqualsOnInputData;
                case DataFlags.SamplingSettingsNotEqualsOnInputData:
                    return Resource.DataFlag_SamplingSettingsNotEqualsOnInputData;
                case DataFlags.LineCountNotEqualsOnInputData:
                    return Resource.DataFlag_LineCountNotEqualsOnInputData;
                case DataFlags.OutOfScale:
                    return Resource.DataFlag_OutOfScale;
                default:
                    throw new ArgumentOutOfRangeException(nameof(flags), flags, null);
            }
        }
    }
}
