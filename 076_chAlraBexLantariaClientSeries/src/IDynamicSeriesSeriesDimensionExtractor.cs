using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Defines an extractor of series dimensions for dynamic series that is time-navigable.
    /// </summary>
    public interface IDynamicSeriesSeriesDimensionExtractor : ISeries1IndexSeriesDimensionExtractor, ISeriesDimensionExtractor
    {
        /// <summary>
        /// Gets the data item.
        /// </summary>
        ILantariaDynamicDataItem DataItem { get; }

        /// <summary>
        /// Updates the data item.
        /// </summary>
        /// <param name="dataItem">The data item.</param>
        /// <param name="requestedTimestamp">The requested time-stamp.</param>
        void UpdateDataItem(ILantariaDynamicDataItem dataItem, DateTime? requestedTimestamp);
    }
}
