using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a surface adapter to plot 3D spectrogram. 
    /// </summary>
    public interface ISpectrogramChartSurfaceAdapter<TX, TZ> : IChartSurfaceAdapter
    {
        /// <summary>
        /// Sets the value at the specified index.
        /// </summary>
        /// <param name="indexX">The index where the X value should be updated.</param>
        /// <param name="indexZ">The index where the Z value should be updated.</param>
        /// <param name="xValue">The X value.</param>
        /// <param name="yValue">The Y value.</param>
        /// <param name="zValue">The Z value.</param>
        void InsertValuePair(int indexX, int indexZ, TX xValue, float yValue, TZ zValue);

        /// <summary>
        /// Sets the value at the specified index.
        /// </summary>
        /// <param name="indexX">The index where the X value should be updated.</param>
        /// <param name="indexZ">The index where the Z value should be updated.</param>
        /// <param name="xValue">The X value.</param>
        /// <param name="yValue">The Y value.</param>
        /// <param name="zValue">The Z value.</param>
        void UpdateValuePair(int indexX, int indexZ, TX xValue, float yValue, TZ zValue);

        /// <summary>
        /// Replaces the whole grid at once. The outer and inner arrays index the X and Z positions.
        /// yRange and yAxisDisplayScale set how the Y values are mapped for display, so they must
        /// match the current Y axis. This is cheaper than many InsertValuePair calls.
        /// </summary>
        void SetAllValues(Point3D<TX, float, TZ>[][] allValues, IReadOnlyFloatRange yRange, AxisDisplayScale yAxisDisplayScale);
    }
}
