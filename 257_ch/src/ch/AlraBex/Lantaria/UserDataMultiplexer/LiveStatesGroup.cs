/*
 * Groups state entity identifiers and forwards their state changes to a caller-supplied callback
 * in batches. The constructor registers the group with the data manager as a data consumer, and
 * ConsumeData puts incoming data into a bounded queue while the group is active. Start creates
 * that queue and a notifier thread running NotifyStates. That thread first requests current values
 * from every consumed controller, then repeatedly collects about 200 notifications or waits up to
 * one second, and invokes the callback on a separate task. Stop drains and disposes the queue and
 * joins the thread; _sync guards the identifiers, the active flag and the queue swap.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Core.LiveData.Properties;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.UserDataMultiplexer
{
   internal class LiveStatesGroup : ILiveStatesGroup, IDataConsumer, IDataConsumerController, IDataHandler
   {
      #region Constructors
      /// <summary>
      /// Initializes a new instance of the <see cref="LiveStatesGroup" /> class.
      /// </summary>
      /// <param name="dataManager">The data manager.</param>
      public LiveStatesGroup(IDataManager dataManager, Action<ILiveStatesGroup, IEnumerable<StateItemNotification>> sendStateNotifications)
      {
         GroupId = Guid.NewGuid();
         _active = false;
         _dataManager = dataManager ?? throw new ArgumentNullException("dataManager");
         _sendStateNotifications = sendStateNotifications;
         _identifiers = new StateEntityIdentifierCollection(this);
         Name = "Unnamed_Group";
         _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
         // The wrappers re-raise the controller collection's events from this group, reading the
         // handlers at raise time so later subscribers are reached.
         _dataConsumerEntityControllers.ControllerCreated += (s, a) => ControllerCreated?.Invoke(s, a);
         _dataConsumerEntityControllers.ControllerRemoved += (s, a) => ControllerRemoved?.Invoke(s, a);

         // Registration happens here, so a constructed group is already known to the data manager;
         // Uninitialize or Dispose reverse it.
         Initialize();
      }
      #endregion Constructors

      #region Properties
      /// <inheritdoc/>
      public Guid GroupId { get; }

      /// <inheritdoc/>
      public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers
      {
         get
         {
            return _dataConsumerEntityControllers.ConsumedEntityControllers;
         }
      }

      /// <inheritdoc/>
      public string Name { get; set; }

      /// <inheritdoc/>
      public DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());

      /// <inheritdoc/>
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

      /// <inheritdoc/>
      public IExtendedCollection<ILantariaStateEntityIdentifier> StateEntityIdentifiers
      {
         get
         {
            return _identifiers;
         }
      }
      #endregion Properties

      #region Events
      /// <inheritdoc/>
      public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;

      /// <inheritdoc/>
      public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;
      #endregion Events
      
      #region Methods
      public void Initialize()
      {
         _dataManager.RegisterDataConsumer(this);
      }

      public void Uninitialize()
      {
         _dataManager.UnregisterDataConsumer(this);
      }

      /// <inheritdoc />
      public void AddIdentifiers(IEnumerable<ILantariaStateEntityIdentifier> identifiers)
      {
         lock (_sync)
         {
            _identifiers.AddRange(identifiers);
         }
      }

      /// <inheritdoc />
      public bool ContainsIdentifier(ILantariaStateEntityIdentifier identifier)
      {
         lock (_sync)
         {
            return _identifiers.Contains(identifier);
         }
      }

      /// <inheritdoc />
      public bool RemoveIdentifiers(IEnumerable<ILantariaStateEntityIdentifier> identifiers)
      {
         lock (_sync)
         {
            bool result = false;
            // The non-short-circuit |= makes every identifier get removed, and the result is true
            // when at least one was present.
            identifiers.ForEach(i => result |= _identifiers.Remove(i));
            return result;
         }
      }

      /// <inheritdoc />
      public void ClearIdentifiers()
      {
         lock (_sync)
         {
            _identifiers.Clear();
         }
      }

      /// <inheritdoc />
      public IEnumerable<ILantariaStateEntityIdentifier> GetIdentifiers()
      {
         lock (_sync)
         {
            // Returns a copied array so callers can enumerate it without holding _sync.
            return _identifiers.ToArray();
         }
      }

      /// <inheritdoc />
      public void Start(bool notifyCurrentStates)
      {
         lock (_sync)
         {
            if (!_active)
            {
               // A notifier that stopped itself through Stop is left unjoined with _notifierThread
               // still set, so a restart waits here for that thread to finish before replacing it.
               _notifierThread?.Thread.Join();
               _active = true;
               // Each start gets a fresh queue of 256 elements, because Stop disposes the previous
               // one.
               _queue = new LimitedSizeBlockingQueue<IConsumedData>(256, "GroupStatesSender-MonitoredQueue");
               _queue.ElementTrashed += OnQueueElementTrashed;
               _notifierThread = new MonitoredThread(NotifyStates, "GroupStatesSender", true);
               _notifierThread.Thread.Start(notifyCurrentStates);
            }
         }
      }

      /// <inheritdoc />
      public void Stop()
      {
         lock (_sync)
         {
            if (_active)
            {
               // On the notifier thread, draining would wait for the very thread that empties the
               // queue, and joining would wait on itself.
               bool calledFromNotifier = _notifierThread?.Thread == Thread.CurrentThread;
               _queue.ElementTrashed -= OnQueueElementTrashed;
               if (!calledFromNotifier)
               {
                  // ConsumeData blocks on _sync meanwhile, so no new data is queued while the
                  // queue drains.
                  _queue.WaitEmptyQueueAndIgnoreIncomingItems();
               }
               _queue.Dispose();
               _queue = null;

               // After this, the notifier loop sees either a null _queue or _active false and
               // returns.
               _active = false;
               if (!calledFromNotifier)
               {
                  _notifierThread?.Thread.Join();
                  _notifierThread = null;
               }
            }
         }
      }
      #endregion Methods

      #region Private
      #region Methods

      public void ConsumeData(IDataProvider dataProvider, IConsumedData consumedData)
      {
         lock (_sync)
         {
            if (_active)
            {
               // Data that arrives while the group is inactive is dropped without being queued.
               _queue?.Enqueue(consumedData);
            }
         }
      }

      public void RegisterDataProvider(IDataProvider dataProvider)
      {
         _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
         // Remembers whether the data manager itself is a provider, so CheckDataManagerState
         // registers it only when it is not.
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
      #endregion Methods
      #endregion Private

      #region Internals
      public void Dispose()
      {
         // Handlers attached in GetController are removed before the controllers are disposed;
         // then the group unregisters and stops its notifier.
         foreach (IDataConsumerEntityController entityController in _dataConsumerEntityControllers.ConsumedEntityControllers)
         {
            entityController.IsUsedChanged -= OnStateEntityControllerIsUsedChanged;
         }
         _dataConsumerEntityControllers.Dispose();
         _dataManager.UnregisterDataConsumer(this);
         Stop();
      }

      /// <summary>
      /// Throws LantariaServerException if the data manager is not started. A controller already in use
      /// sends its current state at once.
      /// </summary>
      internal IDataConsumerStateEntityController GetController(ILantariaStateEntityIdentifier entityIdentifier)
      {
         CheckDataManagerState();

         IDataConsumerStateEntityController result = _dataConsumerEntityControllers.GetController(_dataManager, entityIdentifier);
         // Subscribing before the IsUsed check also covers controllers that become used later,
         // through OnStateEntityControllerIsUsedChanged.
         result.IsUsedChanged += OnStateEntityControllerIsUsedChanged;
         if (result.IsUsed)
         {
            SendCurrentStateForController(result);
         }

         return result;
      }

      private void CheckDataManagerState()
      {
         // A null data manager also fails this check, because the null-conditional yields null,
         // which differs from Started.
         if (_dataManager?.State != ComponentState.Started)
         {
            throw new LantariaServerException(Resources.LiveDataGroupLiveDataManagerNotStarted);
         }

         if (!_isDataManagerRegisteredAsDataProvider)
         {
            RegisterDataProvider(_dataManager);
         }
      }

      private void OnStateEntityControllerIsUsedChanged(object sender, IEntityController e)
      {
         // Only a change to used triggers a request for current values; becoming unused does
         // nothing.
         if (e.IsUsed)
         {
            SendCurrentStateForController((IDataConsumerStateEntityController)e);
         }
      }

      private void SendCurrentStateForController(IDataConsumerStateEntityController dataConsumerStateEntityController)
      {
         dataConsumerStateEntityController.GetCurrentValues();
      }

      private void NotifyStates(object notifyCurrentStates)
      {
         try
         {
            // Before the batching loop, every consumed controller is asked for its current values
            // once.
            foreach (var stateEntityController in _dataConsumerEntityControllers.ConsumedEntityControllers)
            {
               stateEntityController.GetCurrentValues();
            }

            // _active is written under _sync by Start and Stop; Volatile.Read lets this loop see
            // Stop's change without taking the lock.
            while (Volatile.Read(ref _active))
            {
               try
               {
                  var queue = Volatile.Read(ref _queue);
                  if (queue == null)
                  {
                     return;
                  }
                  var notifications = new List<StateItemNotification>();
                  Stopwatch stopwatch = new Stopwatch();
                  stopwatch.Start();
                  // A batch closes at 200 notifications or after one second. For example, 150
                  // notifications after 400 ms leave a 600 ms timeout for the next dequeue.
                  // AddRange adds every state of one element, so a batch can exceed 200.
                  while (notifications.Count < 200 && stopwatch.ElapsedMilliseconds < 1000)
                  {
                     int timeout = 1000 - (int)stopwatch.ElapsedMilliseconds;
                     try
                     {
                        if (queue.TryDequeue(timeout > 0 ? timeout : 0, out IConsumedData consumedData))
                        {
                           notifications.AddRange(consumedData.States);
                        }
                     }
                     catch (ObjectDisposedException)
                     {
                        // A disposed queue ends the thread without logging.
                        return;
                     }
                  }

                  // With more than 10 callbacks still running, the batch is discarded, and a
                  // warning is logged only when it held notifications.
                  if (_pendingCallbacks > MAX_PENDING_CALLBACK)
                  {
                     if (notifications.Count > 0)
                     {
                        _logger.Warning("Skip update callback for {0} items because too many callbacks are pending.", notifications.Count);
                     }
                  }
                  else
                  {
                     if (notifications.Any())
                     {
                        // The counter goes up before the task starts and down in finally, so a
                        // failing callback still frees its slot.
                        Interlocked.Increment(ref _pendingCallbacks);
                        MonitoredTask.ExecuteTask(() =>
                        {
                           try
                           {
                              // ToArray hands the callback a copy of the batch list.
                              _sendStateNotifications.Invoke(this, notifications.ToArray());
                           }
                           finally
                           {
                              Interlocked.Decrement(ref _pendingCallbacks);
                           }
                        }, "GroupStatesSender");
                     }
                  }
               }
               catch (ThreadAbortException)
               {
                  // Abort and interrupt go on to the outer handler, which logs them at debug level
                  // and lets the thread end.
                  throw;
               }
               catch (ThreadInterruptedException)
               {
                  throw;
               }
               catch (ObjectDisposedException)
               {
                  _logger.Warning("The state sender thread is terminated because a ObjectDisposedException was caught.");
                  // Stop is called from the notifier thread itself. It then skips the drain and
                  // the join on the current thread.
                  Stop();
               }
               catch (Exception loopException)
               {
                  _logger.Error("The state sender thread is terminated because an unexpected exception was caught : " + loopException.Message);
                  // The rethrown exception then reaches the outer handler, which logs it again at
                  // error level.
                  Stop();
                  throw;
               }
            }
         }
         catch (ObjectDisposedException disposeException)
         {
            _logger.Debug(disposeException, "The state sender thread is interrupted because the input queue is disposed.");
         }
         catch (ThreadAbortException abortException)
         {
            _logger.Debug(abortException, "The state sender thread is aborted.");
         }
         catch (ThreadInterruptedException interruptException)
         {
            _logger.Debug(interruptException, "The state sender thread is interrupted.");
         }
         catch (Exception exception)
         {
            _logger.Error(exception, "The state sender thread terminated unexpectedly. " + exception.Message);
         }
      }

      /// <summary>
      /// Raised when the bounded queue discards an element; the log names whichever thread raises
      /// the event.
      /// </summary>
      private void OnQueueElementTrashed(object sender, EventArgs<IConsumedData> eventArgs)
      {
         _logger.Warning("Element was trashed. The thread " + Thread.CurrentThread.Name + " is slow to pick up the elements.");
      }
      #endregion Internals

      #region Constants
      /// <summary>
      /// Caps concurrent callback tasks; NotifyStates checks it against _pendingCallbacks.
      /// </summary>
      private const int MAX_PENDING_CALLBACK = 10;
      private static readonly Logger _logger = LoggerProvider.GetLogger(LantariaLogCategoryName.LIVE_DATA);
      #endregion Constants

      #region Fields
      private bool _active;
      private MonitoredThread _notifierThread;
      private readonly IDataManager _dataManager;
      private readonly Action<ILiveStatesGroup, IEnumerable<StateItemNotification>> _sendStateNotifications;
      /// <summary>
      /// Changed only through Interlocked, by the notifier loop and the callback tasks.
      /// </summary>
      private int _pendingCallbacks;
      private readonly StateEntityIdentifierCollection _identifiers;
      private readonly DataConsumerEntityControllers _dataConsumerEntityControllers;
      /// <summary>
      /// Replaced in Start and set to null in Stop, both under _sync; NotifyStates reads it with
      /// Volatile.Read.
      /// </summary>
      private LimitedSizeBlockingQueue<IConsumedData> _queue;

      private bool _isDataManagerRegisteredAsDataProvider;
      private readonly object _sync = new object();

      #endregion Fields
   }
}
