/*
 * Keeps live data groups keyed by their GUID, all sharing one DevicesLiveDataManager built from
 * the sub data interfaces. Every group operation holds one lock. Operations on an unknown group do
 * nothing or return false or empty, except the indexer, which throws KeyNotFoundException.
 * Starting a group subscribes the provider to its DataReceived event and stopping it unsubscribes,
 * so data from started groups is raised again as LiveDataReceived with the provider as sender.
 * Dispose disposes every group and then the shared manager.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.LiveData
{
    public class DevicesLiveDataProvider : BaseProvider, ILiveDataProvider
    {
        /// <summary>
        /// Guards _liveDataGroups. The relay of group data at the end does not take it.
        /// </summary>
        private readonly object _sync = new ();
        private readonly Dictionary<Guid, DevicesLiveDataGroup> _liveDataGroups = new ();
        private readonly DevicesLiveDataManager _devicesLiveDataManager;
        public event EventHandler<LiveDataReceivedEventArgs>? LiveDataReceived;

        #region Public properties

        public IEnumerable<ILantariaDataEntityIdentifier> Identifiers
        {
            get
            {
                lock (_sync)
                {
                    // The array is built inside the lock, so callers enumerate a snapshot after
                    // the lock is released. An identifier added to several groups appears once per
                    // group.
                    return _liveDataGroups.Values.SelectMany(g => g.Identifiers).ToArray();
                }
            }
        }
        public int GroupCount
        {
            get
            {
                lock (_sync)
                {
                    return _liveDataGroups.Count;
                }
            }
        }


        public ILiveDataGroup this[Guid groupId]
        {
            get
            {
                lock (_sync)
                {
                    // Unlike the other members, an unknown id throws KeyNotFoundException here.
                    return _liveDataGroups[groupId];
                }
            }
        }

        #endregion


        internal DevicesLiveDataProvider(IDevicesDataInterface devicesDataInterface, IEnumerable<ISubSystemDevicesDataInterface> subDataInterfaces) : base(devicesDataInterface)
        {
            if (subDataInterfaces == null)
            {
                throw new ArgumentNullException("The subDataInterfaces parameter cannot be null");
            }
            _devicesLiveDataManager = new DevicesLiveDataManager(subDataInterfaces);
        }

        #region Public methods

        public Guid AddGroup()
        {
            lock (_sync)
            {
                // The group chooses its own id, and every group is given the same manager.
                var g = new DevicesLiveDataGroup(_devicesLiveDataManager);
                _liveDataGroups.Add(g.GroupId, g);
                return g.GroupId;
            }
        }

        public bool ContainsGroup(Guid groupId)
        {
            lock (_sync)
            {
                return _liveDataGroups.ContainsKey(groupId);
            }
        }

        public void RemoveGroup( Guid groupId )
        {
            lock (_sync)
            {
                if ( _liveDataGroups.ContainsKey(groupId) )
                {
                    // The group is disposed before it leaves the map. An unknown id is ignored.
                    _liveDataGroups[groupId].Dispose();
                    _liveDataGroups.Remove(groupId);
                }
            }
        }

        public void Clear()
        {
            lock (_sync)
            {
                // Every group is disposed before the map is emptied, including groups that are
                // still started.
                foreach (var g in _liveDataGroups.Values)
                {
                    g.Dispose();
                }
                _liveDataGroups?.Clear();
            }
        }

        public bool IsGroupActive(Guid groupId)
        {
            lock (_sync)
            {
                if (_liveDataGroups.TryGetValue(groupId, out var group))
                {
                    // An unknown id counts as inactive rather than throwing.
                    return group.Active;
                }
                return false;
            }
        }


        public void AddLiveIdentifiers(Guid groupId, IEnumerable<ILantariaDataEntityIdentifier> identifiers)
        {
            lock (_sync)
            {
                if (_liveDataGroups.TryGetValue(groupId, out var group))
                {
                    group.Add(identifiers);
                }
            }
        }

        public bool ContainsLiveIdentifier(Guid groupId, ILantariaDataEntityIdentifier identifier)
        {
            lock (_sync)
            {
                return _liveDataGroups.TryGetValue(groupId, out var group) && group.Contains(identifier);
            }
        }

        public void RemoveLiveIdentifiers(Guid groupId, IEnumerable<ILantariaDataEntityIdentifier> identifiers)
        {
            lock (_sync)
            {
                if (_liveDataGroups.TryGetValue(groupId, out var group))
                {
                    group.Remove(identifiers);
                }
            }
        }


        public void ClearLiveIdentifiers(Guid groupId)
        {
            lock (_sync)
            {
                if (_liveDataGroups.TryGetValue(groupId, out var group))
                {
                    group.Clear();
                }
            }
        }

        public ILantariaDataEntityIdentifier[] GetLiveIdentifiers(Guid groupId)
        {
            lock (_sync)
            {
                // An unknown group gives an empty array, never null.
                return _liveDataGroups.TryGetValue(groupId, out var group) ? group.GetEventEntityIdentifiers() : Array.Empty<ILantariaDataEntityIdentifier>();
            }
        }

        public void ChangeUpdateRate(Guid groupId, TimeSpan rate)
        {
            lock (_sync)
            {
                if (_liveDataGroups.TryGetValue(groupId, out var group))
                {
                    group.UpdateRate = rate;
                }
            }
        }

        public void ChangeAsynchronousMode(Guid groupId, LiveDataMode asynchronousMode)
        {
            lock (_sync)
            {
                if (_liveDataGroups.TryGetValue(groupId, out var group))
                {
                    group.AsynchronousMode = asynchronousMode;
                }
            }
        }

        public bool TryStartLiveGroup(Guid localId)
        {
            lock (_sync)
            {
                if (!_liveDataGroups.TryGetValue(localId, out var liveDataGroup))
                {
                    return false;
                }
                // Each successful call adds one more subscription, so each start needs a matching
                // TryStopLiveGroup. Otherwise every data event is relayed once per subscription.
                liveDataGroup.DataReceived += OnGroupDataReceived;
                liveDataGroup.Start();
                return true;
            }
        }

        public bool TryStopLiveGroup(Guid groupId)
        {
            lock (_sync)
            {
                if (!_liveDataGroups.TryGetValue(groupId, out var liveDataGroup)) return false;
                // The group is stopped before unsubscribing, so data it raises while stopping is
                // still relayed.
                liveDataGroup.Stop();
                liveDataGroup.DataReceived -= OnGroupDataReceived;
                return true;
            }
        }

        #endregion

        public override void Dispose()
        {
            // Groups are disposed before the manager they share.
            Clear();
            _devicesLiveDataManager.Dispose();
        }

        private void OnGroupDataReceived(object? sender, LiveDataReceivedEventArgs eventArgs)
        {
            // Raised on whatever thread the group raises its event, outside _sync, with this
            // provider as the sender.
            LiveDataReceived?.Invoke(this, eventArgs);
        }
    }
}
