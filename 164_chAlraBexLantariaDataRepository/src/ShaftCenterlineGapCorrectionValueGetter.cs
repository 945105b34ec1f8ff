/*
 * Wraps another value getter and replaces the horizontal and vertical gap dimensions with values
 * corrected through the shaft centerline data entity, using the same row's X and Y and the
 * configured X and Y gaps. Both gap dimensions share one computation per row, cached against the
 * row's byte array; all other identifiers go straight to the wrapped getter.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

internal class ShaftCenterlineGapCorrectionValueGetter : IDimensionValueGetter
{
	private readonly IDimensionValueGetter m_next;

	private readonly IShaftCenterlineDataEntity m_dataEntity;

	private readonly ShaftCenterlineGapDecimation2DCorrection m_correction;

	private byte[] m_usedSource;

	private bool m_hasCorrectedValue;

	private LantariaCartesianValue m_correctedValue;

	public ShaftCenterlineGapCorrectionValueGetter(IShaftCenterlineDataEntity dataEntity, IDimensionValueGetter next, ShaftCenterlineGapDecimation2DCorrection correction)
	{
		if (dataEntity == null)
		{
			throw new ArgumentNullException("dataEntity");
		}
		if (next == null)
		{
			throw new ArgumentNullException("next");
		}
		if (correction == null)
		{
			throw new ArgumentNullException("correction");
		}
		m_dataEntity = dataEntity;
		m_correction = correction;
		m_next = next;
	}

	bool IDimensionValueGetter.TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimetamp, out float value)
	{
		if (object.Equals(dimensionIdentifier, DimensionIdentifier.HorizontalGap))
		{
			UpdateCorrectedValueIfNeeded(timestamp, rowBytesWithoutTimetamp);
			// Reports false with 0 when X or Y could not be read for this row.
			value = (m_hasCorrectedValue ? m_correctedValue.X : 0f);
			return m_hasCorrectedValue;
		}
		if (object.Equals(dimensionIdentifier, DimensionIdentifier.VerticalGap))
		{
			UpdateCorrectedValueIfNeeded(timestamp, rowBytesWithoutTimetamp);
			value = (m_hasCorrectedValue ? m_correctedValue.Y : 0f);
			return m_hasCorrectedValue;
		}
		return m_next.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimetamp, out value);
	}

	private void UpdateCorrectedValueIfNeeded(DateTime timestamp, byte[] rowBytesWithoutTimetamp)
	{
		// The comparison is by reference, so the cached value holds while the same array instance
		// is passed. Asking for both gaps of one row computes once, while a new array triggers a
		// recompute even if its contents are equal. A null row on the first call matches the
		// initial null and returns no value.
		if (rowBytesWithoutTimetamp == m_usedSource)
		{
			return;
		}
		if (m_next.TryGetFloatValue(DimensionIdentifier.X, timestamp, rowBytesWithoutTimetamp, out var value) && m_next.TryGetFloatValue(DimensionIdentifier.Y, timestamp, rowBytesWithoutTimetamp, out var value2))
		{
			m_correctedValue = m_dataEntity.GetCalculatedCartesianValue(value, value2, m_correction.XGap, m_correction.YGap);
			m_hasCorrectedValue = true;
		}
		else
		{
			m_hasCorrectedValue = false;
		}
		m_usedSource = rowBytesWithoutTimetamp;
	}
}
