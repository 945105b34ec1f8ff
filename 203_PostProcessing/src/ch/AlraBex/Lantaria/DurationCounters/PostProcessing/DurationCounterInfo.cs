/*
 * Accumulates how long a value stays above a threshold from timestamped samples reported through
 * MarkAboveThreshold and MarkBelowThreshold. Each above-threshold sample adds the gap since the
 * previous sample when that gap is below the timeout. Reset clears the totals and stores the
 * threshold and rectifier they belong to.
 */
using System;

namespace ch.AlraBex.Lantaria.DurationCounters.PostProcessing
{
	public sealed partial class DurationCounterInfo
	{
		#region Properties


		public DateTime? LastItemTimestamp {
			get;
			private set;
		}

		public TimeSpan DurationAboveThreshold {
			get;
			set;
		}

		public DateTime? LastCounterCreationTime {
			get;
			set;
		}

		public PhysicalValue ThresholdValue {
			get;
			private set;
		}

		public Rectifier Rectifier {
			get;
			private set;
		}

		#endregion Properties

		#region Constructors


		public DurationCounterInfo(PhysicalValue thresholdValue, Rectifier rectifier) {	 
			Reset(thresholdValue, rectifier);
		}


		public DurationCounterInfo() {
			Reset();
		}
		#endregion Constructors

		#region Methods


		public void MarkAboveThreshold(DateTime timestamp, TimeSpan durationCounterTimeout) {
			if (LastItemTimestamp.HasValue && m_counting) {
				// The gap is measured from the last sample of either kind: last 10:00:00.0
				// (below), now 10:00:00.1 (above), timeout 5 s, so 100 ms is added; a 7 s gap adds
				// nothing but still moves the timestamp.
				TimeSpan duration = timestamp.Subtract(LastItemTimestamp.Value);
				if (duration < durationCounterTimeout) {
					DurationAboveThreshold = DurationAboveThreshold.Add(duration);
				}
				LastItemTimestamp = timestamp;
			} else {
				LastItemTimestamp = timestamp;
				m_counting = true;
			}
		}

		public void MarkBelowThreshold(DateTime timestamp) {
			LastItemTimestamp = timestamp;
			m_counting = true;
		}

		public void Reset(PhysicalValue thresholdValue = null, Rectifier rectifier = null) {
			LastItemTimestamp = null;
			LastCounterCreationTime = null;
			DurationAboveThreshold = TimeSpan.Zero;
			// A null threshold becomes a unit-less zero value.
			ThresholdValue = thresholdValue == null ? new PhysicalValue(0f, SystemUnitsProvider.Units.NoUnit, true) : thresholdValue;
			Rectifier = rectifier;
		}
		#endregion Methods
	}
}
