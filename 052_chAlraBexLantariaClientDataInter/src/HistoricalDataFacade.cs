/*
 * Fans one client data request out to every connected historical data provider. It follows each
 * provider's packet stream until that stream completes, fails, times out or its provider changes
 * connection state, and raises RequestLoadingFinished once every provider part of the request has
 * ended. GetData builds a filter for each interface and registers a RequestInfo holding one
 * ProviderRequestState per provider, recording which provider request ID belongs to which client
 * request. Provider HistoricalItemReceived events come back through OnHistoricalDataReceived,
 * which uses that mapping to forward items to the caller's callback and merge decimation counts,
 * and FinalizeRequest removes that bookkeeping before the finished event is raised. Provider
 * registration is guarded by a reader/writer lock and request bookkeeping by a separate monitor
 * lock, while a facade-wide one-shot timer, pushed back on each request and packet, raises
 * AllRequestsLoaded after three seconds without activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.PrioritizationConstraint;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalData;
using ch.AlraBex.Lantaria.Connectivity;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
	public class HistoricalDataFacade : IDisposable
	{
		#region Private types
		
		/// <summary>
		/// Packet bookkeeping for one provider's share of a client request. It is terminated by its
		/// packet numbers adding up, by an error packet, or from outside through
		/// SetRequestAsTerminated, and is marked processed once nothing more of it remains to be
		/// forwarded.
		/// </summary>
		private class ProviderRequestState
		{
			#region Private members
			
			/// <summary>
			/// Read by the RequestTerminated setter to see whether every sibling state of the same
			/// request has already ended.
			/// </summary>
			private readonly HistoricalDataFacade.RequestInfo _owningRequestInfo;
			
			/// <summary>
			/// Running sum of the packet numbers received so far, compared with _total to detect
			/// completion.
			/// </summary>
			private int _currentPacketSum;
			
			/// <summary>
			/// Expected sum of all packet numbers; stays null until the packet flagged LastPacket
			/// arrives.
			/// </summary>
			private int? _total;
			
			private bool _requestTerminated;
			
			#endregion
			
			#region Public properties
			
			public Guid ProviderRequestId
			{
				get;
			}
			
			public IHistoricalDataProvider HistoricalDataProvider
			{
				get;
			}
			
			public bool RequestTerminated
			{
				get
				{
					return _requestTerminated;
				}
				// Checks the siblings before storing the new value, so IsLastRequestTerminated
				// goes to the state whose termination ends the request: with states A and B,
				// terminating A while B runs leaves A's flag false, then terminating B finds A
				// ended and sets B's flag. All over no siblings is true, so a single state is last
				// on its own. Every caller holds the facade's request lock, so two states cannot
				// each see the other as still running.
				private set
				{
					if(_owningRequestInfo.ProviderRequestStates.Where(p => p != this).All(p => p.RequestTerminated))
					{
						IsLastRequestTerminated = true;
					}
					
					_requestTerminated = value;
				}
			}
			
			/// <summary>
			/// Set once this state's termination found every sibling already terminated;
			/// OnHistoricalDataReceived finalizes the request when it sees this flag.
			/// </summary>
			public bool IsLastRequestTerminated
			{
				get;
				private set;
			}
			
			/// <summary>
			/// Becomes true when no further items of this state remain to be forwarded;
			/// RequestInfo.IsAllDataProcessed waits on it.
			/// </summary>
			public bool RequestDataHasBeenProcessed
			{
				get;
				private set;
			}
			
			#endregion
			
			#region Constructors
			
			public ProviderRequestState(Guid providerRequestId, IHistoricalDataProvider historicalDataProvider, HistoricalDataFacade.RequestInfo owningRequestInfo)
			{
				_owningRequestInfo = owningRequestInfo;
				
				ProviderRequestId = providerRequestId;
				
				HistoricalDataProvider = historicalDataProvider ?? throw new ArgumentNullException(nameof(historicalDataProvider));
				
				_currentPacketSum = 0;
			}
			
			#endregion
			
			#region Public methods
			
			/// <summary>
			/// Completion is detected by sums rather than by counting, so packets numbered 1 to n
			/// may arrive in any order: the LastPacket packet's number n gives the expected sum
			/// n(n+1)/2. Example: packets 2, 3 (last) and 1 arrive in that order; after 3 the sum
			/// is 5 against a total of 6, so the state continues, and packet 1 brings the sum to 6
			/// and terminates it.
			/// </summary>
			public void SetReceivedPacket(int packetNumber, DataPacketIdentifier packetIdentifier)
			{
				_currentPacketSum += packetNumber; // The Gauss sum can be deducted successively
				
				if((packetIdentifier & DataPacketIdentifier.LastPacket) == DataPacketIdentifier.LastPacket)
				{
					_total = packetNumber * (packetNumber + 1) / 2; // Gauss sum
					_logger.Trace("Total number of packets is known.");
				}
				else if((packetIdentifier & DataPacketIdentifier.ErrorPacket) == DataPacketIdentifier.ErrorPacket ||
				        (packetIdentifier & DataPacketIdentifier.ErrorPacket) == DataPacketIdentifier.ErrorPacket)
				{
					// An error-flagged packet ends this provider's part at once, whatever the
					// packet sum.
					RequestTerminated = true;
					_logger.Trace("Inconsistent packets. Terminating request.");
				}
				
				// Evaluated after every packet, including one that arrives after the LastPacket
				// packet.
				if(_total.HasValue && _currentPacketSum == _total.Value)
				{
					RequestTerminated = true;
					_logger.Trace("End of data.");
				}
				else
				{
					_logger.Trace("Continue data.");
				}
			}
			
			/// <summary>
			/// Called when a provider call fails in GetData or when the provider's connection state
			/// changes, so the state ends without waiting for its remaining packets.
			/// </summary>
			public void SetRequestAsTerminated()
			{
				// A state that ends without its final packet has no data left to hand over.
				if(!RequestTerminated)
				{
					RequestDataHasBeenProcessed = true;
				}
				
				RequestTerminated = true;
			}
			
			public void SetRequestDataHasBeenProcessed()
			{
				RequestDataHasBeenProcessed = true;
			}
			
			#endregion
		}
		
		/// <summary>
		/// Everything tracked for one client request: its provider states, the caller's item
		/// callback, the decimation information handed over at the end, and an idle timer that
		/// raises RequestTimeout if no items are forwarded within LOADING_IDLE_TIMEOUT_MS.
		/// </summary>
		private class RequestInfo : IDisposable
		{
			#region Private members
			
			/// <summary>
			/// 60 000 ms; the timer is one-shot, so it fires only if nothing pushes it back within
			/// that span.
			/// </summary>
			private const int LOADING_IDLE_TIMEOUT_MS = 60 * 1000;
			
			private readonly Action<Guid, IEnumerable<ILantariaDataItem>> _processDataCallback;
			
			private readonly Dictionary<Guid, HistoricalDataFacade.ProviderRequestState> _providerRequestStates = new Dictionary<Guid, HistoricalDataFacade.ProviderRequestState>();
			
			/// <summary>
			/// Separate lock so resetting the timer from ProcessData cannot race with Dispose
			/// disposing and nulling it.
			/// </summary>
			private readonly object _requestTimeoutTimerLock = new object();
			
			private Timer _requestTimeoutTimer;
			
			#endregion
			
			#region Public events
			
			public event EventHandler RequestTimeout;
			
			#endregion
			
			#region Public properties
			
			public bool HasProviderRequests
			{
				get
				{
					lock(_providerRequestStates)
					{
						return _providerRequestStates.Any();
					}
				}
			}
			
			/// <summary>
			/// Returns an array copied under the lock, so callers can enumerate it while states are
			/// being added.
			/// </summary>
			public IEnumerable<HistoricalDataFacade.ProviderRequestState> ProviderRequestStates
			{
				get
				{
					lock(_providerRequestStates)
					{
						return _providerRequestStates.Values.ToArray();
					}
				}
			}
			
			/// <summary>
			/// Filled by FinalizeRequest with the decimation counts gathered for this request,
			/// before the loading-finished event reads it.
			/// </summary>
			public Dictionary<ILantariaDataEntityIdentifier, DecimationInformation> DecimationsInformations
			{
				get;
				set;
			}
			
			/// <summary>
			/// All over an empty set is true, so a request with no provider states counts as
			/// terminated.
			/// </summary>
			public bool IsAllRequestTerminated
			{
				get
				{
					lock(_providerRequestStates)
					{
						return _providerRequestStates.All(r => r.Value.RequestTerminated);
					}
				}
			}
			
			/// <summary>
			/// Also true when there are no provider states, so WaitUntilAllDataIsProcessed then
			/// returns at once.
			/// </summary>
			public bool IsAllDataProcessed
			{
				get
				{
					lock(_providerRequestStates)
					{
						return _providerRequestStates.All(r => r.Value.RequestDataHasBeenProcessed);
					}
				}
			}
			
			public bool IsCancelled
			{
				get;
				private set;
			}
			
			public int NumberOfProviderRequest
			{
				get
				{
					lock(_providerRequestStates)
					{
						return _providerRequestStates.Count;
					}
				}
			}
			
			/// <summary>
			/// Increased by OnHistoricalDataReceived with the item count of each packet; packets
			/// without items add zero.
			/// </summary>
			public long NumberOfPointsLoadedByThisRequestInfo
			{
				get;
				set;
			}
			
			public DateTime StartTime
			{
				get;
			}
			
			#endregion
			
			#region Constructors
			
			public RequestInfo(Action<Guid, IEnumerable<ILantariaDataItem>> processDataCallback, DateTime startTime)
			{
				_processDataCallback = processDataCallback;
				StartTime = startTime;
				// The idle timer starts as soon as the request is created, before any provider is
				// asked for data.
				_requestTimeoutTimer = new Timer(TimeoutTimerEllapsed, null, LOADING_IDLE_TIMEOUT_MS, Timeout.Infinite);
			}
			
			#endregion
			
			#region Private methods
			
			/// <summary>
			/// Runs on a thread-pool thread; GetData subscribes a handler that cancels and
			/// finalizes the request.
			/// </summary>
			private void TimeoutTimerEllapsed(object state)
			{
				RequestTimeout?.Invoke(this, EventArgs.Empty);
			}
			
			/// <summary>
			/// After Dispose the field is null, so a late ProcessData call has nothing to reset.
			/// </summary>
			private void ResetTimeoutTimer()
			{
				lock(_requestTimeoutTimerLock)
				{
					_requestTimeoutTimer?.Change(LOADING_IDLE_TIMEOUT_MS, Timeout.Infinite);
				}
			}
			
			#endregion
			
			#region Public methods
			
			/// <summary>
			/// Reached only for packets that carry items, so only delivered data postpones the idle
			/// timeout; the callback runs synchronously on the calling thread.
			/// </summary>
			public void ProcessData(Guid requestId, IEnumerable<ILantariaDataItem> items)
			{
				ResetTimeoutTimer();
				
				_processDataCallback.Invoke(requestId, items);
			}
			
			/// <summary>
			/// A provider request ID may appear only once; a duplicate throws instead of replacing
			/// the earlier state.
			/// </summary>
			public void AddProviderRequestState(Guid providerRequestId, HistoricalDataFacade.ProviderRequestState providerRequestState)
			{
				lock(_providerRequestStates)
				{
					if(_providerRequestStates.ContainsKey(providerRequestId))
					{
						throw new InvalidOperationException("Provider request state with specified request ID already exists.");
					}
					
					_providerRequestStates.Add(providerRequestId, providerRequestState);
				}
			}
			
			public bool TryGetProviderRequestState(Guid providerRequestId, out HistoricalDataFacade.ProviderRequestState providerRequestState)
			{
				lock(_providerRequestStates)
				{
					return _providerRequestStates.TryGetValue(providerRequestId, out providerRequestState);
				}
			}
			
			/// <summary>
			/// Only raises the flag; asking providers to stop and finalizing are done by the
			/// facade.
			/// </summary>
			public void SetRequestInfoToCancelled()
			{
				IsCancelled = true;
			}
			
			/// <summary>
			/// Stops the idle timer for good; FinalizeRequest calls this as its last step.
			/// </summary>
			public void Dispose()
			{
				lock(_requestTimeoutTimerLock)
				{
					_requestTimeoutTimer?.Dispose();
					_requestTimeoutTimer = null;
				}
			}
			
			/// <summary>
			/// Unknown IDs are ignored.
			/// </summary>
			public void SetRequestTerminated(Guid providerRequestId)
			{
				lock(_providerRequestStates)
				{
					if(_providerRequestStates.TryGetValue(providerRequestId, out var requestState))
					{
						requestState.SetRequestAsTerminated();
					}
				}
			}
			
			/// <summary>
			/// Polls every 50 ms until every provider state has handed over its data, or stops
			/// early once the request is cancelled; it has no timeout of its own.
			/// </summary>
			public void WaitUntilAllDataIsProcessed()
			{
				while(!IsAllDataProcessed)
				{
					if(IsCancelled)
					{
						break;
					}
					
					Thread.Sleep(50); // A little wait loop may not be the best technique.
				}
			}
			
			#endregion
		}
		
		#endregion
		
		#region Private members
		
		/// <summary>
		/// A prioritization constraint built here gets at least this many blocks, whatever the
		/// caller asked for.
		/// </summary>
		private const int MIN_NUMBER_OF_BLOCKS_IN_PRIORITIZATION_CONSTRAINT = 2;
		
		/// <summary>
		/// Quiet period after which AllRequestsLoaded is raised; each reset pushes it back by the
		/// full three seconds.
		/// </summary>
		private const int DELAY_BEFORE_CONSIDERING_NO_PENDING_REQUESTS = 3 * 1000; // 3 seconds
		
		private readonly Dictionary<IDataInterfaceIdentifier, IHistoricalDataProvider> _historicalDataProviders = new Dictionary<IDataInterfaceIdentifier, IHistoricalDataProvider>();
		
		/// <summary>
		/// Client requests still in progress, keyed by the caller's request ID. This map,
		/// _providerRequestIdToRequestId and _loadedDecimationInformation are changed only under
		/// _requestsLock.
		/// </summary>
		private readonly Dictionary<Guid, HistoricalDataFacade.RequestInfo> _requestInfos = new Dictionary<Guid, HistoricalDataFacade.RequestInfo>();
		
		/// <summary>
		/// Maps each provider request ID created in GetData back to its client request; entries are
		/// removed when the request is finalized or the provider call fails, after which packets
		/// for that ID are dropped.
		/// </summary>
		private readonly Dictionary<Guid, Guid> _providerRequestIdToRequestId = new Dictionary<Guid, Guid>();
		
		private readonly object _requestsLock = new object();
		
		/// <summary>
		/// Decimation counts merged from each provider's last packet, per client request, until
		/// FinalizeRequest moves them into the RequestInfo.
		/// </summary>
		private readonly Dictionary<Guid, Dictionary<ILantariaDataEntityIdentifier, DecimationInformation>> _loadedDecimationInformation = new Dictionary<Guid, Dictionary<ILantariaDataEntityIdentifier, DecimationInformation>>();
		
		private readonly ConfigurationFacade _configurationFacade;
		
		/// <summary>
		/// Static and shared with the nested ProviderRequestState, which logs its packet decisions
		/// through it.
		/// </summary>
		private static Logger _logger = LoggerProvider.GetLogger("HistoricalDataFacade");

		/// <summary>
		/// Guards _historicalDataProviders. Recursion is enabled because GetData holds the read
		/// lock while GetDataFiltersForDataInterfaces and the constraint updaters each take it
		/// again.
		/// </summary>
		private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

		private readonly Timer _loadingFinishedTimer;
		
		#endregion
		
		#region Public events
		
		public event EventHandler<HistoricalDataFacade, HistoricalDataLoadingFinishedEventArgs> RequestLoadingFinished;
		
		public event EventHandler<HistoricalDataFacade, EventArgs> AllRequestsLoaded;
		
		#endregion
		
		#region Public properties
		
		/// <summary>
		/// True as soon as one registered provider supports readers, whether connected or not.
		/// </summary>
		public bool SupportReaderRequests
		{
			get
			{
				_lock.EnterReadLock();
				try
				{
					return _historicalDataProviders.Values.Any(p => p.SupportReaderRequests);
				}
				finally
				{
					_lock.ExitReadLock();
				}
			}
		}
		
		#endregion
		
		#region Constructors
		
		public HistoricalDataFacade(ConfigurationFacade configurationFacade)
		{
			_configurationFacade = configurationFacade ?? throw new ArgumentNullException(nameof(configurationFacade));
			// Starts counting at construction, so AllRequestsLoaded fires three seconds later even
			// if no request was ever made.
			_loadingFinishedTimer = new Timer(LoadingFinishedElapsed, null, DELAY_BEFORE_CONSIDERING_NO_PENDING_REQUESTS, Timeout.Infinite);
		}
		
		#endregion
		
		#region Internal API
		
		/// <summary>
		/// Done under the write lock so no reader sees the providers half re-keyed.
		/// </summary>
		internal void HandleDataInterfaceIdentifierChanged(IDataInterfaceIdentifier oldIdentifier, IDataInterfaceIdentifier newIdentifier)
		{
			_lock.EnterWriteLock();
			try
			{
				_historicalDataProviders.MoveItemsSafely(oldIdentifier, newIdentifier);
			}
			finally
			{
				_lock.ExitWriteLock();
			}
		}
		
		/// <summary>
		/// The upgradeable read lock keeps another writer from slipping in between the duplicate
		/// check and the insert; only one thread at a time can hold it.
		/// </summary>
		internal void AddHistoricalDataProvider(IDataInterfaceIdentifier dataInterfaceIdentifier, IHistoricalDataProvider historicalDataProvider)
		{
			_lock.EnterUpgradeableReadLock();
			try
			{
				// Sanity check
				if(_historicalDataProviders.ContainsKey(dataInterfaceIdentifier))
				{
					// A second provider for an identifier already registered is ignored, and its
					// events are not subscribed.
					return; // Just get lost
				}
				
				_lock.EnterWriteLock();
				try
				{
					_historicalDataProviders.Add(dataInterfaceIdentifier, historicalDataProvider);
					RegisterHistoricalDataProviderEvents(historicalDataProvider);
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
		
		/// <summary>
		/// Returns false for an unknown identifier. Events are unsubscribed before removal, so
		/// later events of the removed provider are not handled here.
		/// </summary>
		internal bool RemoveHistoricalDataProvider(IDataInterfaceIdentifier dataInterfaceIdentifier)
		{
			_lock.EnterUpgradeableReadLock();
			try
			{
				if(!_historicalDataProviders.TryGetValue(dataInterfaceIdentifier, out var historicalDataProvider))
				{
					return false;
				}

				_lock.EnterWriteLock();
				try
				{
					UnregisterHistoricalDataProviderEvents(historicalDataProvider);

					return _historicalDataProviders.Remove(dataInterfaceIdentifier);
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
		
		/// <summary>
		/// Starts one asynchronous load: items reach callback over any number of packets, and the
		/// end is signalled by RequestLoadingFinished with the same requestId. A requestId still in
		/// progress makes the dictionary add throw, and a NotSupportedException from filter
		/// building reaches the caller.
		/// </summary>
		public void GetData(Guid requestId, DataFilter dataFilter, Action<Guid, IEnumerable<ILantariaDataItem>> callback)
		{
			_logger.Trace($"Getting data with requestId: {requestId}.");
			
			ResetLoadingTimer();
			
			_lock.EnterReadLock();
			try
			{
				var requestInfo = new RequestInfo(callback, DateTime.Now);
				// On idle timeout the request is marked cancelled and finalized, and the finished
				// event carries no decimation information.
				requestInfo.RequestTimeout += (a, c) =>
				{
					requestInfo.SetRequestInfoToCancelled();
					FinalizeRequest(requestId, requestInfo);
					
					ResetLoadingTimer();
					
					_logger.Warning("Cancelling loading because of timeout.");
					RequestLoadingFinished?.Invoke(this, new HistoricalDataLoadingFinishedEventArgs(requestId, null));
				};
				
				// OnHistoricalDataReceived takes this same lock, so a packet arriving on another
				// thread waits until every provider request ID of this request is registered.
				lock(_requestsLock)
				{
					ResetLoadingTimer();
					
					// Built before the request is registered, so a rejected filter leaves no entry
					// behind.
					var dataFiltersForDataInterfaces = GetDataFiltersForDataInterfaces(dataFilter);
					
					_requestInfos.Add(requestId, requestInfo);
					_loadedDecimationInformation[requestId] = new Dictionary<ILantariaDataEntityIdentifier, DecimationInformation>();
					
					foreach(var providerPair in _historicalDataProviders)
					{
						try
						{
							var historicalDataProvider = providerPair.Value;
							if(historicalDataProvider.IsConnected)
							{
								var providerRequestId = Guid.NewGuid();
								
								_providerRequestIdToRequestId.Add(providerRequestId, requestId);
								
								// The state is added before the provider is called, so a packet
								// raised during the call on this thread already finds it.
								requestInfo.AddProviderRequestState(providerRequestId, new ProviderRequestState(providerRequestId, historicalDataProvider, requestInfo));
								
								try
								{
									_logger.Trace($"GetData Provider requestId: {providerRequestId} with client requestId: {requestId}.");
									// If filter building failed for this interface, the dictionary
									// lookup throws here and is handled like a failing provider
									// call.
									historicalDataProvider.GetData(providerRequestId, dataFiltersForDataInterfaces[providerPair.Key]);
								}
								catch
								{
									// Terminating a state that had not ended also marks it
									// processed, since no data will come for it.
									requestInfo.SetRequestTerminated(providerRequestId);
									_providerRequestIdToRequestId.Remove(providerRequestId); // Revert operations
								}
							}
							else
							{
								_logger.Warning($"Unable to get data from data interface '{providerPair.Key.UniqueName}'. It is not connected.");
							}
						}
						catch(Exception exc)
						{
							_logger.Error(exc, "Unable to get data from data interface.");
						}
					}
					
					// No connected provider was asked, so the request finishes at once,
					// synchronously and inside the locks, with empty decimation information.
					if(!requestInfo.HasProviderRequests)
					{
						FinalizeRequest(requestId, requestInfo);
						NotifyLoadingFinished(requestId, new Dictionary<ILantariaDataEntityIdentifier, DecimationInformation>());
					}
				}
			}
			finally
			{
				_lock.ExitReadLock();
			}
		}
		
		/// <summary>
		/// Sums the counts of connected providers; disconnected or failing ones contribute zero.
		/// The caller's filter is passed as is, without the per-interface translation GetData
		/// applies.
		/// </summary>
		public long GetDataCount(DataFilter dataFilter)
		{
			_lock.EnterReadLock();
			try
			{
				var dataCount = (long)0;
				
				foreach(var providerPair in _historicalDataProviders)
				{
					try
					{
						var historicalDataProvider = providerPair.Value;
						if(historicalDataProvider.IsConnected)
						{
							dataCount += historicalDataProvider.GetDataCount(dataFilter);
						}
						else
						{
							_logger.Warning($"Unable to get data from data interface '{providerPair.Key.UniqueName}'. It is not connected.");
						}
					}
					catch(Exception exc)
					{
						_logger.Error(exc, "Unable to get data from data interface.");
					}
				}
				
				return dataCount;
			}
			finally
			{
				_lock.ExitReadLock();
			}
		}
		
		/// <summary>
		/// CancelRequest(RequestInfo) takes the lock itself per request and calls the providers
		/// outside it.
		/// </summary>
		public void CancelAllPendingRequests()
		{
			IEnumerable<RequestInfo> irpInfos;

			lock (_requestsLock)
			{
				irpInfos = _requestInfos.Values.ToArray();
			}
			
			// No need to lock _requestsLock here because we are using a copy of the receiver collection
			_logger.Trace("Cancelling all pending HRP requests.");
			// Resolves to the private overload taking a RequestInfo.
			irpInfos.ForEach(CancelRequest);
		}
		
		/// <summary>
		/// Does nothing for an unknown ID or one without provider requests. Cancelling neither
		/// finalizes the request nor raises RequestLoadingFinished; it only asks the providers to
		/// stop.
		/// </summary>
		public void CancelRequest(Guid requestId)
		{
			RequestInfo requestInfo;
			lock(_requestsLock)
			{
				if(!_requestInfos.TryGetValue(requestId, out requestInfo) ||
				   !requestInfo.HasProviderRequests)
				{
					return;
				}
			}
			_logger.Trace($"Cancelling HRP requests with requestId: {requestId}.");
			
			CancelRequest(requestInfo);
		}
		
		/// <summary>
		/// Combines the readers of connected providers that support reader requests into one
		/// HistoricalDataReader.
		/// </summary>
		public ILantariaDataReader GetReader(DataFilter filter, bool headerOnly)
		{
			_lock.EnterReadLock();
			try
			{
				var readers = new List<ILantariaDataReader>();
				// A provider whose data range starts earlier comes before one starting later, and
				// providers reporting no range sort last.
				foreach(var providerPair in _historicalDataProviders.Where(p => p.Value.SupportReaderRequests).OrderBy(p =>
				{
					if(p.Value.TryGetDataRange(out var timeRange))
					{
						return timeRange.Min;
					}
					
					// Reader with no data should go last
					return DateTime.MaxValue;
				}))
				{
					if(providerPair.Value.IsConnected)
					{
						readers.Add(providerPair.Value.GetDataReader(filter, headerOnly));
					}
					else
					{
						_logger.Warning($"Unable to get data from data interface '{providerPair.Key.UniqueName}'. It is not connected.");
					}
				}
				
				return new HistoricalDataReader(readers);
			}
			finally
			{
				_lock.ExitReadLock();
			}
		}
		
		#endregion

		public void Dispose()
		{
			_lock.EnterWriteLock();
			try
			{
				_historicalDataProviders.Values.ForEach(UnregisterHistoricalDataProviderEvents);
				_historicalDataProviders.Clear();
			}
			finally
			{
				_lock.ExitWriteLock();
			}
		}
		
		#region Private methods
		
		/// <summary>
		/// Raised only when neither GetData nor any packet reset the timer within the delay; being
		/// one-shot, it fires once per quiet period until reset again.
		/// </summary>
		private void LoadingFinishedElapsed(object state)
		{
			_logger.Debug($"No request have been answered in less than {DELAY_BEFORE_CONSIDERING_NO_PENDING_REQUESTS} ms.");
			
			AllRequestsLoaded?.Invoke(this, EventArgs.Empty);
		}
		
		private void ResetLoadingTimer()
		{
			_loadingFinishedTimer.Change(DELAY_BEFORE_CONSIDERING_NO_PENDING_REQUESTS, Timeout.Infinite);
		}
		
		/// <summary>
		/// Connection status changes and data packets of each registered provider are routed to the
		/// two handlers below.
		/// </summary>
		private void RegisterHistoricalDataProviderEvents(IHistoricalDataProvider historicalDataProvider)
		{
			historicalDataProvider.ConnectionStatusChanged += OnHistoricalDataProviderConnectionLost;
			historicalDataProvider.HistoricalItemReceived += OnHistoricalDataReceived;
		}
		
		private void UnregisterHistoricalDataProviderEvents(IHistoricalDataProvider historicalDataProvider)
		{
			historicalDataProvider.ConnectionStatusChanged -= OnHistoricalDataProviderConnectionLost;
			historicalDataProvider.HistoricalItemReceived -= OnHistoricalDataReceived;
		}
		
		/// <summary>
		/// Gives each registered interface its own copy of the filter, with entity identifiers
		/// translated through the configuration to that interface's identifiers; requested entities
		/// the interface does not know are left out, so a copy can end up with none. Availability
		/// is fetched only when a prioritization or near-timestamp constraint is present, and then
		/// drives the constraint updates.
		/// </summary>
		private Dictionary<IDataInterfaceIdentifier, DataFilter> GetDataFiltersForDataInterfaces(DataFilter dataFilter)
		{
			_lock.EnterReadLock();
			try
			{
				var prioritizationConstraint = dataFilter.Constraints.OfType<PrioritizationConstraint>().FirstOrDefault();
				var hasNearTimestampConstraint = dataFilter.DataEntityConstraints.SelectMany(c => c.Value).OfType<NearTimestampConstraint>().Any();
				// The two constraint kinds are rejected together before any provider is touched.
				if(prioritizationConstraint != null && hasNearTimestampConstraint)
				{
					throw new NotSupportedException("Filters containing a prioritization constraint and at least one timestamp constraint are currently not supported together.");
				}
				
				var dataFiltersForDataInterfaces = new Dictionary<IDataInterfaceIdentifier, DataFilter>();
				
				var dataAvailabilityInfosForDataInterfaces = new Dictionary<IDataInterfaceIdentifier, IEnumerable<DataAvailabilityInfo>>();
				foreach(var providerPair in _historicalDataProviders)
				{
					try
					{
						var historicalDataProvider = providerPair.Value;
						
						var dataFilterForDataInterface = dataFilter.Clone();
						var ids = new List<ILantariaDataEntityIdentifier>();
						foreach(var requestedDataEntityIdentifier in dataFilter.EntityIdentifiers)
						{
							if(_configurationFacade.TryGetDataEntityForDataInterfaceIdentifier(providerPair.Key, requestedDataEntityIdentifier.Id, requestedDataEntityIdentifier.SubId, out var dataEntity))
							{
								ids.Add(dataEntity.Identifier);
							}
						}
						
						dataFilterForDataInterface.EntityIdentifiers.Clear();
						ids.ForEach(i => dataFilterForDataInterface.EntityIdentifiers.Add(i));
						dataFiltersForDataInterfaces.Add(providerPair.Key, dataFilterForDataInterface);
						
						if(historicalDataProvider.SupportDataAvailabilityRequests && (prioritizationConstraint != null || hasNearTimestampConstraint))
						{
							if(historicalDataProvider.IsConnected)
							{
								// Queried with the caller's original filter, not the translated
								// copy.
								var dataAvailability = historicalDataProvider.GetDataAvailability(dataFilter);
								if(dataAvailability != null)
								{
									dataAvailabilityInfosForDataInterfaces.Add(providerPair.Key, dataAvailability);
								}
							}
							else
							{
								_logger.Warning($"Unable to get data availability from data interface '{providerPair.Key.UniqueName}'. It is not connected.");
							}
						}
					}
					catch(Exception exc)
					{
						_logger.Error(exc, "Unable to get data from data interface.");
					}
				}
				
				if(prioritizationConstraint != null)
				{
					UpdateDataFiltersWithPrioritizationConstraint(dataFiltersForDataInterfaces, dataAvailabilityInfosForDataInterfaces, prioritizationConstraint);
				}
				
				if(hasNearTimestampConstraint)
				{
					UpdateDataFiltersWithNearTimestampConstraints(dataFilter, dataFiltersForDataInterfaces, dataAvailabilityInfosForDataInterfaces);
				}
				
				return dataFiltersForDataInterfaces;
			}
			finally
			{
				_lock.ExitReadLock();
			}
		}
		
		/// <summary>
		/// Adds one shared DateTimePrioritizationConstraint to each entity that has availability on
		/// an interface. The block duration is the longest single time range reported by any
		/// interface: with ranges of 10 and 30 minutes each block lasts 30 minutes, and a requested
		/// block count of 1 is raised to 2.
		/// </summary>
		private void UpdateDataFiltersWithPrioritizationConstraint(IReadOnlyDictionary<IDataInterfaceIdentifier, DataFilter> dataFilterForDataInterfaces, IReadOnlyDictionary<IDataInterfaceIdentifier, IEnumerable<DataAvailabilityInfo>> dataAvailabilityInfosForDataInterfaces, PrioritizationConstraint prioritizationConstraint)
		{
			_lock.EnterReadLock();
			try
			{
				var dataAvailabilityInfos = dataAvailabilityInfosForDataInterfaces.Values.SelectMany(v => v);
				if(dataAvailabilityInfos.Any())
				{
					var maxRecordingDuration = dataAvailabilityInfos.SelectMany(dai => dai.TimeRanges).Max(tr => tr.GetDuration().Ticks);
					// When all ranges have zero length the filters stay unchanged.
					if(maxRecordingDuration > 0)
					{
						var blockDuration = new TimeSpan(maxRecordingDuration);
						var range = new DateTimePrioritizationConstraint(Math.Max(prioritizationConstraint.NumberOfBlocks, MIN_NUMBER_OF_BLOCKS_IN_PRIORITIZATION_CONSTRAINT), blockDuration, prioritizationConstraint.LoadMins, prioritizationConstraint.LoadMaxs);
						
						foreach(var providerPair in _historicalDataProviders)
						{
							if(dataAvailabilityInfosForDataInterfaces.TryGetValue(providerPair.Key, out var dataAvailabilityInfos2))
							{
								// An interface with availability also has a filter, since both are
								// stored in the same try block, the filter first.
								var dataFilterForDataInterface = dataFilterForDataInterfaces[providerPair.Key];
								foreach(var dataEntityIdentifier in dataAvailabilityInfos2.Select(dai => dai.DataEntityIdentifier).Distinct())
								{
									dataFilterForDataInterface.AddDataEntityConstraint(dataEntityIdentifier, range);
								}
							}
						}
					}
				}
			}
			finally
			{
				_lock.ExitReadLock();
			}
		}
		
		/// <summary>
		/// For each entity carrying near-timestamp constraints, first drops the entity from
		/// interfaces whose availability does not list it, then rewrites the constraints of
		/// interfaces whose data does not cover every wanted timestamp. Interfaces without any
		/// availability are left untouched.
		/// </summary>
		private void UpdateDataFiltersWithNearTimestampConstraints(DataFilter dataFilter, IReadOnlyDictionary<IDataInterfaceIdentifier, DataFilter> dataFilterForDataInterfaces, IReadOnlyDictionary<IDataInterfaceIdentifier, IEnumerable<DataAvailabilityInfo>> dataAvailabilityInfosForDataInterfaces)
		{
			_lock.EnterReadLock();
			try
			{
				foreach(var constraintsPair in dataFilter.DataEntityConstraints)
				{
					var nearTimestampConstraints = constraintsPair.Value.OfType<NearTimestampConstraint>();
					if(nearTimestampConstraints.Any())
					{
						var checkedDataAvailabilitInfosForDataInterface = new Dictionary<IDataInterfaceIdentifier, DataAvailabilityInfo>();
						
						var dataEntityIdentifierByDataInterface = new Dictionary<IDataInterfaceIdentifier, ILantariaDataEntityIdentifier>();
						foreach(var providerPair in _historicalDataProviders)
						{
							// Every interface maps to the caller's entity identifier, so the
							// lookup further down always succeeds.
							dataEntityIdentifierByDataInterface.Add(providerPair.Key, constraintsPair.Key);
							if(dataAvailabilityInfosForDataInterfaces.TryGetValue(providerPair.Key, out var dataAvailabilityInfos))
							{
								// SingleOrDefault throws if an interface reports the same entity
								// more than once.
								var dataAvailabilityInfo = dataAvailabilityInfos.SingleOrDefault(a => Equals(a.DataEntityIdentifier, constraintsPair.Key));
								if(dataAvailabilityInfo != null)
								{
									checkedDataAvailabilitInfosForDataInterface.Add(providerPair.Key, dataAvailabilityInfo);
								}
								else
								{
									var dataFilterForDataInterface = dataFilterForDataInterfaces[providerPair.Key];
									dataFilterForDataInterface.EntityIdentifiers.Remove(constraintsPair.Key);
									dataFilterForDataInterface.DataEntityConstraints.Remove(constraintsPair.Key);
								}
							}
						}
						
						
						foreach(var providerPair in _historicalDataProviders)
						{
							if(checkedDataAvailabilitInfosForDataInterface.TryGetValue(providerPair.Key, out var dataAvailabilityInfo))
							{
								// Covered when every wanted timestamp falls inside this
								// interface's global range.
								if(nearTimestampConstraints.Select(c => c.Timestamp).All(t => dataAvailabilityInfo.GlobalTimeRange.IsValueInRange(t))) // Time range of current data interface contains the wanted timestamps
								{
									continue; // Nothing to do
								}
								
								var otherDataAvailabilityInfos = checkedDataAvailabilitInfosForDataInterface.Where(a => !Equals(a.Key, providerPair.Key)).Select(a => a.Value);
								nearTimestampConstraints.ForEach(c =>
								{
									// True when another interface's whole range lies between this
									// interface's range and the timestamp. Example with times as
									// plain numbers: this range 1 to 5, other 6 to 8, timestamp 9;
									// other.Max 8 ≤ 9 and other.Min 6 ≥ 5, so the constraint is
									// replaced.
									if(otherDataAvailabilityInfos.Any(a => a.GlobalTimeRange.Max <= c.Timestamp && a.GlobalTimeRange.Min >= dataAvailabilityInfo.GlobalTimeRange.Max ||
									                                       a.GlobalTimeRange.Min >= c.Timestamp && a.GlobalTimeRange.Max <= dataAvailabilityInfo.GlobalTimeRange.Min)) // Time range of another data interface contains the wanted timestamp
									{
										if(!dataEntityIdentifierByDataInterface.TryGetValue(providerPair.Key, out var dataEntityIdentifier))
										{
											return;
										}
										
										var dataFilterForDataInterface = dataFilterForDataInterfaces[providerPair.Key];
										
										// The constraint is swapped for a fresh
										// NearTimestampConstraint built from the timestamp alone.
										dataFilterForDataInterface.RemoveDataEntityConstraint(dataEntityIdentifier, c);
										dataFilterForDataInterface.AddDataEntityConstraint(dataEntityIdentifier, new NearTimestampConstraint(c.Timestamp));
									}
								});
							}
						}
					}
				}
			}
			finally
			{
				_lock.ExitReadLock();
			}
		}
		
		/// <summary>
		/// The cancelled flag is tested and set under the lock, so providers are asked to cancel
		/// once per request. A provider error is logged and does not stop the remaining
		/// cancellations.
		/// </summary>
		private void CancelRequest(RequestInfo requestInfo)
		{
			lock(_requestsLock)
			{
				if(requestInfo.IsCancelled)
				{
					return; // Nothing to do
				}
				
				requestInfo.SetRequestInfoToCancelled();
			}
			
			// No need to lock _requestsLock here.
			foreach(var providerRequestState in requestInfo.ProviderRequestStates)
			{
				try
				{
					providerRequestState.HistoricalDataProvider.CancelRequest(providerRequestState.ProviderRequestId);
				}
				catch (Exception exc)
				{
					_logger.Error(exc, "Error on cancel request.");
				}
			}
		}
		
		/// <summary>
		/// Moves the request's decimation counts into its RequestInfo, removes the request and all
		/// its provider request IDs from the maps, and disposes the idle timer. Packets that arrive
		/// later find no mapping and are dropped.
		/// </summary>
		private void FinalizeRequest(Guid requestId, RequestInfo requestInfo)
		{
			lock(_requestsLock)
			{
				_logger.Trace($"Finalizing RequestInfo for requestId: {requestId}.");
				
				// A request without merged decimation data still gets an empty dictionary rather
				// than null.
				if(!_loadedDecimationInformation.TryGetValue(requestId, out var decimationsInformations))
				{
					decimationsInformations = new Dictionary<ILantariaDataEntityIdentifier, DecimationInformation>();
				}
				else
				{
					_loadedDecimationInformation.Remove(requestId);
				}
				
				requestInfo.DecimationsInformations = decimationsInformations;
				
				_requestInfos.Remove(requestId);
				
				requestInfo.ProviderRequestStates.ForEach(r => _providerRequestIdToRequestId.Remove(r.ProviderRequestId));
				
				requestInfo.Dispose();
			}
		}
		
		private void NotifyLoadingFinished(Guid requestId, Dictionary<ILantariaDataEntityIdentifier, DecimationInformation> decimationsInformations)
		{
			// Passing null yields null information in the event args.
			RequestLoadingFinished?.Invoke(this, new HistoricalDataLoadingFinishedEventArgs(requestId, decimationsInformations?.Values.ToArray()));
		}
		
		/// <summary>
		/// Lookups and state updates happen under _requestsLock, while forwarding items and raising
		/// events happen outside it, so packets of several providers can be delivered at the same
		/// time.
		/// </summary>
		private void OnHistoricalDataReceived(object sender, HistoricalItemReceivedEventArgs<ILantariaDataItem> args)
		{
			var providerRequestId = args.RequestId;
			
			Guid requestId;
			RequestInfo requestInfo;
			ProviderRequestState providerRequestState;
			
			lock(_requestsLock)
			{
				// Searching for the request to which the providerRequestId belongs
				if(!_providerRequestIdToRequestId.TryGetValue(providerRequestId, out requestId)) // negligeable overhead.
				{
					_logger.Warning("No request found with the specified provider request ID.");
					return;
				}
				
				_logger.Trace($"Processing Data packet with provider requestId: {providerRequestId}, client requestId: {requestId}.");
				
				// Retrieving the request info
				if(!_requestInfos.TryGetValue(requestId, out requestInfo))
				{
					_logger.Warning("No request info found with the specified request ID.");
					return;
				}
				
				// Retrieving the provider request state
				if(!requestInfo.TryGetProviderRequestState(providerRequestId, out providerRequestState))
				{
					_logger.Warning("No provider request state found with the specified ID.");
					return;
				}

				// Counted before the packet can end the request.
				requestInfo.NumberOfPointsLoadedByThisRequestInfo += args.Items?.Count() ?? 0;
				providerRequestState.SetReceivedPacket(args.PacketNumber, args.PacketId);
				
				_logger.Trace(providerRequestState.RequestTerminated
					? $"Processed last Data packet with provider requestId: {providerRequestId}, client requestId: {requestId}."
					: $"Processed Data packet with provider requestId: {providerRequestId}, waiting for more data, client requestId: {requestId}.");
				
				// Decimation informations management
				if((args.PacketId & DataPacketIdentifier.LastPacket) == DataPacketIdentifier.LastPacket && args.DecimationInformation != null)
				{
					foreach(var di in args.DecimationInformation)
					{
						if(_loadedDecimationInformation[requestId].TryGetValue(di.DataEntityIdentifier, out var d))
						{
							d.DecimatedCount += di.DecimatedCount;
							d.UndecimatedCount += di.UndecimatedCount;
						}
						else
						{
							_loadedDecimationInformation[requestId][di.DataEntityIdentifier] = di;
						}
					}
				}
			}
			
			ResetLoadingTimer();
			
			if(args.Items != null && args.Items.Any())
			{
				try
				{
					requestInfo.ProcessData(requestId, args.Items);
				}
				catch (Exception exc)
				{
					_logger.Error("Error while OnHistoricalDataReceived " + exc.Message);
				}
			}
			
			// The items of a terminated state have been forwarded above, so it can now count as
			// processed.
			if(providerRequestState.RequestTerminated)
			{
				providerRequestState.SetRequestDataHasBeenProcessed();
			}
			
			ResetLoadingTimer();
			
			// Reached by the handler whose state was the last of the request to terminate. It
			// finalizes first, so no further packets are accepted, then waits for other handlers
			// still forwarding items, so the finished event follows all delivered data unless the
			// request is cancelled.
			if(providerRequestState.IsLastRequestTerminated)
			{
				FinalizeRequest(requestId, requestInfo);

				requestInfo.WaitUntilAllDataIsProcessed();
				
				ResetLoadingTimer();
				
				_logger.Trace($"Sending loading finished event for client request {requestId} because data request with id: {providerRequestId} has been processed.");
				
				NotifyLoadingFinished(requestId, requestInfo.DecimationsInformations);
			}
		}
		
		/// <summary>
		/// Subscribed to ConnectionStatusChanged, so it runs on each status change and does not
		/// look at the new state in args. Every state of the sending provider is terminated; a
		/// request whose states are then all terminated is finalized without waiting for items
		/// still being forwarded, and its finished event is raised after the lock is released.
		/// </summary>
		private void OnHistoricalDataProviderConnectionLost(object sender, EventArgs<ConnectedObjectConnectionState> args)
		{
			var requestEntriesToCompleteOnDisconnect = new Dictionary<Guid, Dictionary<ILantariaDataEntityIdentifier, DecimationInformation>>();
			
			lock(_requestsLock)
			{
				foreach(var requestPair in _requestInfos.ToArray())
				{
					var requestId = requestPair.Key;
					var requestInfo = requestPair.Value;
					// Providers are matched by reference to the sending instance.
					requestInfo.ProviderRequestStates.Where(p => p.HistoricalDataProvider == sender).ForEach(p => p.SetRequestAsTerminated());
					
					if(requestInfo.ProviderRequestStates.All(r => r.RequestTerminated))
					{
						// FinalizeRequest removes from _requestInfos, so this loop enumerates a
						// snapshot of it.
						FinalizeRequest(requestId, requestInfo);
						requestEntriesToCompleteOnDisconnect.Add(requestId, requestInfo.DecimationsInformations);
					}
				}
			}
			
			requestEntriesToCompleteOnDisconnect.ForEach(r => NotifyLoadingFinished(r.Key, r.Value));
		}
		#endregion
	}
}
