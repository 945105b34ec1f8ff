/*
 * Builds a polar chart for waveform curves. The constructor stores the axis system, loads the
 * chart adapter and wraps the axis system's angular axis in a chart axis when one exists. Each
 * curve added to the axis system becomes one or two PolarWaveformChartSeries, which pair the
 * curve's value dimension on the angular axis with its value dimension on one of the radial axes.
 * The curve's baseline mode sets how many series are made and of which kind. The angular chart
 * axis is optional, and ChartAxes, Initialize and Dispose skip it when it is null.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class PolarWaveformChart : Circular2DChart
    {
        private readonly PolarWaveformAxisSystem m_axisSystem;
        /// <summary>
        /// Stays null when the axis system has no angular axis.
        /// </summary>
        private readonly ChartCircular2DAngularAxis m_angularChartAxis;

        /// <inheritdoc/>
        public override IEnumerable<ChartAxis> ChartAxes
        {
            get
            {
                // A new list is built on every read: radial axes first, then the angular axis if
                // present.
                var axes = new List<ChartAxis>();
                axes.AddRange(RadialChartAxes);
                if ( m_angularChartAxis != null )
                {
                    axes.Add(m_angularChartAxis);
                }

                return axes;
            }
        }

        /// <inheritdoc/>
        public override ChartCircular2DAngularAxis AngularChartAxis => m_angularChartAxis;

        /// <summary>
        /// Initializes a new instance of the <see cref="PolarWaveformChart"/> class.
        /// </summary>
        /// <param name="owner">The owner of this inatance.</param>
        /// <param name="axisSystem">The assigned <see cref="PolarWaveformAxisSystem"/>.</param>
        public PolarWaveformChart(IChartOwner owner, PolarWaveformAxisSystem axisSystem)
            : base(owner, axisSystem)
        {
            // The base constructor has already received the axis system, so this check only guards
            // this class's own use of it.
            if ( axisSystem == null )
            {
                throw new System.ArgumentNullException(nameof(axisSystem));
            }

            m_axisSystem = axisSystem;

            LoadChartAdapter();

            if ( m_axisSystem.AngularAxis != null )
            {
                m_angularChartAxis = new ChartCircular2DAngularAxis(this, m_axisSystem.AngularAxis);
            }
        }

        /// <inheritdoc/>
        public override void Initialize()
        {
            // The angular chart axis is initialized before the base chart, and on Dispose it is
            // disposed before the base.
            m_angularChartAxis?.Initialize();
            base.Initialize();
        }

        /// <inheritdoc/>
        public override void Dispose()
        {
            m_angularChartAxis?.Dispose();
            base.Dispose();
        }

        public void ResetZoom()
        {
            ((IPolarChartAdapter)ChartAdapter).ResetZoom();
        }

        /// <inheritdoc/>
        protected override void HandleAxisSystemDataAdded(AxisSystemData axisSystemData)
        {
            var curve = axisSystemData as Curve;
            if ( curve == null )
            {
                throw new System.NotSupportedException(nameof(axisSystemData) + " must be a curve when in " + nameof(PolarWaveformChart));
            }

            // Curves flagged with an error get no series and raise no exception.
            if ( curve.HasError )
            {
                return;
            }

            // SingleOrDefault returns null when no value dimension is on the angular axis and
            // throws if more than one is.
            var angularCurveDimension = curve.CurveDimensions.OfType<CurveValueDimension>().SingleOrDefault(cd => cd.Axis.Equals(m_axisSystem.AngularAxis));
            // Matches a value dimension on any of the radial axes; as above, more than one match
            // throws.
            var radialCurveDimension = curve.CurveDimensions.OfType<CurveValueDimension>().SingleOrDefault(cd => m_axisSystem.RadialAxes.Contains(cd.Axis));
            if ( angularCurveDimension == null || radialCurveDimension == null )
            {
                throw new System.InvalidOperationException("A curve " + nameof(CurveValueDimension) +
                                                           " corresponding to the AngularAxis has not be found. Can not created ChartSeries for PolarWaveformChart");
            }

            var baselineMode = curve.BaselineMode;
            // Off gives one Measure series, Deviation one Baseline series, and Overlaid both a
            // Measure and a Baseline series for the same curve and dimensions.
            switch ( baselineMode )
            {
                case BaselineMode.Off:
                    AddChartSeries(new PolarWaveformChartSeries(this, curve, radialCurveDimension, angularCurveDimension, ChartSeriesBaselineMode.Measure));
                    break;
                case BaselineMode.Overlaid:
                    AddChartSeries(new PolarWaveformChartSeries(this, curve, radialCurveDimension, angularCurveDimension, ChartSeriesBaselineMode.Measure));
                    AddChartSeries(new PolarWaveformChartSeries(this, curve, radialCurveDimension, angularCurveDimension, ChartSeriesBaselineMode.Baseline));
                    break;
                case BaselineMode.Deviation:
                    AddChartSeries(new PolarWaveformChartSeries(this, curve, radialCurveDimension, angularCurveDimension, ChartSeriesBaselineMode.Baseline));
                    break;
                default:
                    throw new System.NotSupportedException($"Baseline mode not supported: {curve.BaselineMode}");
            }
        }
    }
}
