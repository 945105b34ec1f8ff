/*
 * Shows shaft centerline curves on a cartesian 2D chart with square-frame zoom, working plot
 * aspect through the cartesian adapter. Adding or removing a curve wraps the base handling with a
 * before-and-after check of whether bearing clearance can be shown, then takes machine reference
 * direction and rotation direction from a reference ShaftCenterlineSeries. The handlers also
 * subscribe or unsubscribe to the curve's data series color and visibility events and recolor
 * labels. Property setters raise their change events only when the value differs. Label text is
 * black unless more than one curve is visible with data; in that case each curve's series color is
 * used.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// A <see cref="Chart"/> with a <see cref="Cartesian2DAxisSystem"/> specialized to ShaftCenterlines.
    /// </summary>
    public sealed class ShaftCenterlineChart : Cartesian2DChart
    {
        /// <summary>
        /// Set once in the constructor; UsePlotAspect reads and writes go straight to this adapter.
        /// </summary>
        private readonly ICartesianChartAdapter m_chartAdapterCartesian;
        private bool m_bearingClearanceVisible;
        private SeriesDimensionType m_trendXDimension;
        /// <summary>
        /// Backing fields for properties whose setters raise change events.
        /// </summary>
        private ShaftCenterlinePlotOrigin m_shaftCenterlinePlotOrigin;
        private string m_machineReferenceDirection;
        private RotationDirection m_rotationDirection;

        /// <summary>
        /// Indicate the bearing clearance visibile state has change.
        /// </summary>
        public event EventHandler<ShaftCenterlineChart, EventArgs> BearingClearanceVisibleChanged;

        /// <summary>
        /// Indicates the trend x dimension type has changed.
        /// </summary>
        public event EventHandler<ShaftCenterlineChart, EventArgs> TrendXDimensionChanged;

        /// <summary>
        /// Indicates the shaft centerline plot origin has changed.
        /// </summary>
        public event EventHandler<ShaftCenterlineChart, EventArgs> ShaftCenterlinePlotOriginChanged;

        /// <summary>
        /// Indicates the machine reference direction for the series has changed.
        /// </summary>
        public event EventHandler<ShaftCenterlineChart, EventArgs> MachineReferenceDirectionChanged;
        /// <summary>
        /// Indicates the rotation direction for the series has changed.
        /// </summary>
        public event EventHandler<ShaftCenterlineChart, EventArgs> RotationDirectionChanged;
        /// <summary>
        /// Set <c>true</c> to draw the real image ratio of in the data coordinate system.
        /// Set <c>false</c> to fit the inner rectangle of the <see cref="Chart.Frame"/> where
        /// The left and right boundaries of the frame represent the min and max value of the x-axis.
        /// The top and bottom boundaries of the frame represent the min and max value of the y-axis.
        /// </summary>
        public override bool ForceSquareFrameZoom => true;

        /// <summary>
        /// Provides the visible state of the bearing clearance.
        /// </summary>
        public bool BearingClearanceVisible
        {
            get => m_bearingClearanceVisible;
            set
            {
                // An equal value returns early, so listeners are not notified of a non-change.
                if ( m_bearingClearanceVisible == value )
                {
                    return;
                }

                m_bearingClearanceVisible = value;
                NotifyBearingClearanceVisibleChanged();
            }
        }

        /// <summary>
        /// Provides <see cref="ShaftCenterlinePlotOrigin"/> for <see cref="ShaftCenterlineChart"/>.
        /// </summary>
        public ShaftCenterlinePlotOrigin ShaftCenterlinePlotOrigin
        {
            get => m_shaftCenterlinePlotOrigin;
            set
            {
                if ( m_shaftCenterlinePlotOrigin == value )
                {
                    return;
                }
                m_shaftCenterlinePlotOrigin = value;
                NotifyShaftCenterlinePlotOriginChanged();
            }
        }

        /// <summary>
        /// To set show trend Amplitude Smax/Smin or Shaft Displacement Ydc
        /// </summary>
        public SeriesDimensionType TrendXDimensionType
        {
            get => m_trendXDimension;
            set
            {
                if ( value.Equals(m_trendXDimension) )
                {
                    return;
                }

                m_trendXDimension = value;
                NotifyTrendXDimensionChanged();
            }
        }

        public RotationDirection RotationDirection
        {
            get => m_rotationDirection;
            // Only set from the add and remove handlers, based on the reference series.
            private set
            {
                if ( value == m_rotationDirection )
                {
                    return;
                }

                m_rotationDirection = value;
                RotationDirectionChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        public string MachineReferenceDirection
        {
            get => m_machineReferenceDirection;
            private set
            {
                // Strings compare by value, and null differs from empty, so moving from "no
                // curves" (null) to "directions differ" (empty) still raises the event.
                if ( value == m_machineReferenceDirection )
                {
                    return;
                }

                m_machineReferenceDirection = value;
                MachineReferenceDirectionChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        /// <inheritdoc />
        public override bool UsePlotAspect
        {
            // No local state; the value lives only in the adapter.
            get => m_chartAdapterCartesian.UsePlotAspect;
            set => m_chartAdapterCartesian.UsePlotAspect = value;
        }

        public override bool IsFreeFormChart => true;

        /// <summary>
        /// A Chart instance with a <see cref="Cartesian2DAxisSystem"/>. Adding a <see cref="Curve"/> to this instance result in adding
        /// a Line <see cref="ChartSeries"/> to the Chart.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="axisSystem">The assigned <see cref="Cartesian2DAxisSystem"/>.</param>
        public ShaftCenterlineChart(IChartOwner owner, Cartesian2DAxisSystem axisSystem, string xAxisTitleFormat = "{0}", IDictionary<SeriesDimensionType, string> yAxisTitleFormats = null)
            : base(owner, axisSystem, false, false, xAxisTitleFormat, yAxisTitleFormats)
        {
            // The adapter must be loaded before the type check below can read ChartAdapter.
            LoadChartAdapter();
            if ( !(ChartAdapter is ICartesianChartAdapter) )
            {
                throw new NotSupportedException("ShaftCenterlineChart HandleAxisSystemDataAdded is supported for cartesian chart");
            }

            m_chartAdapterCartesian = (ICartesianChartAdapter)ChartAdapter;

            // Must come after the adapter field is set, since the UsePlotAspect setter writes
            // through m_chartAdapterCartesian and would throw on a null field.
            UsePlotAspect = true;
        }

        /// <inheritdoc />
        protected override void HandleAxisSystemDataAdded(AxisSystemData axisSystemData)
        {
            var curve = axisSystemData as Curve;
            if ( curve == null )
            {
                throw new NotSupportedException("ShaftCenterlineChart HandleAxisSystemDataAdded is supported for curve only");
            }

            // Snapshot taken before the base adds the curve, because CanShowBearingClearance reads
            // the current ChartSeries.
            var canShowBearingClearance = CanShowBearingClearance();

            base.HandleAxisSystemDataAdded(curve);

            var canShowBearingClearanceResult = CanShowBearingClearance();

            // The cast throws InvalidCastException if the curve's series is not a
            // ShaftCenterlineSeries.
            var series = (ShaftCenterlineSeries) curve.Series;
            // Shows the new series' direction only if every shaft centerline series agrees with
            // it; otherwise an empty string.
            MachineReferenceDirection = CanDisplayMachineReferenceDirection(series) ?
                series.ShaftCenterlineSeriesConfiguration.MachineReferenceDirection : string.Empty;
            // The most recently added curve's rotation direction wins.
            RotationDirection = series.ShaftCenterlineSeriesConfiguration.RotationDirection;

            // Clearance is hidden only when adding this curve made it go from showable to not
            // showable. For example, if it was showable and visible and the new curve is
            // incompatible, the setter turns it off and raises BearingClearanceVisibleChanged.
            if ( canShowBearingClearance && !canShowBearingClearanceResult )
            {
                BearingClearanceVisible = false;
            }

            // Both handlers only refresh label colors, so colors follow later color or visibility
            // changes of this series.
            RegisterSeriesEvents(curve.DataSeries);
            RefreshLabelColors();
        }

        protected override void HandleAxisSystemDataRemoved(AxisSystemData axisSystemData)
        {
            var curve = axisSystemData as Curve;
            if ( curve == null )
            {
                throw new NotSupportedException("ShaftCenterlineChart HandleAxisSystemDataAdded is supported for curve only");
            }

            // Snapshot before the base removes the curve, for the same before-and-after comparison
            // as on add.
            var canShowBearingClearance = CanShowBearingClearance();

            base.HandleAxisSystemDataRemoved(curve);

            var canShowBearingClearanceResult = CanShowBearingClearance();

            if ( AxisSystem.Curves.Any() )
            {
                // The first remaining curve with a ShaftCenterlineSeries becomes the reference for
                // directions.
                var newReferenceCurve = AxisSystem.Curves.FirstOrDefault(c => c.Series is ShaftCenterlineSeries);
                if ( newReferenceCurve != null )
                {
                    var newReferenceSeries = (ShaftCenterlineSeries)newReferenceCurve.Series;
                    // With null, each series is compared against the first one found.
                    MachineReferenceDirection = CanDisplayMachineReferenceDirection(null) ?
                        newReferenceSeries.ShaftCenterlineSeriesConfiguration.MachineReferenceDirection : string.Empty;
                    RotationDirection = newReferenceSeries.ShaftCenterlineSeriesConfiguration.RotationDirection;

                    // When removal makes clearance showable again and the flag is still true, the
                    // event is raised directly, because the setter would not fire for an unchanged
                    // value.
                    if ( !canShowBearingClearance && canShowBearingClearanceResult && m_bearingClearanceVisible )
                    {
                        NotifyBearingClearanceVisibleChanged();
                    }
                }
                else
                {
                    throw new NotSupportedException("More than one curve series must be a ShaftCenterlineSeries");
                }
            }
            else
            {
                // With no curves left, both directions return to their empty values, null and
                // Unknown.
                MachineReferenceDirection = null;
                RotationDirection = RotationDirection.Unknown;
            }

            UnregisterSeriesEvents(curve.DataSeries);
            RefreshLabelColors();
        }

        protected override CurveBasedChartSeries CreateChartSeriesFloat(Curve curve, CurveValueDimension xCurveValueDimension, CurveDimension yCurveDimension, ChartSeriesBaselineMode baselineMode)
        {
            // The y dimension is cast, so a non-value dimension throws InvalidCastException.
            return new ShaftCenterlineChartSeries(this, curve, xCurveValueDimension, (CurveValueDimension)yCurveDimension, baselineMode);
        }

        private void NotifyBearingClearanceVisibleChanged()
        {
            BearingClearanceVisibleChanged?.Invoke(this, System.EventArgs.Empty);
        }

        private void NotifyTrendXDimensionChanged()
        {
            TrendXDimensionChanged?.Invoke(this, System.EventArgs.Empty);
        }

        private void NotifyShaftCenterlinePlotOriginChanged()
        {
            ShaftCenterlinePlotOriginChanged?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Returns true when every shaft centerline series has the same machine reference direction
        /// as the reference series: the given one, or the first found if null. It also returns true
        /// when there are none. For example, with two curves whose directions differ, the second
        /// comparison fails and the loop stops with false.
        /// </summary>
        private bool CanDisplayMachineReferenceDirection(IShaftCenterlineSeries series)
        {
            var canDisplay = true;
            IShaftCenterlineSeries referenceSeries = null;
            foreach ( var s in AxisSystem.Curves.Select(c => c.Series).OfType<IShaftCenterlineSeries>() )
            {
                if ( referenceSeries == null )
                {
                    referenceSeries = series ?? s;
                }

                if ( !s.ShaftCenterlineSeriesConfiguration.IsMachineReferencedirectionSame(referenceSeries.ShaftCenterlineSeriesConfiguration ) )
                {
                    canDisplay = false;
                    break;
                }
            }

            return canDisplay;
        }

        private void RegisterSeriesEvents(IDataSeries series)
        {
            // A curve without a data series is silently skipped; the unregister method below does
            // the same.
            if ( series == null )
            {
                return;
            }

            series.ColorChanged += OnSeriesColorChanged;
            series.VisibleStateChanged += OnSeriesVisibleStateChanged;
        }

        private void UnregisterSeriesEvents(IDataSeries series)
        {
            if ( series == null )
            {
                return;
            }

            series.ColorChanged -= OnSeriesColorChanged;
            series.VisibleStateChanged -= OnSeriesVisibleStateChanged;
        }

        private void OnSeriesVisibleStateChanged(IDataSeries sender, System.EventArgs args)
        {
            RefreshLabelColors();
        }

        private void OnSeriesColorChanged(IDataSeries sender, System.EventArgs args)
        {
            RefreshLabelColors();
        }

        /// <summary>
        /// False when no chart series belongs to a ShaftCenterlineSeries; otherwise all their
        /// configurations must have compatible bearing clearances.
        /// </summary>
        private bool CanShowBearingClearance()
        {
            // A deferred query, enumerated by both Any and the compatibility check.
            var shaftCenterlineSeriesConfigurations = ChartSeries.Select(s => s.AxisSystemData.Series).OfType<ShaftCenterlineSeries>().Select(s => s.ShaftCenterlineSeriesConfiguration);
            return shaftCenterlineSeriesConfigurations.Any() && shaftCenterlineSeriesConfigurations.AreAllBearingClearancesCompatible();
        }

        private void RefreshLabelColors()
        {
            foreach ( var curve in AxisSystem.Curves )
            {
                System.Drawing.Color color = System.Drawing.Color.Black;

                // The visible-with-data count is the same for every curve. For example, with two
                // visible curves holding data, each curve's labels take its own series color. With
                // only one, all labels are black, hidden curves included.
                if (AxisSystem.Curves.Count(c => c.Visible && c.HasData) > 1)
                {
                    color = curve.DataSeries.Color; 
                }

                GetChartSeries(curve).OfType<ShaftCenterlineChartSeries>().ForEach(s => s.Style.LabelTextColor = color);
            }
        }
    }
}
