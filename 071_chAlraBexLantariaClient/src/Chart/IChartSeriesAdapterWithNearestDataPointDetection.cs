namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Series adapter that can find the data point closest to a screen position. Callers must check
    /// the returned flag before using distance or nearestPointIndex, since those values are
    /// meaningless when it is false, for example on an empty series.
    /// </summary>
    public interface IChartSeriesAdapterWithNearestDataPointDetection : IChartSeriesAdapter
    {
        /// <summary>
        /// Get index of nearest data based on the given mouse location. 
        /// </summary>
        /// <param name="x">X position of the mouse cursor.</param>
        /// <param name="y">Y position of the mouse cursor.</param>
        /// <param name="distance">Distance from the mouse cursor to the data point.</param>
        /// <param name="nearestPointIndex">Will return the index of the nearest data point in the list of data points.</param>
        /// <returns>True if success, otherwise false.</returns>
        bool SolveNearestDataPoint(int x, int y, out double distance, out int nearestPointIndex);
    }
}
