using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Generic.Properties;

namespace ch.AlraBex.Lantaria.Data.Generic;
using Resources = ch.AlraBex.Lantaria.Generic.Properties.Resources;

/// <summary>
/// Extension methods for <see cref="GenericDataFlags"/>
/// </summary>
public static class XmcDataFlagsExtension
{
    /// <summary>
    /// Converts the flags to the corresponding quality.
    /// </summary>
    /// <param name="flags">The flags.</param>
    /// <returns>The quality.</returns>
    public static LantariaQuality ToLantariaQuality(this GenericDataFlags flags)
    {
        // Each flag value must match one case exactly, so a combined or unknown value throws
        // instead of being mapped.
        switch (flags)
        {
            // No flags at all counts as good quality, not as unknown.
            case GenericDataFlags.None:
            case GenericDataFlags.Good:
                return LantariaQuality.Good;
            case GenericDataFlags.Bad:
            // Out-of-scale readings are graded bad, but ToLantariaError still reports them with their
            // own message.
            case GenericDataFlags.OutOfScale:
                return LantariaQuality.Bad;
            case GenericDataFlags.Uncertain:
                return LantariaQuality.Uncertain;
            default:
                // A flag value added later must be added to all three switches here, or the call
                // throws ArgumentOutOfRangeException.
                throw new ArgumentOutOfRangeException(nameof(flags), flags, null);
        }
    }

    /// <summary>
    /// Converts the flags to the corresponding error messages.
    /// </summary>
    /// <param name="flags">The flags.</param>
    /// <returns>The error messages.</returns>
    public static IEnumerable<string> ToLantariaError(this GenericDataFlags flags)
    {
        switch (flags)
        {
            case GenericDataFlags.None:
            case GenericDataFlags.Good:
                // Good data yields an empty sequence, never null, so callers can enumerate without
                // checks.
                return Enumerable.Empty<string>();
            case GenericDataFlags.Bad:
                return new[] { Resources.Error_BadQuality };
            case GenericDataFlags.Uncertain:
                return new[] { Resources.Error_UncertainQuality };
            case GenericDataFlags.OutOfScale:
                return new[] { Resources.Error_OutOfScale };
            default:
                throw new ArgumentOutOfRangeException(nameof(flags), flags, null);
        }
    }

    /// <summary>
    /// Converts the flags to a localized text.
    /// </summary>
    /// <param name="flags">The flags.</param>
    /// <returns>The localized text.</returns>
    public static string ToLocalizedString(this GenericDataFlags flags)
    {
        switch (flags)
        {
            case GenericDataFlags.None:
                return Resources.DataFlag_None;
            case GenericDataFlags.Good:
                return Resources.DataFlag_Good;
            case GenericDataFlags.Bad:
                return Resources.DataFlag_Bad;
            case GenericDataFlags.Uncertain:
                return Resources.DataFlag_Uncertain;
            case GenericDataFlags.OutOfScale:
                return Resources.DataFlags_OutOfScale;
            default:
                throw new ArgumentOutOfRangeException(nameof(flags), flags, null);
        }
    }
}
