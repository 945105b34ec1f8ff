/*
 * Keeps a LightningChart XY axis in step with a domain value axis, covering scale type, label
 * number format, reversal, and range and zoom range. Initialize subscribes to the value axis's
 * change events and then pushes the current state to the chart axis. Each later event reapplies
 * only the parts it affects. Dispose removes the same handlers in reverse order. Chart panning is
 * intercepted, cancelled and turned into a clamped view-range change on the value axis. Subclasses
 * supply the style, scrollbar and title handling.
 */
using System;
using System.Linq;
using System.Reflection;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Views.ViewXY;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
	public abstract class LightningValueAxisAdapter : LightningAxisXyAdapter
	{
		#region Static fields and constants

		private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Hack until toggling axis tick labels used to hide extra low visibility digits (2024-01-31) is deemed to be stable.
		/// </summary>
		private const bool SHOW_ALL_AXIS_LABELS_DIGITS = false;

		protected const double AXIS_THICKNESS = 1.0;

		#endregion

		#region Methods and operators

		protected abstract void ApplyStyle();

		protected abstract void UpdateScrollbar(bool showScrollbar,
			IReadOnlyFloatRange range, IReadOnlyFloatRange zoomRange);

		protected abstract void SetLightningAxisTitle();

		#endregion

		#region Properties and indexers

		/// <summary>
		/// Display range computed by AxisScaleHelper from the value axis. It serves both as the
		/// fallback when no zoom is active and as the chart's revert range.
		/// </summary>
		protected virtual IReadOnlyFloatRange Range
		{
			get
			{
				return AxisScaleHelper.GetValueAxisDisplayRange(ChartValueAxisBase.ValueAxis);
			}
		}

		public override Axis Axis
		{
			get
			{
				return ChartValueAxisBase.Axis;
			}
		}

		public ChartValueAxisBase ChartValueAxisBase { get; }

		public ValueAxis ValueAxis
		{
			get
			{
				return ChartValueAxisBase.ValueAxis;
			}
		}

		#endregion

		#region Constructors and destructors

		/// <summary>
		/// The base adapter receives the LightningChart taken from the chart's adapter, so the
		/// chart must already have its adapter when this runs.
		/// </summary>
		protected LightningValueAxisAdapter(ChartValueAxisBase chartValueAxisBase, Chart chart)
			: base(chartValueAxisBase, chart.ChartAdapter.GetLightningChart())
		{
			ChartValueAxisBase = chartValueAxisBase;
		}

		#endregion

		#region Explicit Interface Methods

		/// <summary>
		/// Handlers are registered before the initial state is pushed. UpdateAxisScale runs before
		/// ApplyRangeAndZoomRange, the same order the display-scale handler uses, so the range is
		/// set on an axis already switched to its scale type.
		/// </summary>
		public override void Initialize()
		{
			RegisterLightningAxisEvents();
			RegisterAxisEvents();

			LightningChart.ViewXY.BeforePanning += OnViewXyBeforePanning;

			// This is done here because otherwise the setting is overwritten by the "ApplyStyle".
			LightningAxisXy.AutoFormatLabels = SHOW_ALL_AXIS_LABELS_DIGITS;
			LightningAxisXy.LabelsNumberFormat = GetCustomNumericLabelFormat(ValueAxis.DecimalPlaces, SHOW_ALL_AXIS_LABELS_DIGITS);
			// Force the vibration channels (Acc/Vel/Dis) to display the labels using the logarithmic functions.
			LightningAxisXy.LogLabelsType = LogLabelsType.FullPowersOf10Only;

			UpdateAxisScale();
			ApplyRangeAndZoomRange();

			ConfigureAngularAxisInversion();
		}

		/// <summary>
		/// Any exception is logged and swallowed. If an earlier unsubscribe throws, the remaining
		/// steps, including base.Dispose, are skipped.
		/// </summary>
		public override void Dispose()
		{
			try
			{
				LightningChart.ViewXY.BeforePanning -= OnViewXyBeforePanning;
				UnregisterAxisEvents();
				UnregisterLightningAxisEvents();
				base.Dispose();
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// A valid zoom range wins over the display range and turns the scrollbar on. For example,
		/// a zoom of 20..40 on a 0..100 axis shows 20..40 with a scrollbar. Without a zoom, 0..100
		/// is shown without one. If neither range is valid, the method returns and the chart axis
		/// is left unchanged.
		/// </summary>
		protected void ApplyRangeAndZoomRange()
		{
			IReadOnlyFloatRange rangeToApply;
			var range = Range;
			var zoomRange = ChartValueAxisBase.ZoomRange;
			var showScrollbar = false;

			if (zoomRange.IsValid)
			{
				rangeToApply = zoomRange;
				showScrollbar = true;
			}
			else if (range.IsValid)
			{
				rangeToApply = range;
			}
			else
			{
				return;
			}

			// On a logarithmic scale the chosen range is passed to GetLogarithmicScaleRange, with
			// the value axis's full display range as the defaults. The min and max it returns
			// replace the chosen range.
			if (ValueAxis.AxisDisplayScale == AxisDisplayScale.Logarithmic)
			{
				var defaultRange = ChartValueAxisBase.ValueAxis.FullDisplayRange;
				AxisScaleHelper.GetLogarithmicScaleRange(
					rangeToApply.Min, rangeToApply.Max,
					defaultRange.Min, defaultRange.Max,
					out var min, out var max);

				rangeToApply = new FloatRange(min, max);
			}

			// The revert limits are always the unzoomed range, so reverting leaves the zoom rather
			// than returning to it. The end call is in finally, so the update is closed even if a
			// subclass's UpdateScrollbar throws.
			InvokeIfRequired(
				delegate
				{
					ImmediateBeginUpdate();
					try
					{
						LightningAxisXy.SetRange(rangeToApply.Min, rangeToApply.Max);
						LightningAxisXy.RangeRevertMinimum = range.Min;
						LightningAxisXy.RangeRevertMaximum = range.Max;
						LightningAxisXy.RangeRevertEnabled = true;
						UpdateScrollbar(showScrollbar, range, zoomRange);
					}
					finally
					{
						ImmediateEndUpdate();
					}
				});
		}

		protected sealed override void UpdateAxisTitle()
		{
			SetLightningAxisTitle();
		}

		/// <summary>
		/// The axis is reversed only for the two phase-cos-lag rectifier families. Any other family
		/// sets Reversed back to false, so switching rectifier undoes an earlier reversal.
		/// </summary>
		private void ConfigureAngularAxisInversion()
		{
			var isAxisReversed = Equals(ValueAxis.RectifierFamily, SystemRectifierProvider.Family.PhaseCosLagAllPositive) ||
				Equals(ValueAxis.RectifierFamily, SystemRectifierProvider.Family.PhaseCosLagNegativeAndPositive);
			InvokeInChartControlWithBeginEndUpdate(
				delegate
				{
					LightningAxisXy.Reversed = isAxisReversed;
				});
		}

		#endregion

		#region Event Handling Methods

		private void RegisterLightningAxisEvents()
		{
		}

		private void UnregisterLightningAxisEvents()
		{
		}

		/// <summary>
		/// Each subscription group is skipped when its source is null.
		/// </summary>
		private void RegisterAxisEvents()
		{
			if (ValueAxis != null)
			{
				ValueAxis.UnitChanged += OnAxisUnitChanged;
				ValueAxis.RectifierChanged += OnAxisRectifierChanged;
				ValueAxis.ValueModeChanged += OnAxisValueModeChanged;
				ValueAxis.AxisDisplayScaleChanged += OnAxisAxisDisplayScaleChanged;
				ValueAxis.DimensionAdded += OnAxisDimensionAdded;
				ValueAxis.DimensionRemoved += OnAxisDimensionRemoved;
				ValueAxis.DecimalPlacesChanged += OnValueAxisDecimalPlacesChanged;
				ValueAxis.RangeChanged += OnAxisRangeChanged;
				ValueAxis.ZoomRangeChanged += OnAxisZoomRangeChanged;
			}

			if (ChartValueAxisBase != null)
			{
				ChartValueAxisBase.Style.StyleChanged += OnAxisStyleChanged;
			}
		}

		private void UnregisterAxisEvents()
		{
			ValueAxis.UnitChanged -= OnAxisUnitChanged;
			ValueAxis.RectifierChanged -= OnAxisRectifierChanged;
			ValueAxis.ValueModeChanged -= OnAxisValueModeChanged;
			ValueAxis.AxisDisplayScaleChanged -= OnAxisAxisDisplayScaleChanged;
			ValueAxis.DimensionAdded -= OnAxisDimensionAdded;
			ValueAxis.DimensionRemoved -= OnAxisDimensionRemoved;
			ValueAxis.DecimalPlacesChanged -= OnValueAxisDecimalPlacesChanged;
			ValueAxis.RangeChanged -= OnAxisRangeChanged;
			ValueAxis.ZoomRangeChanged -= OnAxisZoomRangeChanged;
			ChartValueAxisBase.Style.StyleChanged -= OnAxisStyleChanged;
		}

		/// <summary>
		/// Symlog is drawn on a linear chart scale. A display scale outside the three cases throws
		/// ArgumentOutOfRangeException, which escapes Initialize or the display-scale handler.
		/// </summary>
		private void UpdateAxisScale()
		{
			switch (ValueAxis.AxisDisplayScale)
			{
				case AxisDisplayScale.Linear:
					SetLightningAxisScale(ScaleType.Linear);
					break;
				case AxisDisplayScale.Logarithmic:
					SetLightningAxisScale(ScaleType.Logarithmic);
					break;
				case AxisDisplayScale.Symlog:
					SetLightningAxisScale(ScaleType.Linear);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private void SetLightningAxisScale(ScaleType scaleType)
		{
			InvokeIfRequired(
				delegate
				{
					BeginUpdate();
					try
					{
						LightningAxisXy.ScaleType = scaleType;
					}
					finally
					{
						EndUpdate();
					}
				});
		}

		private void OnAxisDimensionRemoved(Axis sender, EventArgs<IDimension> args)
		{
			UpdateAxisTitle();
		}

		private void OnAxisDimensionAdded(Axis sender, EventArgs<IDimension> args)
		{
			UpdateAxisTitle();
		}

		/// <summary>
		/// The range is reapplied after the scale change because ApplyRangeAndZoomRange maps ranges
		/// differently for a logarithmic display scale.
		/// </summary>
		private void OnAxisAxisDisplayScaleChanged(object sender, EventArgs e)
		{
			UpdateAxisScale();
			ApplyStyle();
			ApplyRangeAndZoomRange();
		}

		private void OnAxisValueModeChanged(object sender, EventArgs e)
		{
			UpdateAxisTitle();
		}

		/// <summary>
		/// The rectifier affects both the title and the axis reversal.
		/// </summary>
		private void OnAxisRectifierChanged(object sender, EventArgs e)
		{
			UpdateAxisTitle();
			ConfigureAngularAxisInversion();
		}

		private void OnAxisStyleChanged(object sender, EventArgs e)
		{
			ApplyStyle();
		}

		private void OnAxisUnitChanged(object sender, EventArgs e)
		{
			UpdateAxisTitle();
		}

		private void OnAxisRangeChanged(object sender, EventArgs eventArgs)
		{
			ApplyRangeAndZoomRange();
		}

		private void OnAxisZoomRangeChanged(object sender, EventArgs eventArgs)
		{
			ApplyRangeAndZoomRange();
		}

		/// <summary>
		/// Rebuilds the label format from the new decimal places inside a begin/end update on the
		/// chart's thread.
		/// </summary>
		private void OnValueAxisDecimalPlacesChanged(ValueAxis valueAxis, EventArgs args)
		{
			InvokeIfRequired(
				() =>
				{
					BeginUpdate();
					try
					{
						LightningAxisXy.LabelsNumberFormat = GetCustomNumericLabelFormat(ValueAxis.DecimalPlaces, SHOW_ALL_AXIS_LABELS_DIGITS);
					}
					finally
					{
						EndUpdate();
					}
				});
		}

		/// <summary>
		/// The chart's own pan is always cancelled. Without a valid zoom range, panning therefore
		/// does nothing. Otherwise only the pan entry for this axis is used, and in a segmented
		/// chart only a Y axis in the active segment responds.
		/// </summary>
		private void OnViewXyBeforePanning(object sender, BeforePanningXYEventArgs eventArgs)
		{
			eventArgs.Cancel = true;

			var zoomRange = ChartValueAxisBase.ZoomRange;
			if (zoomRange.IsValid)
			{
				RangeChangeInfo range;
				if (eventArgs.YRanges.Union(eventArgs.XRanges).Any(r => r.Axis.Equals(LightningAxisXy)))
				{
					range = eventArgs.YRanges.Union(eventArgs.XRanges).First(r => r.Axis.Equals(LightningAxisXy));
					if (ChartValueAxisBase.Chart.IsSegmented)
					{
						if (range.Axis is AxisY axis)
						{
							if (ChartAdapter is LightningCartesian2DChartAdapter chartAdapter)
							{
								if (axis.SegmentIndex != chartAdapter.ActiveSegment)
								{
									return;
								}
							}
						}
					}
				}
				else
				{
					return;
				}

				// The window length comes from the current zoom range, not from the pan's new
				// range. The upper limit is checked first. On the lower side, a pan to -5..15 on a
				// 0..100 axis with a zoom length of 20 becomes 0..20.
				var axisRange = ChartValueAxisBase.Range;
				var newMin = range.NewMin;
				var newMax = range.NewMax;

				// If the pan passes the upper limit, the window keeps its zoom length and is
				// pinned to the top. With a range of 0..100 and a zoom length of 20, the window
				// becomes 80..100.
				if (newMax > axisRange.Max)
				{
					// attempt to zoom beyond the upper limit
					var zoomRangeLength = zoomRange.Max - zoomRange.Min;
					newMin = axisRange.Max - zoomRangeLength;
					newMax = axisRange.Max;
				}
				else if (newMin < axisRange.Min)
				{
					// attempt to zoom beyond the lower limit
					var zoomRangeLength = zoomRange.Max - zoomRange.Min;
					newMin = axisRange.Min;
					newMax = axisRange.Min + zoomRangeLength;
				}

				ChartValueAxisBase.ValueAxis.SetViewRange((float) newMin, (float) newMax, true);
			}
		}

		#endregion
	}
}
