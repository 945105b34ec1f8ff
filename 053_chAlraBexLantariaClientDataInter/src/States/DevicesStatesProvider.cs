/*
 * Exposes device states as live-only: every historical query throws NotSupportedException. Callers
 * create live groups keyed by Guid, each a DevicesLiveStatesGroup built on one
 * DevicesLiveStatesManager that this provider creates and owns. Group notifications are forwarded
 * through LiveStatesReceived. All group operations lock one object, and calls naming an unknown
 * group id do nothing or return false or an empty sequence. Dispose removes the groups before
 * disposing the shared manager.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces.States;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.States
{
    public class DevicesStatesProvider : BaseProvider, IStatesProvider
    {
        #region Fields
        /// <summary>
        /// Shared by every group created by AddLiveGroup; disposed in Dispose.
        /// </summary>
        private readonly DevicesLiveStatesManager _devicesLiveStatesManager;
        #endregion

        #region Events
        public event EventHandler<HistoricalItemReceivedEventArgs<ILantariaStateItem>> HistoricalItemReceived;
        public event EventHandler<LiveStatesReceivedEventArgs> LiveStatesReceived;
        #endregion

        public bool AreLiveStatesSupported => true;
        public bool AreHistoricalStatesSupported => false;

        /// <summary>
        /// Rejects null sub-interfaces before the manager, which subscribes to each of them, is
        /// created; dataInterface goes to the base unchecked here.
        /// </summary>
        internal DevicesStatesProvider(IDevicesDataInterface dataInterface,
            IEnumerable<ISubSystemDevicesDataInterface> subDataInterfaces)
            : base(dataInterface)
        {
            if (subDataInterfaces == null)
                throw new ArgumentNullException(nameof(subDataInterfaces));

            _devicesLiveStatesManager = new DevicesLiveStatesManager(subDataInterfaces);
        }

        #region Methods

        #region # Historical
        /// <summary>
        /// Each historical member throws NotSupportedException, matching
        /// AreHistoricalStatesSupported being false.
        /// </summary>
        public long GetStatesCount(StatesFilter filter, CancellationToken cancellationToken = default)
            => throw new NotSupportedException();

        public bool HasStates(StatesFilter filter) => throw new NotSupportedException();
        public bool ExistsStates(StatesFilter filter) => throw new NotSupportedException();

        public void GetStatesAsync(Guid requestId, StatesFilter filter) => throw new NotSupportedException();

        public IDataInterfaceStatesReader GetReader(StatesFilter filter) => throw new NotSupportedException();

        public void CancelRequest(Guid requestId) => throw new NotSupportedException();
        public IEnumerable<ILantariaStateItem> GetStates(StatesFilter filter) => throw new NotSupportedException();
        #endregion

        #region # Live

        /// <summary>
        /// Guards _liveStatesGroups; every public group and identifier operation takes it.
        /// </summary>
        private readonly object _sync = new object();

        private readonly Dictionary<Guid, DevicesLiveStatesGroup> _liveStatesGroups =
            new Dictionary<Guid, DevicesLiveStatesGroup>();

        /// <summary>
        /// Stores the new group under its own GroupId and subscribes to it while holding the lock;
        /// Dictionary.Add throws ArgumentException if that id is already stored.
        /// </summary>
        public Guid AddLiveGroup()
        {
            lock (_sync)
            {
                var group = new DevicesLiveStatesGroup(_devicesLiveStatesManager, "XmmClientStatesProvider");
                _liveStatesGroups.Add(group.GroupId, group);
                group.StatesReceived += OnStatesReceived;
                return group.GroupId;
            }
        }

        public bool ContainsLiveGroup(Guid groupId)
        {
            lock (_sync)
            {
                return _liveStatesGroups.ContainsKey(groupId);
            }
        }

        /// <summary>
        /// For an unknown id, TryGetValue leaves group null and Remove returns false, so the call
        /// does nothing. A known group is unsubscribed before disposal, so nothing it raises while
        /// disposing reaches LiveStatesReceived.
        /// </summary>
        public void RemoveLiveGroup(Guid groupId)
        {
            lock (_sync)
            {
                _liveStatesGroups.TryGetValue(groupId, out var group);

                if (group != null)
                {
                    group.StatesReceived -= OnStatesReceived;
                    group.Dispose();
                }

                _liveStatesGroups.Remove(groupId);
            }
        }

        /// <summary>
        /// Each group is detached and then disposed; the dictionary is cleared only after the loop
        /// because it cannot be modified while being enumerated.
        /// </summary>
        public void ClearLiveGroups()
        {
            lock (_sync)
            {
                foreach (var group in _liveStatesGroups.Values)
                {
                    group.StatesReceived -= OnStatesReceived;
                    group.Dispose();
                }

                _liveStatesGroups.Clear();
            }
        }

        public void AddLiveIdentifiers(Guid groupId, IEnumerable<ILantariaStateEntityIdentifier> identifiers)
        {
            lock (_sync)
            {
                // Identifiers for an unknown group are dropped without error.
                if (_liveStatesGroups.TryGetValue(groupId, out var group))
                    group.Add(identifiers);
            }
        }

        public bool ContainsLiveIdentifier(Guid groupId, ILantariaStateEntityIdentifier identifier)
        {
            lock (_sync)
            {
                return _liveStatesGroups.TryGetValue(groupId, out var group) && group.Contains(identifier);
            }
        }

        /// <summary>
        /// Returns true whenever the group exists, whether or not any of the identifiers were in
        /// it.
        /// </summary>
        public bool RemoveLiveIdentifiers(Guid groupId, IEnumerable<ILantariaStateEntityIdentifier> identifiers)
        {
            lock (_sync)
            {
                if (_liveStatesGroups.TryGetValue(groupId, out var group))
                {
                    group.Remove(identifiers);
                    return true;
                }

                return false;
            }
        }

        public void ClearLiveIdentifiers(Guid groupId)
        {
            lock (_sync)
            {
                if (_liveStatesGroups.TryGetValue(groupId, out var group))
                    group.Clear();
            }
        }

        /// <summary>
        /// An unknown id yields an empty array, not null.
        /// </summary>
        public IEnumerable<ILantariaStateEntityIdentifier> GetLiveIdentifiers(Guid groupId)
        {
            lock (_sync)
            {
                return !_liveStatesGroups.TryGetValue(groupId, out var group)
                    ? Array.Empty<ILantariaStateEntityIdentifier>()
                    : group.GetStateEntityIdentifiers();
            }
        }

        /// <summary>
        /// notifyCurrentStates is passed to the group's Start unchanged; false means only that the
        /// group id is unknown.
        /// </summary>
        public bool TryStartLiveGroup(Guid groupId, bool notifyCurrentStates)
        {
            lock (_sync)
            {
                if (_liveStatesGroups.TryGetValue(groupId, out var group))
                {
                    group.Start(notifyCurrentStates);
                    return true;
                }
                return false;
            }
        }

        public bool TryStopLiveGroup(Guid groupId)
        {
            lock (_sync)
            {
                if (_liveStatesGroups.TryGetValue(groupId, out var group))
                {
                    group.Stop();
                    return true;
                }
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Groups are cleared first so none keeps using the manager after it is disposed.
        /// </summary>
        public override void Dispose()
        {
            ClearLiveGroups();
            _devicesLiveStatesManager.Dispose();
        }

        /// <summary>
        /// Re-raises with the group as sender, copying its Guid and notification list into
        /// LiveStatesReceivedEventArgs.
        /// </summary>
        private void OnStatesReceived(object sender, EventArgs<Guid, IEnumerable<StateItemNotification>> eventArgs) =>
            LiveStatesReceived?.Invoke(sender, new LiveStatesReceivedEventArgs(eventArgs.Data, eventArgs.Data2));
        #endregion
    }
}
