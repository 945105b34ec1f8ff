/*
 * Formats a float with a fixed number of decimals and appends the unit symbol, plus a rectifier
 * abbreviation when one is given. Degree symbols follow the number directly, while other units are
 * separated by a space. Null unit or rectifier simply leaves that part out.
 */
using System;
using System.Text;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Helpers;

public static partial class ValueTextHelper
{
    public const int DEFAULT_DECIMAL_PLACES = 2;

    public static string GetValueUnitAndRectifierText(float value, Unit unit, Rectifier rectifier, int decimals)
    {
        if (rectifier == null)
        {
            return GetValueAndUnitText(value, unit, decimals);
        }

        return GetValueAndUnitText(value, unit, decimals) + " " + rectifier.Abbreviation;
    }

    public static string GetValueAndUnitText(float value, Unit unit, int decimals)
    {
        return GetValueAndUnitText(GetText(value, decimals), unit);
    }

    public static string GetValueAndUnitText(string valueText, Unit unit)
    {
        if (unit == null)
        {
            return valueText;
        }

        // Degrees are written without a space, for example "90" followed by the symbol, while
        // other units get "value symbol".
        return string.Format(!unit.Equals(SystemUnitsProvider.Units.Degree) ? @"{0} {1}" : @"{0}{1}", valueText, unit.Symbol);
    }

    public static string GetText(this float value, int decimals)
    {
        var format = GetFloatFormat(decimals);
        // Formatting uses the current culture, so the decimal separator can vary, for example
        // "3.14" or "3,14" for 3.14159 with two decimals.
        return string.Format(@"{0:" + format + "}", value);
    }

    /// <summary>
    /// Builds a custom numeric format: 3 gives "0.000", and 0 or any negative count gives "0",
    /// which rounds to an integer.
    /// </summary>
    public static string GetFloatFormat(int decimals)
    {
        StringBuilder format = new();
        format.Append(@"0");
        if (decimals > 0)
        {
            format.Append(@".");
            for (var i = 0; i < decimals; ++i)
            {
                format.Append(@"0");
            }
        }

        return format.ToString();
    }
}
