/*
 * Collects state changes for a set of state entities and pushes them to a client in batches
 * through a send callback. Identifiers added to the group go to the identifier collection, which
 * calls back into GetController to get one controller per entity. The data manager delivers
 * changes through ConsumeData into a bounded queue, but only while the group is active. Start
 * launches a notifier thread that first asks every controller for its current values. The thread
 * then drains the queue into batches and hands each batch to the callback, raising
 * ClientCommunicationError when a send fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Core.LiveData.Properties;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Server.Core.LiveData
{
	internal class LiveStatesGroup : ILiveStatesGroup, IDataConsumer, IDataConsumerController, IDataHandler
	{
		/// <summary>
		/// Guarded by _sync and flipped only by Start and Stop; ConsumeData enqueues only while it
		/// is true.
		/// </summary>
		private bool _active;
		private MonitoredThread _notifierThread;
		private CancellationTokenSource _notifierThreadCancellationTokenSource;

		private readonly IDataManager _dataManager;
		private readonly Func<ILiveStatesGroup, IEnumerable<StateItemNotification>, bool> _trySendStatesNotificationsCallback;
		private readonly LiveStatesGroupStateEntityIdentifierCollection _identifiers;
		private readonly DataConsumerEntityControllers _dataConsumerEntityControllers;
		/// <summary>
		/// A new queue with room for 256 items is made on every Start; Stop disposes it and sets
		/// this field to null.
		/// </summary>
		private LimitedSizeBlockingQueue<IConsumedData> _queue;
		/// <summary>
		/// Set once the data manager itself is registered as a provider; CheckDataManagerState uses
		/// it to register the manager the first time a controller is requested.
		/// </summary>
		private bool _isDataManagerRegisteredAsDataProvider;
		private readonly object _sync = new object();

		/// <summary>
		/// Initialize runs last and registers this group with the data manager as a consumer, so
		/// every field must already be set by then.
		/// </summary>
		public LiveStatesGroup(Guid groupId, IDataManager dataManager, Func<ILiveStatesGroup, IEnumerable<StateItemNotification>, bool> trySendStatesNotificationsCallback)
		{
			GroupId = groupId;
			_active = false;
			_dataManager = dataManager ?? throw new ArgumentNullException(nameof(dataManager));
			_trySendStatesNotificationsCallback = trySendStatesNotificationsCallback;
			_identifiers = new LiveStatesGroupStateEntityIdentifierCollection(this);
			Name = nameof(LiveStatesGroup);

			_dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
			// Re-raises the inner controller events with this group's handlers, so subscribers
			// only need to know the group.
			_dataConsumerEntityControllers.ControllerCreated += (s, a) => ControllerCreated?.Invoke(s, a);
			_dataConsumerEntityControllers.ControllerRemoved += (s, a) => ControllerRemoved?.Invoke(s, a);

			Initialize();
		}

		public Guid GroupId { get; }

		public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers.ConsumedEntityControllers;

		public string Name { get; set; }

		public bool Active
		{
			get
			{
				lock (_sync)
				{
					return _active;
				}
			}
		}

		public IExtendedCollection<ILantariaStateEntityIdentifier> StateEntityIdentifiers => _identifiers;

		public void Initialize()
		{
			_dataManager.RegisterDataConsumer(this);
		}

		public void Uninitialize()
		{
			_dataManager.UnregisterDataConsumer(this);
		}

		/// <summary>
		/// add state entity ids to collection
		/// </summary>
		public void AddIdentifiers(IEnumerable<ILantariaStateEntityIdentifier> identifiers)
		{
			lock (_sync)
			{
				_identifiers.AddRange(identifiers);
			}
		}

		/// <summary>
		/// test id
		/// </summary>
		public bool ContainsIdentifier(ILantariaStateEntityIdentifier identifier)
		{
			lock (_sync)
			{
				return _identifiers.Contains(identifier);
			}
		}
		
		/// <summary>
		/// remove state entity ids from collection
		/// </summary>
		/// <returns>true if at least one of the ids was removed from the collection, else false</returns>
		public bool RemoveIdentifiers(IEnumerable<ILantariaStateEntityIdentifier> identifiers)
		{
			lock (_sync)
			{
				var result = false;
				// The |= operator does not short-circuit, so Remove runs for every identifier;
				// removing [a, b] when only a is present removes a and returns true.
				identifiers.ForEach(i => result |= _identifiers.Remove(i));
				return result;
			}
		}

		/// <summary>
		/// clear the state entity ids collection
		/// </summary>
		public void ClearIdentifiers()
		{
			lock (_sync)
			{
				_identifiers.Clear();
			}
		}

		/// <summary>
		/// get the state entity ids in group
		/// </summary>
		public IEnumerable<ILantariaStateEntityIdentifier> GetIdentifiers()
		{
			lock (_sync)
			{
				// Returns a copy taken under the lock, so callers can enumerate it while the group
				// changes.
				return _identifiers.ToArray();
			}
		}

		public void Start(bool notifyCurrentStates)
		{
			lock (_sync)
			{
				if (!_active)
				{
					// When an earlier Stop ran on the notifier thread itself, that thread was not
					// joined; this waits for it to end before a new thread starts.
					_notifierThread?.Thread.Join();
					_active = true;
					_notifierThreadCancellationTokenSource = new CancellationTokenSource();
					_queue = new LimitedSizeBlockingQueue<IConsumedData>(256, nameof(_queue));
					_queue.ElementTrashed += OnQueueElementTrashed;
					_notifierThread = new MonitoredThread(NotifyStates, nameof(NotifyStates), isCritical: true);
					// The flag is passed as the thread argument to NotifyStates.
					_notifierThread.Thread.Start(notifyCurrentStates);
				}
			}
		}

		public void Stop()
		{
			lock (_sync)
			{
				if (_active)
				{
					_active = false;
					var calledFromNotifierThread = _notifierThread?.Thread == Thread.CurrentThread;

					// Unsubscribed before the drain, so items dropped during shutdown are not
					// logged as trashed.
					_queue.ElementTrashed -= OnQueueElementTrashed;
					if (!calledFromNotifierThread)
					{
						// Waits until the notifier has emptied the queue, and makes the queue drop
						// anything enqueued from now on.
						_queue.WaitEmptyQueueAndIgnoreIncomingItems();
					}
					// Cancellation comes after the drain so the notifier loop keeps dequeuing
					// until the queue is empty.
					_notifierThreadCancellationTokenSource.Cancel();
					_queue.Dispose();
					_queue = null;

					// Stop can be called from the notifier thread itself on an error; the drain
					// and this Join are then skipped, as the thread cannot wait on itself.
					if (!calledFromNotifierThread)
					{
						_notifierThread?.Thread.Join();
						_notifierThread = null;
					}
				}
			}
		}

		/// <summary>
		/// Runs on the provider's thread; data that arrives while the group is stopped is dropped
		/// rather than buffered.
		/// </summary>
		public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
		{
			lock (_sync)
			{
				if (_active)
				{
					_queue?.Enqueue(consumedData);
				}
			}
		}

		public void RegisterDataProvider(IDataProvider dataProvider)
		{
			_dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
			if (dataProvider.Identifier.Equals(_dataManager.Identifier))
			{
				_isDataManagerRegisteredAsDataProvider = true;
			}
		}

		public void UnregisterDataProvider(IDataProvider dataProvider)
		{
			if (dataProvider.Identifier.Equals(_dataManager.Identifier))
			{
				_isDataManagerRegisteredAsDataProvider = false;
			}
			_dataConsumerEntityControllers.UnregisterDataProvider(dataProvider);
		}

		public DataHandlerIdentifier Identifier { get; } = new(Guid.NewGuid());

		/// <summary>
		/// Handlers are detached and controllers disposed first, then the group leaves the data
		/// manager so no new data arrives, and only then is the notifier stopped.
		/// </summary>
		public void Dispose()
		{
			foreach (var dataConsumerStateEntityController in _dataConsumerEntityControllers.ConsumedEntityControllers)
			{
				dataConsumerStateEntityController.IsUsedChanged -= OnStateEntityControllerIsUsedChanged;
			}
			_dataConsumerEntityControllers.Dispose();

			_dataManager.UnregisterDataConsumer(this);
			Stop();
		}

		public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;
		public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;
		public event EventHandler<LiveStatesGroup, EventArgs> ClientCommunicationError;

		/// <summary>
		/// Called by the identifier collection for each new identifier. It throws when the data
		/// manager is not running, and it requests current values at once when the controller is
		/// already in use.
		/// </summary>
		internal IDataConsumerStateEntityController GetController(ILantariaStateEntityIdentifier entityIdentifier)
		{
			CheckDataManagerState();

			var controller = _dataConsumerEntityControllers.GetController(_dataManager, entityIdentifier);
			controller.IsUsedChanged += OnStateEntityControllerIsUsedChanged;
			if (controller.IsUsed)
			{
				SendCurrentStateForController(controller);
			}
			return controller;
		}

		/// <summary>
		/// Registers the data manager as a provider lazily, on the first controller request made
		/// while the manager is running.
		/// </summary>
		private void CheckDataManagerState()
		{
			if (_dataManager.State != ComponentState.Running)
			{
				throw new LantariaServerException(Properties.Resources.LiveDataGroupLiveDataManagerNotStarted);
			}
			if (!_isDataManagerRegisteredAsDataProvider)
			{
				RegisterDataProvider(_dataManager);
			}
		}
		
		/// <summary>
		/// The collection sets IsUsed to true after GetController, which reaches this handler and
		/// loads the entity's current values for the client.
		/// </summary>
		private void OnStateEntityControllerIsUsedChanged(object sender, IEntityController e)
		{
			if (e.IsUsed)
			{
				SendCurrentStateForController((IDataConsumerStateEntityController)e);
			}
		}

		private void SendCurrentStateForController(IDataConsumerStateEntityController dataConsumerStateEntityController)
		{
			dataConsumerStateEntityController.GetCurrentValues();
		}

		/// <summary>
		/// Captures the queue at entry because Stop sets the _queue field to null while this loop
		/// may still be reading.
		/// </summary>
		private void NotifyStates(object notifyCurrentStates)
		{
			var queue = _queue;
			try
			{
				foreach (var dataConsumerEntityController in _dataConsumerEntityControllers.ConsumedEntityControllers)
				{
					dataConsumerEntityController.GetCurrentValues();
				}

				while (!_notifierThreadCancellationTokenSource.IsCancellationRequested)
				{
					try
					{
						var stateItemNotifications = new List<StateItemNotification>();
                        var notificationErrorWatcher = new Stopwatch();
                        notificationErrorWatcher.Start();
						// A batch closes at 200 notifications, after one second, or on
						// cancellation. One consumed item with 300 states still yields a batch of
						// 300, because its whole range is added at once.
						while (stateItemNotifications.Count < 200 && notificationErrorWatcher.ElapsedMilliseconds < 1000 &&
							   !_notifierThreadCancellationTokenSource.IsCancellationRequested)
						{
							// Remaining time in the one-second window; after 400 ms the dequeue
							// waits up to 600 ms, and an overrun clamps to 0.
							var maxWaitTime = 1000 - (int)notificationErrorWatcher.ElapsedMilliseconds;
							try
							{
								if (queue.TryDequeue(maxWaitTime > 0 ? maxWaitTime : 0, out var consumedData, _notifierThreadCancellationTokenSource.Token))
								{
									stateItemNotifications.AddRange(consumedData.States);
								}
							}
							catch (ObjectDisposedException)
							{
								// The queue has been disposed by Stop, so the thread ends without
								// sending the partial batch.
								return;
							}
						}
						// Empty batches are not sent; a false return from the callback counts as
						// the client being unreachable.
						if (stateItemNotifications.Any() && !_trySendStatesNotificationsCallback(this, stateItemNotifications))
						{
							ClientCommunicationError?.Invoke(this, EventArgs.Empty);
						}
					}
					catch (ThreadInterruptedException)
					{
						// Rethrown so the outer handler logs the interruption at debug level and
						// the thread ends.
						throw;
					}
					catch (Exception) when (_notifierThreadCancellationTokenSource.IsCancellationRequested)
					{
						// Any failure after cancellation is treated as part of shutdown and ends
						// the thread quietly.
						return;
					}
					catch (ObjectDisposedException)
					{
						_logger.Warning("Group data queue has been disposed, notifier thread is being stopped.");
						// This Stop runs on the notifier thread, so it skips the drain and the
						// join.
						Stop();
					}
					catch (Exception ex)
					{
						_logger.Error("Unexpected exception during notification of values: " + ex.Message);
						Stop();
						// The thread ends through the outer handler, which logs the error again.
						throw;
					}
				}
			}
			catch (ObjectDisposedException ex)
			{
				_logger.Debug(ex, "LiveStatesGroup is being stopped. state entity value notifier has stopped.");
			}
			catch (ThreadInterruptedException ex)
			{
				_logger.Debug(ex, "LiveStatesGroup is being stopped. state entity value notifier has stopped.");
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Unexpected error while notifying states: " + ex.Message);
			}
		}

		private void OnQueueElementTrashed(object sender, EventArgs<IConsumedData> eventArgs)
		{
			// The message uses the name of the thread that is enqueuing.
			_logger.Warning($"Queue '{Thread.CurrentThread.Name}' is full. Oldest element has been trashed to allow the new one.");
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LiveStatesGroup));
	}
}
