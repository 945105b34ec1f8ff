/*
 * Creates and tracks live data groups by their Guid, locking the group list itself around every
 * access. Each new group shares this manager's data and configuration managers and one performance
 * counter manager. Its queue size comes from the editable server configuration when the group is
 * created. A group's client communication error event removes and disposes it. Initialize and
 * uninitialize are forwarded to the groups listed at that moment, start and stop do nothing, and
 * dispose releases only the performance counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.LiveData
{
    public class LiveDataManager : CoreComponent, ILiveDataManager
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(LiveDataManager).FullName);

        private readonly IDataManager _dataManager;
        private readonly IConfigurationManager _configurationManager;
        private readonly IServerConfigurationManager _serverConfigurationManager;
        private readonly PerformanceCounterManager _performanceCounters;
        /// <summary>
        /// Guarded by locking the list itself in every method that touches it.
        /// </summary>
        private readonly List<LiveDataGroup> _liveDataGroups = new();

        public override ComponentIdentifier ComponentId => ComponentIdentifierProvider.LiveDataManager;

        public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[]
        {
            ComponentIdentifierProvider.DataManager,
            ComponentIdentifierProvider.ConfigurationManager,
            ComponentIdentifierProvider.ServerConfigurationManager
        };

        public LiveDataManager(IDataManager dataManager, IConfigurationManager configurationManager,
            IServerConfigurationManager serverConfigurationManager)
        {
            _dataManager = dataManager;
            _configurationManager = configurationManager;
            _serverConfigurationManager = serverConfigurationManager;
            // One counter manager, named after the instance name, is shared by all groups and
            // disposed in OnDispose.
            _performanceCounters = new PerformanceCounterManager(serverConfigurationManager.ServerConfiguration.GlobalConfiguration.InstanceName);
        }

        #region Public methods

        public ILiveDataGroup CreateGroup(Guid groupId,
            Func<ILiveDataGroup, IEnumerable<ILantariaDataItem>, bool> trySendData)
        {
            lock (_liveDataGroups)
            {
                // A linear scan. A duplicate id throws before any group is built, so the list is
                // unchanged.
                if (_liveDataGroups.Any(g => g.GroupId == groupId))
                {
                    throw new ArgumentException("There is already a live data group with this identifier.",
                        nameof(groupId));
                }

                var group = new LiveDataGroup(groupId, _dataManager, _configurationManager, trySendData,
                    _performanceCounters, _serverConfigurationManager.EditableServerConfiguration.LiveDataGroupQueueSize);
                // Subscribed before the group is listed and unsubscribed in RemoveGroup, so the
                // handler is detached once the group is removed.
                group.ClientCommunicationError += OnLiveDataGroupClientCommunicationError;

                _liveDataGroups.Add(group);

                return group;
            }
        }

        public void RemoveGroup(ILiveDataGroup liveDataGroup)
        {
            lock (_liveDataGroups)
            {
                // Groups of another ILiveDataGroup type, and groups that are not in the list, are
                // ignored. A second call for the same group therefore does nothing, because Remove
                // returns false.
                if (liveDataGroup is LiveDataGroup internalGroup && _liveDataGroups.Remove(internalGroup))
                {
                    internalGroup.ClientCommunicationError -= OnLiveDataGroupClientCommunicationError;
                    // Disposal runs while the list lock is held.
                    internalGroup.Dispose();
                }
            }
        }

        #endregion

        #region Protected methods

        protected override void OnInitialize()
        {
            lock (_liveDataGroups)
            {
                foreach (var group in _liveDataGroups)
                {
                    // Groups created after this point are not initialized by CreateGroup.
                    group.Initialize();
                }
            }
        }

        protected override void OnUninitialize()
        {
            lock (_liveDataGroups)
            {
                foreach (var group in _liveDataGroups)
                {
                    group.Uninitialize();
                }
            }
        }

        protected override bool OnStart()
        {
            return true;
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Groups still in the list are not disposed here.
            base.OnDispose();

            _performanceCounters.Dispose();
        }

        #endregion

        #region Private EventHandler methods

        private void OnLiveDataGroupClientCommunicationError(ILiveDataGroup sender, EventArgs args)
        {
            // Goes through RemoveGroup, so the group's handler is detached and the group disposed
            // under the list lock. The warning is logged even when the group had already been
            // removed.
            RemoveGroup(sender);

            _logger.Warning("The group has been removed due to a communication error with the client.");
        }

        #endregion
    }
}
