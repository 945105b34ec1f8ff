using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Represents a Y axis on a bar chart.
    /// </summary>
    public class ChartBarYAxis : ChartValueAxis
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartBarYAxis"/> class with the specified arguments.
        /// </summary>
        /// <param name="chart">Contains the reference to the chart to which this axis will belong.</param>
        /// <param name="axisId">Contains the identifier of this axis in the chart.</param>
        /// <param name="valueAxis">Contains the value axis of the axis system to which this chart axis will belong.</param>
        /// <param name="axisIndex">Contains the index of this axis within the respective PlotData instance.</param>
        /// <param name="titleFormat">Contains the format for the axis title.</param>
        /// <exception cref="ArgumentException"><paramref name="valueAxis"/> is not a value axis.</exception>
        /// <exception cref="NotSupportedException"><paramref name="axisId"/> is not the expected identifier.</exception>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">No axis adapter factory registered for the provided chart, axis identifier and axis index.</exception>
        public ChartBarYAxis(Chart chart, AxisId axisId, ValueAxis valueAxis, int axisIndex, string titleFormat = "{0}")
            : base(chart, axisId, valueAxis, axisIndex, titleFormat)
        {
            if (axisId != AxisId.CartesianY)
                throw new System.NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.AxisIdentifierNotSupportedExceptionMessage);
        }

        #endregion Constructors

        #region Methods

        /// <seealso cref="ChartValueAxis.UpdateColor"/>
        public override void UpdateColor()
        {
            // The cast assumes the axis system of a bar chart always holds a BarPlotModel; any
            // other model throws InvalidCastException.
            BarPlotModel plotModel = (BarPlotModel)Chart.AxisSystem.PlotModel;
            // With a fixed bar colour every bar shares one colour, so the labels take that colour
            // instead of the one derived from the series.
            if (plotModel.ColorMode == Plot.ColorMode.Custom)
            {
                Style.LabelColor = plotModel.CustomBarColor;
            }
            else
            {
                base.UpdateColor();
            }
        }

        #endregion Methods
    }
}
