using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor
{
    /// <summary>
    /// Cursor owner whose data has a single base dimension, with range queries for each series.
    /// </summary>
    public interface IDataCursorOwner1BaseDimension : IDataCursorOwner
    {
        //
        // Summary:
        //     Tries to get the (min,max) range of the given dimensionType for the given serie.
        //     If the serie is wrapped by the dataCursor and the dimension is the wrapped dimension
        //     e.g Speed this returns the min,max of the wrapped range. If not or if the dimension
        //     is independent of the wrapping this returns the min,max of the serie.
        bool TryGetRange(IDataSeries series, SeriesDimensionType dimensionType, out float minValue, out float maxValue);

        /// <summary>
        /// The DateTime overload is for time dimensions. The float overload is for all other
        /// dimensions.
        /// </summary>
        bool TryGetRange(IDataSeries series, SeriesDimensionType dimensionType, out DateTime minValue, out DateTime maxValue);

        /// <summary>
        /// When includeHiddenChartDimensions is false, dimensions that are not shown on the chart
        /// are left out.
        /// </summary>
        IEnumerable<ISeriesDimensionRange> GetDimensionRanges(bool includeHiddenChartDimensions);

        /// <summary>
        /// Gets the data limitation for a specified serie.
        /// </summary>
        /// <param name="series">The serie.</param>
        /// <returns>The limits.</returns>
        ISeries1IndexDataLimitation GetDataLimitationForSeries(IDataSeries series);
    }
}
