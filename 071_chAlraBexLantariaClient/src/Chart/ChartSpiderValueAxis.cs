using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Represents the value axis of a spider chart.
    /// </summary>
    public class ChartSpiderValueAxis : ChartValueAxis
    {

        #region Fields

        private string m_title;
        private bool m_showAxisTitle;
        private bool m_showAxisLabels;

        #endregion Fields

        #region Events

        /// <summary>
        /// Indicates that the axis title has changed.
        /// </summary>
        public event EventHandler<ChartSpiderValueAxis, EventArgs<string>> TitleChanged;

        /// <summary>
        /// Indicates that the show axis title indicator value has changed.
        /// </summary>
        public event EventHandler<ChartSpiderValueAxis, EventArgs<bool>> ShowTitleChanged;

        /// <summary>
        /// Indicates that the show axis labels indicator has changed.
        /// </summary>
        public event EventHandler<ChartSpiderValueAxis, EventArgs<bool>> ShowAxisLabelsChanged;

        #endregion Events

        #region Properties
        /// <summary>
        /// Gets the title of this instance.
        /// </summary>
        public string Title
        {
            get => m_title;
            set
            {
                // Setting the same title again raises no TitleChanged event.
                if (m_title == value)
                    return;

                m_title = value;
                NotifyTitleChanged(m_title);
            }
        }

        /// <summary>
        /// Gets whether the title shall be shown
        /// </summary>
        public bool ShowAxisTitle
        {
            get => m_showAxisTitle;
            set
            {
                if (m_showAxisTitle == value)
                    return;

                m_showAxisTitle = value;
                NotifyShowTitleChanged(m_showAxisTitle);
            }
        }

        /// <summary>
        /// Gets whether the axis labels shall be shown
        /// </summary>
        public bool ShowAxisLabels
        {
            get => m_showAxisLabels;
            set
            {
                if (m_showAxisLabels == value)
                    return;

                m_showAxisLabels = value;
                NotifyShowAxisLabelChanged(m_showAxisLabels);
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartSpiderValueAxis"/> class with the specified arguments.
        /// </summary>
        /// <param name="chart">Contains the reference to the chart to which this axis will belong.</param>
        /// <param name="valueAxis">Contains the value axis of the axis system to which this chart axis will belong.</param>
        /// <param name="axisIndex">Contains the index of this axis within the respective PlotData instance.</param>
        /// <param name="showAxisTitle">Decides whether or not this axis title shall be shown</param>
        /// <param name="showAxisLabels">Decides whether or not the labels shall be shown</param>
        /// <param name="titleFormat">Contains the format for the axis title.</param>
        /// <exception cref="ArgumentException"><paramref name="valueAxis"/> is not a value axis</exception>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">No axis adapter factory registered for the provided chart, axis identifier and axis index.</exception>
        public ChartSpiderValueAxis(Chart chart, ValueAxis valueAxis, int axisIndex, bool showAxisTitle, bool showAxisLabels, string titleFormat = "{0}")
            : base(chart, AxisId.SpiderValue, valueAxis, axisIndex, titleFormat)
        {
            // Assigned through the properties, so the change events fire here when the value is
            // true; false matches the field default and raises nothing.
            ShowAxisTitle = showAxisTitle;
            ShowAxisLabels = showAxisLabels;
        }

        #endregion Constructors

        /// <summary>
        /// Events carry the new value so handlers need not read it back from the axis.
        /// </summary>
        private void NotifyTitleChanged(string title) => TitleChanged?.Invoke(this, new EventArgs<string>(title));

        private void NotifyShowTitleChanged(bool showTitle) => ShowTitleChanged?.Invoke(this, new EventArgs<bool>(showTitle));

        private void NotifyShowAxisLabelChanged(bool showAxisLabels) => ShowAxisLabelsChanged?.Invoke(this, new EventArgs<bool>(showAxisLabels));
    }
}
