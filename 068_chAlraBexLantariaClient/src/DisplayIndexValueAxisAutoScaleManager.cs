/*
 * Auto-scales a single axis whose values are display indices, so that every index sits inside the
 * axis with half a unit of margin on each side. The constructor registers the instance as the
 * axis's auto-scale manager. RefreshRanges ignores the value mode and simply recomputes the range,
 * and the axis add and remove methods do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;

internal class DisplayIndexValueAxisAutoScaleManager : IValueAxisAutoScaleManager
{
	private const float MARGIN = 0.5f;

	private readonly ValueAxis m_valueAxis;

	public bool AnyAxis => false;

	public event EventHandler RangeChanged;

	public DisplayIndexValueAxisAutoScaleManager(ValueAxis valueAxis)
	{
		if (valueAxis == null)
		{
			throw new ArgumentNullException(StringTable.Get(34262));
		}
		m_valueAxis = valueAxis;
		m_valueAxis.ValueAxisAutoScaleManager = this;
	}

	/// <summary>
	/// Finds the highest non-negative DisplayIndex across the axis's Cartesian 2D systems, using 0
	/// when there is none. It sets an Auto min to -0.5 and an Auto max to that index plus 0.5. For
	/// example, indices 0..3 give [-0.5, 3.5], and no data gives [-0.5, 0.5].
	/// </summary>
	public void UpdateRange()
	{
		if (m_valueAxis.MinScaleMode != ScaleMode.Auto && m_valueAxis.MaxScaleMode != ScaleMode.Auto)
		{
			return;
		}
		IEnumerable<SingleData> source = m_valueAxis.AxisSystems.OfType<Cartesian2DAxisSystem>()
			.SelectMany((Cartesian2DAxisSystem a) => a.SingleDataList)
			.Where((SingleData b) => b.DisplayIndex >= 0);
		int num = 0;
		if (source.Any())
		{
			num = source.Max((SingleData b) => b.DisplayIndex);
		}
		if (m_valueAxis.MinScaleMode == ScaleMode.Auto)
		{
			m_valueAxis.RangeMin = -0.5f;
		}
		if (m_valueAxis.MaxScaleMode == ScaleMode.Auto)
		{
			m_valueAxis.RangeMax = num + 0.5f;
		}
	}

	public void RefreshRanges(ValueMode valueMode)
	{
		UpdateRange();
	}

	public void AddAxis(ValueAxis axis)
	{
	}

	public void RemoveAxis(ValueAxis axis)
	{
	}

	public void Dispose()
	{
	}
}
