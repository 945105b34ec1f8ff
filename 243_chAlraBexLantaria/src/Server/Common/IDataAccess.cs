using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Represent the dao layer to access files
/// </summary>
public interface IDataAccess
{
    /// <summary>
    /// Gets the data availability matching the specified filter.
    /// </summary>
    /// <param name="dataFilter">The data filter.</param>
    /// <returns>The data availability information.</returns>
    IEnumerable<DataAvailabilityInfo> GetDataAvailability(DataFilter dataFilter);

    /// <summary>
    /// Try get the <see cref="TimeRange"/> of the general data available. Only data (not events or states) are used
    /// when retrieving the elteto range.
    /// </summary>
    /// <param name="dataRange">The range. null if no range found.</param>
    /// <returns><c>true</c> if we found a general range (start/end).</returns>
    bool TryGetDataRange(out TimeRange dataRange);

    /// <summary>
    /// Get a data reader using a specific filter.
    /// </summary>
    /// <param name="filter">The filter to restrict the root folder to search. Use <see cref="DataFilter.IsFilterFolderOnly"/> to True to optimize in this case.</param>
    /// <param name="headerOnly">read only the header and not datas</param>
    /// <returns>The data reader</returns>
    IDataReader GetDataReader(DataFilter filter, bool headerOnly);

    /// <summary>
    /// Get the data count.
    /// </summary>
    /// <param name="filter">The filter is a data filter.</param>
    public long GetDataCount(DataFilter filter);

    /// <summary>
    /// Gets a data writer.
    /// </summary>
    /// <returns>The data writer.</returns>
    IDataWriter GetWriter();
}
