/*
 * Extension methods on DurationUnit that give each unit a localized display name and classify it
 * as a time or a data-size unit. Duration relies on IsTimeUnit to decide whether values compare as
 * TimeSpans or as megabytes, and on ToLocalizedString for its display text. Every switch covers
 * the same ten named units and throws NotImplementedException for anything else, including
 * Undefined.
 */
using System;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria
{
    public static class DurationUnitExtension
    {
        /// <summary>
        /// Picks one of two resource strings per unit; withSInBrackets selects the bracketed
        /// variant, which Duration.ToLocalizedString always requests.
        /// </summary>
        public static string ToLocalizedString(this DurationUnit unit, bool withSInBrackets = false)
	    {
            switch (unit)
            {
                case DurationUnit.Year:
                    return withSInBrackets ? Properties.Resources.DurationUnit_Years_Brackets : Properties.Resources.DurationUnit_Year;

                case DurationUnit.Month:
                    return withSInBrackets ? Properties.Resources.DurationUnit_Month_Brackets : Properties.Resources.DurationUnit_Month;

                case DurationUnit.Week:
                    return withSInBrackets ? Properties.Resources.DurationUnit_Week_Brackets : Properties.Resources.DurationUnit_Week;

                case DurationUnit.Day:
                    return withSInBrackets ? Properties.Resources.DurationUnit_Day_Brackets : Properties.Resources.DurationUnit_Day;

                case DurationUnit.Hour:
                    return withSInBrackets ? Properties.Resources.DurationUnit_Hour_Brackets : Properties.Resources.DurationUnit_Hour;

                case DurationUnit.Minute:
                    return withSInBrackets ? Properties.Resources.DurationUnit_Minute_Brackets : Properties.Resources.DurationUnit_Minute;

                case DurationUnit.Second:
                    return withSInBrackets ? Properties.Resources.DurationUnit_Second_Brackets : Properties.Resources.DurationUnit_Second;

                case DurationUnit.Millisecond:
                    return withSInBrackets ? Properties.Resources.DurationUnit_Millisecond_Brackets : Properties.Resources.DurationUnit_Millisecond;

                case DurationUnit.Megabyte:
                    return withSInBrackets ? Properties.Resources.DurationUnit_Megabyte_Brackets : Properties.Resources.DurationUnit_Megabyte;

                case DurationUnit.Gigabyte:
                    return withSInBrackets ? Properties.Resources.DurationUnit_Gigabyte_Brackets : Properties.Resources.DurationUnit_Gigabyte;

                default:
                    throw new NotImplementedException();
            }
	    }


        /// <summary>
        /// Enum form of the split IsTimeUnit makes: the eight units from millisecond to year are
        /// Time, megabyte and gigabyte are DataSize. A new unit has to be added here, in IsTimeUnit
        /// and in ToLocalizedString, or it throws.
        /// </summary>
        public static DurationUnitQuantity GetUnitQuantity(this DurationUnit unit)
        {
            switch (unit)
            {
                case DurationUnit.Year:
                case DurationUnit.Month:
                case DurationUnit.Week:
                case DurationUnit.Day:
                case DurationUnit.Hour:
                case DurationUnit.Minute:
                case DurationUnit.Second:
                case DurationUnit.Millisecond:
                    return DurationUnitQuantity.Time;

                case DurationUnit.Megabyte:
                case DurationUnit.Gigabyte:
                    return DurationUnitQuantity.DataSize;

                default:
                    throw new NotImplementedException();
            }
        }



        /// <summary>
        /// Same case lists as GetUnitQuantity. Duration calls it on both operands before each
        /// unit-insensitive comparison, so an Undefined unit makes those comparisons throw.
        /// </summary>
        public static bool IsTimeUnit(this DurationUnit unit)
        {
            switch (unit)
            {
                case DurationUnit.Year:
                case DurationUnit.Month:
                case DurationUnit.Week:
                case DurationUnit.Day:
                case DurationUnit.Hour:
                case DurationUnit.Minute:
                case DurationUnit.Second:
                case DurationUnit.Millisecond:
                    return true;

                case DurationUnit.Megabyte:
                case DurationUnit.Gigabyte:
                    return false;

                default:
                    throw new NotImplementedException();
            }
        }
    }
}
