using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Threading;
using JetBrains.Annotations;
using ILiveEventsGroup = ch.AlraBex.Lantaria.Client.DataInterfaces.Events.ILiveEventsGroup;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Events
{
	/// <summary>
	/// Represents a group of data filter, which contains a list of event entity identifiers and a list of data constraints.
	/// The group is registered with the devices live events manager.
	/// </summary>
	public class DevicesLiveEventsGroup : ILiveEventsGroup, IDataConsumer
	{
		#region Consts

		/// <summary>
		/// TimeSpan.MaxValue means no look-back limit is applied to dequeued items.
		/// </summary>
		private readonly TimeSpan _defaultDepthInPast = TimeSpan.MaxValue;

		#endregion

		#region Private Fields

		private static readonly Logger _logger = LoggerProvider.GetLogger(AssemblyHelper.AssemblyName);

		private readonly object _sync = new object();
		private readonly Dictionary<IEventFilterConstraint, LiveEventsConstraintEvaluator> _constraintEvaluators = new Dictionary<IEventFilterConstraint, LiveEventsConstraintEvaluator>();

		private readonly Dictionary<ILantariaEventEntityIdentifier, IDataConsumerEventEntityController> _controllersByEventEntityIdentifier = new Dictionary<ILantariaEventEntityIdentifier, IDataConsumerEventEntityController>();
		private readonly List<ILantariaEventEntityIdentifier> _eventEntityIdentifiers = new List<ILantariaEventEntityIdentifier>();

		private readonly List<IEventFilterConstraint> _constraints = new List<IEventFilterConstraint>();

		private LimitedSizeBlockingQueue<EventItemNotification> _queue;
		private MonitoredThread _notifierThread;
		private CancellationTokenSource _notifierThreadCancellationTokenSource;

		private readonly DataConsumerEntityControllers _dataConsumerEntityControllers;
		private readonly DevicesLiveEventsManager _devicesLiveEventsManager;

		private TimeSpan _depthInPast;

		private DateTime _startTime;

		#endregion

		/// <summary>
		/// This is the threshold of outstanding deliveries above which batches are dropped.
		/// </summary>
		private const int MAX_PENDING_CALLBACK = 10;

		private int _pendingCallbacks;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DevicesLiveEventsGroup"/> class.
		/// </summary>
		/// <param name="devicesLiveEventsManager">The device live events manager.</param>
		public DevicesLiveEventsGroup([NotNull] DevicesLiveEventsManager devicesLiveEventsManager)
		{
			_devicesLiveEventsManager = devicesLiveEventsManager ?? throw new ArgumentNullException(nameof(devicesLiveEventsManager));

			GroupId = Guid.NewGuid();

			_depthInPast = _defaultDepthInPast;

			_dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
			_dataConsumerEntityControllers.ControllerCreated += OnDataConsumerEntityControllersControllerCreated;
			_dataConsumerEntityControllers.ControllerRemoved += OnDataConsumerEntityControllersControllerRemoved;

			// The instance registers itself with the manager before the constructor returns.
			_devicesLiveEventsManager.RegisterDataConsumer(this);
		}

		#endregion

		#region Public EventHandlers

		/// <summary>
		/// Called when a new controller has been created.
		/// </summary>
		public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;

		/// <summary>
		/// Called when a controller is removed.
		/// </summary>
		public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

		/// <summary>
		/// Is called when a list of event items are sent.
		/// </summary>
		public event EventHandler<LiveEventsReceivedEventArgs> EventsReceived;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the consumed entity controllers.
		/// </summary>
		public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers.ConsumedEntityControllers;

		/// <summary>
		/// Gets the identifier of the group.
		/// </summary>
		public Guid GroupId { get; }

		/// <summary>
		/// Gets or sets the name of the group.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Gets a value indicating whether the group is started.
		/// </summary>
		public bool Active { get; private set; }

		/// <summary>
		/// Gets an IEnumerable&lt;ILantariaEventEntityIdentifier&gt; containing the identifier of the group.
		/// </summary>
		public IEnumerable<ILantariaEventEntityIdentifier> Identifiers
		{
			get
			{
				lock (_controllersByEventEntityIdentifier)
				{
					return _eventEntityIdentifiers.ToArray();
				}
			}
		}

		/// <summary>
		/// Gets a IEnumerable&lt;IEventFilterConstraint&gt; containing the filter constraint of the filter.
		/// </summary>
		public IEnumerable<IEventFilterConstraint> Constraints
		{
			get
			{
				lock (_sync)
				{
					return _constraints.ToArray();
				}
			}
		}

		/// <summary>
		/// Gets the identifier of the data handler.
		/// </summary>
		public DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());

		#endregion

		#region Public Update Methods

		/// <summary>
		/// Registers the data provider.
		/// </summary>
		/// <param name="dataProvider">The data provider.</param>
		public void RegisterDataProvider(IDataProvider dataProvider)
		{
			_dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
		}

		/// <summary>
		/// Unregisters the data provider.
		/// </summary>
		/// <param name="dataProvider">The data provider.</param>
		public void UnregisterDataProvider(IDataProvider dataProvider)
		{
			_dataConsumerEntityControllers.UnregisterDataProvider(dataProvider);
		}

		/// <summary>
		/// Partial data consumption
		/// </summary>
		/// <param name="sourceProvider"></param>
		/// <param name="consumedData"></param>
		public void ConsumeData(IDataProvider sourceProvider, IConsumedData consumedData)
		{
			lock (_sync)
			{
				// Notifications arriving while the group is stopped are discarded, not buffered.
				if (Active && _queue != null)
				{
					foreach (EventItemNotification eventItemInformation in consumedData.Events)
					{
						_queue.Enqueue(eventItemInformation);
					}
				}
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Starts the thread to periodically send the filtered alarms and events. If already started, does nothing.
		/// </summary>
		public void Start(TimeSpan depthInPast)
		{
			_depthInPast = depthInPast;

			Start();
		}

		/// <summary>
		/// Starts the thread to periodically send the filtered alarms and events. If already started, does nothing.
		/// </summary>
		public void Start()
		{
			lock (_controllersByEventEntityIdentifier)
			{
				if (!Active)
				{
					Active = true;

					_notifierThreadCancellationTokenSource = new CancellationTokenSource();
					// This moment anchors the look-back window used when filtering dequeued items.
					_startTime = LantariaEnvironment.Instance.Now;
					// The queue holds at most 128 notifications. Discarded elements raise
					// ElementTrashed, which only logs a warning.
					_queue = new LimitedSizeBlockingQueue<EventItemNotification>(128, string.Format(LantariaCommonStrings.GroupQueueFilledReason, GroupId));
					_queue.ElementTrashed += OnQueueElementTrashed;

					_notifierThread = new MonitoredThread(NotifyEvents, string.Format(LantariaCommonStrings.GroupNotifierThreadName, GroupId), true);
					_notifierThread.Thread.Start();
				}
			}
		}

		/// <summary>
		/// Stops the thread to periodically send the filtered alarms and events. If already stopped, does nothing.
		/// </summary>
		public void Stop()
		{
			MonitoredThread notifierThread = null;
			lock (_controllersByEventEntityIdentifier)
			{
				if (Active)
				{
					// The queue is drained, and later items are ignored, before it is disposed.
					_queue.WaitEmptyQueueAndIgnoreIncomingItems();
					lock (_sync)
					{
						_queue.Dispose();
						_queue = null;
					}

					_notifierThreadCancellationTokenSource.Cancel();

					Active = false;

					// The thread is joined once the lock has been released.
					notifierThread = _notifierThread;
					_notifierThread = null;

					// The depth is reset so that a later Start() without an argument applies no
					// look-back limit.
					_depthInPast = _defaultDepthInPast;
				}
			}

			// This blocks until NotifyEvents returns.
			notifierThread?.Thread.Join();
		}

		#endregion

		#region Identifiers

		/// <summary>
		/// Adds the identifiers.
		/// </summary>
		/// <param name="identifiers">The identifiers.</param>
		public void AddEventEntityIdentifiers(IEnumerable<ILantariaEventEntityIdentifier> identifiers)
		{
			lock (_controllersByEventEntityIdentifier)
			{
				_logger.Debug(LantariaCommonStrings.AddedLiveEventsGroupEntityController, GroupId);
				foreach (ILantariaEventEntityIdentifier identifier in identifiers)
				{
					_eventEntityIdentifiers.Add(identifier);
					// There is one controller per identifier. A duplicate identifier makes the
					// dictionary Add throw after it was already added to the list.
					IDataConsumerEventEntityController targetedEntityController = _dataConsumerEntityControllers.GetController(_devicesLiveEventsManager, identifier);
					targetedEntityController.IsUsed = true;
					_controllersByEventEntityIdentifier.Add(identifier, targetedEntityController);
				}
			}
		}

		/// <summary>
		/// Removes the identifiers.
		/// </summary>
		/// <param name="identifiers">The identifiers.</param>
		public void RemoveEventEntityIdentifiers(IEnumerable<ILantariaEventEntityIdentifier> identifiers)
		{
			lock (_controllersByEventEntityIdentifier)
			{
				_logger.Debug(LantariaCommonStrings.RemovedLiveEventsGroupEntityController, GroupId);
				foreach (ILantariaEventEntityIdentifier identifier in identifiers)
				{
					_eventEntityIdentifiers.Remove(identifier);
					if (_controllersByEventEntityIdentifier.TryGetValue(identifier, out IDataConsumerEventEntityController entityController))
					{
						entityController.Dispose();
						// The controller is disposed before it is removed from the map.
						_controllersByEventEntityIdentifier.Remove(identifier);
					}
				}
			}
		}

		/// <summary>
		/// Determines whether this instance contains the specified identifier.
		/// </summary>
		/// <param name="identifier">An identifier.</param>
		/// <returns>
		/// <c>true</c> if the specified object is present in this instance; otherwise <c>false</c>.
		/// </returns>
		public bool ContainsEventEntityIdentifier(ILantariaEventEntityIdentifier identifier)
		{
			lock (_sync)
			{
				return _eventEntityIdentifiers.Contains(identifier);
			}
		}

		/// <summary>
		/// Clears the identifiers.
		/// </summary>
		public void ClearEventEntityIdentifiers()
		{
			lock (_controllersByEventEntityIdentifier)
			{
				_logger.Debug(LantariaCommonStrings.ClearedLiveEventsGroupEntityController, GroupId);
				// Only the dictionary changes inside this loop, so enumerating the list stays
				// valid. The list is cleared afterwards.
				foreach (ILantariaEventEntityIdentifier identifier in _eventEntityIdentifiers)
				{
					if (_controllersByEventEntityIdentifier.TryGetValue(identifier, out IDataConsumerEventEntityController entityController))
					{
						entityController.Dispose();
						_controllersByEventEntityIdentifier.Remove(identifier);
					}
				}

				_eventEntityIdentifiers.Clear();
			}
		}

		/// <summary>
		/// Gets the identifiers.
		/// </summary>
		/// <returns>IEnumerable&lt;ILantariaEventEntityIdentifier&gt;.</returns>
		public IEnumerable<ILantariaEventEntityIdentifier> GetEventEntityIdentifiers()
		{
			lock (_controllersByEventEntityIdentifier)
			{
				return _eventEntityIdentifiers.ToArray();
			}
		}

		#endregion

		#region Filter Configuration

		/// <summary>
		/// Adds the filter constraints.
		/// </summary>
		/// <param name="constraints">The filter constraints.</param>
		public void AddConstraints(IEnumerable<IEventFilterConstraint> constraints)
		{
			lock (_sync)
			{
				foreach (IEventFilterConstraint constraint in constraints)
				{
					_constraints.Add(constraint);
					// One evaluator is kept per constraint. A duplicate constraint makes Add throw
					// after the list already holds it.
					_constraintEvaluators.Add(constraint, LiveEventsConstraintEvaluator.GetEvaluator(constraint));
				}
			}
		}

		/// <summary>
		/// Removes the filter constraints.
		/// </summary>
		/// <param name="constraints">The filter constraints.</param>
		public void RemoveConstraints(IEnumerable<IEventFilterConstraint> constraints)
		{
			lock (_sync)
			{
				foreach (IEventFilterConstraint constraint in constraints)
				{
					_constraints.Remove(constraint);
					_constraintEvaluators.Remove(constraint);
				}
			}
		}

		/// <summary>
		/// Determines whether this instance contains the specified constraint.
		/// </summary>
		/// <param name="constraint">A filter constraint.</param>
		/// <returns>
		///   <c>true</c> if the specified object is present in this instance; otherwise <c>false</c>.
		/// </returns>
		public bool ContainsConstraint(IEventFilterConstraint constraint)
		{
			lock (_sync)
			{
				return _constraints.Contains(constraint);
			}
		}

		/// <summary>
		///   Clears the filter constraints.
		/// </summary>
		public void ClearConstraints()
		{
			lock (_sync)
			{
				_constraints.Clear();
				_constraintEvaluators.Clear();
			}
		}

		/// <summary>
		/// Retrieves the filter constraints.
		/// </summary>
		/// <returns>An enumeration of filter constraints</returns>
		public IEnumerable<IEventFilterConstraint> GetConstraints()
		{
			lock (_sync)
			{
				return _constraints.ToArray();
			}
		}
		#endregion

		#region Disposal

		/// <summary>
		/// Releases all resources used by the Data Filter instance group.
		/// </summary>
		public void Dispose()
		{
			// Constraints and identifiers are cleared only for an active group. Unregistration and
			// controller disposal always happen.
			if (Active)
			{
				ClearConstraints();
				ClearEventEntityIdentifiers();
				Stop();
			}

			_devicesLiveEventsManager.UnregisterDataConsumer(this);
			_dataConsumerEntityControllers.ControllerCreated -= OnDataConsumerEntityControllersControllerCreated;
			_dataConsumerEntityControllers.ControllerRemoved -= OnDataConsumerEntityControllersControllerRemoved;
			_dataConsumerEntityControllers.Dispose();
		}
		#endregion

		internal bool MatchConstraints(ILantariaEventItem eventItem)
		{
			lock (_sync)
			{
				// All returns true on an empty set, so with no constraints every Added item
				// matches.
				return _constraintEvaluators.Values.All(evaluator => evaluator.MatchConstaints(eventItem));
			}
		}

		internal bool RespectBackwardLifetimeDuration(ILantariaEventItem eventItem)
		{
			lock (_sync)
			{
				// A zero depth disables this check.
				return _depthInPast == TimeSpan.Zero || DateTime.UtcNow - eventItem.TimeStamp <= _depthInPast;
			}
		}

		private void OnDataConsumerEntityControllersControllerRemoved(IDataConsumerController sender, EventArgs<IDataConsumerEntityController> args)
		{
			ControllerRemoved?.Invoke(sender, args);
		}

		private void OnDataConsumerEntityControllersControllerCreated(IDataConsumerController sender, EventArgs<IDataConsumerEntityController> args)
		{
			ControllerCreated?.Invoke(sender, args);
		}

		#region Event Item Sender

		/// <summary>
		/// Called when an element is trashed in the queue of alarms and events.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The e.</param>
		private static void OnQueueElementTrashed(object sender, EventArgs<EventItemNotification> e)
		{
			// The warning includes the current thread's name to show which thread hit the full
			// queue.
			_logger.Warning(LantariaCommonStrings.AQueueElementHasBeenTrashed + Thread.CurrentThread.Name + LantariaCommonStrings.ThreadExtra);
		}

		/// <summary>
		/// Takes events from the queue the specified maximum count or at least the specified time and send them by calling <see cref="EventsReceived"/>.
		/// </summary>
		private void NotifyEvents()
		{
			CancellationTokenSource cancellationTokenSource = _notifierThreadCancellationTokenSource;
			LimitedSizeBlockingQueue<EventItemNotification> queue = _queue;
			try
			{
				while (!cancellationTokenSource.IsCancellationRequested)
				{
					try
					{
						List<EventItemNotification> eventItemNotifications = new List<EventItemNotification>();

						Stopwatch loopStopwatch = new Stopwatch();
						loopStopwatch.Start();

						// A batch closes at 200 items, after one second, or on cancellation,
						// whichever comes first.
						while (eventItemNotifications.Count < 200 && loopStopwatch.ElapsedMilliseconds < 1000 && !cancellationTokenSource.IsCancellationRequested)
						{
							// This is the time left in the one-second batch window. For example,
							// after 350 ms the dequeue waits at most 650 ms. The value can go
							// negative if time passes between the loop check and this line, so it
							// is clamped to 0.
							int timeout = (int)(1000 - loopStopwatch.ElapsedMilliseconds);

							if (queue.TryDequeue(timeout > 0 ? timeout : 0, out EventItemNotification eventItemNotification, cancellationTokenSource.Token))
							{
								bool eventOk = false;
								// Items older than the look-back window are dropped before any
								// other check. TimeSpan.MaxValue is tested first because
								// subtracting it from _startTime would throw
								// ArgumentOutOfRangeException. For example, a start at 10:00 with
								// a depth of 5 minutes keeps items stamped 09:55 or later.
								if (_depthInPast.Equals(TimeSpan.MaxValue) || eventItemNotification.Item.TimeStamp >= _startTime - _depthInPast)
								{
									// Only Added notifications are filtered by the constraints.
									// Updated and Removed always pass. Any other type throws,
									// which the inner catch logs; the batch collected so far is
									// then discarded because the list lives inside the try block.
									switch (eventItemNotification.NotificationInformation.NotificationType)
									{
										case LantariaItemNotificationType.Addition:
											{
												eventOk = MatchConstraints(eventItemNotification.Item);
												break;
											}
										case LantariaItemNotificationType.Update:
										case LantariaItemNotificationType.Deletion:
											eventOk = true;
											break;
										default:
											throw new NotSupportedException();
									}
								}

								if (eventOk)
								{
									eventItemNotifications.Add(eventItemNotification);
								}
							}
						}

						// When more than MAX_PENDING_CALLBACK deliveries are outstanding, the
						// collected batch is discarded and only its size is logged.
						if (_pendingCallbacks > MAX_PENDING_CALLBACK)
						{
							if (eventItemNotifications.Count > 0)
							{
								_logger.Warning(LantariaCommonStrings.EventHasBeenDroppedAmount, eventItemNotifications.Count);
							}

							continue;
						}

						if (eventItemNotifications.Any())
						{
							// The counter is kept with Interlocked around the subscriber call, so
							// the check above sees deliveries still in progress.
							Interlocked.Increment(ref _pendingCallbacks);
							try
							{
								EventsReceived?.Invoke(this, new LiveEventsReceivedEventArgs(GroupId, eventItemNotifications));
							}
							finally
							{
								Interlocked.Decrement(ref _pendingCallbacks);
							}
						}
					}
					catch (ThreadInterruptedException)
					{
						// This is rethrown so the outer handler ends the notifier thread instead
						// of looping.
						throw;
					}
					catch (ObjectDisposedException)
					{
						// This is rethrown so the outer handler ends the notifier thread, for
						// example once the queue has been disposed.
						throw;
					}
					catch (Exception ex)
					{
						// Communication and socket failures are logged apart from other errors. In
						// both cases the loop keeps running.
						if (ex is LantariaCommunicationException || ex is SocketException)
						{
							_logger.Warning(ex, LantariaCommonStrings.CommunicationExceptionDuringEventGroupConsumptionException1 + ex.Message);
						}
						else
						{
							_logger.Warning(ex, LantariaCommonStrings.OtherExceptionDuringEventGroupConsumptionException1 + ex.Message);
						}
					}
				}
			}
			catch (ObjectDisposedException ex)
			{
				_logger.Debug(ex, LantariaCommonStrings.StoppedNotifierThreadBecauseOfAnUnexpectedStateException);
			}
			catch (ThreadInterruptedException ex)
			{
				_logger.Debug(ex, LantariaCommonStrings.StoppedNotifierThreadForTerminatedEventGroup);
			}
			catch (Exception ex)
			{
				_logger.Error(ex, LantariaCommonStrings.OtherExceptionDuringEventGroupConsumptionException1 + ex.Message);
			}
		}
		#endregion
	}
}
