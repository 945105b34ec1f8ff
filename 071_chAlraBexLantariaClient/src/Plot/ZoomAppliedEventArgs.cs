#region Using directives

using System;

using ch.AlraBex.Lantaria.Client.Chart;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Class representing the event arguments for the <see cref="E:ZoomApplied"/> event
    /// </summary>
    public class ZoomAppliedEventArgs : System.EventArgs
    {
        #region private fields
        /// <summary>
        /// Contains the chart on which the zoom occurred.
        /// </summary>
        private readonly Chart.Chart m_chart;

        /// <summary>
        /// Contains the chart axis on which the zoom occurred.
        /// </summary>
        private readonly ChartAxis m_chartAxis;
        #endregion

        #region public properties
        /// <summary>
        /// Gets the chart on which the zoom occurred.
        /// </summary>
        /// <return>The chart on which the zoom occurred.</return>
        public Chart.Chart Chart
        {
            get
            {
                return m_chart;
            }
        }

        /// <summary>
        /// Gets the chart axis on which the zoom occurred.
        /// </summary>
        /// <return>The chart axis on which the zoom occurred.</return>
        public ChartAxis ChartAxis
        {
            get
            {
                return m_chartAxis;
            }
        }
        #endregion

        #region public operators
        /// <summary>
        /// Initializes a new instance of the <see cref="ZoomAppliedEventArgs"/> class.
        /// </summary>
        /// <param name="chart">Contains the chart on which the zoom occurred</param>
        /// <param name="chartAxis">Contains the chart axis on which the zoom occurred.</param>
        public ZoomAppliedEventArgs(Chart.Chart chart, ChartAxis chartAxis)
        {
            // Both arguments are checked, so handlers can always use Chart and ChartAxis without a
            // null check.
            if (chart == null) throw new ArgumentNullException("chart");
            if (chartAxis == null) throw new ArgumentNullException("chartAxis");

            m_chart = chart;
            m_chartAxis = chartAxis;
        }
        #endregion
    }
}
