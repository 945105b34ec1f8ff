/*
 * Tests whether a long lies strictly between two bounds given in either order: 5 is between 10 and
 * 1, but 10 is not.
 */
#region Other Directives

using System;

#endregion

namespace ch.AlraBex.Lantaria;

public static class Int64Extension
{
    #region Public Methods and Operators

    public static bool IsBetween(this long me, long a, long b)
    {
        return me > Math.Min(a, b) && me < Math.Max(a, b);
    }

    #endregion
}
