/*
 * Maps LantariaQuality values to display text and colours, and folds several qualities into one
 * overall quality. The folding is pessimistic: any Bad makes the result Bad, otherwise any
 * Uncertain makes it Uncertain, and Good needs only Good values. Having no information at all also
 * yields Uncertain, whether that is an empty sequence or a count map with no positive count.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items;

/// <summary>Display helpers for LantariaQuality</summary>
public static class LantariaQualityExtension
{ 
    /// <summary>
    /// Only Good, Bad and Uncertain have resource strings; any other value, such as a cast integer
    /// outside the enum, throws NotSupportedException.
    /// </summary>
    public static string ToLocalizedString(this LantariaQuality quality)
    {
        switch (quality)
        {
            case LantariaQuality.Good:
                return ch.AlraBex.Lantaria.Properties.Resources.LantariaQuality_Good;
            case LantariaQuality.Bad:
                return ch.AlraBex.Lantaria.Properties.Resources.LantariaQuality_Bad;
            case LantariaQuality.Uncertain:
                return ch.AlraBex.Lantaria.Properties.Resources.LantariaQuality_Uncertain;
            default:
                throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Uses the same three cases as ToLocalizedString and throws the same way for any other value.
    /// </summary>
    public static Color GetColor(this LantariaQuality quality)
    {
        switch (quality)
        {
            case LantariaQuality.Good:
                return Color.Green;
            case LantariaQuality.Bad:
                return Color.Red;
            case LantariaQuality.Uncertain:
                return Color.Orange;
            default:
                throw new NotSupportedException();
        }
    }
}

/// <summary>Collection of helper methods and properties for LantariaQuality</summary>
public static class LantariaQualityHelper
{
    #region Fields
    private static IEnumerable<LantariaQuality> _qualities;
    #endregion

    #region Properties
    /// <summary>
    /// The array is built on first read and then reused, so Enum.GetValues runs once rather than on
    /// every read.
    /// </summary>
    public static IEnumerable<LantariaQuality> QualitiesList
    {
        get
        {
            if (_qualities == null)
            {
                _qualities = Enum.GetValues(typeof(LantariaQuality)).Cast<LantariaQuality>().ToArray();
            }

            return _qualities;
        }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Only counts above zero matter, so a key present with count 0 counts as absent. Example:
    /// {Good: 5, Uncertain: 0} gives Good, while {Good: 0} or an empty map gives Uncertain.
    /// </summary>
    public static LantariaQuality GetGlobalQuality(IDictionary<LantariaQuality, int> qualityCounts)
    {
        if (qualityCounts.TryGetValue(LantariaQuality.Bad, out int value) && value > 0)
        {
            return LantariaQuality.Bad;
        }

        if (qualityCounts.TryGetValue(LantariaQuality.Uncertain, out int value2) && value2 > 0)
        {
            return LantariaQuality.Uncertain;
        }

        return qualityCounts.TryGetValue(LantariaQuality.Good, out var qualityCount) && qualityCount > 0 ? LantariaQuality.Good : LantariaQuality.Uncertain;
    }

    public static LantariaQuality GetGlobalQuality(this LantariaQuality quality1, LantariaQuality quality2)
    {
        // Example: Good combined with Uncertain gives Uncertain, and Good combined with Good gives
        // Good.
        return GetGlobalQuality(new[] { quality1, quality2 });
    }

    public static LantariaQuality GetGlobalQuality(IEnumerable<LantariaQuality> qualities)
    {
        // The sequence can be enumerated up to three times, so a lazily generated source is run
        // again for each check.
        if (!qualities.Any())
        {
            return LantariaQuality.Uncertain;
        }
        if (qualities.Any(q => q.Equals(LantariaQuality.Bad)))
        {
            return LantariaQuality.Bad;
        }

        return qualities.Any(q => q.Equals(LantariaQuality.Uncertain)) ? LantariaQuality.Uncertain : LantariaQuality.Good;
    }
    #endregion
}
