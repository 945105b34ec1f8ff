/*
 * Holds one set of live-data time range values: a duration, an item count, a flag named
 * IsDataLoadedForANumberOfItems and a refresh interval given as a count and a unit. Each setter
 * follows one pattern: it ignores an unchanged value, stores the new one and raises
 * ConfigurationChanged. If a subscriber throws LimitationException, the setter restores the old
 * value, raises the event again and rethrows.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Vision.TimeRange
{
	public class LiveDataTimeRangeSingleConfigurationModel
	{
		// Event
		public event EventHandler<LiveDataTimeRangeSingleConfigurationModel, EventArgs> ConfigurationChanged;

		private Duration m_durationToLoad;
		private DurationUnit m_intervalDurationUnit;
		private int m_intervalNumberOfItems;
		private int m_numberOfItemsToLoad;
		private bool m_isDataLoadedForANumberOfItems;

		/// <summary>
		/// Computed on each read from IntervalNumberOfItems and IntervalDurationUnit through
		/// Duration's explicit TimeSpan cast; nothing is cached.
		/// </summary>
		public TimeSpan UpdateRate
		{
			get { return (TimeSpan)new Duration(IntervalNumberOfItems, IntervalDurationUnit); }
		}

		public bool IsDataLoadedForANumberOfItems
		{
			get { return m_isDataLoadedForANumberOfItems; }
			set
			{
				if (!m_isDataLoadedForANumberOfItems.Equals(value))
				{
					bool oldValue = m_isDataLoadedForANumberOfItems;

					m_isDataLoadedForANumberOfItems = value;
					try
					{
						NotifyConfigurationChanged();
					}
					catch (LimitationException)
					{
						// The second notification lets subscribers catch up with the restored
						// value; if it throws too, that exception leaves in place of the first,
						// and exceptions of other types propagate with the new value kept.
						m_isDataLoadedForANumberOfItems = oldValue;
						NotifyConfigurationChanged();

						throw;
					}
				}
			}
		}

		public Duration DurationToLoad
		{
			get { return m_durationToLoad; }
			set
			{
				// Compared with Duration.Equals, so assigning an equal duration raises nothing.
				if (!m_durationToLoad.Equals(value))
				{
					Duration oldValue = m_durationToLoad;

					m_durationToLoad = value;
					try
					{
						NotifyConfigurationChanged();
					}
					catch (LimitationException)
					{
						m_durationToLoad = oldValue;
						NotifyConfigurationChanged();

						throw;
					}
				}
			}
		}

		public int NumberOfItemsToLoad
		{
			get { return m_numberOfItemsToLoad; }
			set
			{
				if (!m_numberOfItemsToLoad.Equals(value))
				{
					int oldValue = m_numberOfItemsToLoad;

					m_numberOfItemsToLoad = value;
					try
					{
						NotifyConfigurationChanged();
					}
					catch (LimitationException)
					{
						m_numberOfItemsToLoad = oldValue;
						NotifyConfigurationChanged();

						throw;
					}
				}
			}
		}

		public DurationUnit IntervalDurationUnit
		{
			get { return m_intervalDurationUnit; }
			set
			{
				if (m_intervalDurationUnit != value)
				{
					DurationUnit oldValue = m_intervalDurationUnit;

					m_intervalDurationUnit = value;
					try
					{
						NotifyConfigurationChanged();
					}
					catch (LimitationException)
					{
						m_intervalDurationUnit = oldValue;
						NotifyConfigurationChanged();

						throw;
					}
				}
			}
		}

		public int IntervalNumberOfItems
		{
			get { return m_intervalNumberOfItems; }
			set
			{
				if (m_intervalNumberOfItems != value)
				{
					int oldValue = m_intervalNumberOfItems;

					m_intervalNumberOfItems = value;
					try
					{
						NotifyConfigurationChanged();
					}
					catch (LimitationException)
					{
						m_intervalNumberOfItems = oldValue;
						NotifyConfigurationChanged();

						throw;
					}
				}
			}
		}

		private void NotifyConfigurationChanged()
		{
			// Subscribers run synchronously inside the setter, which is what lets the setter catch
			// their LimitationException and roll back.
			ConfigurationChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
