using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a <see cref="ChartSeries"/> adapter for <see cref="XYChart"/> type. Will be used and filled by the factories.
    /// </summary>
    public interface ICartesian3DChartSeriesAdapter<in TX, in TZ> : IChartSeriesAdapter
    {
        /// <summary>
        /// Sets the new x values.
        /// </summary>
        /// <param name="xValues"></param>
        void SetXValues(IEnumerable<TX> xValues);

        /// <summary>
        /// Sets the new y values.
        /// </summary>
        /// <param name="yValues"></param>
        void SetYValues(IEnumerable<float> yValues);

        /// <summary>
        /// Sets the new z values.
        /// </summary>
        /// <param name="zValues"></param>
        void SetZValues(IEnumerable<TZ> zValues);

        /// <summary>
        /// Defines the values for this serie.
        /// </summary>
        /// <param name="xValues">x axis values.</param>
        /// <param name="yValues">y axis values.</param>
        /// <param name="zValues">z axis values.</param>
        void SetAllValues(IEnumerable<TX> xValues, IEnumerable<float> yValues, IEnumerable<TZ> zValues);

        /// <summary>
        /// Inserts a value pair at the specified index.
        /// </summary>
        /// <param name="index">The index where the value pair is to be inserted.</param>
        /// <param name="xValue">X value</param>
        /// <param name="yValue">Y value</param>
        /// <param name="zValue">Z value</param>
        void InsertValuePair(int index, TX xValue, float yValue, TZ zValue);

        /// <summary>
        /// Updates the values at the specified index.
        /// </summary>
        /// <param name="index">The index where the value pair is to be updated.</param>
        /// <param name="xValue">X value</param>
        /// <param name="yValue">Y value</param>
        /// <param name="zValue">Z value</param>
        void UpdateValuePair(int index, TX xValue, float yValue, TZ zValue);

        /// <summary>
        /// Removes the values at the specified index.
        /// </summary>
        /// <param name="index">The index where the value pair is to be removed.</param>
        void RemoveValuePair(int index);

        /// <summary>
        /// Removes all the x/y values.
        /// </summary>
        void RemoveAllValues();
    }
}
