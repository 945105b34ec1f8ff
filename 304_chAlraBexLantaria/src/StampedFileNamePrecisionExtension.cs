/*
 * Turns a Duration into the StampedFileNamePrecision its unit suggests, orders precisions by their
 * integer value, and reads a precision's display name from its LocalizedDisplayNameAttribute
 * through reflection.
 */
#region using ...

using System.Linq;
using System.Reflection;

#endregion

namespace ch.AlraBex.Lantaria;

public static class StampedFileNamePrecisionExtension
{

    #region Public methods & operators

    public static StampedFileNamePrecision ToStampedFileNamePrecision(this Duration duration)
    {
        if (duration.Unit.Equals(DurationUnit.Millisecond))
        {
            // A value of at least 1 maps to the unit's own precision, and smaller fractions map
            // one step finer. For example, 0.5 hours gives Minute and 2 days gives Day. Weeks map
            // to Day whatever their value, and units not listed map to None.
            return duration.Value >= 1 ? StampedFileNamePrecision.Millisecond : StampedFileNamePrecision.None;
        }
        else if (duration.Unit.Equals(DurationUnit.Second))
        {
            return duration.Value >= 1 ? StampedFileNamePrecision.Second : StampedFileNamePrecision.Millisecond;
        }
        else if (duration.Unit.Equals(DurationUnit.Minute))
        {
            return duration.Value >= 1 ? StampedFileNamePrecision.Minute : StampedFileNamePrecision.Second;
        }
        else if (duration.Unit.Equals(DurationUnit.Hour))
        {
            return duration.Value >= 1 ? StampedFileNamePrecision.Hour : StampedFileNamePrecision.Minute;
        }
        else if (duration.Unit.Equals(DurationUnit.Week))
        {
            return  StampedFileNamePrecision.Day;
        }
        else if (duration.Unit.Equals(DurationUnit.Day))
        {
            return duration.Value >= 1 ? StampedFileNamePrecision.Day : StampedFileNamePrecision.Hour;
        }
        else if (duration.Unit.Equals(DurationUnit.Month))
        {
            return duration.Value >= 1 ? StampedFileNamePrecision.Month : StampedFileNamePrecision.Day;
        }
        else if (duration.Unit.Equals(DurationUnit.Year))
        {
            return duration.Value >= 1 ? StampedFileNamePrecision.Year : StampedFileNamePrecision.Month;
        }

        return StampedFileNamePrecision.None;
    }

    public static int CompareTo(this StampedFileNamePrecision current, StampedFileNamePrecision other)
    {
        // The order follows the enum's declared numeric values, not the order of the names.
        return ((int)(current)).CompareTo((int)other);
    }

    public static string ToLocalizedString(this StampedFileNamePrecision precision)
    {
        // Get the enum value as a string using reflection
        string enumAsString = typeof(StampedFileNamePrecision).GetEnumName(precision);

        // Use the enum value as a key to find the Displayname attribute and get it
        LocalizedDisplayNameAttribute[] result = typeof(StampedFileNamePrecision)
            .GetField(enumAsString).GetCustomAttributes(typeof(LocalizedDisplayNameAttribute), false)
            .Cast<LocalizedDisplayNameAttribute>().ToArray();

        // First throws when the member has no LocalizedDisplayNameAttribute. A value that is not a
        // named member makes GetEnumName return null, and GetField then throws.
        return result.First().DisplayName;
    }

    #endregion
}
