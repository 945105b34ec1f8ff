/*
 * Extension methods that map DataFlags onto the platform's quality model for data items. None of
 * them reads its flags argument: every call yields the default LantariaQuality, no error strings,
 * and the localized resource text DataFlags_None. DurationCountersDataItem uses the first two for
 * its quality and error lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Resources;

using ch.AlraBex.Lantaria.DurationCounters;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

using ch.AlraBex.Lantaria.DurationCounters.Properties;

namespace ch.AlraBex.Lantaria.Data.DurationCounters
{
    public static class DataFlagsExtension
    {
        public static LantariaQuality ToLantariaQuality(this DataFlags flags)
        {
            LantariaQuality quality = default(LantariaQuality);

            return quality;
        }

        public static IEnumerable<string> ToLantariaError(this DataFlags flags)
        {
            // An empty sequence, never null, so callers can enumerate the result without a check.
            return Enumerable.Empty<string>();
        }

        public static string ToLocalizedString(this DataFlags flags)
        {
            // The same resource string for every flags value.
            string flagsString = ch.AlraBex.Lantaria.DurationCounters.Properties.Resources.DataFlags_None;

            return flagsString;
        }
    }
}
