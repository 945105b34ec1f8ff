using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
	public class HistoricalEventsFacade : IDisposable
	{
		private class ProviderRequestState
		{
			public IDataInterfaceIdentifier DataInterfaceIdentifier { get; }

			public IEventsProvider EventsProvider { get; }

			public EventFilter EventFilter { get; }

			public ProviderRequestState(IDataInterfaceIdentifier dataInterfaceIdentifier, IEventsProvider eventsProvider, EventFilter eventFilter)
			{
				DataInterfaceIdentifier = dataInterfaceIdentifier ?? throw new ArgumentNullException("dataInterfaceIdentifier");
				EventsProvider = eventsProvider ?? throw new ArgumentNullException("eventsProvider");
				EventFilter = eventFilter ?? throw new ArgumentNullException("eventFilter");
			}
		}

		private class RequestInfo : IDisposable
		{
			private readonly List<ProviderRequestState> _providerRequestStates = new List<ProviderRequestState>();

			public Action<Guid, IEnumerable<ILantariaEventItem>> Callback { get; }

			public bool HasProviderRequests => _providerRequestStates.Any();

			public IEnumerable<ProviderRequestState> ProviderRequestStates => _providerRequestStates.ToArray();

			public CancellationTokenSource CancellationTokenSource { get; }

			public RequestInfo(Action<Guid, IEnumerable<ILantariaEventItem>> callback)
			{
				Callback = callback;
				CancellationTokenSource = new CancellationTokenSource();
			}

			public void AddProviderRequestState(ProviderRequestState providerRequestState)
			{
				if (_providerRequestStates.Contains(providerRequestState))
				{
					throw new InvalidOperationException("An other request to the same data interface was already added. Please be sure to add a filter that contains unique entities for each data interface.");
				}
				_providerRequestStates.Add(providerRequestState);
			}

			public void Dispose()
			{
				CancellationTokenSource.Dispose();
				_providerRequestStates.Clear();
			}
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger("HistoricalEventsFacade");

		private const int BATCH_SIZE = 2000;

		private readonly ConfigurationFacade _configurationFacade;

		private readonly Dictionary<IDataInterfaceIdentifier, IEventsProvider> _eventsProviders = new Dictionary<IDataInterfaceIdentifier, IEventsProvider>();

		private readonly Dictionary<Guid, RequestInfo> _requestInfos = new Dictionary<Guid, RequestInfo>();

		private readonly object _requestsLock = new object();

		private readonly TimeSpan _refreshRate = TimeSpan.FromMilliseconds(1000);

		private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

		public event EventHandler<HistoricalEventsFacade, HistoricalEventsLoadingFinishedEventArgs> LoadingFinished;

		public bool IsWritingSupported
		{
			get
			{
				_lock.EnterReadLock();
				try
				{
					return _eventsProviders.Values.Any(p => p.IsWritingSupported);
				}
				finally
				{
					_lock.ExitReadLock();
				}
			}
		}

		public HistoricalEventsFacade(ConfigurationFacade configurationFacade)
		{
			_configurationFacade = configurationFacade ?? throw new ArgumentNullException("configurationFacade");
		}

		public void GetEvents(Guid requestId, EventFilter eventFilter, Action<Guid, IEnumerable<ILantariaEventItem>> callback)
		{
			_lock.EnterReadLock();
			try
			{
				var requestInfo = new RequestInfo(callback);
				lock (_requestsLock)
				{
					foreach (var eventsProvider in _eventsProviders)
					{
						try
						{
							if (eventsProvider.Value.IsConnected)
							{
								var filterForDataInterface = GetFilterForDataInterface(eventsProvider.Key, eventFilter);
								requestInfo.AddProviderRequestState(new ProviderRequestState(eventsProvider.Key, eventsProvider.Value, filterForDataInterface));
							}
							else
							{
								_logger.Warning("Data interface '" + eventsProvider.Key.UniqueName + "' is not connected. It's not queried for events.");
							}
						}
						catch (Exception e)
						{
							_logger.Error(e, "Event access on data interface failed.");
						}
					}
					_requestInfos.Add(requestId, requestInfo);
					MonitoredTask.ExecuteTask(() => ExecuteRequest(requestId), requestInfo.CancellationTokenSource.Token, $"Execute Request Task with ID {requestId}");
				}
			}
			finally
			{
				_lock.ExitReadLock();
			}
		}

		public IEnumerable<ILantariaEventItem> GetEvents(EventFilter eventFilter)
		{
			_lock.EnterReadLock();
			try
			{
				var events = new List<ILantariaEventItem>();
				foreach (var eventsProvider in _eventsProviders)
				{
					try
					{
						var filterForDataInterface = GetFilterForDataInterface(eventsProvider.Key, eventFilter);
						if (filterForDataInterface.EntityIdentifiers.Any())
						{
							if (eventsProvider.Value.IsConnected)
							{
								var eventItems = eventsProvider.Value.GetEvents(filterForDataInterface);
								if (eventItems != null)
								{
									events.AddRange(eventItems);
								}
							}
							else
							{
								_logger.Warning("Data interface '" + eventsProvider.Key.UniqueName + "' is not connected. It's not queried for events.");
							}
						}
					}
					catch (Exception e)
					{
						_logger.Error(e, "Event access on data interface failed.");
					}
				}
				return events.ToArray();
			}
			finally
			{
				_lock.ExitReadLock();
			}
		}

		public long GetEventsCount(EventFilter eventFilter, CancellationToken cancellationToken = default(CancellationToken))
		{
			_lock.EnterReadLock();
			try
			{
				long count = 0L;
				foreach (var eventsProvider in _eventsProviders)
				{
					if (cancellationToken.IsCancellationRequested)
					{
						return 0L;
					}
					try
					{
						var filterForDataInterface = GetFilterForDataInterface(eventsProvider.Key, eventFilter);
						if (filterForDataInterface.EntityIdentifiers.Any())
						{
							if (eventsProvider.Value.IsConnected)
							{
								count += eventsProvider.Value.GetEventsCount(filterForDataInterface, cancellationToken);
							}
							else
							{
								_logger.Warning("Data interface '" + eventsProvider.Key.UniqueName + "' is not connected. It's not queried for events count.");
							}
						}
					}
					catch (Exception e)
					{
						_logger.Error(e, "Event access on data interface failed.");
					}
				}
				return count;
			}
			finally
			{
				_lock.ExitReadLock();
			}
		}

		public void CreateUserEvent(ILantariaUserGeneratedEventItem eventItem)
		{
			if (eventItem == null)
			{
				throw new ArgumentNullException("eventItem");
			}
			_lock.EnterReadLock();
			try
			{
				foreach (var eventsProvider in GetWritingProviders(eventItem))
				{
					eventsProvider.CreateUserEvent(eventItem);
				}
			}
			finally
			{
				_lock.ExitReadLock();
			}
		}

		public void UpdateEventItems(IEnumerable<ILantariaEventItem> eventItems)
		{
			if (eventItems == null)
			{
				throw new ArgumentNullException("eventItems");
			}
			_lock.EnterReadLock();
			try
			{
				foreach (var group in GroupByWritingProvider(eventItems))
				{
					group.Key.UpdateEventItems(group.Value);
				}
			}
			finally
			{
				_lock.ExitReadLock();
			}
		}

		public void DeleteEventItems(IEnumerable<ILantariaEventItem> eventItems)
		{
			if (eventItems == null)
			{
				throw new ArgumentNullException("eventItems");
			}
			_lock.EnterReadLock();
			try
			{
				foreach (var group in GroupByWritingProvider(eventItems))
				{
					group.Key.DeleteEventItems(group.Value);
				}
			}
			finally
			{
				_lock.ExitReadLock();
			}
		}

		public void CancelAllPendingRequests()
		{
			IEnumerable<RequestInfo> requestInfos;
			lock (_requestsLock)
			{
				requestInfos = _requestInfos.Values.ToArray();
			}
			foreach (var requestInfo in requestInfos)
			{
				CancelRequest(requestInfo);
				try
				{
					requestInfo.Dispose();
				}
				catch (Exception e)
				{
					_logger.Error(e);
				}
			}
		}

		public void CancelRequest(Guid requestId)
		{
			if (!TryGetRequestInfo(requestId, out var requestInfo))
			{
				_logger.Debug("No request found to cancel");
				return;
			}
			CancelRequest(requestInfo);
		}

		public void Dispose()
		{
			_lock.EnterWriteLock();
			try
			{
				_eventsProviders.Clear();
			}
			finally
			{
				_lock.ExitWriteLock();
			}
		}

		internal void HandleDataInterfaceIdentifierChanged(IDataInterfaceIdentifier oldIdentifier, IDataInterfaceIdentifier newIdentifier)
		{
			_lock.EnterWriteLock();
			try
			{
				_eventsProviders.MoveItemsSafely(oldIdentifier, newIdentifier);
			}
			finally
			{
				_lock.ExitWriteLock();
			}
		}

		internal void AddEventsProvider(IDataInterfaceIdentifier dataInterfaceIdentifier, IEventsProvider eventsProvider)
		{
			_lock.EnterUpgradeableReadLock();
			try
			{
				if (_eventsProviders.ContainsKey(dataInterfaceIdentifier))
				{
					return;
				}
				_lock.EnterWriteLock();
				try
				{
					_eventsProviders.Add(dataInterfaceIdentifier, eventsProvider);
				}
				finally
				{
					_lock.ExitWriteLock();
				}
			}
			finally
			{
				_lock.ExitUpgradeableReadLock();
			}
		}

		internal bool RemoveEventsProvider(IDataInterfaceIdentifier dataInterfaceIdentifier)
		{
			_lock.EnterUpgradeableReadLock();
			try
			{
				if (!_eventsProviders.ContainsKey(dataInterfaceIdentifier))
				{
					return false;
				}
				_lock.EnterWriteLock();
				try
				{
					return _eventsProviders.Remove(dataInterfaceIdentifier);
				}
				finally
				{
					_lock.ExitWriteLock();
				}
			}
			finally
			{
				_lock.ExitUpgradeableReadLock();
			}
		}

		private IEnumerable<IEventsProvider> GetWritingProviders(ILantariaEventItem eventItem)
		{
			foreach (var eventsProvider in _eventsProviders)
			{
				if (eventsProvider.Value.IsConnected && eventsProvider.Value.IsWritingSupported && _configurationFacade.TryGetEventEntityForDataInterfaceIdentifier(eventsProvider.Key, eventItem.EntityIdentifier, out _))
				{
					yield return eventsProvider.Value;
				}
			}
		}

		private IDictionary<IEventsProvider, List<ILantariaEventItem>> GroupByWritingProvider(IEnumerable<ILantariaEventItem> eventItems)
		{
			var groups = new Dictionary<IEventsProvider, List<ILantariaEventItem>>();
			foreach (var eventItem in eventItems)
			{
				foreach (var eventsProvider in GetWritingProviders(eventItem))
				{
					if (!groups.TryGetValue(eventsProvider, out var items))
					{
						items = new List<ILantariaEventItem>();
						groups.Add(eventsProvider, items);
					}
					items.Add(eventItem);
				}
			}
			return groups;
		}

		private EventFilter GetFilterForDataInterface(IDataInterfaceIdentifier dataInterfaceIdentifier, EventFilter mainEventFilter)
		{
			var entityIdentifierList = new List<ILantariaEventEntityIdentifier>();
			foreach (var entityIdentifier in mainEventFilter.EntityIdentifiers)
			{
				if (_configurationFacade.TryGetEventEntityForDataInterfaceIdentifier(dataInterfaceIdentifier, entityIdentifier, out var entity))
				{
					entityIdentifierList.Add(entity.Identifier);
				}
			}
			var eventFilter = mainEventFilter.Clone();
			eventFilter.EntityIdentifiers.Clear();
			entityIdentifierList.ForEach(i => eventFilter.EntityIdentifiers.Add(i));
			return eventFilter;
		}

		private static void CancelRequest(RequestInfo requestInfo)
		{
			requestInfo.CancellationTokenSource.Cancel();
		}

		private void NotifyLoadingFinished(Guid requestId)
		{
			LoadingFinished?.Invoke(this, new HistoricalEventsLoadingFinishedEventArgs(requestId));
		}

		private static bool TryGetMinOrMaxTimestamp(IEnumerable<IDataInterfaceEventsReader> eventsReaders, bool readFromRecentToOldest, out DateTime minMaxTimestamp)
		{
			var array = eventsReaders.Where(r => r.CurrentItem != null).ToArray();
			if (!array.Any())
			{
				minMaxTimestamp = default(DateTime);
				return false;
			}
			minMaxTimestamp = (readFromRecentToOldest ? array.Max(r => r.CurrentItem.TimeStamp) : array.Min(r => r.CurrentItem.TimeStamp));
			return true;
		}

		private void ExecuteRequest(Guid requestId)
		{
			if (!TryGetRequestInfo(requestId, out var requestInfo))
			{
				_logger.Warning("Request info does not exist");
				NotifyLoadingFinished(requestId);
				return;
			}
			if (!requestInfo.HasProviderRequests)
			{
				_logger.Warning("No provider requests defined");
				NotifyLoadingFinished(requestId);
				return;
			}
			var dataInterfaceReaders = new Dictionary<IDataInterfaceIdentifier, IDataInterfaceEventsReader>();
			try
			{
				var maxEventsCount = GetNumberOfItemsToLoadAndReadDirection(requestInfo, out var readFromRecentToOldest);
				foreach (var providerRequestState in requestInfo.ProviderRequestStates)
				{
					if (requestInfo.CancellationTokenSource.IsCancellationRequested)
					{
						_logger.Information("Request was canceled.");
						return;
					}
					dataInterfaceReaders.Add(providerRequestState.DataInterfaceIdentifier, providerRequestState.EventsProvider.GetReader(providerRequestState.EventFilter));
				}
				foreach (var reader in dataInterfaceReaders.Values)
				{
					reader.TryRead(out _);
				}
				var eventsCount = 0;
				var stopwatch = Stopwatch.StartNew();
				var pendingItems = new List<ILantariaEventItem>();
				while (TryGetMinOrMaxTimestamp(dataInterfaceReaders.Values, readFromRecentToOldest, out var minMaxTimestamp))
				{
					if (requestInfo.CancellationTokenSource.IsCancellationRequested)
					{
						pendingItems.Clear();
						_logger.Information("Request was canceled.");
						break;
					}
					if (maxEventsCount > 0 && eventsCount >= maxEventsCount)
					{
						break;
					}
					foreach (var reader in dataInterfaceReaders.Values.Where(r => r.CurrentItem != null && r.CurrentItem.TimeStamp == minMaxTimestamp).ToArray())
					{
						pendingItems.Add(reader.CurrentItem);
						eventsCount++;
						reader.TryRead(out _);
					}
					if (pendingItems.Count >= BATCH_SIZE || stopwatch.Elapsed >= _refreshRate)
					{
						requestInfo.Callback.Invoke(requestId, pendingItems.ToArray());
						pendingItems.Clear();
						stopwatch.Restart();
					}
				}
				if (pendingItems.Any())
				{
					requestInfo.Callback.Invoke(requestId, pendingItems.ToArray());
					pendingItems.Clear();
				}
			}
			finally
			{
				dataInterfaceReaders.Values.ForEach(delegate(IDataInterfaceEventsReader r)
				{
					try
					{
						r.Dispose();
					}
					catch (Exception e)
					{
						_logger.Error(e);
					}
				});
				try
				{
					requestInfo.Dispose();
				}
				catch (Exception e)
				{
					_logger.Error(e);
				}
				RemoveRequestInfo(requestId);
				NotifyLoadingFinished(requestId);
			}
		}

		private static int? GetNumberOfItemsToLoadAndReadDirection(RequestInfo requestInfo, out bool readFromRecentToOldest)
		{
			var mostRecentConstraint = requestInfo.ProviderRequestStates.SelectMany(s => s.EventFilter.Constraints.OfType<MostRecentConstraint>()).FirstOrDefault();
			var oldestConstraint = requestInfo.ProviderRequestStates.SelectMany(s => s.EventFilter.Constraints.OfType<OldestConstraint>()).FirstOrDefault();
			int? maxEventsCount = null;
			readFromRecentToOldest = false;
			if (mostRecentConstraint != null)
			{
				maxEventsCount = mostRecentConstraint.Count;
				readFromRecentToOldest = true;
			}
			else if (oldestConstraint != null)
			{
				maxEventsCount = oldestConstraint.Count;
			}
			return maxEventsCount;
		}

		private bool TryGetRequestInfo(Guid requestId, out RequestInfo requestInfo)
		{
			lock (_requestsLock)
			{
				return _requestInfos.TryGetValue(requestId, out requestInfo);
			}
		}

		private void RemoveRequestInfo(Guid requestId)
		{
			lock (_requestsLock)
			{
				_requestInfos.Remove(requestId);
			}
		}
	}
}
