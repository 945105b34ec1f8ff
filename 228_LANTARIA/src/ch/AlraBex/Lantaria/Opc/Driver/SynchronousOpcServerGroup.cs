/*
 * Reads a fixed set of OPC tags synchronously on a clock-aligned schedule and turns each
 * successful read into scaled, unit-converted data items. The constructor gives each entity a
 * small integer client handle, creates one OPC group on the server, adds all tags to it and keeps
 * the server's result for each item. Callers call InitializeDataAcquisition once, then loop on
 * GetTimeUntilNextUpdate, CreateDataItems and ComputeNextUpdateTime. Each item is stamped with the
 * current _nextUpdateTime. Only tags whose controller reports IsUsed are read, and when none are,
 * the group enters standby.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Opc;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Data.Opc;
using OPC;

using System;
using System.Collections.Generic;
using System.Linq;

using OPCDA;
using OPCDA.NET;

using MachineConfigId = ch.AlraBex.Lantaria.Common.Configuration.Items.ILantariaEntityIdentifier;

namespace ch.AlraBex.Lantaria.Opc.Driver
{
    internal class SynchronousOpcServerGroup : IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("ObtenirDesDonnéesOPC");

        /// <summary>
        /// Keyed by the integer client handle from MapId; CreateDataItems uses HandleClient to get
        /// from a read result back to its entity.
        /// </summary>
        private readonly Dictionary<int, OpcDataEntity> _entities = new Dictionary<int, OpcDataEntity>();
        /// <summary>
        /// Filled in the order of _entities.Values, so index i lines up with results[i] returned by
        /// AddItems.
        /// </summary>
        private readonly OpcItem[] _items;

        private int _nextId;
        private OpcGroup _opcGroup;
        private DateTime _nextUpdateTime;
        private bool _standby;
        /// <summary>
        /// Maps each Guid entity Id to a consecutive int handle starting at 0; a duplicate Id makes
        /// Add in MapId throw.
        /// </summary>
        private Dictionary<Guid, int> _entitiesIdsMapping = new Dictionary<Guid, int>();
        /// <summary>
        /// Static, so each group created in the process gets a different server group handle.
        /// </summary>
        private static int _nextGroupHandle;
        private readonly OpcServer _opcServer;
        private readonly IReadOnlyDictionary<MachineConfigId, IDataProviderEntityController> _dataEntityControllers;

        /// <summary>
        /// Logs only on an actual change, so a run of standby cycles gives one message on entry and
        /// one on exit.
        /// </summary>
        private bool Standby
        {
            set
            {
                if (_standby != value)
                {
                    _standby = value;
                    _logger.Information(_standby ? "OpcServer group " + GroupName + " entered standby mode." : "OpcServer group " + GroupName + " left standby mode.");
                }
            }
        }

        public string GroupName { get; }
        private TimeSpan UpdateRate { get; }
        public OpcReadMode ReadMode { get; }

        public TimeSpan LastComputedTimeUntilNextUpdate { get; private set; }

        public SynchronousOpcServerGroup(IOpcDevice opcDevice, OpcServer opcServer, IEnumerable<OpcDataEntity> dataEntities, OpcReadMode readMode, IReadOnlyDictionary<MachineConfigId, IDataProviderEntityController> dataEntityControllers, TimeSpan updateRate)
        {
            if (opcDevice == null) throw new ArgumentNullException("opcDevice");
            if (opcServer == null) throw new ArgumentNullException("opcServer");
            if (dataEntities == null) throw new ArgumentNullException("dataEntities");
            if (dataEntityControllers == null) throw new ArgumentNullException("dataEntityControllers");

            _opcServer = opcServer;
            _dataEntityControllers = dataEntityControllers;

            ReadMode = readMode;
            UpdateRate = updateRate;

            // MapId runs first, so GetId finds every entity here and the -1 branch is not taken
            // for these entities.
            foreach (OpcDataEntity entity in dataEntities)
            {
                MapId(entity);
                int id = GetId(entity.Id);
                if (id != -1)
                {
                    _entities.Add(id, entity);
                }
            }

            GroupName = "Group_" + opcDevice.OpcServerName + " _ Dt=" + UpdateRate + " _ " + ReadMode;

            _items = new OpcItem[_entities.Count];
            var counter = 0;
            foreach (var entity in _entities.Values)
            {
                // HandleClient is the _entities key of the entity with the same Id, which is the
                // handle MapId assigned.
                _items[counter++] = new OpcItem(new OPCItemDef { ItemID = entity.OpcTagName, HandleClient = _entities.FirstOrDefault(e => { return e.Value.Id.Equals(entity.Id); }).Key }, entity);
            }

            try
            {
                // The group is created active, with the rate in milliseconds; for example 2.5 s
                // gives 2500.
                _opcGroup = opcServer.AddGroup(GroupName, true, (int)UpdateRate.TotalMilliseconds, _nextGroupHandle++);
            }
            catch (OPCException exception)
            {
                throw new ApplicationException("Can not add a OpcServer Group: " + GroupName + " for " + opcDevice.OpcServerName + ".", exception);
            }

            // results holds one entry per item, in the same order as _items.
            var hr = _opcGroup.AddItems(_items.Select(x => x.ItemDef).ToArray(), out OPCItemResult[] results);
            if (HRESULTS.Succeeded(hr))
            {
                for (var i = 0; i < results.Length; i++)
                {
                    _items[i].ItemResult = results[i];  // Save the handleServer, CanonicalType...
                    if (HRESULTS.Succeeded(_items[i].ItemResult.Error))
                    {
                        _logger.Debug("Cannot read " + _items[i].ItemDef.ItemID + " on " + opcDevice.OpcServerName + ".");
                    }
                    else
                    {
                        _logger.Warning("Can not add item: " + _items[i].ItemDef.ItemID + " on " + opcDevice.OpcServerName + ". [" + _items[i].ItemResult.Error + "]");
                        // Throws if the server no longer answers GetStatus, which aborts
                        // construction.
                        CheckOpcServerConnection();
                    }
                }

                _logger.Information(_items.Length + " added to " + GroupName + " on resource " + opcDevice.OpcServerName + ".");
            }
            else
            {
                _logger.Warning(_items.Length + " failed to be added to " + GroupName + " for an unknown reason (" + hr + ").");
                CheckOpcServerConnection();
                throw new ApplicationException(_items.Length + " failed to be added to " + GroupName + " for an unknown reason (" + hr + ").");
            }
        }


        /// <summary>
        /// Returns zero rather than a negative span once the scheduled time has passed, and caches
        /// the value in LastComputedTimeUntilNextUpdate.
        /// </summary>
        public TimeSpan GetTimeUntilNextUpdate(DateTime now)
        {
            if (now >= _nextUpdateTime)
            {
                LastComputedTimeUntilNextUpdate = TimeSpan.Zero;
            }
            else
            {
                LastComputedTimeUntilNextUpdate =  _nextUpdateTime - now;
            }

            return LastComputedTimeUntilNextUpdate;
        }

        public void InitializeDataAcquisition(DateTime now)
        {
            // Must run before the loop starts; until then _nextUpdateTime is DateTime.MinValue and
            // the first read is due at once.
            _nextUpdateTime = now.GetNextAlignedOn(UpdateRate);
        }

        public void ComputeNextUpdateTime(DateTime now)
        {
            // If the advanced time is still behind now, the schedule restarts from now. Example:
            // rate 1 s, next 10:00:01, now 10:00:02.5, so it advances to 10:00:02, which is
            // already past, and it is reset.
            _nextUpdateTime = _nextUpdateTime + UpdateRate;  // Keep the nextUpdate aligned with the clock.
            if (now > _nextUpdateTime)
            {
                _nextUpdateTime = now.GetNextAlignedOn(UpdateRate);
                _logger.Warning("OPC \"" + GroupName + "\" Group Update Time is late - skipped one data update cycle.");
            }
        }

        public IEnumerable<ILantariaDataItem> CreateDataItems()
        {
            var items = new List<ILantariaDataItem>();

            // The indexer throws KeyNotFoundException if an entity's Identifier has no controller.
            OpcItem[] itemsToUpdate = _items.Where(i => _dataEntityControllers[i.DataEntity.Identifier].IsUsed).ToArray();
            if (itemsToUpdate.Any())
            {
                Standby = false;

                // Only the used items are read, by server handle; states come back in the order of
                // itemsToUpdate.
                var hr = _opcGroup.Read(GetReadMode(), itemsToUpdate.Select(x => x.ItemResult.HandleServer).ToArray(), out OPCItemState[] states);
                if (HRESULTS.Succeeded(hr))
                {
                    for (var i = 0; i < states.Length; i++)
                    {
                        if (HRESULTS.Succeeded(states[i].Error))
                        {
                            // Finds the entity through the client handle set at construction, not
                            // through the index i.
                            OpcDataEntity entity = _entities[itemsToUpdate[i].ItemDef.HandleClient];

                            var scaledValue = 0f;
                            try
                            {
                                // A value that cannot be converted to float is logged and the
                                // sample is not emitted. Example: raw 12, ScaleFactor 2,
                                // Offset 1 gives 25 before unit conversion.
                                scaledValue = Convert.ToSingle(states[i].DataValue)*entity.ScaleFactor + entity.Offset;
                            }
                            catch (Exception exception) when (exception is InvalidCastException or FormatException)
                            {
                                _logger.Error(exception, null);
                                continue;
                            }

                            // Keeps only the low byte of the quality word for OpcQuality.
                            var qualityIndex = (byte)(states[i].Quality & 0xFF);
                            // The sample carries the scheduled cycle time; the server's own
                            // timestamp is passed separately.
                            var item = new OpcDataItem(entity, _nextUpdateTime, entity.Unit.ConvertToReference(scaledValue), new OpcQuality(qualityIndex), states[i].TimeStampNet);
                            items.Add(item);
                            _logger.Debug($"Read {entity.Name} updated at {_nextUpdateTime:HH:mm:ss.ffffff} on {GroupName}");
                        }
                        else
                        {
                            _logger.Error("Cannot read " + itemsToUpdate[i].ItemDef.ItemID + " on " + GroupName + ". [" + states[i].Error + "]");
                            // Throws if the server is gone; otherwise the loop moves on to the
                            // next item.
                            CheckOpcServerConnection();
                        }
                    }
                }
                else
                {
                    _logger.Error("Cannot read from OPC server on " + GroupName + ". [" + hr + "]");
                    CheckOpcServerConnection();
                }
            }
            else
            {
                Standby = true;
            }

            // Empty in standby and when every read failed.
            return items;
        }

        public void Dispose()
        {
            // Only drops the reference; the group is not removed from the server here.
            _opcGroup = null;
        }

        private void CheckOpcServerConnection()
        {
            // Any failing HRESULT from GetStatus counts as a lost connection.
            var succeeded = _opcServer.GetStatus(out SrvStatus srvStatus);
            if (!HRESULTS.Succeeded(succeeded))
            {
                throw new ApplicationException("Lost the OpcServer connection for the " + GroupName + " group.");
            }
        }

        private OPCDATASOURCE GetReadMode()
        {
            switch (ReadMode)
            {
                case OpcReadMode.DeviceRead: return OPCDATASOURCE.OPC_DS_DEVICE;
                case OpcReadMode.CacheRead: return OPCDATASOURCE.OPC_DS_CACHE;
                // Any other ReadMode value throws, so no data source is chosen by default.
                default: throw new ArgumentOutOfRangeException();
            }
        }

        private void MapId(OpcDataEntity dataEntity)
        {
            // Handles follow input order: the first entity gets 0, the second gets 1.
            _entitiesIdsMapping.Add(dataEntity.Id, _nextId++);
        }

        private int GetId(Guid guidId)
        {
            if (_entitiesIdsMapping.TryGetValue(guidId, out int simpleId))
            {
                return simpleId;
            }
            else
            {
                return -1;
            }
        }
    }
}
