#region Using Directives

using System;
using System.Globalization;

#endregion

namespace ch.AlraBex.Lantaria;

/// <summary>
/// Comparison, rounding and digit counting helpers for float values.
/// </summary>
public static partial class SingleExtension
{
    #region Public Methods and Operators

    /// <summary>
    /// Counts from the invariant text form: "-12.50" cannot occur since trailing zeros are dropped,
    /// but "0.05" gives precision 2 and scale 2, "120" gives precision 3 and scale 0.
    /// </summary>
    public static void GetScaleAndPrecision(this float value, out int scale, out int precision)
    {
        string countStr = value.ToString(CultureInfo.InvariantCulture);

        int exponent = 0;
        int exponentIndex = countStr.IndexOf('E');
        if(exponentIndex >= 0)
        {
            exponent = int.Parse(countStr.Substring(exponentIndex + 1), NumberStyles.Integer, CultureInfo.InvariantCulture);
            countStr = countStr.Substring(0, exponentIndex);
        }

        precision = 0;
        scale = 0;

        bool isDecimalPlace = false;
        bool foundSignificantDigit = false;

        foreach(char character in countStr)
        {
            if(isDecimalPlace)
            {
                if(character != '0')
                {
                    foundSignificantDigit = true;
                }

                precision++;
                scale++;
            }
            else if(character == '.')
            {
                isDecimalPlace = true;
            }
            else if(character != '-' && (character != '0' || foundSignificantDigit))
            {
                foundSignificantDigit = true;
                precision++;
            }
        }

        if(exponent != 0)
        {
            int integerDigits = Math.Max(precision - scale + exponent, 0);
            scale = Math.Max(scale - exponent, 0);
            precision = integerDigits + scale;
        }

        //if value is zero
        if(!foundSignificantDigit)
        {
            precision++;
        }
    }

    public static bool AlmostEquals(this float me, float other)
    {
        return Math.Abs(me - other) <= FloatHelper.StandardTolerance;
    }

    /// <summary>
    /// Tells if the value is Almost Equals using the defined relative tolerance.
    /// For example comparing Things in the order of a magnitude of thousands, the absolute AlmostEquals will probably
    /// return false. For comparing those values use this method specifying the relative tolerance.
    /// </summary>
    /// <param name="me">The test value</param>
    /// <param name="other">The compare value</param>
    /// <param name="relativeTolerance"></param>
    /// <returns>True if the values are Almost equals</returns>
    public static bool AlmostEqualsUsingRelativeTolerance(this float me, float other, float relativeTolerance = FloatHelper.StandardTolerance)
    {
        // The tolerance grows with the larger magnitude but never drops below the standard
        // absolute tolerance, so values near zero still compare as equal.
        float tolerance = relativeTolerance * Math.Max(Math.Abs(me), Math.Abs(other));
        tolerance = Math.Max(FloatHelper.StandardTolerance, tolerance);
        return Math.Abs(me - other) <= tolerance;
    }

    public static bool LessThanOrAlmostEquals(this float me, float other)
    {
        return me < other || me.AlmostEquals(other);
    }

    public static bool GreaterThanOrAlmostEquals(this float me, float other)
    {
        return me > other || me.AlmostEquals(other);
    }

    public static bool IsBetween(this float me, float a, float b)
    {
        // An empty range with equal bounds never matches; otherwise both bounds are included.
        return a != b && me >= Math.Min(a, b) && me <= Math.Max(a, b);
    }

    public static bool HasDecimals(this float me)
    {
        return Math.Ceiling(me) != me;
    }

    /// <summary>
    /// When the root mean square is computed the precision property of the value could potentially be lost.
    /// Rounding avoids this loss.
    /// </summary>
    /// <param name="value"></param>
    public static float RoundSignificantDigits(this float value)
    {
        // Modification of
        // http://stackoverflow.com/questions/374316/round-a-double-to-x-significant-figures-aka-significant-digits

        const int Precision = 7;

        // Tiny values are returned unchanged, which also keeps Log10 from being asked about zero.
        if(value.AlmostEquals(0.0f))
        {
            // same result for +-0.0
            return value;
        }

        if(float.IsNaN(value))
        {
            return float.NaN;
        }

        if(float.IsPositiveInfinity(value))
        {
            return float.PositiveInfinity;
        }

        if(float.IsNegativeInfinity(value))
        {
            return float.NegativeInfinity;
        }

        // calculate shift so that the Precision most significant digits are left to the decimal point
        int shift = (int)Math.Floor(Math.Log10(Math.Abs(value))) + 1 - Precision;

        // apply shift, round to an integer and revert shift
        return (float)(Math.Round(Math.Pow(10.0, -shift) * value) * Math.Pow(10.0, shift));
    }

    #endregion
}
