using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Server.Common
{
	/// <summary>
	/// Manages the storage and retrieving of historical data.
	/// </summary>
	public interface IHistoricalDataManager : IManager
	{
        /// <summary>
        /// Returns information about the availability of the existent data.
        /// </summary>
        /// <param name="dataFilter">The data filter.</param>
        /// <returns>The data availability information.</returns>
        IEnumerable<DataAvailabilityInfo> GetDataAvailability( DataFilter dataFilter );

		/// <summary>
		/// Tries the get the range in which data is available. Note the actual data can be fragmented in this range.
		/// </summary>
		/// <param name="dataRange">The range in which there is data.</param>
		/// <returns>True if there is any data ; false otherwise.</returns>
		bool TryGetDataRange( out TimeRange dataRange );

		/// <summary>
		/// Gets the data item count according to the specified filter.
		/// </summary>
		/// <param name="filter">The filter.</param>
		/// <returns>The number of items matching the filter.</returns>
		long GetDataCount(DataFilter filter);

		/// <summary>
		/// Gets the data according to the specified filter
		/// </summary>
		/// <param name="filter">The filter.</param>
		/// <param name="headerOnly">if set to true the data reader will only read the header</param>
		/// <returns>A reader which can be used to read the data.</returns>
		IDataReader GetDataReader(DataFilter filter, bool headerOnly);
	}
}
