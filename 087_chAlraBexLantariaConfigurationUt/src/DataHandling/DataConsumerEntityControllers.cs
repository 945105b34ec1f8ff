/*
 * Tracks, for a single data consumer, which data providers it is registered with and which entity
 * controllers it has created against them. A provider must be registered before any GetController
 * overload will build a controller with it; each overload validates its arguments and then goes
 * through the private generic GetController, which stores the new controller under its entity
 * identifier. When a controller is disposed on its own, OnControllerDisposed takes it out of the
 * map and raises ControllerRemoved. Both collections are guarded by locking on the collection
 * itself, and the public getters return array snapshots.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Status;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using System;
using System.Linq;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Owns the consumer's entity controllers: Dispose unregisters every provider, then disposes
    /// every controller still tracked.
    /// </summary>
    public class DataConsumerEntityControllers : IDisposable
    {
        /// <summary>
        /// Raised after a controller has been stored, outside the lock, with DataConsumer as the
        /// sender.
        /// </summary>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;
        /// <summary>
        /// Raised only for a controller that was still in the map when it reported its disposal;
        /// Dispose clears this event first, so it never fires during Dispose.
        /// </summary>
        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

        public IDataConsumerController DataConsumer { get; }

        /// <summary>
        /// Copied under the lock, so callers can enumerate it while controllers are added or
        /// removed.
        /// </summary>
        public IEnumerable<ILantariaEntityIdentifier> ConsumedEntityIdentifiers
        {
            get
            {
                lock (_controller)
                {
                    return _controller.Keys.ToArray();
                }
            }
        }
        /// <summary>
        /// All controllers of all identifiers, flattened into one array while the lock is held.
        /// </summary>
        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers
        {
            get
            {
                lock (_controller)
                {
                    return _controller.Values.SelectMany(c => c).ToArray();
                }
            }
        }

        public IDataProvider[] RegisteredDataProviders
        {
            get
            {
                lock(_dataProviders)
                {
                    return _dataProviders.ToArray();
                }
            }
        }

        private readonly List<IDataProvider> _dataProviders = new List<IDataProvider>();
        /// <summary>
        /// Several controllers can share one identifier, one per GetController call;
        /// OnControllerDisposed drops an identifier once its list is empty.
        /// </summary>
        private readonly Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> _controller =
            new Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>>();
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataConsumerEntityControllers));

        public DataConsumerEntityControllers(IDataConsumerController dataConsumerController)
        {
            DataConsumer = dataConsumerController
                ?? throw new ArgumentNullException(nameof(dataConsumerController));
        }

        /// <summary>
        /// A provider that is already registered is ignored, so the consumer is not registered with
        /// it twice.
        /// </summary>
        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            lock(_dataProviders)
            {
                if (!_dataProviders.Contains(dataProvider))
                {
                    _dataProviders.Add(dataProvider);

                    // a provider might not be a data consumer
                    if(DataConsumer is IDataConsumer c)
                    {
                        dataProvider.RegisterDataConsumer(c);
                    }

                    _logger.Debug($"'{dataProvider.ProviderName}' registered as provider for {DataConsumer.Name}");
                }
            }
        }
        
        /// <summary>
        /// Unknown providers make Remove return false, so nothing is logged or unregistered for
        /// them.
        /// </summary>
        public void UnregisterDataProvider(IDataProvider dataProvider)
        {
            lock (_dataProviders)
            {
                if (_dataProviders.Remove(dataProvider))
                {
                    // a provider might not be a data consumer
                    if (DataConsumer is IDataConsumer c)
                    {
                        dataProvider.UnregisterDataConsumer(c);
                    }

                    _logger.Debug($"'{dataProvider.ProviderName}' unregistered as provider for {DataConsumer.Name}");
                }
            }
        }

        /// <summary>
        /// Data entities take a DataCreationFlag that defaults to standard-rate plus pre-buffered
        /// data and is passed on to the new controller.
        /// </summary>
        public IDataConsumerDataEntityController GetController(IDataProvider dataProvider, 
                                                                ILantariaDataEntityIdentifier entityIdentifier,
                                                                DataCreationFlag consumedDataType = DataCreationFlag.StandardRateData | DataCreationFlag.PreBufferedData)
        {
            if (dataProvider == null)
            {
                throw new ArgumentNullException(nameof(dataProvider));
            }

            if(entityIdentifier == null)
            {
                throw new ArgumentNullException(nameof(entityIdentifier));
            }

            // The registration check happens under the provider lock, but the controller is
            // created after that lock is released.
            lock (_dataProviders)
            {
                if (!_dataProviders.Contains(dataProvider))
                {
                    throw new ArgumentException("Can not create controller with this provider because it is not registered yet", 
                                                nameof(dataProvider));
                }
            }

            return GetController<DataConsumerDataEntityController, ILantariaDataEntityIdentifier>(
                entityIdentifier,
                identifier => new DataConsumerDataEntityController(dataProvider, DataConsumer, identifier, consumedDataType));
        }
        
        public IDataConsumerEventEntityController GetController(IDataProvider dataProvider, ILantariaEventEntityIdentifier entityIdentifier)
        {
            if (dataProvider == null)
            {
                throw new ArgumentNullException(nameof(dataProvider));
            }

            if (entityIdentifier == null)
            {
                throw new ArgumentNullException(nameof(entityIdentifier));
            }

            lock (_dataProviders)
            {
                if (!_dataProviders.Contains(dataProvider))
                {
                    throw new ArgumentException("Can not create controller with this provider because it is not registered yet",
                                                nameof(dataProvider));
                }
            }

            return GetController<DataConsumerEventEntityController, ILantariaEventEntityIdentifier>(
                entityIdentifier,
                identifier => new DataConsumerEventEntityController(dataProvider, DataConsumer, identifier));
        }
        
        public IDataConsumerStateEntityController GetController(IDataProvider dataProvider, ILantariaStateEntityIdentifier entityIdentifier)
        {
            if (dataProvider == null)
            {
                throw new ArgumentNullException(nameof(dataProvider));
            }

            if (entityIdentifier == null)
            {
                throw new ArgumentNullException(nameof(entityIdentifier));
            }

            lock (_dataProviders)
            {
                if (!_dataProviders.Contains(dataProvider))
                {
                    throw new ArgumentException("Can not create controller with this provider because it is not registered yet",
                                                nameof(dataProvider));
                }
            }

            return GetController<DataConsumerStateEntityController, ILantariaStateEntityIdentifier>(
                entityIdentifier,
                identifier => new DataConsumerStateEntityController(dataProvider, DataConsumer, identifier));
        }
        
        public IDataConsumerStatusEntityController GetController(IDataProvider dataProvider, ILantariaStatusEntityIdentifier entityIdentifier)
        {
            if (dataProvider == null)
            {
                throw new ArgumentNullException(nameof(dataProvider));
            }

            if (entityIdentifier == null)
            {
                throw new ArgumentNullException(nameof(entityIdentifier));
            }

            lock (_dataProviders)
            {
                if (!_dataProviders.Contains(dataProvider))
                {
                    throw new ArgumentException("Can not create controller with this provider because it is not registered yet",
                                                nameof(dataProvider));
                }
            }

            return GetController<DataConsumerStatusEntityController, ILantariaStatusEntityIdentifier>(
                entityIdentifier,
                identifier => new DataConsumerStatusEntityController(dataProvider, DataConsumer, identifier));
        }

        /// <summary>
        /// For an identifier of unknown kind, DataConsumerEntityControllerFactory picks the
        /// concrete controller type, using the same creation flags as the data overload.
        /// </summary>
        public IDataConsumerEntityController GetController(IDataProvider dataProvider, 
                                                            ILantariaEntityIdentifier entityIdentifier,
                                                            DataCreationFlag consumedDataType = DataCreationFlag.StandardRateData | DataCreationFlag.PreBufferedData)
        {
            if (dataProvider == null)
            {
                throw new ArgumentNullException(nameof(dataProvider));
            }

            if(entityIdentifier == null)
            {
                throw new ArgumentNullException(nameof(entityIdentifier));
            }

            lock (_dataProviders)
            {
                if (!_dataProviders.Contains(dataProvider))
                {
                    throw new ArgumentException("Can not create controller with this provider because it is not registered yet", 
                                                nameof(dataProvider));
                }
            }

            return GetController< IDataConsumerEntityController, ILantariaEntityIdentifier>(
                entityIdentifier,
                identifier => DataConsumerEntityControllerFactory.CreateController(dataProvider, DataConsumer, identifier, consumedDataType));
        }

        /// <summary>
        /// Asks every tracked controller for its current values while the map lock is held, so
        /// controllers cannot be added or removed in the meantime.
        /// </summary>
        public void GetCurrentValues()
        {
            lock(_controller)
            {
                _controller.SelectMany(kp => kp.Value)
                           .ForEach(c => c.GetCurrentValues());
            }
        }

        /// <summary>
        /// Providers are released first, then the controllers, each under its own lock.
        /// </summary>
        public void Dispose()
        {
            lock(_dataProviders)
            {
                // RegisteredDataProviders returns a copy, so UnregisterDataProvider can remove
                // entries from the list during the loop; the lock is re-entrant for the same
                // thread.
                foreach (var dataProvider in RegisteredDataProviders)
                {
                    UnregisterDataProvider(dataProvider);
                }
                _dataProviders.Clear();
            }
            lock (_controller)
            {
                // Clearing the events before disposing keeps subscribers from being notified about
                // the teardown.
                ControllerCreated = null;
                ControllerRemoved = null;

                foreach (var controller in _controller.Values.SelectMany(c => c))
                {
                    // Detached before Dispose so that OnControllerDisposed does not change the
                    // dictionary while it is being enumerated.
                    controller.Disposed -= OnControllerDisposed;
                    controller.Dispose();
                }

                _controller.Clear();
            }
        }

        /// <summary>
        /// Shared by all public overloads: stores the controller made by controllerCreator under
        /// its identifier and raises ControllerCreated.
        /// </summary>
        private TController GetController<TController, TIdentifier>(TIdentifier entityIdentifier,
                                                                    Func<TIdentifier, TController> controllerCreator)
            where TController : IDataConsumerEntityController
            where TIdentifier : ILantariaEntityIdentifier
        {
            IDataConsumerEntityController controller;
            lock (_controller)
            {
                // The first controller for an identifier creates its list.
                if (!_controller.TryGetValue(entityIdentifier, out List<IDataConsumerEntityController> controllers))
                {
                    controllers = new List<IDataConsumerEntityController>();
                    _controller.Add(entityIdentifier, controllers);
                }
               
                // A new controller is created on every call and an existing one is never reused;
                // two calls with the same identifier leave two controllers in that identifier's
                // list.
                controller = controllerCreator(entityIdentifier);
                // Subscribing before the controller is stored means a later Dispose of the
                // controller always reaches OnControllerDisposed.
                controller.Disposed += OnControllerDisposed;
                controllers.Add(controller);
            }

            // Raised outside the lock so handlers can call back into this object without holding
            // the map lock.
            ControllerCreated?.Invoke(DataConsumer, new EventArgs<IDataConsumerEntityController>(controller));

            // controllerCreator returns TController, so this cast always holds.
            return (TController)controller;
        }

        /// <summary>
        /// Runs when a controller disposes itself; controllers disposed by Dispose are unsubscribed
        /// first and never get here.
        /// </summary>
        private void OnControllerDisposed(IDataConsumerEntityController sender, System.EventArgs args)
        {
            var wasTracked = false;
            lock (_controller)
            {
                if (_controller.TryGetValue(sender.EntityIdentifier, out List<IDataConsumerEntityController> controllers))
                {
                    wasTracked = controllers.Remove(sender);
                    // Dropping an empty list keeps ConsumedEntityIdentifiers limited to
                    // identifiers that still have controllers.
                    if (!controllers.Any())
                    {
                        _controller.Remove(sender.EntityIdentifier);
                    }
                }
            }

            // A controller that was already removed raises no second ControllerRemoved.
            if (wasTracked)
            {
                ControllerRemoved?.Invoke(DataConsumer, new EventArgs<IDataConsumerEntityController>(sender));
            }
        }
    }
}
