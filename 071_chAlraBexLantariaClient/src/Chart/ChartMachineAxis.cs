using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Represents the Machine axis of a spider chart.
    /// </summary>
    public class ChartMachineAxis : ChartValueAxis
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartMachineAxis"/> class with the specified arguments.
        /// </summary>
        /// <param name="chart">Contains the reference to the chart to which this axis will belong.</param>
        /// <param name="axisId">Contains the identifier of this axis in the chart.</param>
        /// <param name="valueAxis">Contains the value axis of the axis system to which this chart axis will belong.</param>
        /// <param name="axisIndex">Contains the index of this axis within the respective PlotData instance.</param>
        /// <param name="titleFormat">Contains the format for the axis title.</param>
        /// <exception cref="ArgumentException"><paramref name="valueAxis"/> is not a value axis.</exception>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">No axis adapter factory registered for the provided chart, axis identifier and axis index.</exception>
        public ChartMachineAxis(Chart chart, AxisId axisId, ValueAxis valueAxis, int axisIndex, string titleFormat = "{0}")
            : base(chart, axisId, valueAxis, axisIndex, titleFormat)
        {
        }

        #endregion Constructors
    }
}
