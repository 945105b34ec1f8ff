using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a <see cref="ChartSeries"/> adapter for <see cref="XYChart"/>. Will be used and filled by the factories.
    /// </summary>
    /// <typeparam name="TX">Type of values on the x axis.</typeparam>
    public interface ICartesian2DChartSeriesAdapter<TX> : ICartesian2DChartSeriesAdapter
    {
        /// <summary>
        /// Inserts the x/y value pairs defined in the parameters.
        /// </summary>
        /// <param name="pointInfos">The collection of x/y value pairs to be inserted.</param>
        void InsertValuesPairs(IEnumerable<Cartesian2DPointInfo<TX>> pointInfos);

        /// <summary>
        /// Inserts the x/y value pairs defined in the parameters.
        /// </summary>
        /// <param name="pointInfos">The collections of x/y value pairs to be updated.</param>
        void UpdateValuePairs(List<Cartesian2DPointInfo<TX>> pointInfos);

        /// <summary>
        /// Sets x, y and label values.
        /// </summary>
        /// <param name="xValues">X values</param>
        /// <param name="yValues">Y values</param>
        /// <param name="labelValues">Label values; can be null</param>
        void SetAllValues(IReadOnlyList<TX> xValues, IReadOnlyList<float> yValues, IEnumerable<string> labelValues = null);

        /// <summary>
        /// Sets the new x values.
        /// </summary>
        /// <param name="xValues"></param>
        void SetXValues(IEnumerable<TX> xValues);
    }

    /// <summary>
    /// Defines a <see cref="ChartSeries"/> adapter for <see cref="XYChart"/>. Will be used and filled by the factories.
    /// </summary>
    public interface ICartesian2DChartSeriesAdapter : IChartSeriesAdapterWithNearestDataPointDetection
    {
        /// <summary>
        /// Sets the new y values.
        /// </summary>
        /// <param name="yValues"></param>
        void SetYValues(IEnumerable<float> yValues);

        /// <summary>
        /// Removes the values at the specified indexes.
        /// </summary>
        /// <param name="currentOperationIndexes">The indexes where the value pairs are to be removed.</param>
        void RemoveValuePairs(IEnumerable<int> currentOperationIndexes);

        /// <summary>
        /// Removes all the x/y values.
        /// </summary>
        void RemoveAllValues();
    }
}
