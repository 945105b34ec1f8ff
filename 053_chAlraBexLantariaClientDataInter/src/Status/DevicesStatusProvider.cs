/*
 * Manages live status groups keyed by Guid, each a DevicesLiveStatusGroup built on one
 * DevicesLiveStatusManager that is shared by every group and created from the sub-interfaces.
 * Callers create a group, fill it with status entity identifiers, start or stop it, and receive
 * its status through LiveStatusReceived. Each group's StatusReceived event is forwarded through
 * that event with this provider as the sender. Every read or change of the group map happens under
 * one lock, and calls for an unknown group id are ignored or return false or an empty result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Status;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Status
{
    public class DevicesStatusProvider : BaseProvider, IStatusProvider
    {
        private readonly DevicesLiveStatusManager _devicesLiveStatusManager;

        /// <summary>
        /// Keyed by each group's own GroupId.
        /// </summary>
        private readonly Dictionary<Guid, DevicesLiveStatusGroup> _liveStatusGroups = new Dictionary<Guid, DevicesLiveStatusGroup>();

        public event EventHandler<LiveStatusReceivedEventArgs> LiveStatusReceived;

        public bool AreLiveStatusSupported => true;

        private readonly object _sync = new object();

        public DevicesStatusProvider(IDevicesDataInterface devicesDataInterface, IEnumerable<ISubSystemDevicesDataInterface> subDataInterfaces)
            : base(devicesDataInterface)
        {
            // Checked here because the manager constructor enumerates the sequence directly.
            if (subDataInterfaces == null)
            {
                throw new ArgumentNullException(StringTable.Get(17101));
            }
            _devicesLiveStatusManager = new DevicesLiveStatusManager(subDataInterfaces);
        }

        /// <summary>
        /// The id comes from the new group, and the handler is attached before the id is returned,
        /// so no status from the group can be missed.
        /// </summary>
        public Guid AddLiveGroup()
        {
            lock (_sync)
            {
                DevicesLiveStatusGroup liveStatusGroup = new DevicesLiveStatusGroup(_devicesLiveStatusManager);
                _liveStatusGroups.Add(liveStatusGroup.GroupId, liveStatusGroup);
                liveStatusGroup.StatusReceived += OnLiveStatusGroupStatusReceived;
                return liveStatusGroup.GroupId;
            }
        }

        public bool ContainsLiveGroup(Guid groupId)
        {
            lock (_sync)
            {
                return _liveStatusGroups.ContainsKey(groupId);
            }
        }

        /// <summary>
        /// Unknown ids are ignored; once removed, the group's status no longer reaches
        /// LiveStatusReceived.
        /// </summary>
        public void RemoveLiveGroup(Guid groupId)
        {
            lock (_sync)
            {
                if (_liveStatusGroups.TryGetValue(groupId, out DevicesLiveStatusGroup value))
                {
                    value.StatusReceived -= OnLiveStatusGroupStatusReceived;
                    _liveStatusGroups.Remove(groupId);
                }
            }
        }

        /// <summary>
        /// Only groups reporting IsActive are disposed, but the map is emptied of every group.
        /// </summary>
        public void ClearLiveGroups()
        {
            lock (_sync)
            {
                foreach (DevicesLiveStatusGroup item in _liveStatusGroups.Values.Where((DevicesLiveStatusGroup g) => g.IsActive))
                {
                    item.Dispose();
                }
                _liveStatusGroups.Clear();
            }
        }

        public void AddLiveIdentifiers(Guid groupId, IEnumerable<ILantariaStatusEntityIdentifier> identifiers)
        {
            lock (_sync)
            {
                if (_liveStatusGroups.TryGetValue(groupId, out DevicesLiveStatusGroup value))
                {
                    value.AddStatusEntityIdentifiers(identifiers);
                }
            }
        }

        public bool ContainsLiveIdentifier(Guid groupId, ILantariaStatusEntityIdentifier identifier)
        {
            lock (_sync)
            {
                if (_liveStatusGroups.TryGetValue(groupId, out DevicesLiveStatusGroup value))
                {
                    return value.ContainsStatusEntityIdentifier(identifier);
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true even when the group id is unknown.
        /// </summary>
        public bool RemoveLiveIdentifiers(Guid groupId, IEnumerable<ILantariaStatusEntityIdentifier> identifiers)
        {
            lock (_sync)
            {
                if (_liveStatusGroups.TryGetValue(groupId, out DevicesLiveStatusGroup value))
                {
                    value.RemoveStatusEntityIdentifiers(identifiers);
                }
            }
            return true;
        }

        public void ClearLiveIdentifiers(Guid groupId)
        {
            lock (_sync)
            {
                if (_liveStatusGroups.TryGetValue(groupId, out DevicesLiveStatusGroup value))
                {
                    value.ClearStatusEntityIdentifiers();
                }
            }
        }

        /// <summary>
        /// An unknown group yields an empty array rather than null.
        /// </summary>
        public IEnumerable<ILantariaStatusEntityIdentifier> GetLiveIdentifiers(Guid groupId)
        {
            lock (_sync)
            {
                if (!_liveStatusGroups.TryGetValue(groupId, out DevicesLiveStatusGroup value))
                {
                    return Array.Empty<ILantariaStatusEntityIdentifier>();
                }
                return value.GetStatusEntityIdentifiers();
            }
        }

        /// <summary>
        /// True means only that the group exists and Start was called, not that it began receiving
        /// status.
        /// </summary>
        public bool TryStartLiveGroup(Guid groupId)
        {
            lock (_sync)
            {
                if (_liveStatusGroups.TryGetValue(groupId, out DevicesLiveStatusGroup value))
                {
                    value.Start();
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Like TryStartLiveGroup, but passes depthInPast to the group's Start.
        /// </summary>
        public bool TryStartLiveGroupWithDepthInPast(Guid groupId, TimeSpan depthInPast)
        {
            lock (_sync)
            {
                if (_liveStatusGroups.TryGetValue(groupId, out DevicesLiveStatusGroup value))
                {
                    value.Start(depthInPast);
                    return true;
                }
                return false;
            }
        }

        public bool TryStopLiveGroup(Guid groupId)
        {
            lock (_sync)
            {
                if (_liveStatusGroups.TryGetValue(groupId, out DevicesLiveStatusGroup value))
                {
                    value.Stop();
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Groups built on the shared manager are cleared first, then the manager detaches from its
        /// sub-interfaces.
        /// </summary>
        public override void Dispose()
        {
            ClearLiveGroups();
            _devicesLiveStatusManager.Dispose();
        }

        /// <summary>
        /// Replaces the group as sender with this provider, so subscribers never see individual
        /// group objects.
        /// </summary>
        private void OnLiveStatusGroupStatusReceived(object sender, LiveStatusReceivedEventArgs eventArgs)
        {
            this.LiveStatusReceived?.Invoke(this, eventArgs);
        }
    }
}
