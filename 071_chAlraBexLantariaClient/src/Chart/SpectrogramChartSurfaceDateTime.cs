/*
 * Concrete spectrogram surface with DateTime x values and float z values. On each refresh it takes
 * the y axis zoom range, or the display range when the zoom range is invalid. It then fetches all
 * surface points in the value mode chosen on the y dimension, fixes an unbounded lower y limit,
 * and hands everything to the adapter under Lock. Extra handlers on the x, y and z axis ranges
 * only mark the surface for refresh.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;
using System.Threading;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.Chart
{
	public sealed class SpectrogramChartSurfaceDateTime : SpectrogramChartSurface<DateTime, float>
	{
		public SpectrogramChartSurfaceDateTime(
			Cartesian3DChart chart,
			Surface surface,
			SurfaceTimeDimension xSurfaceDimension,
			SurfaceValueDimension ySurfaceDimension,
			SurfaceValueDimension zSurfaceDimension,
			ChartSeriesBaselineMode baselineMode)
			: base(chart, surface, ySurfaceDimension, baselineMode)
		{
			// Assigned after the base constructor has already started the refresh thread and
			// requested a first pass.
			XSurfaceDimension = xSurfaceDimension ?? throw new ArgumentNullException(nameof(xSurfaceDimension));
			ZSurfaceDimension = zSurfaceDimension ?? throw new ArgumentNullException(nameof(zSurfaceDimension));

			// These range handlers are in addition to the y-dimension and z chart axis handlers
			// that the base class registers.
			RegisterRangeEvents();
		}

		public SurfaceTimeDimension XSurfaceDimension { get; }
		public SurfaceValueDimension ZSurfaceDimension { get; }

		#region Overrides of SpectrogramChartSurface<DateTime,float>

		public override void Dispose()
		{
			// Base Dispose stops the refresh thread before these handlers are detached, so no pass
			// runs while they are being unregistered.
			base.Dispose();
			UnregisterRangeEvents();
		}

		#region Overrides of SpectrogramChartSurface<DateTime,float>

		protected override void HandleBaselineModeChanged()
		{
		}

		#endregion

		protected override void SetAllValues()
		{
			// The lock is held even while waiting for the adapter, so single-cell inserts and
			// updates are blocked for that time too.
			lock (Lock)
			{
				if (Adapter == null)
				{
					// Adapter is initialized too late, slow down this task
					WaitForAdapterInitialization();
					// If the adapter is still missing after the wait, this pass is skipped.
					// IsRefreshNeeded was already cleared, so the next pass needs a new change
					// event or Refresh call.
					if (Adapter == null)
						return;
				}

				// The direct cast throws if the axis is not a ValueAxis; only a null axis leads to
				// the early return.
				var yValueAxis = (ValueAxis)YSurfaceDimension.Axis;
				if (yValueAxis == null)
					return;

				var valueRange = yValueAxis.ZoomRange;
				if (!valueRange.IsValid)
				{
					valueRange = AxisScaleHelper.GetValueAxisDisplayRange(yValueAxis);
				}

				Point3D<DateTime, float, float>[][] allValues;
				// Read once and used only by the two decibel modes.
				var decibelsReferenceLevel = YSurfaceDimension.DecibelsManualReferenceLevel;
				// Each mode calls its matching SurfaceSeries getter with the same three dimension
				// types and range. An unknown mode throws, and the refresh loop logs that.
				switch (YSurfaceDimension.ValueMode)
				{
					case ValueMode.EngineeringUnits:
						allValues = Surface.SurfaceSeries.GetAllValues<DateTime, float, float>(
							XSurfaceDimension.SeriesDimension.DimensionType,
							YSurfaceDimension.SeriesDimension.DimensionType,
							ZSurfaceDimension.SeriesDimension.DimensionType,
							valueRange);
						break;
					case ValueMode.Fsd:
						allValues = Surface.SurfaceSeries.GetAllFsdValues<DateTime, float, float>(
							XSurfaceDimension.SeriesDimension.DimensionType,
							YSurfaceDimension.SeriesDimension.DimensionType,
							ZSurfaceDimension.SeriesDimension.DimensionType,
							valueRange);
						break;
					case ValueMode.Decibels:
						allValues = Surface.SurfaceSeries.GetAllDecibelValues<DateTime, float, float>(
							XSurfaceDimension.SeriesDimension.DimensionType,
							YSurfaceDimension.SeriesDimension.DimensionType,
							ZSurfaceDimension.SeriesDimension.DimensionType,
							decibelsReferenceLevel,
							valueRange);
						break;
					case ValueMode.DecibelsFsd:
						allValues = Surface.SurfaceSeries.GetAllDecibelFsdValues<DateTime, float, float>(
							XSurfaceDimension.SeriesDimension.DimensionType,
							YSurfaceDimension.SeriesDimension.DimensionType,
							ZSurfaceDimension.SeriesDimension.DimensionType,
							decibelsReferenceLevel,
							valueRange);
						break;

					default:
						throw new NotSupportedException($"Value mode {YSurfaceDimension.ValueMode} is not supported!");
				}
				// A -Inf lower bound is replaced by the data minimum or 0.00001 before the adapter
				// sees it.
				IReadOnlyFloatRange yValueRange = CheckMinValueRange(valueRange, allValues);
				Adapter.SetAllValues(allValues, yValueRange, yValueAxis.AxisDisplayScale);
			}
		}

		#endregion

		#region Event handling

		private void RegisterRangeEvents()
		{
			RegisterXSurfaceDimensionRangeEvents();
			RegisterYSurfaceDimensionRangeEvents();
			RegisterZSurfaceDimensionRangeEvents();
		}

		private void UnregisterRangeEvents()
		{
			UnregisterXSurfaceDimensionRangeEvents();
			UnregisterYSurfaceDimensionRangeEvents();
			UnregisterZSurfaceDimensionRangeEvents();
		}

		#region X dimension

		private void RegisterXSurfaceDimensionRangeEvents()
		{
			// Only a TimeAxis on x is watched; its zoom event shares the generic handler with the
			// z axis.
			if (XSurfaceDimension?.Axis is TimeAxis timeAxis)
			{
				timeAxis.ZoomRangeChanged += OnDimensionZoomRangeChanged;
			}
		}

		#endregion

		#region Y dimension

		private void RegisterYSurfaceDimensionRangeEvents()
		{
			if (YSurfaceDimension != null)
			{
				// Range is optional, so it is subscribed only when present; unregistering checks
				// the same way.
				if (YSurfaceDimension.Range != null)
				{
					YSurfaceDimension.Range.RangeChanged += OnYSurfaceDimensionRangeChanged;
				}

				if (YSurfaceDimension.Axis is ValueAxis valueAxis)
				{
					valueAxis.ZoomRangeChanged += OnYValueAxisZoomRangeChanged;
					valueAxis.RangeChanged += OnYValueAxisRangeChanged;
				}
			}
		}

		#endregion

		#region Z dimension

		private void RegisterZSurfaceDimensionRangeEvents()
		{
			if (ZSurfaceDimension?.Axis is ValueAxis valueAxis)
			{
				valueAxis.ZoomRangeChanged += OnDimensionZoomRangeChanged;
			}
		}

		#endregion

		#region X dimension

		private void UnregisterXSurfaceDimensionRangeEvents()
		{
			if (XSurfaceDimension?.Axis is TimeAxis timeAxis)
			{
				timeAxis.ZoomRangeChanged -= OnDimensionZoomRangeChanged;
			}
		}

		#endregion

		#region Y dimension

		private void UnregisterYSurfaceDimensionRangeEvents()
		{
			if (YSurfaceDimension != null)
			{
				if (YSurfaceDimension.Range != null)
				{
					YSurfaceDimension.Range.RangeChanged -= OnYSurfaceDimensionRangeChanged;
				}

				if (YSurfaceDimension.Axis is ValueAxis valueAxis)
				{
					valueAxis.ZoomRangeChanged -= OnYValueAxisZoomRangeChanged;
					valueAxis.RangeChanged -= OnYValueAxisRangeChanged;
				}
			}
		}

		#endregion

		#region Z dimension

		private void UnregisterZSurfaceDimensionRangeEvents()
		{
			if (ZSurfaceDimension != null)
			{
				if (ZSurfaceDimension.Axis is ValueAxis valueAxis)
				{
					valueAxis.ZoomRangeChanged -= OnDimensionZoomRangeChanged;
				}
			}
		}

		#endregion

		private void OnYSurfaceDimensionRangeChanged(object sender, System.EventArgs e)
		{
			IsRefreshNeeded = true;
		}

		private void OnYValueAxisRangeChanged(object sender, System.EventArgs e)
		{
			IsRefreshNeeded = true;
		}

		private void OnYValueAxisZoomRangeChanged(object sender, System.EventArgs e)
		{
			IsRefreshNeeded = true;
		}

		/// <summary>
		/// Shared by the zoom events of the x time axis and the z value axis.
		/// </summary>
		private void OnDimensionZoomRangeChanged(object sender, System.EventArgs e)
		{
			IsRefreshNeeded = true;
		}

		#endregion
	}
}
