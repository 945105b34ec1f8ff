using System;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines the visualization of a chart axis.
    /// </summary>
    public class ChartAxisStyle
    {

        #region Fields

        private readonly ChartAxis m_chartAxis;
        private Color m_labelColor;

        #endregion Fields

        ///<summary>
        /// Invoked when the style has changed.
        ///</summary>
        public event System.EventHandler StyleChanged;

        #region Properties

        /// <summary>
        /// Gets the chart axis of this instance.
        /// </summary>
        public ChartAxis ChartAxis => m_chartAxis;

        /// <summary>
        /// Gets/sets the color of the labels in this instance.
        /// </summary>
        public System.Drawing.Color LabelColor
        {
            get => m_labelColor;
            set
            {
                // The equality check keeps StyleChanged from firing when the same colour is
                // assigned again, so listeners only redraw on a real change.
                if (value == m_labelColor)
                    return;

                m_labelColor = value;
                NotifyStyleChanged();
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartAxisStyle"/> class with the specified chart axis.
        /// </summary>
        /// <param name="chartAxis">Contains the reference to the chart axis that this style is related to.</param>
        /// <exception cref="ArgumentNullException"><paramref name="chartAxis"/> is <see langword="null"/>.</exception>
        public ChartAxisStyle(ChartAxis chartAxis)
        {
            if (chartAxis == null)
                throw new ArgumentNullException(nameof(chartAxis));

            m_chartAxis = chartAxis;
            // Black is the starting label colour until an axis computes one from its data series.
            m_labelColor = Color.Black;
        }

        #endregion Constructors

        /// <summary>
        /// Raised synchronously on the setting thread; with no subscribers nothing happens.
        /// </summary>
        private void NotifyStyleChanged() => StyleChanged?.Invoke(this, EventArgs.Empty);
    }
}
