using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Series.SeriesDataIdentifiers
{
    /// <summary>
    /// Treats identifiers as equal when one contains the other's data, with filters taken into
    /// account when compareFilters is set.
    /// </summary>
    public class SeriesDataIdentifierComparer : IEqualityComparer<IDataEntitySeriesDataIdentifier>
    {
        readonly bool m_compareFilters;

        public SeriesDataIdentifierComparer(bool compareFilters)
        {
            m_compareFilters = compareFilters;
        }

        public bool Equals(IDataEntitySeriesDataIdentifier x, IDataEntitySeriesDataIdentifier y)
        {
            // The check is directional (x contains y), so swapping the arguments can change the
            // result.
            return x.ContainsData(y, m_compareFilters);
        }

        /// <remarks>
        /// Cannot use getHash code of IDataEntitySeriesDataIdentifier
        /// because filters are not considered in this method
        /// </remarks>
        public int GetHashCode(IDataEntitySeriesDataIdentifier obj)
        {
            // A constant hash sends every identifier to one bucket, so a hash set or dictionary
            // lookup becomes a linear scan with Equals. This is what lets Equals decide even when
            // only filters differ.
            return 0;
        }
    }
}
