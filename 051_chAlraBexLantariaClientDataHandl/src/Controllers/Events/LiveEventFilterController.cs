/*
 * Feeds live events into a shared EventItemCollection through one live events group, which the
 * constructor tries to create from the provider. SetFilter stores the filter's entity identifiers
 * and constraints on the group and copies buffer limits from the first enabled live time-range
 * criterion. SetConfiguration maps the stored identifiers onto the new configuration's entities.
 * StartLoadItemsAsync pushes the identifiers and starts the group with OnEventReceived, which
 * adds, updates or removes collection items while holding a lock on the collection. Synchronous
 * loading and counting throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.Filters.Events;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Events
{
	internal class LiveEventFilterController : ISubEventFilterController, IDisposable
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LiveEventFilterController));

		private readonly object m_syncLock = new object();
		/// <summary>
		/// True between StartLoadItemsAsync and StopLoadItemsAsync; identifiers are passed to the
		/// group right away only while this is set.
		/// </summary>
		private bool m_started;

		private EventItemCollection m_eventCollection;
		private IDataHandlingLiveEventsProvider m_eventProvider;

		private IDataHandlingLiveEventsGroup m_liveEventsGroup;
		private IEnumerable<ILantariaEventEntityIdentifier> m_eventEntityIdentifiers;

		public bool IsCountingSupported
		{
			get { return false; }
		}

		public LiveEventFilterController(IDataHandlingLiveEventsProvider eventsProvider, EventItemCollection eventCollection)
		{
			m_eventCollection = eventCollection;
			m_eventProvider = eventsProvider;

			TryCreateLiveEventsGroup();
		}

		public void SetConfiguration(LantariaConfiguration activeConfiguration)
		{
			lock (m_syncLock)
			{
				_logger.Debug("Setting configuration.");

				if (m_liveEventsGroup != null)
				{
					// Snapshot the stored identifiers before clearing the group, so they can be
					// matched against the new configuration's entities.
					var eventEntityIdentifiers = (m_eventEntityIdentifiers ?? Enumerable.Empty<ILantariaEventEntityIdentifier>()).ToArray();
					m_liveEventsGroup.ClearEntityIdentifiers();

					m_eventEntityIdentifiers = Enumerable.Empty<ILantariaEventEntityIdentifier>();
					if (activeConfiguration != null)
					{
						// Keeps new entities whose definition id and configuration node id match a
						// stored identifier, e.g. a stored pair (7, 3) selects the new entity with
						// definition 7 on node 3 and takes its current Identifier.
						m_eventEntityIdentifiers = activeConfiguration.EventEntities
							.Where(e => eventEntityIdentifiers.Any(i => e.DefinitionId.Equals(i.DefinitionId) && e.ConfigurationNode.Id.Equals(i.ConfigurationNodeId)))
							.Select(e => e.Identifier)
							.ToArray();

						if (m_started)
						{
							m_liveEventsGroup.SetEntityIdentifiers(m_eventEntityIdentifiers);
						}
					}
				}

				_logger.Debug("Finished setting configuration.");
			}
		}

		public void SetFilter(Filters.Events.EventFilter eventFilter)
		{
			lock (m_syncLock)
			{
				// The group is null when creation failed in the constructor, so the filter is
				// ignored.
				if (m_liveEventsGroup == null)
				{
					return;
				}

				m_eventEntityIdentifiers = eventFilter.ExtractEntities();
				if (m_started)
				{
					m_liveEventsGroup.SetEntityIdentifiers(m_eventEntityIdentifiers);
				}

				m_liveEventsGroup.SetConstraints(eventFilter.ExtractConstraints(true).ToArray());

				// First throws InvalidOperationException when no enabled criterion has mode Live
				// or LiveandHistorical.
				var timeRangeCriterion = eventFilter.TimeRangeCriteria
					.First(c => c.Enabled &&
					            (c.TimeRangeSelectionMode == TimeRangeSelectionMode.Live || c.TimeRangeSelectionMode == TimeRangeSelectionMode.LiveandHistorical));

				m_eventCollection.LimitationMode = timeRangeCriterion.LiveTimeRangeCriterion.BufferLimitationMode;
				m_eventCollection.BufferSize = timeRangeCriterion.LiveTimeRangeCriterion.BufferSize;
				m_eventCollection.BufferDuration = (TimeSpan)timeRangeCriterion.LiveTimeRangeCriterion.BufferDuration;
			}
		}

		public ILantariaEventItem[] LoadItemsSync()
		{
			throw new NotSupportedException();
		}

		public long CountItemsSync()
		{
			throw new NotSupportedException();
		}

		public void StartLoadItemsAsync()
		{
			lock (m_syncLock)
			{
				// A second call while started does nothing.
				if (!m_started)
				{
					m_liveEventsGroup.SetEntityIdentifiers(m_eventEntityIdentifiers);
					m_liveEventsGroup.Start(OnEventReceived);
					m_started = true;
				}
			}
		}

		public void StopLoadItemsAsync()
		{
			lock (m_syncLock)
			{
				if (m_started)
				{
					// Identifiers are cleared on stop; StartLoadItemsAsync sets them again from
					// m_eventEntityIdentifiers.
					m_liveEventsGroup.Stop();
					m_liveEventsGroup.ClearEntityIdentifiers();
					m_started = false;
				}
			}
		}

		public void StartCountItemsAsync()
		{
			throw new NotSupportedException();
		}

		public void StopCountItemsAsync()
		{
			throw new NotSupportedException();
		}

		public void CancelItemsLoading()
		{
			lock (m_syncLock)
			{
				_logger.Debug("Canceling data loading.");
				// Only the group's identifiers are cleared; m_started and the stored identifiers
				// stay, so StartLoadItemsAsync does not re-push them while still started.
				m_liveEventsGroup.ClearEntityIdentifiers();
				_logger.Debug("Canceled data loading.");
			}
		}

		public void Dispose()
		{
			lock (m_syncLock)
			{
				if (m_liveEventsGroup != null)
				{
					// Each step has its own try, so a failing Dispose still lets the group be
					// removed from the provider.
					try
					{
						m_liveEventsGroup.Dispose();
					}
					catch (Exception ex)
					{
						_logger.Error(ex);
					}

					try
					{
						m_eventProvider.RemoveGroup(m_liveEventsGroup.Id);
					}
					catch (Exception ex)
					{
						_logger.Error(ex);
					}
				}

				m_liveEventsGroup = null;
				m_eventProvider = null;
				m_eventEntityIdentifiers = null;

				// Takes the same collection lock that OnEventReceived uses around its changes.
				lock (m_eventCollection)
				{
					m_eventCollection = null;
				}
			}
		}

		private void TryCreateLiveEventsGroup()
		{
			if (m_liveEventsGroup != null)
			{
				return;
			}

			try
			{
				// A failure is logged and swallowed, leaving the group null.
				m_liveEventsGroup = m_eventProvider.AddNewGroup();
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Failed to create HistoricalDataGroup.");
			}
		}

		private void OnEventReceived(IEnumerable<EventItemNotification> notifications)
		{
			// Notifications are grouped by type and each group is applied in one call; any type
			// other than addition, update or deletion throws NotSupportedException.
			foreach (var notificationGroup in notifications.GroupBy(n => n.NotificationInformation.NotificationType))
			{
				switch (notificationGroup.Key)
				{
					case LantariaItemNotificationType.Addition:
					case LantariaItemNotificationType.Update:
					{
						lock (m_eventCollection)
						{
							m_eventCollection.SetRange(notificationGroup.Select(n => n.Item), EventType.Live);
						}

						break;
					}
					case LantariaItemNotificationType.Deletion:
					{
						// Materialized once so RemoveAll does not enumerate the grouping again for
						// every collection item.
						var deletedIdentifiers = notificationGroup.Select(n => n.Item.Identifier).ToList();
						lock (m_eventCollection)
						{
							m_eventCollection.RemoveAll(e => deletedIdentifiers.Contains(e.Identifier));
						}

						break;
					}
					default:
					{
						throw new NotSupportedException();
					}
				}
			}
		}
	}
}
