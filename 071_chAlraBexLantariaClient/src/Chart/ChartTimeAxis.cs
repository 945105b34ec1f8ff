using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Represents a time axis on a chart.
    /// </summary>
    public class ChartTimeAxis : ChartAxis
    {
        #region Record Fields

        private readonly TimeAxis m_timeAxis;

        #endregion Record Fields

        #region Fields

        private bool m_initialized;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Returns the associated <see cref="TimeAxis"/>.
        /// </summary>
        public TimeAxis TimeAxis => m_timeAxis;

        /// <seealso cref="ChartAxis.Axis"/>
        public override Axis Axis => m_timeAxis;

        /// <summary>
        /// Gets the range of the axis.
        /// </summary>
        public IReadOnlyTimeRange Range => m_timeAxis.Range;

        /// <summary>
        /// Gets the zoom range of the axis.
        /// </summary>
        public IReadOnlyTimeRange ZoomRange => m_timeAxis.ZoomRange;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartTimeAxis"/> class with the specified arguments.
        /// </summary>
        /// <param name="chart">Contains the chart to which this axis will belong.</param>
        /// <param name="axisId">Contains the identifier of this axis in the chart.</param>
        /// <param name="timeAxis">Contains the time axis of the axis system to which this chart axis will belong.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="timeAxis"/> is <see langword="null"/>.</exception>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">No axis adapter factory registered for the provided chart, axis identifier and axis index.</exception>
        public ChartTimeAxis(Chart chart, AxisId axisId, TimeAxis timeAxis)
            : base(chart, axisId)
        {
            if (timeAxis == null)
                throw new System.ArgumentNullException(nameof(timeAxis));

            m_timeAxis = timeAxis;

            m_initialized = false;
        }

        #endregion Constructors

        #region Methods

        /// <seealso cref="ChartAxis.Initialize"/>
        public override void Initialize()
        {
            // Repeated calls are ignored once the adapter has loaded; a throw during loading
            // leaves the flag false.
            if (m_initialized)
                return;

            LoadAxisAdapter();

            m_initialized = true;
        }

        #endregion Methods
    }
}
