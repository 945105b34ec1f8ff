/*
 * Wraps another value getter and returns amplitude and phase with a configured polar correction
 * subtracted, leaving every other dimension to the wrapped getter. Amplitude and phase are read
 * together and the corrected pair is cached against the row's byte array, so asking for both for
 * one row does one computation.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

internal class VectorCorrectionValueGetter : IDimensionValueGetter
{
	private readonly IDimensionValueGetter m_next;

	private readonly VectorDecimation2DCorrection m_correction;

	private byte[] m_usedSource;

	private bool m_hasCorrectedValue;

	private LantariaPolarValue m_correctedValue;

	public VectorCorrectionValueGetter(IDimensionValueGetter next, VectorDecimation2DCorrection correction)
	{
		if (next == null)
		{
			throw new ArgumentNullException("next");
		}
		if (correction == null)
		{
			throw new ArgumentNullException("correction");
		}
		m_correction = correction;
		m_next = next;
	}

	bool IDimensionValueGetter.TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimetamp, out float value)
	{
		if (object.Equals(dimensionIdentifier, DimensionIdentifier.Amplitude))
		{
			UpdateCorrectedValueIfNeeded(timestamp, rowBytesWithoutTimetamp);
			// When either the raw amplitude or the raw phase is missing, both corrected dimensions
			// report false with 0.
			value = (m_hasCorrectedValue ? m_correctedValue.Amplitude : 0f);
			return m_hasCorrectedValue;
		}
		if (object.Equals(dimensionIdentifier, DimensionIdentifier.Phase))
		{
			UpdateCorrectedValueIfNeeded(timestamp, rowBytesWithoutTimetamp);
			value = (m_hasCorrectedValue ? m_correctedValue.Phase : 0f);
			return m_hasCorrectedValue;
		}
		return m_next.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimetamp, out value);
	}

	private void UpdateCorrectedValueIfNeeded(DateTime timestamp, byte[] rowBytesWithoutTimetamp)
	{
		// The cache is keyed on the array reference, not on its contents or the timestamp.
		if (rowBytesWithoutTimetamp == m_usedSource)
		{
			return;
		}
		// The wrapped getter supplies the uncorrected values under the same identifiers this class
		// answers for.
		if (m_next.TryGetFloatValue(DimensionIdentifier.Amplitude, timestamp, rowBytesWithoutTimetamp, out var value) && m_next.TryGetFloatValue(DimensionIdentifier.Phase, timestamp, rowBytesWithoutTimetamp, out var value2))
		{
			LantariaPolarValue lantariaPolarValue = new LantariaPolarValue(value, value2);
			m_correctedValue = lantariaPolarValue - m_correction.Correction;
			m_hasCorrectedValue = true;
		}
		else
		{
			m_hasCorrectedValue = false;
		}
		m_usedSource = rowBytesWithoutTimetamp;
	}
}
