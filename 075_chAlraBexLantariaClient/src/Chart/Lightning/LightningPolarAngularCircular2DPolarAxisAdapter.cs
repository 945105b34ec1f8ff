/*
 * Specializes the angular axis adapter for polar charts: it decides axis reversal and angle origin
 * from the axis rotation direction, rectifier family and probe orientation, and it draws an
 * arrow-head marker at the tacho position. The base adapter calls IsAxisReversed and
 * GetAngleOrigin when it reconfigures the axis. After applying a new origin it calls
 * HandleAngleOriginChanged, which repositions the marker. The marker must therefore exist before
 * that chain first runs, and Initialize ensures this.
 */
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.EventMarkers;
using Arction.WinForms.Charting.Titles;
using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningPolarAngularCircular2DPolarAxisAdapter : LightningPolarAngularCircular2DAxisAdapter
    {
        #region Fields
        /// <summary>
        /// Edge length of the tacho marker symbol; half of it is also the offset applied in
        /// UpdateTachoPositionMarker.
        /// </summary>
        private static readonly int PROBE_MARKER_SIZE = 14;
        /// <summary>
        /// Created once in InitializeTachoPositionMarker and reused by every later update; stays
        /// null until Initialize runs.
        /// </summary>
        private PolarEventMarker _tachoPositionMarker;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="LightningPolarAngularCircular2DPolarAxisAdapter"/> class.
        /// </summary>
        /// <param name="chartAxis">The <see cref="ChartCircular2DAngularAxis"/> object to adapt.</param>
        /// <param name="polarChart">The <see cref="PolarChart"/> that contains the axis.</param>
        public LightningPolarAngularCircular2DPolarAxisAdapter(ChartCircular2DAngularAxis chartAxis, PolarChart polarChart)
            : base(chartAxis, polarChart)
        {
        }

        #endregion Constructors

        public override void Initialize()
        {
            // Must run before base.Initialize, whose inversion step sets the angle origin and ends
            // in UpdateTachoPositionMarker, which dereferences the marker.
            InitializeTachoPositionMarker();
            base.Initialize();
        }


        /// <inheritdoc />
        protected override bool IsAxisReversed()
        {
            var axisParameter = AngularValueAxis;
            if (axisParameter == null)
            {
                return false;
            }
            // Clockwise means reversed, but the two cos lead families flip the result, so a
            // counterclockwise cos lead axis is reversed and a clockwise one is not.
            var rotationDirection = axisParameter.RotationDirection == RotationDirection.Clockwise;
            var rectifierFamily = axisParameter.RectifierFamily;
            if (SystemRectifierProvider.Family.PhaseCosLeadAllPositive.Equals(rectifierFamily) ||
                SystemRectifierProvider.Family.PhaseCosLeadNegativeAndPositive.Equals(rectifierFamily))
            {
                rotationDirection = !rotationDirection;
            }

            return rotationDirection;
        }

        /// <inheritdoc />
        protected override float GetAngleOrigin()
        {
            // Zero unless the origin is tied to the probe, in which case the probe orientation
            // converted to the mathematical convention is used.
            var angleOrigin = AngularValueAxis.OriginAtProbeLocation ? AngularValueAxis.ProbeOrientation.ConvertTo(SystemUnitsProvider.AngleConventions.Mathematical).Value : 0;

            if (IsAxisReversed())
            {
                angleOrigin = -angleOrigin;
            }
            return angleOrigin;
        }

        /// <inheritdoc />
        protected override void HandleAngleOriginChanged()
        {
            base.HandleAngleOriginChanged();
            UpdateTachoPositionMarker();
        }

        protected override bool IsRectifierFamilyNegativeAndPositive()
        {
            var rectifierFamily = AngularValueAxis?.RectifierFamily;
            // A null axis or null family yields false; only the lag and lead negative-and-positive
            // families yield true.
            return rectifierFamily != null && (rectifierFamily.Equals(SystemRectifierProvider.Family.PhaseCosLagNegativeAndPositive) ||
                    rectifierFamily.Equals(SystemRectifierProvider.Family.PhaseCosLeadNegativeAndPositive));
        }

        #region Methods

        #region Initialize

        private void InitializeTachoPositionMarker()
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // Starts at angle 0 and at the axis' maximum amplitude at creation time; the real
                // angle and visibility are set later by UpdateTachoPositionMarker.
                _tachoPositionMarker = new PolarEventMarker(LightningChart.ViewPolar, LightningAngularAxis, new PointShapeStyle(LightningChart), 0, LightningAngularAxis.MaxAmplitude, new EventMarkerTitle(LightningChart), new PointInt(0, 0))
                {
                    Symbol =
                    {
                        Height = PROBE_MARKER_SIZE,
                        Width = PROBE_MARKER_SIZE,
                        Shape = Arction.WinForms.Charting.Shape.ArrowHeadRight,
                        Color1 = global::ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties.LigthningChartSettings.Default.GlobalAxisColor,
                        GradientFill = Arction.WinForms.Charting.GradientFillPoint.None,
                    },
                    ClipInsideGraph = false,
                    Label =
                    {
                        Visible = false,
                    },

                    AllowUserInteraction = false,
                };
                LightningChart.ViewPolar.Markers.Add(_tachoPositionMarker);
            });
        }
        #endregion

        #region Update



        private void UpdateTachoPositionMarker()
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // The marker is hidden unless the origin follows the probe and a tacho orientation
                // exists.
                if (!(AngularValueAxis.OriginAtProbeLocation &&
                        AngularValueAxis.TachoOrientation != null))
                {
                    _tachoPositionMarker.Visible = false;
                    return;
                }

                _tachoPositionMarker.Visible = true;

                var probeAngleInDegree = AngularValueAxis.ProbeOrientation.ConvertTo(SystemUnitsProvider.AngleConventions.Mathematical).ConvertTo(SystemUnitsProvider.Units.Degree);
                var tachoAngleInDegree = AngularValueAxis.TachoOrientation.ConvertTo(SystemUnitsProvider.AngleConventions.Mathematical).ConvertTo(SystemUnitsProvider.Units.Degree);
                // Gives the tacho angle relative to the probe, wrapped once into range: probe 30
                // and tacho 10 give -20, which becomes 340.
                var tachoPositionInDegree = tachoAngleInDegree.Value - probeAngleInDegree.Value;
                tachoPositionInDegree = tachoPositionInDegree < 0.0f ? 360.0f + tachoPositionInDegree : tachoPositionInDegree;

                if (IsAxisReversed())
                {
                    // Mirrors the angle for a reversed axis, so 340 becomes 20.
                    tachoPositionInDegree = 360 - tachoPositionInDegree;
                }

                _tachoPositionMarker.AngleValue = tachoPositionInDegree;
                // Adds the axis origin, applies the reversal and wraps the result to [0, 360) to
                // get the direction used to rotate the arrow.
                var absoluteAngle = GetAbsoluteAngle(tachoPositionInDegree);

                _tachoPositionMarker.Symbol.Angle = (float)absoluteAngle;
                // Shifts the symbol by half its size along that direction, truncated to whole
                // units: 0 degrees gives X -7 and Y 0, and 90 degrees gives X 0 and Y 7.
                _tachoPositionMarker.Offset.X = -(int)(Math.Cos(absoluteAngle * 2 * Math.PI / 360) * (PROBE_MARKER_SIZE / 2d));
                _tachoPositionMarker.Offset.Y = (int)(Math.Sin(absoluteAngle * 2 * Math.PI / 360) * (PROBE_MARKER_SIZE / 2d));
            });

        }

        #endregion



        #endregion Methods
    }
}
