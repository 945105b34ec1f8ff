/*
 * Recomputes the auto-scaled ranges of the value axes that share one value mode on an XY plot, and
 * keeps the axes in the plot's main X and Y groups zoomed and reset together. RefreshRanges takes
 * per-axis ranges from the base class and reduces them to a single range that is symmetric, around
 * zero or around 50 depending on the mode. It writes that range only to axis ends set to Auto.
 * Zoom and view-reset events from one main-group axis are passed on to the other main-group axes.
 * Every write to an axis is wrapped in unregister/register so that the write does not re-enter
 * this manager's own handlers.
 */
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	public class CorbitXyValueAxisAutoScaleManager : ValueAxisAutoScaleManagerBase, IValueAxisAutoScaleManager
	{
		private const float AXIS_SCALE_INCREASE_PRECENT = 0.1f;

		private readonly CorbitPlotModel m_plotModel;

		public CorbitXyValueAxisAutoScaleManager(CorbitPlotModel plotModel)
		{
			m_plotModel = plotModel;
		}

		/// <summary>
		/// Returns without change when there are no ranges or when the mode-specific calculation
		/// finds no usable range. The switch uses the value mode of the first axis, which is why
		/// the check above it requires all axes to share one mode. Min and max are tested
		/// separately, so an axis can have one end auto-scaled and the other fixed.
		/// </summary>
		public void RefreshRanges(ValueMode valueMode)
		{
			Lock.EnterReadLock();
			try
			{
				Dictionary<ValueAxis, FloatRange> dictionary = BuildAxisRanges(valueMode);
				if (!dictionary.Any())
				{
					return;
				}
				if (dictionary.Keys.Select((ValueAxis a) => a.ValueMode).Distinct().Count() > 1)
				{
					throw new InvalidOperationException(StringTable.Get(34100));
				}
				Range<float> engineeringRange;
				switch (dictionary.First().Key.ValueMode)
				{
				case ValueMode.EngineeringUnits:
					if (!GetEngineeringUnitRange(dictionary, out engineeringRange))
					{
						return;
					}
					break;
				case ValueMode.Fsd:
					if (!GetFsdRange(dictionary, out engineeringRange))
					{
						return;
					}
					break;
				default:
					throw new NotSupportedException(StringTable.Get(34387) + dictionary.First().Key.ValueMode);
				}
				foreach (KeyValuePair<ValueAxis, FloatRange> item in dictionary)
				{
					if (item.Key.MaxScaleMode == ScaleMode.Auto)
					{
						UnregisterValueAxisEvents(item.Key);
						item.Key.RangeMax = engineeringRange.Max;
						RegisterValueAxisEvents(item.Key);
					}
					if (item.Key.MinScaleMode == ScaleMode.Auto)
					{
						UnregisterValueAxisEvents(item.Key);
						item.Key.RangeMin = engineeringRange.Min;
						RegisterValueAxisEvents(item.Key);
					}
				}
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Handlers are attached only to axes in the main X or Y axis group, so zoom and reset
		/// events from any other axis are not followed.
		/// </summary>
		protected override void RegisterValueAxisEvents(ValueAxis axis)
		{
			if (axis.AxisPositionGroup.Id == m_plotModel.CartesianXMainAxisGroupId || axis.AxisPositionGroup.Id == m_plotModel.CartesianYMainAxisGroupId)
			{
				axis.ZoomRangeChanged += OnAxisZoomRangeChanged;
				axis.ViewRangeReset += OnAxisViewRangeReset;
			}
		}

		protected override void UnregisterValueAxisEvents(ValueAxis axis)
		{
			if (axis.AxisPositionGroup.Id == m_plotModel.CartesianXMainAxisGroupId || axis.AxisPositionGroup.Id == m_plotModel.CartesianYMainAxisGroupId)
			{
				axis.ZoomRangeChanged -= OnAxisZoomRangeChanged;
				axis.ViewRangeReset -= OnAxisViewRangeReset;
			}
		}

		/// <summary>
		/// Scales each axis by the ratio of the new zoom span to the axis's current span, which is
		/// its zoom range or, if that is invalid, its full range. For example, a zoom to [0,10] on
		/// an axis spanning 40 calls ZoomIn(0.25). An axis whose span already equals the new span
		/// is left unchanged.
		/// </summary>
		private void HandleAxisZoomRangeChanged(Range<float> zoomRange, IEnumerable<ValueAxis> valueAxes)
		{
			if (zoomRange == null || !zoomRange.IsValid)
			{
				return;
			}
			float num = zoomRange.Max - zoomRange.Min;
			Lock.EnterReadLock();
			try
			{
				foreach (ValueAxis valueAxis in valueAxes)
				{
					IReadOnlyFloatRange iReadOnlyFloatRange = valueAxis.ZoomRange;
					if (!iReadOnlyFloatRange.IsValid)
					{
						iReadOnlyFloatRange = valueAxis.Range;
					}
					float num2 = iReadOnlyFloatRange.Max - iReadOnlyFloatRange.Min;
					float num3 = num2 - num;
					if (num3 > 0f)
					{
						UnregisterValueAxisEvents(valueAxis);
						valueAxis.ZoomIn(num / num2);
						RegisterValueAxisEvents(valueAxis);
					}
					else if (num3 < 0f)
					{
						UnregisterValueAxisEvents(valueAxis);
						valueAxis.ZoomOut(num / num2);
						RegisterValueAxisEvents(valueAxis);
					}
				}
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Resets the view range of every managed axis except those whose view range has an exact
		/// width of zero.
		/// </summary>
		private void HandleAxisViewRangeReset()
		{
			Lock.EnterReadLock();
			try
			{
				foreach (ValueAxis valueAxis in ValueAxes)
				{
					IReadOnlyFloatRange viewRange = valueAxis.ViewRange;
					if (!object.Equals(viewRange.Max - viewRange.Min, 0f))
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

		/// <summary>
		/// Takes the largest absolute bound among the ranges that are valid or empty, adds 10 %,
		/// and mirrors the result around zero. For example, [-3,5] and [2,8] give 8, which becomes
		/// [-8.8, 8.8]. If no range qualifies, the out value is NaN..NaN and the method returns
		/// false.
		/// </summary>
		private static bool GetEngineeringUnitRange(Dictionary<ValueAxis, FloatRange> valueAxisRanges, out Range<float> rangeEngineering)
		{
			float? maxEngineeringRange = null;
			foreach (FloatRange item in valueAxisRanges.Values.Where((FloatRange r) => r.IsValidOrEmpty))
			{
				float num = Math.Abs(item.Min);
				float num2 = Math.Abs(item.Max);
				float num3 = Math.Max(num, num2);
				if (!maxEngineeringRange.HasValue || maxEngineeringRange.Value < num3)
				{
					maxEngineeringRange = num3;
				}
			}
			if (!maxEngineeringRange.HasValue)
			{
				rangeEngineering = new FloatRange(float.NaN, float.NaN);
				return false;
			}
			float max = maxEngineeringRange.Value + maxEngineeringRange.Value * 0.1f;
			float min = max * -1f;
			rangeEngineering = new FloatRange(min, max);
			return true;
		}

		/// <summary>
		/// Takes the largest distance of any bound from 50, builds [50-d, 50+d], and widens each
		/// side by 10 % of half the width. For example, [30,60] and [45,80] give d=30, which
		/// becomes [20,80] widened by 6 to [14,86].
		/// </summary>
		private static bool GetFsdRange(Dictionary<ValueAxis, FloatRange> valueAxisRanges, out Range<float> rangeFsd)
		{
			float? maxFsdRange = null;
			foreach (FloatRange item in valueAxisRanges.Values.Where((FloatRange r) => r.IsValidOrEmpty))
			{
				float num = Math.Abs(item.Min - 50f);
				float num2 = Math.Abs(item.Max - 50f);
				float num3 = Math.Max(num, num2);
				if (!maxFsdRange.HasValue || maxFsdRange.Value < num3)
				{
					maxFsdRange = num3;
				}
			}
			if (!maxFsdRange.HasValue)
			{
				rangeFsd = new FloatRange(float.NaN, float.NaN);
				return false;
			}
			float num4 = 50f - maxFsdRange.Value;
			float num5 = 50f + maxFsdRange.Value;
			float num6 = (num5 - num4) * 0.1f / 2f;
			rangeFsd = new FloatRange(num4 - num6, num5 + num6);
			return true;
		}

		private void OnAxisViewRangeReset(object sender, EventArgs eventArgs)
		{
			HandleAxisViewRangeReset();
		}

		/// <summary>
		/// The sender is expected to be the new zoom range itself, not the axis, so any other
		/// sender is ignored. The filtered axis query is lazy and is enumerated inside
		/// HandleAxisZoomRangeChanged.
		/// </summary>
		private void OnAxisZoomRangeChanged(object sender, EventArgs eventArgs)
		{
			if (!(sender is Range<float> range) || !range.IsValid)
			{
				return;
			}
			Lock.EnterReadLock();
			try
			{
				IEnumerable<ValueAxis> valueAxes = from a in ValueAxes
					where a.AxisPositionGroup.Id == m_plotModel.CartesianXMainAxisGroupId || a.AxisPositionGroup.Id == m_plotModel.CartesianYMainAxisGroupId
					select a;
				HandleAxisZoomRangeChanged(range, valueAxes);
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}
	}
}
