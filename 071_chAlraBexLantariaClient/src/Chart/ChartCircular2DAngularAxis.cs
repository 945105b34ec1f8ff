using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Represents the circular angular axis of a circular 2D chart.
    /// </summary>
    public class ChartCircular2DAngularAxis : ChartAxis
    {
        #region Record Fields

        private readonly AngularValueAxis _angularValueAxis;

        #endregion Record Fields

        #region Fields

        private bool _initialized;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the angular value axis.
        /// </summary>
        public AngularValueAxis AngularValueAxis => _angularValueAxis;

        /// <seealso cref="ChartAxis.Axis"/>
        public override Axis Axis => _angularValueAxis;

        /// <summary>
        /// Gets the range of the angular axis.
        /// </summary>
        public IReadOnlyFloatRange Range => _angularValueAxis.Range;

        /// <summary>
        /// Gets the zoom range of the angular axis.
        /// </summary>
        public IReadOnlyFloatRange ZoomRange => _angularValueAxis.ZoomRange;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartCircular2DAngularAxis"/> class with the specified arguments.
        /// </summary>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">No axis adapter factory registered for the provided chart, axis identifier and axis index.</exception>
        public ChartCircular2DAngularAxis(Circular2DChart chart, AngularValueAxis valueAxis)
            : base(chart, AxisId.PolarAngle)
        {
            // The value axis must be set here because Axis, Range and ZoomRange read it without
            // null checks.
            _angularValueAxis = valueAxis ?? throw new System.ArgumentNullException(nameof(valueAxis));

            _initialized = false;
        }

        #endregion Constructors

        #region Methods

        /// <seealso cref="ChartAxis.Initialize"/>
        public override void Initialize()
        {
            // Initialize may be called repeatedly; the flag ensures only one adapter is loaded.
            if (_initialized)
                return;

            LoadAxisAdapter();
            // The flag is set only after the adapter loads, so if loading throws a later call
            // tries again.
            _initialized = true;
        }

        #endregion Methods
    }
}
