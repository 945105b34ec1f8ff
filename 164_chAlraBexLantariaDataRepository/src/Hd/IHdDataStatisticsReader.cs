using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Kind of a bag to host statistics querying, to reduce the number of methods in the repository itself.
    /// </summary>
    public interface IHdDataStatisticsReader : IDisposable
    {
        /// <summary>
        /// Intersects the input range with the data available for one kind of file. Returns false
        /// when nothing is available in that range.
        /// </summary>
        bool TryGetDataTimeRange(Guid fileTypeIdentifier, TimeRange inputTimeRange, out TimeRange availableDataTimeRange);
        /// <summary>
        /// Same query on explicit file mappings grouped by entity, so callers can restrict the
        /// files that are considered.
        /// </summary>
        bool TryGetDataTimeRange(IEnumerable<KeyValuePair<IHdDataEntityIdentifier, IEnumerable<IHdFileMapping>>> filesMappingsByEntityIdentifier, TimeRange inputTimeRange, out TimeRange availableDataTimeRange);
    }
}
