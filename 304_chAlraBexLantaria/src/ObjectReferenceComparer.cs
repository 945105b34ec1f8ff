/*
 * Equality comparer that matches objects by reference only, ignoring any overridden Equals; every
 * object hashes to 0, so all entries share one bucket.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria
{
    public class ObjectReferenceComparer : IEqualityComparer<object>
    {
        #region IEqualityComparer<object> Members

        bool IEqualityComparer<object>.Equals(object x, object y)
        {
            return ReferenceEquals(x, y);
        }

        int IEqualityComparer<object>.GetHashCode(object obj)
        {
            return 0;
        }

        #endregion
    }
}
