using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Status;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Status;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Status
{
    public class DevicesLiveStatusGroup : ILiveStatusGroup, IDataConsumer, IDataConsumerController, IDataHandler
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger($"{typeof(DevicesLiveStatusGroup).Namespace}.{typeof(DevicesLiveStatusGroup).Name}");

        private readonly DataConsumerEntityControllers _dataConsumerEntityControllers;

        private readonly object _sync = new object();

        private readonly Dictionary<ILantariaStatusEntityIdentifier, IDataConsumerStatusEntityController> _controllersByStatusEntityIdentifier = new Dictionary<ILantariaStatusEntityIdentifier, IDataConsumerStatusEntityController>();

        private readonly List<ILantariaStatusEntityIdentifier> _statusEntityIdentifiers = new List<ILantariaStatusEntityIdentifier>();

        private readonly DevicesLiveStatusManager _devicesLiveStatusManager;

        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerCreated;

        public event EventHandler<IDataConsumerController, EventArgs<IDataConsumerEntityController>> ControllerRemoved;

        public event EventHandler<LiveStatusReceivedEventArgs> StatusReceived;

        public IEnumerable<IDataConsumerEntityController> ConsumedEntityControllers => _dataConsumerEntityControllers.ConsumedEntityControllers;

        public Guid GroupId { get; }

        public string Name { get; set; }

        public bool IsActive { get; private set; }

        public DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());

        public IEnumerable<ILantariaStatusEntityIdentifier> StatusEntityIdentifiers => GetStatusEntityIdentifiers();

        internal DevicesLiveStatusGroup(DevicesLiveStatusManager devicesLiveStatusManager)
        {
            _devicesLiveStatusManager = devicesLiveStatusManager ?? throw new ArgumentNullException("devicesLiveStatusManager");
            GroupId = Guid.NewGuid();
            _dataConsumerEntityControllers = new DataConsumerEntityControllers(this);
            _dataConsumerEntityControllers.ControllerCreated += OnDataConsumerEntityControllersControllerCreated;
            _dataConsumerEntityControllers.ControllerRemoved += OnDataConsumerEntityControllersControllerRemoved;
            _devicesLiveStatusManager.RegisterDataConsumer(this);
        }

        public void RegisterDataProvider(IDataProvider dataProvider)
        {
            _dataConsumerEntityControllers.RegisterDataProvider(dataProvider);
        }

        public void UnregisterDataProvider(IDataProvider dataProvider)
        {
            _dataConsumerEntityControllers.UnregisterDataProvider(dataProvider);
        }

        public void ConsumeData(IDataProvider sourceProvider, IConsumedData consumedData)
        {
            StatusItemNotification[] notifications;
            lock (_sync)
            {
                if (!IsActive)
                {
                    return;
                }
                notifications = consumedData.Status.Where((StatusItemNotification n) => _statusEntityIdentifiers.Contains(n.Item.EntityIdentifier)).ToArray();
            }
            if (notifications.Length > 0)
            {
                this.StatusReceived?.Invoke(this, new LiveStatusReceivedEventArgs(GroupId, notifications));
            }
        }

        public void AddStatusEntityIdentifiers(IEnumerable<ILantariaStatusEntityIdentifier> identifiers)
        {
            lock (_sync)
            {
                _logger.Debug("Group {0}: Add Status Entities", GroupId);
                foreach (ILantariaStatusEntityIdentifier identifier in identifiers)
                {
                    _statusEntityIdentifiers.Add(identifier);
                    IDataConsumerStatusEntityController controller = _dataConsumerEntityControllers.GetController(_devicesLiveStatusManager, identifier);
                    controller.IsUsed = true;
                    _controllersByStatusEntityIdentifier.Add(identifier, controller);
                }
            }
        }

        public void RemoveStatusEntityIdentifiers(IEnumerable<ILantariaStatusEntityIdentifier> identifiers)
        {
            lock (_sync)
            {
                _logger.Debug("Group {0}: Remove Status Entities", GroupId);
                foreach (ILantariaStatusEntityIdentifier identifier in identifiers)
                {
                    _statusEntityIdentifiers.Remove(identifier);
                    if (_controllersByStatusEntityIdentifier.TryGetValue(identifier, out var value))
                    {
                        value.Dispose();
                        _controllersByStatusEntityIdentifier.Remove(identifier);
                    }
                }
            }
        }

        public bool ContainsStatusEntityIdentifier(ILantariaStatusEntityIdentifier identifier)
        {
            lock (_sync)
            {
                return _statusEntityIdentifiers.Contains(identifier);
            }
        }

        public void ClearStatusEntityIdentifiers()
        {
            lock (_sync)
            {
                _logger.Debug("Group {0}: Clear Status Entities", GroupId);
                foreach (ILantariaStatusEntityIdentifier statusEntityIdentifier in _statusEntityIdentifiers)
                {
                    if (_controllersByStatusEntityIdentifier.TryGetValue(statusEntityIdentifier, out var value))
                    {
                        value.Dispose();
                        _controllersByStatusEntityIdentifier.Remove(statusEntityIdentifier);
                    }
                }
                _statusEntityIdentifiers.Clear();
            }
        }

        public IEnumerable<ILantariaStatusEntityIdentifier> GetStatusEntityIdentifiers()
        {
            lock (_sync)
            {
                return _statusEntityIdentifiers.ToArray();
            }
        }

        public void Start(TimeSpan depthInPast)
        {
            Start();
        }

        public void Start()
        {
            IDataConsumerStatusEntityController[] controllers;
            lock (_sync)
            {
                _logger.Debug($"Start Status Live Data Group {Name} {GroupId}");
                IsActive = true;
                controllers = _controllersByStatusEntityIdentifier.Values.ToArray();
            }
            foreach (IDataConsumerStatusEntityController controller in controllers)
            {
                controller.GetCurrentValues();
            }
        }

        public void Stop()
        {
            lock (_sync)
            {
                _logger.Debug($"Stop Status Live Data Group {Name} {GroupId}");
                IsActive = false;
            }
        }

        public void Dispose()
        {
            if (IsActive)
            {
                ClearStatusEntityIdentifiers();
            }
            _dataConsumerEntityControllers.ControllerCreated -= OnDataConsumerEntityControllersControllerCreated;
            _dataConsumerEntityControllers.ControllerRemoved -= OnDataConsumerEntityControllersControllerRemoved;
            _devicesLiveStatusManager.UnregisterDataConsumer(this);
        }

        private void OnDataConsumerEntityControllersControllerRemoved(IDataConsumerController sender, EventArgs<IDataConsumerEntityController> args)
        {
            this.ControllerRemoved?.Invoke(sender, args);
        }

        private void OnDataConsumerEntityControllersControllerCreated(IDataConsumerController sender, EventArgs<IDataConsumerEntityController> args)
        {
            this.ControllerCreated?.Invoke(sender, args);
        }
    }
}
