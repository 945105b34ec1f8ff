/*
 * Auto-scales the value axes of a shaft centerline plot so that the auto-scaled axes share one
 * span, widening them to fit bearing clearance circles while those are shown. RefreshRanges takes
 * per-axis ranges from the base class and pushes auto ends outward to the circle extents. Those
 * extents come from each series' clearance and the plot origin. It then pads the widest range and
 * stretches every other axis to that span, according to which of its ends are auto. A zoom span
 * raised through ZoomRangeChanged is applied to every axis as a ratio, and a view-range reset
 * resets all axes. Handlers are detached around the manager's own axis writes, and plot model
 * changes call NotifyRangeChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	public class ShaftCenterlineValueAxisAutoScaleManager
		: ValueAxisAutoScaleManagerBase, IValueAxisAutoScaleManager
	{
		#region constructors

		/// <summary>
		/// Subscribes to the plot model at once, so plotModel must not be null, and Dispose must
		/// run to drop the subscriptions that keep this manager reachable from the model.
		/// </summary>
		public ShaftCenterlineValueAxisAutoScaleManager(ShaftCenterlinePlotModel plotModel)
		{
			m_plotModel = plotModel;

			RegisterPlotModelEvents();
		}

		#endregion


		#region methods

		public void RefreshRanges(ValueMode valueMode)
		{
			// The read lock covers building, adjusting and writing the ranges; the finally
			// releases it even when AdjustRangesForBearingClearance throws.
			Lock.EnterReadLock();
			try
			{
				var valueAxisRanges = BuildAxisRanges(valueMode);
				if (!valueAxisRanges.Any())
				{
					return;
				}

				// Clearance widening runs before the widest range is picked, so a bearing circle
				// larger than the data can decide the common span.
				AdjustRangesForBearingClearance(valueAxisRanges, valueMode);


				// maxRange is the dictionary's own FloatRange object, so padding it also changes
				// that axis's entry, and its rangeSpan below comes out zero.
				var maxRange = valueAxisRanges.Values.OrderBy(r => (r.Max - r.Min)).LastOrDefault();
				if (maxRange == null)
				{
					return;
				}

				// Pads the widest span by 10% in total, half on each side: 0..20 gives an increase
				// of 1 and becomes -1..21, a span of 22.
				var valueAxisRangeIncreaseValue = (maxRange.Max - maxRange.Min) * AXIS_SCALE_INCREASE_PRECENT / 2;
				maxRange.Max += valueAxisRangeIncreaseValue;
				maxRange.Min -= valueAxisRangeIncreaseValue;

				foreach (var pair in valueAxisRanges)
				{
					// rangeSpan is how far this axis falls short of the padded widest span; an
					// axis at 5..15 against a span of 22 has rangeSpan 12.
					var rangeSpan = maxRange.Max - maxRange.Min - (pair.Value.Max - pair.Value.Min);
					if (rangeSpan > 0)
					{
						if (pair.Key.MaxScaleMode == ScaleMode.Auto && pair.Key.MinScaleMode == ScaleMode.Auto)
						{
							// With both ends auto the shortfall is split evenly, keeping the data
							// centred: 5..15 with rangeSpan 12 becomes -1..21.
							pair.Value.SetRange(pair.Value.Min - rangeSpan / 2, pair.Value.Max + rangeSpan / 2, true);
							// Handlers are detached while the range is written, so that any
							// ZoomRangeChanged or ViewRangeReset raised by the write does not
							// re-enter this manager.
							UnregisterValueAxisEvents(pair.Key);
							pair.Key.SetRange(pair.Value.Min, pair.Value.Max);
							RegisterValueAxisEvents(pair.Key);
						}
						else if (pair.Key.MaxScaleMode == ScaleMode.Auto)
						{
							// Only the max end is free, so the whole shortfall goes there and the
							// fixed min stays.
							pair.Value.Max += rangeSpan;

							UnregisterValueAxisEvents(pair.Key);
							pair.Key.RangeMax = pair.Value.Max;
							RegisterValueAxisEvents(pair.Key);
						}
						else if (pair.Key.MinScaleMode == ScaleMode.Auto)
						{
							pair.Value.Min -= rangeSpan;

							UnregisterValueAxisEvents(pair.Key);
							pair.Key.RangeMin = pair.Value.Min;
							RegisterValueAxisEvents(pair.Key);
						}
					}
					else if (pair.Key.MaxScaleMode == ScaleMode.Auto && pair.Key.MinScaleMode == ScaleMode.Auto)
					{
						// Reached by the widest axis and by any axis not shorter than the padded
						// span; the range is written unchanged.
						UnregisterValueAxisEvents(pair.Key);
						pair.Key.SetRange(pair.Value.Min, pair.Value.Max);
						RegisterValueAxisEvents(pair.Key);
					}
					else
					{
						// Only auto ends are written; an axis with both ends fixed is never
						// touched by this loop.
						if (pair.Key.MaxScaleMode == ScaleMode.Auto)
						{
							UnregisterValueAxisEvents(pair.Key);
							pair.Key.RangeMax = pair.Value.Max;
							RegisterValueAxisEvents(pair.Key);
						}

						if (pair.Key.MinScaleMode == ScaleMode.Auto)
						{
							UnregisterValueAxisEvents(pair.Key);
							pair.Key.RangeMin = pair.Value.Min;
							RegisterValueAxisEvents(pair.Key);
						}
					}
				}
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}


		public override void Dispose()
		{
			UnregisterPlotModelEvents();

			base.Dispose();
		}


		protected override void RegisterValueAxisEvents(ValueAxis axis)
		{
			axis.ZoomRangeChanged += OnZoomRangeChanged;
			// Even if the view range of the axis has not changed, we still need to re-auto scale (i.e., in FSD mode if gap and clearance has changed) that's why we need notify the calculator. Otherwise, the view range will be the same and the OnRangeNeedUpdate() event will never been fire.
			axis.ViewRangeReset += OnValueAxisViewRangeReset;
		}


		protected override void UnregisterValueAxisEvents(ValueAxis axis)
		{
			axis.ZoomRangeChanged -= OnZoomRangeChanged;
			axis.ViewRangeReset -= OnValueAxisViewRangeReset;
		}

		private void AdjustRangesForBearingClearance(Dictionary<ValueAxis, FloatRange> valueAxisRanges, ValueMode valueMode)
		{
			if (m_plotModel.BearingClearanceVisible)
			{
				foreach (var pair in valueAxisRanges)
				{
					var dimensions = pair.Key.ValueDimensions;

					if (dimensions.Any())
					{
						// Single throws if an axis mixes dimension types, so each axis must carry
						// only one type, and any type other than the two gaps reaches the
						// NotSupportedException below.
						var distinctSeriesDimensionType = dimensions.Select(d => d.SeriesDimensionType).Distinct().Single();
						if (Equals(distinctSeriesDimensionType, SeriesDimensionType.HorizontalGap))
						{
							if (TryGetBearingCircleHorizontalRange(pair.Key, valueMode, out var horizontalRange))
							{
								// Only auto ends move, and only outward, so the circle is fitted
								// without shrinking the data or overriding a fixed limit.
								if (pair.Key.MinScaleMode == ScaleMode.Auto && horizontalRange.Min < pair.Value.Min)
								{
									pair.Value.Min = horizontalRange.Min;
								}

								if (pair.Key.MaxScaleMode == ScaleMode.Auto && horizontalRange.Max > pair.Value.Max)
								{
									pair.Value.Max = horizontalRange.Max;
								}
							}
						}
						else if (Equals(distinctSeriesDimensionType, SeriesDimensionType.VerticalGap))
						{
							if (TryGetBearingCircleVerticalRange(pair.Key,valueMode, out var verticalRange))
							{
								if (pair.Key.MinScaleMode == ScaleMode.Auto && verticalRange.Min < pair.Value.Min)
								{
									pair.Value.Min = verticalRange.Min;
								}

								if (pair.Key.MaxScaleMode == ScaleMode.Auto && verticalRange.Max > pair.Value.Max)
								{
									pair.Value.Max = verticalRange.Max;
								}
							}
						}
						else
						{
							throw new NotSupportedException($"{nameof(SeriesDimensionType)} of {distinctSeriesDimensionType} is not supported.");
						}
					}
				}
			}
		}

		private void RegisterPlotModelEvents()
		{
			m_plotModel.ShaftCenterlinePlotOriginChanged += OnPlotModelShaftCenterlinePlotOriginChanged;
			m_plotModel.BearingClearanceVisibleChanged += OnPlotModelBearingClearanceVisibleChanged;
		}

		private void UnregisterPlotModelEvents()
		{
			m_plotModel.ShaftCenterlinePlotOriginChanged -= OnPlotModelShaftCenterlinePlotOriginChanged;
			m_plotModel.BearingClearanceVisibleChanged -= OnPlotModelBearingClearanceVisibleChanged;
		}

		private void OnValueAxisViewRangeReset(object sender, EventArgs eventArgs)
		{
			// Every axis with a non-zero view span is reset with its handlers detached, so a
			// ViewRangeReset from the reset itself does not re-enter this handler.
			Lock.EnterReadLock();
			try
			{
				foreach (var valueAxis in ValueAxes)
				{
					var viewRange = valueAxis.ViewRange;
					// The comparison is exact, so only a span of exactly zero is skipped.
					if (!Equals(viewRange.Max - viewRange.Min, 0.0f))
					{
						UnregisterValueAxisEvents(valueAxis);
						valueAxis.ResetViewRange();
						RegisterValueAxisEvents(valueAxis);
					}
				}
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		private void OnZoomRangeChanged(object sender, EventArgs eventArgs)
		{
			// The zoom span arrives as the sender itself; any other sender, or an invalid range,
			// is ignored.
			if (sender is not Range<float> zoomRange || !zoomRange.IsValid)
			{
				return;
			}


			// Hack this implementation far from ideal but will make it work for the
			// current requirements. In reality the call back handler should set the
			// recalculated view range, even if the axes mode is fixed.
			var zoomRangeSpan = zoomRange.Max - zoomRange.Min;

			Lock.EnterReadLock();
			try
			{
				foreach (var valueAxis in ValueAxes)
				{
					var viewRange = valueAxis.ZoomRange;
					if (!viewRange.IsValid)
					{
						// An axis without a valid zoom range is measured on its full range
						// instead.
						viewRange = valueAxis.Range;
					}

					var viewRangeSpan = viewRange.Max - viewRange.Min;

					// Calculate the span difference.
					var spanDifference = viewRangeSpan - zoomRangeSpan;

					if (spanDifference > 0)
					{
						// View range is bigger -> zoom in.
						UnregisterValueAxisEvents(valueAxis);
						// The factor is the ratio of the new span to the current span. For
						// example, a zoom span of 5 against a view span of 20 calls ZoomIn(0.25).
						valueAxis.ZoomIn(zoomRangeSpan / viewRangeSpan);
						RegisterValueAxisEvents(valueAxis);
					}
					else if (spanDifference < 0.0 && viewRangeSpan != 0)
					{
						// View range is smaller -> zoom out.
						UnregisterValueAxisEvents(valueAxis);
						// The ratio is now above one: a zoom span of 30 against a view span of 20
						// calls ZoomOut(1.5). Equal spans match neither branch and leave the axis
						// alone.
						valueAxis.ZoomOut(zoomRangeSpan / viewRangeSpan);
						RegisterValueAxisEvents(valueAxis);
					}
				}
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		private void OnPlotModelBearingClearanceVisibleChanged(ShaftCenterlinePlotModel sender, EventArgs args)
		{
			// Fires both when the circle is shown and when it is hidden, since hiding must also
			// drop the circle widening.
			NotifyRangeChanged();
		}

		private void OnPlotModelShaftCenterlinePlotOriginChanged(ShaftCenterlinePlotModel sender, EventArgs args)
		{
			// The origin only moves the vertical circle range, so a change matters only while the
			// circle is shown.
			if (m_plotModel.BearingClearanceVisible)
			{
				NotifyRangeChanged();
			}
		}

		private bool TryGetBearingCircleVerticalRange(ValueAxis valueAxis, ValueMode valueMode, out FloatRange verticalRange)
		{
			// The extremes start inverted so the first diameter sets both; the result is the union
			// over all curves on the axis.
			verticalRange = null;
			var max = float.MinValue;
			var min = float.MaxValue;

			var bearingClearanceDiameters = GetBearingClearanceDiameters(valueAxis);
			if (!bearingClearanceDiameters.Any())
			{
				return false;
			}

			foreach (var tuple in bearingClearanceDiameters)
			{
				var bearingClearanceDiameter = tuple.Item1;
				var curveValueDimension = tuple.Item2;
				float verticalBottom;
				float verticalTop;

				// Top puts the circle below zero, Bottom above it and Centre across it: a diameter
				// of 0.4 gives -0.4..0, 0..0.4 or -0.2..0.2.
				switch (m_plotModel.ShaftCenterlinePlotOrigin)
				{
					case ShaftCenterlinePlotOrigin.Top:
						verticalBottom = -bearingClearanceDiameter;
						verticalTop = 0;
						break;
					case ShaftCenterlinePlotOrigin.Centre:
						verticalBottom = -(bearingClearanceDiameter / 2);
						verticalTop = -verticalBottom;
						break;
					case ShaftCenterlinePlotOrigin.Bottom:
						verticalBottom = 0;
						verticalTop = bearingClearanceDiameter;
						break;
					default:
						// An unknown origin returns false and the axis is not widened.
						return false;
				}

				if (valueMode == ValueMode.Fsd)
				{
					// Each end is mapped through the curve's own full display range, so curves
					// with different ranges can give different FSD extents.
					var fullDisplayRange = curveValueDimension.FullDisplayRange;
					verticalBottom = SeriesHelper.ComputeFsdValue(verticalBottom, fullDisplayRange.Min, fullDisplayRange.Max);
					verticalTop = SeriesHelper.ComputeFsdValue(verticalTop, fullDisplayRange.Min, fullDisplayRange.Max);
				}

				if (verticalBottom < min)
				{
					min = verticalBottom;
				}

				if (verticalTop > max)
				{
					max = verticalTop;
				}
			}

			verticalRange = new FloatRange(min, max);
			return true;
		}

		private bool TryGetBearingCircleHorizontalRange(ValueAxis valueAxis, ValueMode valueMode, out FloatRange horizontalRange)
		{
			horizontalRange = null;
			var max = float.MinValue;
			var min = float.MaxValue;

			var bearingClearanceDiameters = GetBearingClearanceDiameters(valueAxis);
			if (!bearingClearanceDiameters.Any())
			{
				return false;
			}

			foreach (var tuple in bearingClearanceDiameters)
			{
				var bearingClearanceDiameter = tuple.Item1;
				var curveValueDimension = tuple.Item2;
				// Horizontally the circle is always centred on zero, whatever the plot origin.
				float horizontalLeft = -(bearingClearanceDiameter / 2);
				float horizontalRight = -horizontalLeft;

				if (valueMode == ValueMode.Fsd)
				{
					var fullDisplayRange = curveValueDimension.FullDisplayRange;
					horizontalLeft = SeriesHelper.ComputeFsdValue(horizontalLeft, fullDisplayRange.Min, fullDisplayRange.Max);
					horizontalRight = SeriesHelper.ComputeFsdValue(horizontalRight, fullDisplayRange.Min, fullDisplayRange.Max);
				}

				if (horizontalLeft < min)
				{
					min = horizontalLeft;
				}

				if (horizontalRight > max)
				{
					max = horizontalRight;
				}
			}

			horizontalRange = new FloatRange(min, max);
			return true;
		}

		private static List<Tuple<float, CurveValueDimension>> GetBearingClearanceDiameters(ValueAxis valueAxis)
		{
			var shaftCenterlineBearingClearances = new List<Tuple<float,CurveValueDimension>>();
			// Distinct keeps a dimension listed twice from being counted twice; dimensions without
			// a curve or series are skipped.
			var curveValueDimensions = valueAxis.ValueDimensions.OfType<CurveValueDimension>().Distinct().Where(d => d.Curve?.Series != null);

			foreach (var curveValueDimension in curveValueDimensions)
			{
				// The cast throws InvalidCastException if a series on this axis is not a
				// ShaftCenterlineSeries.
				var seriesConfiguration = ((ShaftCenterlineSeries)curveValueDimension.Curve.Series).ShaftCenterlineSeriesConfiguration;
				if (seriesConfiguration.IsBearingClearanceDefined)
				{
					// The clearance is converted to the dimension's unit so it compares with the
					// axis values. An empty result makes both Try methods return false.
					var bearingClearance = seriesConfiguration.BearingClearance.ConvertTo(curveValueDimension.Unit).Value;
					shaftCenterlineBearingClearances.Add(new Tuple<float, CurveValueDimension>(bearingClearance, curveValueDimension));
				}
			}

			return shaftCenterlineBearingClearances;
		}

		#endregion

		#region Fields
		private readonly ShaftCenterlinePlotModel m_plotModel;

		#region constants

		/// <summary>
		/// A value of 0.1 means 10% of the widest span, split 5% per side.
		/// </summary>
		private const float AXIS_SCALE_INCREASE_PRECENT = 0.1f;

		#endregion

		#endregion
	}
}
