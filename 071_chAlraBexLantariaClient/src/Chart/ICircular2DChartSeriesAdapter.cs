using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a <see cref="ChartSeries"/> adapter for <see cref="SmoothLineSeries"/> type. Will be used and filled by the factories.
    /// </summary>
    public interface ICircular2DChartSeriesAdapter : IChartSeriesAdapterWithNearestDataPointDetection
    {
        /// <summary>
        /// Removes all the values in the 2 collections.
        /// </summary>
        void RemoveAllValues();

        /// <summary>
        /// Defines the radius and angular values.
        /// </summary>
        /// <param name="angularValues">The angular values.</param>
        /// <param name="radialValues">The radius values.</param>
        void SetAllValues(IReadOnlyList<float> angularValues, IReadOnlyList<float> radialValues);

        /// <summary>
        /// Sets the angular values for this serie..
        /// </summary>
        /// <param name="angularValues">The angular values</param>
        void SetAngularValues(IReadOnlyList<float> angularValues);

        /// <summary>
        /// Sets the radial values for this serie.
        /// </summary>
        /// <param name="radialValues">The radius values.</param>
        void SetRadialValues(IReadOnlyList<float> radialValues);

        /// <summary>
        /// Batch operations on angle/radius pairs. Indexes refer to current point positions. When
        /// removing several points, the order of the indexes matters if positions shift as points
        /// are removed.
        /// </summary>
        void InsertValuePairs(IEnumerable<PolarPointInfo> polarPointInfos);
        void UpdateValuesPair(IEnumerable<PolarPointInfo> polarPointInfos);
        void RemoveValuesPair(IEnumerable<int> currentOperationIndexes);
    }
}
