/*
 * Maps the DataFlags bit set of a data item onto a three-level quality and onto localized error
 * texts. Four flags count as bad and UncertainInputVariable counts as uncertain; other flags do
 * not affect quality. ToLantariaError lists only the bad flags that are set, each through
 * ToLocalizedString.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
    public static class DataFlagsExtension
    {
        /// <summary>
        /// Any of these four bits makes the quality bad, and each of them that is set is reported
        /// as an error text.
        /// </summary>
        private const DataFlags BAD_QUALITY_MASK = DataFlags.MissingInputVariable | DataFlags.CalculationFailure | DataFlags.BadInputVariable | DataFlags.NotEnoughDataToBeComputed;

        public static LantariaQuality ToLantariaQuality(this DataFlags flags)
        {
            // Bad takes precedence over uncertain: CalculationFailure together with
            // UncertainInputVariable gives Bad, UncertainInputVariable alone gives Uncertain, and
            // no flag gives Good.
            if ((flags & BAD_QUALITY_MASK) != DataFlags.NoFlag)
            {
                return LantariaQuality.Bad;
            }
            if ((flags & DataFlags.UncertainInputVariable) != DataFlags.NoFlag)
            {
                return LantariaQuality.Uncertain;
            }
            return LantariaQuality.Good;
        }

        public static IEnumerable<string> ToLantariaError(this DataFlags flags)
        {
            List<string> list = new List<string>();
            // Walks every enum value in the order Enum.GetValues returns and keeps those that are
            // set in flags and lie in the bad mask. UncertainInputVariable is never listed, so
            // MissingInputVariable | UncertainInputVariable yields one text.
            foreach (DataFlags dataFlags in from DataFlags dataFlag in System.Enum.GetValues(typeof(DataFlags))
                                            select dataFlag)
            {
                if ((flags & dataFlags) != DataFlags.NoFlag && (dataFlags & BAD_QUALITY_MASK) != DataFlags.NoFlag)
                {
                    list.Add(ToLocalizedString(dataFlags));
                }
            }
            return list;
        }

        public static string ToLocalizedString(this DataFlags flags)
        {
            // Only the five single flags have a text; NoFlag, combined values and any other member
            // give the empty string.
            switch (flags)
            {
                case DataFlags.MissingInputVariable:
                    return Properties.Resources.DataFlag_MissingInputVariable;
                case DataFlags.CalculationFailure:
                    return Properties.Resources.DataFlag_CalculationFailure;
                case DataFlags.BadInputVariable:
                    return Properties.Resources.DataFlag_BadInputVariable;
                case DataFlags.UncertainInputVariable:
                    return Properties.Resources.DataFlag_UncertainInputVariable;
                case DataFlags.NotEnoughDataToBeComputed:
                    return Properties.Resources.DataFlag_NotEnoughDataToBeComputed;
                default:
                    return string.Empty;
            }
        }
    }
}
