/*
 * Drives a polar chart on top of the circular 2D chart base. It wraps the angular axis, turns each
 * curve added to the polar axis system into polar chart series, and keeps label colours and an
 * alarm acceptance region in step with the data. Curves, radial value axes, the angular value axis
 * and the plot model report changes through events. Each handler ends in RefreshAlarmLimits or
 * RefreshLabelColors, and these rebuild their output from the current state instead of patching
 * it. Subscriptions made on construction or when something is added are removed again on removal
 * or in Dispose.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Chart2D;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;

namespace ch.AlraBex.Lantaria.Client.Chart
{
	/// <summary>
	/// Circular plot handler
	/// </summary>
	public class PolarChart : Circular2DChart
	{
		/// <summary>
		/// Shared axis system that supplies the angular axis, the radial axes and the curve list
		/// used for label colours; it is assigned in the constructor only after the base
		/// constructor has run.
		/// </summary>
		private readonly PolarAxisSystem m_axisSystem;
		private readonly ChartCircular2DAngularAxis m_angularChartAxis;
		/// <summary>
		/// Typed view of ChartAdapter. It stays null until the constructor assigns it, and
		/// RefreshAlarmLimits checks for that before touching regions.
		/// </summary>
		private readonly IPolarChartAdapter m_polarChartAdapter;
		private bool m_showLabels;
		private SeriesDimensionType m_trendXDimension;
		/// <summary>
		/// Starts from the constructor argument and is later overwritten whenever the plot model
		/// raises ShowAlarmLimitsChanged.
		/// </summary>
		private bool m_showAlarmLimits;
		public event EventHandler<PolarChart, EventArgs> ShowLabelsChanged;
		public event EventHandler<PolarChart, EventArgs> TrendXDimensionChanged;

		/// <summary>
		/// Chart axes.
		/// </summary>
		public override IEnumerable<ChartAxis> ChartAxes
		{
			get
			{
				// A new list is built on every read, always with the angular axis first and the
				// radial axes after it in the base class order.
				var chartAxes = new List<ChartAxis> {m_angularChartAxis};
				chartAxes.AddRange(RadialChartAxes);
				return chartAxes;
			}
		}

		public PolarPlotModel PolarPlotModel => PlotModel as PolarPlotModel;

		/// <summary>
		/// Gets or sets the zoomed areas for any axes.
		/// </summary>
		public IDictionary<Axis, RectangleF> ZoomedAreas
		{
			// Reads and writes go straight to the axis system, so the chart keeps no zoom state of
			// its own.
			get { return m_axisSystem.ZoomedAreas; }
			set { m_axisSystem.ZoomedAreas = value; }
		}

		/// <summary>
		/// Gets the angular axis.
		/// </summary>
		public override ChartCircular2DAngularAxis AngularChartAxis => m_angularChartAxis;

		public bool ShowLabels
		{
			get { return m_showLabels; }
			set
			{
				// Assigning the current value returns here, so ShowLabelsChanged fires only on a
				// real change.
				if (value == m_showLabels) return;
				m_showLabels = value;
				NotifyShowLabelsChanged();
			}
		}

		public SeriesDimensionType TrendXDimensionType
		{
			get { return m_trendXDimension; }
			set
			{
				// Compared with Equals, so an equal dimension type raises no
				// TrendXDimensionChanged event.
				if (value.Equals(m_trendXDimension)) return;
				m_trendXDimension = value;
				NotifyTrendXDimensionChanged();
			}
		}

		public PolarChart(IChartOwner owner, PolarAxisSystem axisSystem, bool showAlarmLimits) : base(owner, axisSystem)
		{
			// This check only runs after the base constructor has already received axisSystem.
			if (axisSystem == null) throw new ArgumentNullException(nameof(axisSystem));
			// The adapter has to be loaded here because the type check and cast below read
			// ChartAdapter.
			LoadChartAdapter();
			if (!(ChartAdapter is IPolarChartAdapter))
				throw new NotSupportedException(@"A chart adapter for polar charts must be specified and must implement IPolarChartAdapter!");
			m_polarChartAdapter = (IPolarChartAdapter) ChartAdapter;
			m_showAlarmLimits = showAlarmLimits;
			m_axisSystem = axisSystem;
			// Needs m_axisSystem assigned on the line above, because the wrapper is built from its
			// AngularAxis.
			m_angularChartAxis = new ChartCircular2DAngularAxis(this, m_axisSystem.AngularAxis);
			// Runs only after the adapter and the angular axis are set, because building a region
			// reads both.
			RefreshAlarmLimits();
			RegisterAlarmLimitsPlotModelEvents();
			RegisterAngularValueAxisEvents();
		}

		public override void Initialize()
		{
			// The angular axis wrapper is initialized before the base initialization runs.
			m_angularChartAxis.Initialize();
			base.Initialize();
		}

		public override void Dispose()
		{
			// Event handlers are detached before base.Dispose, so disposed axes and models no
			// longer call back into this chart.
			UnregisterAlarmLimitsPlotModelEvents();
			UnregisterAngularValueAxisEvents();
			m_angularChartAxis?.Dispose();
			// Undoes the subscriptions that HandleRadialChartAxisAdded made for each radial axis
			// still present.
			foreach (var valueAxis in RadialChartAxes.Select(a => a.ValueAxis))
				UnregisterRadialValueAxisEvents(valueAxis);
			base.Dispose();
		}

		/// <summary>
		/// Resets the zoom to the initial value.
		/// </summary>
		public void ResetZoom()
		{
			m_polarChartAdapter.ResetZoom();
		}

		protected override void HandleRadialChartAxisAdded(ChartPolarAmplitudeAxis chartAxis)
		{
			// The region depends on how many radial axes exist, so a new one triggers a rebuild.
			RegisterRadialValueAxisEvents(chartAxis.ValueAxis);
			RefreshAlarmLimits();
		}

		protected override void HandleRadialChartAxisRemoved(ChartPolarAmplitudeAxis chartAxis)
		{
			UnregisterRadialValueAxisEvents(chartAxis.ValueAxis);
			RefreshAlarmLimits();
		}

		protected override void HandleAxisSystemDataAdded(AxisSystemData axisSystemData)
		{
			// Anything other than a Curve is rejected with an exception rather than ignored.
			if(axisSystemData is not Curve curve)
				throw new NotSupportedException(@"At the moment, only Curve are supported!");
			// don't display PolarChartSeries with error(s)
			if (curve.HasError) return;
			// SingleOrDefault gives null when no dimension matches and throws when more than one
			// does; either null result leads to the exception below.
			var angularDimension = curve.CurveDimensions.OfType<CurveValueDimension>()
				.SingleOrDefault(cd => cd.Axis.Equals(this.m_axisSystem.AngularAxis));
			var radialDimension = curve.CurveDimensions.OfType<CurveValueDimension>()
				.SingleOrDefault(cd => m_axisSystem.RadialAxes.Contains(cd.Axis));
			if (angularDimension == null || radialDimension == null)
				throw new InvalidOperationException(@"Could not add PolarChartSeries because no dimension was specified for the axes!");
			// Off and Overlaid build series with ChartSeriesBaselineMode.Measure. Deviation builds
			// one series with ChartSeriesBaselineMode.Baseline.
			var baselineMode = curve.BaselineMode;
			switch (baselineMode)
			{
				case BaselineMode.Off:
					AddChartSeries(new PolarChartSeries(this, curve, radialDimension, angularDimension, ChartSeriesBaselineMode.Measure));
					break;
				case BaselineMode.Overlaid:
					AddChartSeries(new PolarChartSeries(this, curve, radialDimension, angularDimension, ChartSeriesBaselineMode.Measure));
					AddChartSeries(new PolarChartSeries(this, curve, radialDimension, angularDimension, ChartSeriesBaselineMode.Measure));
					break;
				case BaselineMode.Deviation:
					AddChartSeries(new PolarChartSeries(this, curve, radialDimension, angularDimension, ChartSeriesBaselineMode.Baseline));
					break;
				default:
					// Any mode beyond these three throws before events are registered, so such a
					// curve gets no colour or visibility subscriptions.
					throw new NotSupportedException(@"Dimension.BaselineMode is not supported: " + curve.BaselineMode);
			}

			// A curve without a data series is skipped by RegisterSeriesEvents, and its series
			// then never trigger label colour refreshes.
			RegisterSeriesEvents(curve.DataSeries);
			RefreshAlarmLimits();
			RefreshLabelColors();
		}

		protected override void HandleAxisSystemDataRemoved(AxisSystemData axisSystemData)
		{
			if (axisSystemData is not Curve curve)
				throw new NotSupportedException(@"Only Curve(s) are supported!");
			// The base removes the chart series first, so the refreshes below see the reduced set.
			base.HandleAxisSystemDataRemoved(curve);
			UnregisterSeriesEvents(curve.DataSeries);
			RefreshAlarmLimits();
			RefreshLabelColors();
		}

		private void RegisterSeriesEvents(IDataSeries series)
		{
			if (series == null) return;
			series.ColorChanged += OnSeriesColorChanged;
			series.VisibleStateChanged += OnSeriesVisibleStateChanged;
		}

		private void UnregisterSeriesEvents(IDataSeries series)
		{
			if (series == null) return;
			series.ColorChanged -= OnSeriesColorChanged;
			series.VisibleStateChanged -= OnSeriesVisibleStateChanged;
		}

		private void RegisterAngularValueAxisEvents()
		{
			// The null-conditional guard also covers a call made before the angular axis wrapper
			// exists.
			if (m_angularChartAxis?.AngularValueAxis == null) return;
			m_angularChartAxis.AngularValueAxis.UnitChanged += OnAngularValueAxisUnitChanged;
		}

		private void UnregisterAngularValueAxisEvents()
		{
			if (m_angularChartAxis?.AngularValueAxis == null) return;
			m_angularChartAxis.AngularValueAxis.UnitChanged -= OnAngularValueAxisUnitChanged;
		}

		private void RegisterRadialValueAxisEvents(ValueAxis radialValueAxis)
		{
			radialValueAxis.UnitChanged += OnRadialValueAxisUnitChanged;
			radialValueAxis.RectifierChanged += OnRadialValueAxisRectifierChanged;
			radialValueAxis.ValueModeChanged += OnRadialValueAxisValueModeChanged;
		}

		private void UnregisterRadialValueAxisEvents(ValueAxis radialValueAxis)
		{
			radialValueAxis.UnitChanged -= OnRadialValueAxisUnitChanged;
			radialValueAxis.RectifierChanged -= OnRadialValueAxisRectifierChanged;
			radialValueAxis.ValueModeChanged -= OnRadialValueAxisValueModeChanged;
		}

		private void RegisterAlarmLimitsPlotModelEvents()
		{
			// Only a plot model implementing IAlarmLimitsPlotModel is observed; with any other
			// model m_showAlarmLimits keeps its constructor value.
			if (PlotModel is not IAlarmLimitsPlotModel alarmLimitsPlotModel) return;
			alarmLimitsPlotModel.ShowAlarmLimitsChanged += OnAlarmLimitsPlotModelShowAlarmLimitsChanged;
		}

		private void UnregisterAlarmLimitsPlotModelEvents()
		{
			if (PlotModel is not IAlarmLimitsPlotModel alarmLimitsPlotModel) return;
			alarmLimitsPlotModel.ShowAlarmLimitsChanged -= OnAlarmLimitsPlotModelShowAlarmLimitsChanged;
		}

		private void OnSeriesVisibleStateChanged(IDataSeries sender, EventArgs args)
		{
			RefreshLabelColors();
		}

		private void OnSeriesColorChanged(IDataSeries sender, EventArgs args)
		{
			RefreshLabelColors();
		}

		private void OnRadialValueAxisRectifierChanged(object sender, EventArgs eventArgs)
		{
			RefreshAlarmLimits();
		}

		private void OnRadialValueAxisValueModeChanged(object sender, EventArgs eventArgs)
		{
			RefreshAlarmLimits();
		}

		private void OnRadialValueAxisUnitChanged(object sender, EventArgs eventArgs)
		{
			RefreshAlarmLimits();
		}

		private void OnAngularValueAxisUnitChanged(object sender, EventArgs eventArgs)
		{
			RefreshAlarmLimits();
		}

		private void OnAlarmLimitsPlotModelShowAlarmLimitsChanged(IAlarmLimitsPlotModel sender, EventArgs args)
		{
			// The flag is copied from the sender before the refresh, because RefreshAlarmLimits
			// reads the field and not the model.
			m_showAlarmLimits = sender.ShowAlarmLimits;
			RefreshAlarmLimits();
		}

		private void NotifyTrendXDimensionChanged()
		{
			TrendXDimensionChanged?.Invoke(this, EventArgs.Empty);
		}

		private void NotifyShowLabelsChanged()
		{
			ShowLabelsChanged?.Invoke(this, EventArgs.Empty);
		}

		private void RefreshLabelColors()
		{
			// Example: with two visible curves that have data, each curve's series get that
			// curve's DataSeries colour; with one or none, every label is black.
			foreach (var curve in m_axisSystem.Curves)
			{
				var color = Color.Black;
				var chartSeriesCurve = GetChartSeries(curve).OfType<PolarChartSeries>();
				// series color only if more than one visible curve with data exists
				if (m_axisSystem.Curves.Count(c => c.Visible && c.HasData) > 1) color = curve.DataSeries.Color;
				chartSeriesCurve.ForEach(s => s.Style.LabelTextColor = color);
			}
		}

		private void RefreshAlarmLimits()
		{
			//confirm that the chart adapter is already created
			if (m_polarChartAdapter == null) return;

			// We need to remove the Regions first
			m_polarChartAdapter.ClearRegions();
			// Regions have already been cleared, so returning here leaves no region. One is drawn
			// only when alarm limits are shown and there is exactly one radial axis.
			if (!m_showAlarmLimits || RadialChartAxes.Count() != 1) return;

			// Collects the non-null ring sector alarms of every chart series whose data series
			// supports them.
			var ringSectorAcceptanceRegionAlarms = ChartSeries.Select(cs => cs.AxisSystemData.Series).OfType<IRingSectorAcceptanceRegionAlarmSeries>()
				.Select(s => s.RingSectorAcceptanceRegionLimitsAlarm).Where(a => a != null).ToList();

			if (!ringSectorAcceptanceRegionAlarms.Any()) return;
			// A region is drawn only when every alarm is active and the helper finds them equal
			// under the first radial axis's value mode; the first alarm then stands for all.
			if (ringSectorAcceptanceRegionAlarms.All(a => a.IsActive)  && Plot.RingSectorAcceptanceRegionAlarmHelper.AreAlarmsEqual(ringSectorAcceptanceRegionAlarms, RadialChartAxes.First().ValueAxis.ValueMode))
			{
				var polarPlaneRegion = CreatePolarPlaneRegionFromAlarm(ringSectorAcceptanceRegionAlarms.First());
				m_polarChartAdapter.AddRegion(polarPlaneRegion);
			}
		}

		private PolarPlaneRegion CreatePolarPlaneRegionFromAlarm(IRingSectorAcceptanceRegionAlarm ringSectorAcceptanceRegionAlarm)
		{
			// Throws when Limits is null or empty, or when Regions is empty, so a region is never
			// built from a partial alarm.
			if(ringSectorAcceptanceRegionAlarm.Limits == null || !ringSectorAcceptanceRegionAlarm.Limits.Any())
				throw new ArgumentException("This ringSectorAcceptanceRegionAlarm does not have any limits and cannot be used to compute the polar plane region!");
			if(!ringSectorAcceptanceRegionAlarm.Regions.Any())
				throw new ArgumentException("This ringSectorAcceptanceRegionAlarm does not have any regions and cannot be used to compute the polar plane region!");
			// Only the first ring sector of the alarm's limits shapes the region.
			var ringSector = ringSectorAcceptanceRegionAlarm.Limits.First();
			var angularUnit = m_angularChartAxis.AngularValueAxis.Unit;
			var radialUnit = RadialChartAxes.First().ValueAxis.Unit;
			// Stays null unless an angular axis dimension belongs to a series carrying this same
			// alarm.
			Rectifier preferredPhaseRectifier = null;
			var amplitudeDimensionOfRingSectorAcceptanceRegionAlarm = m_angularChartAxis.AngularValueAxis.Dimensions.OfType<IValueDimension>().First(d => d.AxisSystemData.Series is IRingSectorAcceptanceRegionAlarmSeries && ((IRingSectorAcceptanceRegionAlarmSeries)d.AxisSystemData.Series).RingSectorAcceptanceRegionLimitsAlarm == ringSectorAcceptanceRegionAlarm);
			if (amplitudeDimensionOfRingSectorAcceptanceRegionAlarm != null)
				preferredPhaseRectifier = amplitudeDimensionOfRingSectorAcceptanceRegionAlarm.Rectifier;
			// Finds the dimension on the first radial axis whose series carries this alarm; its
			// unit, display range, value mode and rectifier drive the amplitude conversion.
			var dimensionWithSeriesRingSectorAcceptanceRegion = RadialChartAxes.First().ValueAxis.Dimensions.OfType<IValueDimension>().First(d => d.AxisSystemData.Series is IRingSectorAcceptanceRegionAlarmSeries && ((IRingSectorAcceptanceRegionAlarmSeries)d.AxisSystemData.Series).RingSectorAcceptanceRegionLimitsAlarm == ringSectorAcceptanceRegionAlarm);
			if(dimensionWithSeriesRingSectorAcceptanceRegion == null)
				throw new NotSupportedException(@"Could not set the limits of the polar plot because the value dimension with the series ring sector acceptance region could not be found!");

			var preferredAmplitudeRectifier = dimensionWithSeriesRingSectorAcceptanceRegion.Rectifier;
			PhysicalValue minAmplitude, maxAmplitude;
			// In FSD mode both limits are converted to the reference unit and expressed against
			// the dimension's full display range, also converted to reference.
			if (dimensionWithSeriesRingSectorAcceptanceRegion.ValueMode == ValueMode.Fsd)
			{
				var displayRangeMin = dimensionWithSeriesRingSectorAcceptanceRegion.Unit.ConvertToReference(dimensionWithSeriesRingSectorAcceptanceRegion.FullDisplayRange.Min);
				var displayRangeMax = dimensionWithSeriesRingSectorAcceptanceRegion.Unit.ConvertToReference(dimensionWithSeriesRingSectorAcceptanceRegion.FullDisplayRange.Max);
				var minAmplitudeAsFsdValue = SeriesHelper.ComputeFsdValue(ringSector.MinAmplitude.ConvertToReference().Value, displayRangeMin, displayRangeMax);
				var maxAmplitudeAsFsdValue = SeriesHelper.ComputeFsdValue(ringSector.MaxAmplitude.ConvertToReference().Value, displayRangeMin, displayRangeMax);
				minAmplitude = new PhysicalValue(minAmplitudeAsFsdValue, ringSector.MinAmplitude.Unit,true);
				maxAmplitude = new PhysicalValue(maxAmplitudeAsFsdValue, ringSector.MaxAmplitude.Unit,true);
				radialUnit = ringSector.MinAmplitude.Unit; // percentage(FSD)
			}
			else if (dimensionWithSeriesRingSectorAcceptanceRegion.ValueMode == ValueMode.EngineeringUnits)
			{
				// In engineering units the limits are used as stored, and the radial axis unit
				// stays the amplitude unit.
				minAmplitude = ringSector.MinAmplitude;
				maxAmplitude = ringSector.MaxAmplitude;
			}
			else
				throw new NotSupportedException("ValueMode '" + dimensionWithSeriesRingSectorAcceptanceRegion.ValueMode + "' is not supported!");

			// Takes the greater of the first two regions by CompareTo: if Regions[0] compares less
			// than Regions[1], Regions[1] supplies the colour, otherwise Regions[0].
			var regionColor = ringSectorAcceptanceRegionAlarm.Regions.First().CompareTo(ringSectorAcceptanceRegionAlarm.Regions[1]) < 0 ? ringSectorAcceptanceRegionAlarm.Regions[1] : ringSectorAcceptanceRegionAlarm.Regions.First();

			// AmplitudeRectifier and PhaseRectifier come from the chart's dimensions, while the
			// Preferred ones come from the alarm's data entity.
			var polarPlaneRegion = new PolarPlaneRegion
			{
				MinAmplitude = minAmplitude,
				MaxAmplitude = maxAmplitude,
				MinPhase = ringSector.MinPhase,
				MaxPhase = ringSector.MaxPhase,
				AmplitudeUnit = radialUnit,
				AmplitudeRectifier = preferredAmplitudeRectifier,
				PhaseRectifier = preferredPhaseRectifier,
				PhaseUnit = angularUnit,
				PreferredAmplitudeRectifier = ringSectorAcceptanceRegionAlarm.DataEntity.PreferredRectifier,
				PreferredPhaseRectifier = ringSectorAcceptanceRegionAlarm.DataEntity.PhasePreferredRectifier,
				RegionColor = regionColor.GetColor()
			};

			return polarPlaneRegion;
		}
	}
}
