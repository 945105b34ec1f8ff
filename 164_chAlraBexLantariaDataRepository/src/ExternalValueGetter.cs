/*
 * Wraps another value getter and adds one extra dimension, identified by the External field, whose
 * values come from a second time-ordered row stream that is read forward only. Requests for other
 * identifiers go to the wrapped getter. External requests read ahead until the stream reaches the
 * requested time, then return either the exact sample or a linear interpolation between the two
 * samples around it. The stream never rewinds, so external requests must come in non-decreasing
 * time order.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.DataRepository.Hd;

internal class ExternalValueGetter : IDimensionValueGetter
{
	private readonly IDimensionValueGetter m_next;

	private readonly DimensionIdentifier m_externalDimensionIdentifier;

	private readonly IDimensionValueGetter m_externalNext;

	private readonly IHdFilesReader m_externalReader;

	private Tuple<DateTime, float> m_previous;

	private Tuple<DateTime, float> m_current;

	public DimensionIdentifier External = new DimensionIdentifier(new Guid("33D83FC4-3957-4279-BFBA-70D5A39684B6"), "External");

	public ExternalValueGetter(IDimensionValueGetter next, DimensionIdentifier externalDimensionIdentifier, IDimensionValueGetter externalNext, IHdFilesReader externalReader)
	{
		// When no separate getter for the external rows is given, the reader itself is used if it
		// also implements IDimensionValueGetter.
		if (externalNext == null && externalReader is IDimensionValueGetter)
		{
			externalNext = (IDimensionValueGetter)(object)externalReader;
		}
		if (next == null)
		{
			throw new ArgumentNullException("next");
		}
		if (externalDimensionIdentifier == null)
		{
			throw new ArgumentNullException("externalDimensionIdentifier");
		}
		if (externalNext == null)
		{
			throw new ArgumentNullException("externalNext");
		}
		if (externalReader == null)
		{
			throw new ArgumentNullException("externalReader");
		}
		m_next = next;
		m_externalDimensionIdentifier = externalDimensionIdentifier;
		m_externalNext = externalNext;
		m_externalReader = externalReader;
	}

	bool IDimensionValueGetter.TryGetFloatValue(DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimetamp, out float value)
	{
		if (!object.Equals(dimensionIdentifier, External))
		{
			return m_next.TryGetFloatValue(dimensionIdentifier, timestamp, rowBytesWithoutTimetamp, out value);
		}
		return TryGetExternalValue(timestamp, out value);
	}

	/// <summary>
	/// Example: with previous (t = 100, 2.0) and current (t = 200, 6.0), a request at 150 gives 0.5
	/// × 4 + 2 = 4. A time strictly between the two samples is interpolated and a time equal to
	/// current returns its stored value. Anything else returns false, including times past the end
	/// of the stream.
	/// </summary>
	private bool TryGetExternalValue(DateTime requestedTimestamp, out float value)
	{
		bool flag = true;
		// Reads ahead until current reaches or passes the request, so the request
		// sits between previous and current.
		while ((m_current == null || m_current.Item1 < requestedTimestamp) && flag)
		{
			if (TryReadNextData(out var readData))
			{
				m_previous = m_current;
				m_current = readData;
			}
			else
			{
				flag = false;
			}
		}
		if (m_current != null)
		{
			if (m_current.Item1 == requestedTimestamp)
			{
				value = m_current.Item2;
				return true;
			}
			if (m_previous != null && requestedTimestamp > m_previous.Item1 && requestedTimestamp < m_current.Item1)
			{
				value = (requestedTimestamp.Ticks - m_previous.Item1.Ticks) / (float)(m_current.Item1.Ticks - m_previous.Item1.Ticks) * (m_current.Item2 - m_previous.Item2) + m_previous.Item2;
				return true;
			}
		}
		value = 0f;
		return false;
	}

	/// <summary>
	/// A row that cannot be read, or whose external value is missing, stops the read-ahead for this
	/// call, and that row is not stored.
	/// </summary>
	private bool TryReadNextData(out Tuple<DateTime, float> readData)
	{
		if (m_externalReader.TryReadNextData(out var outputDate, out var rowBytesWithoutTimetamp) && m_externalNext.TryGetFloatValue(m_externalDimensionIdentifier, outputDate, rowBytesWithoutTimetamp, out var value))
		{
			readData = new Tuple<DateTime, float>(outputDate, value);
			return true;
		}
		readData = null;
		return false;
	}
}
