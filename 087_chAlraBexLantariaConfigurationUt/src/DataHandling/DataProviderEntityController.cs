/*
 * Base for a provider-side controller of one entity. It collects the consumer entity controllers
 * for that entity, grouped by their data consumer controller. From them it derives a combined
 * IsUsed flag and a set of properties, and pushes both to its source controllers. AddController
 * and RemoveController keep the grouping up to date, subscribe to each consumer controller's
 * events and call the subclass's Register and Unregister hooks. After every change, UpdateIsUsed
 * and then HandlePropertyChanged run, in that order.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using System;
using System.Linq;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    public abstract class DataProviderEntityController<TDataConsumerEntityController> : IDataProviderEntityController
        where TDataConsumerEntityController : class, IDataConsumerEntityController
    {
        /// <summary>
        /// Raised only when the combined IsUsed value actually flips; the controller itself is
        /// passed as both sender and argument.
        /// </summary>
        public event EventHandler<IEntityController> IsUsedChanged;
        /// <summary>
        /// Raised on every property recomputation, before the values are applied to the source
        /// controllers.
        /// </summary>
        public event EventHandler<IDataProviderEntityController, EntityControllersPropertiesChangedEventArgs> PropertiesChanged;

        public Guid Id { get; }

        public IDataProvider DataProvider { get; }
        public ILantariaEntity Entity { get; }
        public ILantariaEntityIdentifier EntityIdentifier
        {
            get
            {
                return Entity.Identifier;
            }
        }

        /// <summary>
        /// Read-only in practice: the value is always derived by UpdateIsUsed, and assigning it
        /// throws.
        /// </summary>
        public bool IsUsed
        {
            get
            {
                return _isUsed;
            }
            set
            {
                throw new NotSupportedException();
            }

        }

        bool _isUsed;
        /// <summary>
        /// Receive IsUsed and the computed properties from HandlePropertyChanged, and are disposed
        /// together with this controller.
        /// </summary>
        public IEnumerable<IDataConsumerEntityController> DataConsumerSourceControllers { get; }
        public IEnumerable<IDataConsumerController> DataConsumerControllers
        {
            get
            {
                lock (ConsumerEntityControllers)
                {
                    return ConsumerEntityControllers.Keys.ToArray();
                }
            }
        }
        /// <summary>
        /// Key is the consumer's data consumer controller; RemoveController drops a key once its
        /// list is empty. The dictionary itself is the lock object.
        /// </summary>
        protected readonly Dictionary<IDataConsumerController, List<TDataConsumerEntityController>> ConsumerEntityControllers =
            new Dictionary<IDataConsumerController, List<TDataConsumerEntityController>>();

        /// <summary>
        /// Null until the first HandlePropertyChanged; while it is null,
        /// OnControllerCurrentValueAsked does nothing.
        /// </summary>
        EntityControllersPropertiesChangedEventArgs _currentSourceControllersProperties;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataProviderEntityController<TDataConsumerEntityController>));

        protected DataProviderEntityController(ILantariaEntity entity, 
                                               IDataProvider dataProvider,
                                               IEnumerable<IDataConsumerEntityController> dataConsumerSourceControllers)
        {
            // A fresh Guid per instance, used here only in log output.
            Id = Guid.NewGuid();

            Entity = entity
                ?? throw new ArgumentNullException(nameof(entity));
            DataProvider = dataProvider
                ?? throw new ArgumentNullException(nameof(dataProvider));
            DataConsumerSourceControllers = dataConsumerSourceControllers
                ?? throw new ArgumentNullException(nameof(dataConsumerSourceControllers));
        }

        public void AddController(IDataConsumerEntityController entityController)
        {
            // TDataConsumerEntityController fixes the kind of consumer controller that a subclass
            // accepts.
            if (!(entityController is TDataConsumerEntityController controller))
            {
                throw new ArgumentException("Can only add entity controller of the expected type to this data provider entity controller.",
                                            nameof(entityController));
            }

            // A controller for a different entity would receive values that belong to another
            // entity.
            if(!controller.EntityIdentifier.Equals(EntityIdentifier))
            {
                throw new ArgumentException("Can only add a data consumer entity controller who's entity identifier equals this provider entity identifier",
                                            nameof(entityController));
            }

            // The data consumer controller is the grouping key, so it must be set.
            if(controller.DataConsumerController == null)
            {
                throw new ArgumentException("Data consumer entity controller can only be added if its data consumer controller is not null",
                                            nameof(entityController));
            }

            lock (ConsumerEntityControllers)
            {
                if (!ConsumerEntityControllers.TryGetValue(controller.DataConsumerController, out List<TDataConsumerEntityController> controllers))
                {
                    controllers = new List<TDataConsumerEntityController>();
                    ConsumerEntityControllers.Add(controller.DataConsumerController, controllers);
                }

                controllers.Add(controller);
            }

            // Register runs after the controller is stored, so the subclass already sees it in
            // ConsumerEntityControllers.
            Register(controller);

            controller.Disposed += OnDataConsumerDisposed;
            controller.IsUsedChanged += OnDataConsumerIsUsedChanged;
            controller.CurrentValueAsked += OnControllerCurrentValueAsked;

            // IsUsed must be recomputed before HandlePropertyChanged, because that method pushes
            // the new IsUsed to the source controllers.
            UpdateIsUsed();
            HandlePropertyChanged();
        }

        public void RemoveController(IDataConsumerEntityController entityController)
        {
            if (!(entityController is TDataConsumerEntityController controller))
            {
                // A controller of the wrong type is rejected here with an ArgumentNullException.
                throw new ArgumentNullException(nameof(entityController),
                                                "Can only remove entity controller of the expected type from this data provider entity controller.");
            }

            lock (ConsumerEntityControllers)
            {
                // Handlers are detached only for a controller that is actually stored; the
                // Unregister and recompute steps below run either way.
                if (ConsumerEntityControllers.TryGetValue(controller.DataConsumerController, out List<TDataConsumerEntityController> controllers) &&
                    controllers.Contains(controller))
                {
                    controller.Disposed -= OnDataConsumerDisposed;
                    controller.IsUsedChanged -= OnDataConsumerIsUsedChanged;
                    controller.CurrentValueAsked -= OnControllerCurrentValueAsked;

                    controllers.Remove(controller);

                    if (controllers.Count == 0)
                    {
                        ConsumerEntityControllers.Remove(controller.DataConsumerController);
                    }
                }
            }

            Unregister(controller);

            UpdateIsUsed();
            HandlePropertyChanged();
        }

        public void RemoveConsumerController(IDataConsumerController dataConsumerController)
        {
            // The group is copied under the lock first; RemoveController then detaches each
            // controller, and drops the group once it is empty.
            List<TDataConsumerEntityController> controllers;

            lock (ConsumerEntityControllers)
            {
                if (ConsumerEntityControllers.TryGetValue(dataConsumerController, out controllers))
                {
                    controllers = controllers.ToList();
                }
            }

            if(controllers != null)
            {
                foreach(var controller in controllers)
                {
                    RemoveController(controller);
                }
            }
        }

        /// <summary>
        /// The map is emptied under the lock; handlers are then detached outside it before each
        /// Dispose, so a controller's Disposed event cannot come back through RemoveController.
        /// </summary>
        public virtual void Dispose()
        {
            IEnumerable<TDataConsumerEntityController> controllers;
            lock (ConsumerEntityControllers)
            {
                controllers = ConsumerEntityControllers.Values.SelectMany(c => c).ToArray();

                ConsumerEntityControllers.Clear();
            }

            foreach (var controller in controllers)
            {
                controller.Disposed -= OnDataConsumerDisposed;
                controller.IsUsedChanged -= OnDataConsumerIsUsedChanged;
                controller.CurrentValueAsked -= OnControllerCurrentValueAsked;
                Unregister(controller);
                controller.Dispose();
            }

            // Source controllers are disposed last, after every consumer controller has been
            // unregistered.
            DataConsumerSourceControllers?.ForEach(c => c.Dispose());
        }

        /// <summary>
        /// Called outside the map lock, once per add or remove and for each controller during
        /// Dispose.
        /// </summary>
        protected abstract void Register(TDataConsumerEntityController controller);
        protected abstract void Unregister(TDataConsumerEntityController controller);

        /// <summary>
        /// Called on every recomputation, whether or not IsUsed changed.
        /// </summary>
        protected abstract void HandleIsUsedChanged();

        /// <summary>
        /// Lets the subclass fill in the properties, such as update rate or notification types,
        /// that are derived from its consumer controllers.
        /// </summary>
        protected abstract void SetDefaultPropertiesValuesToSourceControllers(EntityControllersPropertiesChangedEventArgs args);

        /// <summary>
        /// Builds a new argument object each time, so PropertiesChanged handlers and the source
        /// controllers all see the same snapshot.
        /// </summary>
        protected void HandlePropertyChanged()
        {
            _currentSourceControllersProperties = new EntityControllersPropertiesChangedEventArgs(this);

            SetDefaultPropertiesValuesToSourceControllers(_currentSourceControllersProperties);

            PropertiesChanged?.Invoke(this, _currentSourceControllersProperties);

            // Source controllers receive the values as they stand after the PropertiesChanged
            // handlers have run.
            foreach (var sourceController in DataConsumerSourceControllers)
            {
                ApplyPropertiesToSourceController(sourceController);
            }
        }

        /// <summary>
        /// A consumer asking for current values is forwarded to every source controller.
        /// </summary>
        private void OnControllerCurrentValueAsked(IEntityController sender, System.EventArgs args)
        {
            if (_currentSourceControllersProperties != null)
            {
                foreach (var sourceController in DataConsumerSourceControllers)
                {
                    sourceController.GetCurrentValues();
                }
            }
        }

        /// <summary>
        /// The flag is true when any stored controller is used. If two controllers report false and
        /// true, isUsed is true; if _isUsed was false, an event follows, and if it was already
        /// true, only HandleIsUsedChanged runs.
        /// </summary>
        private void UpdateIsUsed()
        {
            bool isUsed;
            lock (ConsumerEntityControllers)
            {
                isUsed = ConsumerEntityControllers.Values.SelectMany(c => c).Any(c => c.IsUsed);
            }

            // Compared before the field is overwritten, so the flip can still be detected.
            var isUsedChanged = !_isUsed.Equals(isUsed);

            _isUsed = isUsed;

            HandleIsUsedChanged();

            if (isUsedChanged)
            {
                _logger.Debug($"{GetType().Name} for '{Entity.EntityName}'-Entity '{EntityIdentifier}' in {DataProvider.ProviderName} DataProvider '{Id}': Either really changed or forced to have changed. new value = {_isUsed}");

                IsUsedChanged?.Invoke(this, this);
            }
        }

        /// <summary>
        /// IsUsed is always copied. Of the other properties, only the update rate for data
        /// controllers and the notification types for state controllers are set; other kinds
        /// receive nothing more.
        /// </summary>
        private void ApplyPropertiesToSourceController(IDataConsumerEntityController dataConsumerEntityController)
        {
            dataConsumerEntityController.IsUsed = IsUsed;

            if (_currentSourceControllersProperties != null)
            {
                switch (dataConsumerEntityController)
                {
                    case IDataConsumerDataEntityController dataConsumerDataEntityController:
                        dataConsumerDataEntityController.RequiredUpdateRate = _currentSourceControllersProperties.DataEntityControllersRequiredUpdateRate;
                        break;
                    case IDataConsumerStateEntityController dataConsumerStateEntityController:
                        dataConsumerStateEntityController.RequiredNotificationTypes = _currentSourceControllersProperties.StateEntityControllersRequiredNotificationTypes;
                        break;
                }
            }
        }

        /// <summary>
        /// A change in one consumer controller can change the combined flag and the properties, so
        /// both are recomputed.
        /// </summary>
        private void OnDataConsumerIsUsedChanged(object sender, IEntityController entityController)
        {
            UpdateIsUsed();
            HandlePropertyChanged();
        }

        /// <summary>
        /// A consumer controller that disposes itself is removed the same way as an explicit
        /// RemoveController call.
        /// </summary>
        private void OnDataConsumerDisposed(IDataConsumerEntityController controller, System.EventArgs e)
        {
            RemoveController(controller);
        }
    }
}
