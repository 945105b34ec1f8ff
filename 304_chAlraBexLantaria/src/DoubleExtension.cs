/*
 * Compares doubles against a tolerance, either given by the caller or
 * FloatHelper.StandardTolerance, and checks for fractional parts and near-multiples.
 */
#region Other Directives

using System;

#endregion

namespace ch.AlraBex.Lantaria;

public static class DoubleExtension
{
    #region Public Methods and Operators

    public static bool HasDecimals(this double me)
    {
        // Values within 1e-7 of a whole number count as whole; the difference keeps the sign, hence
        // Abs.
        return Math.Abs(me - Math.Round(me)) > 1e-7;
    }

    public static bool AlmostMultipleOf(this double me, double multipleOf, double relativeTolerance)
    {
        // The distance of the quotient from its nearest integer is scaled by the quotient's size.
        // For 10.0000001 / 2.5 ≈ 4.00000004, the distance is 4e-8, within 4 × 1e-6 for a tolerance
        // of 1e-6.
        double quotient = me / multipleOf;
        return Math.Abs(quotient - Math.Round(quotient)) <= Math.Abs(quotient * relativeTolerance);
    }

    public static bool AlmostMultipleOf(this double me, double multipleOf)
    {
        double quotient = me / multipleOf;
        return Math.Abs(quotient - Math.Round(quotient)) <= Math.Abs(quotient * FloatHelper.StandardTolerance);
    }

    public static bool AlmostEquals(this double me, double other)
    {
        // Uses an absolute, inclusive bound, so it suits values near unit magnitude.
        return Math.Abs(me - other) <= FloatHelper.StandardTolerance;
    }

    public static bool AlmostEquals(this double me, double other, double equalityTolerance)
    {
        return Math.Abs(me - other) <= equalityTolerance;
    }
    #endregion
}
