/*
 * Manages one OPC group: it registers every data entity as an item, then reads the items on a
 * fixed time grid and turns the readings into data items. The constructor gives each entity a
 * sequential integer id, uses that id as the OPC client handle, creates the group and keeps the
 * server handles it returns. Callers call InitializeDataAcquisition once, then poll
 * GetTimeUntilNextUpdate, call CreateDataItems when the wait reaches zero and
 * ComputeNextUpdateTime after each read. Items whose controller reports them unused are skipped,
 * and the group enters standby when none are used. Read or registration failures trigger a server
 * status check that throws if the server does not answer.
 */
namespace LANTARIA.Opc.Driver.Services
{
  using System;

  using System.Collections.Generic;

  using System.Linq;


  using LANTARIA.Opc.Driver.Items;

  using ch.AlraBex.Lantaria;

  using ch.AlraBex.Lantaria.Common.Configuration.Items;

  using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

  using ch.AlraBex.Lantaria.Common.Configuration.Opc;

  using ch.AlraBex.Lantaria.Configuration.Opc;

  using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

  using ch.AlraBex.Lantaria.Data.Opc;

  using OPC;

  using OPCDA;

  using OPCDA.NET;

  internal class OpcGroupService : IDisposable

  {

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcGroupService));

    /// <summary>
    /// Keyed by the sequential id from MapId; the same key is the item's client handle, so read
    /// results map back to entities through it.
    /// </summary>
    private readonly Dictionary<int, OpcDataEntity> _entities = new Dictionary<int, OpcDataEntity>();

    /// <summary>
    /// Static, so every group in the process gets a distinct server group handle (0, 1, 2, ...).
    /// </summary>
    private static int _nextGroupHandle;

    private bool _standby;

    private readonly OpcDataItemDescription[] _items;

    private int _nextId;

    private OpcGroup _opcGroup;

    /// <summary>
    /// Scheduled acquisition time; it is also stamped on every data item produced by the next read.
    /// </summary>
    private DateTime _nextUpdateTime;

    private readonly OpcServer _opcServer;

    private readonly IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> _dataEntityControllers;

    private Dictionary<Guid, int> _entitiesIdsMapping = new Dictionary<Guid, int>();

    /// <summary>
    /// Logs only on an actual transition, so repeated reads with no used entity log the standby
    /// message once.
    /// </summary>
    private bool Standby

    {

      set

      {

        if (_standby == value)

        {

          return;

        }

        _standby = value;

        _logger.Information(_standby
                                ? $"I switch to standby mode because no data entity of group '{GroupName}' is used any more."
                                : $"I resume update routine of group '{GroupName}' because at least one data entity is used again.");

      }

    }

    public string GroupName { get; }

    private TimeSpan UpdateRate { get; }

    public OpcReadMode ReadMode { get; }

    public TimeSpan LastComputedTimeUntilNextUpdate { get; private set; }

    public OpcGroupService(
      IOpcDevice opcDevice,
      OpcServer opcServer,
      IEnumerable<OpcDataEntity> dataEntities,
      OpcReadMode readMode,
      IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> dataEntityControllers,
      TimeSpan updateRate)
    {
      if (opcDevice == null)
      {
        throw new ArgumentNullException(nameof(opcDevice));
      }

      if (opcServer == null)
      {
        throw new ArgumentNullException(nameof(opcServer));
      }

      if (dataEntities == null)
      {
        throw new ArgumentNullException(nameof(dataEntities));
      }

      if (dataEntityControllers == null)
      {
        throw new ArgumentNullException(nameof(dataEntityControllers));
      }

      _opcServer = opcServer;
      _dataEntityControllers = dataEntityControllers;
      ReadMode = readMode;
      UpdateRate = updateRate;
      // MapId uses Dictionary.Add, so two entities with the same Guid throw ArgumentException
      // here; ids start at 0 and follow enumeration order.
      foreach (var entity in dataEntities)
      {

        MapId(entity);
        var id = GetId(entity.Id);

        if (id != -1)

        {

          _entities.Add(id, entity);

        }

      }

      GroupName = $"Device: {opcDevice.OpcServerName}, Update rate: {UpdateRate}, Read mode: {ReadMode}";
      _items = new OpcDataItemDescription[_entities.Count];
      var i = 0;
      foreach (var entity in _entities.Values)
      {
        var ePair = entity;
        // The lookup finds the key whose entity has this Guid, i.e. the entity's own id; for the
        // third entity that is 2.
        _items[i++] = new OpcDataItemDescription(

            new OPCItemDef

                {

                    ItemID = ePair.OpcTagName,

                    HandleClient = _entities.FirstOrDefault(e => e.Value.Id.Equals(ePair.Id)).Key

                }, ePair);

      }

      try
      {
        // The group is created active with the update rate in milliseconds, e.g. 500 for a
        // half-second rate; an OPC failure is wrapped with the server name.
        _opcGroup = opcServer.AddGroup(GroupName, true, (int)UpdateRate.TotalMilliseconds, _nextGroupHandle++);
      }

      catch (OPCException ex)
      {

        throw new ApplicationException($"I failed to add group {GroupName} to server '" + opcDevice.OpcServerName
                                       + "'", ex);

      }

      // Results come back in the same order as the definitions, which is why index j addresses
      // both arrays.
      var retVal = _opcGroup.AddItems(_items.Select(x => x.ItemDef).ToArray(), out var opcItemResults);
      if (HRESULTS.Succeeded(retVal))
      {
        for (var j = 0; j < opcItemResults.Length; j++)
        {
          _items[j].ItemResult = opcItemResults[j];
          if (HRESULTS.Succeeded(_items[j].ItemResult.Error))
          {
            _logger.Debug($"I successfully registered item '{_items[j].ItemDef.ItemID}' from server '{opcDevice.OpcServerName}'.");
          }
          else
          {
            _logger.Warning("I failed to register item '" + _items[j].ItemDef.ItemID + "' from server '" +
                            opcDevice.OpcServerName + "' with status code: " + _items[j].ItemResult.Error);
            // A rejected item only logs unless the server status call also fails, in which case
            // the constructor throws.
            CheckOpcServerConnection();
          }
        }

        _logger.Information($"I added {_items.Length} items to group '{GroupName}' on server '{opcDevice.OpcServerName}'.");

      }

      else

      {

        _logger.Warning($"I failed to add {_items.Length} items to group '{GroupName}' with status code: {retVal}");

        CheckOpcServerConnection();

        throw new ApplicationException($"I failed to add {_items.Length} items to group {GroupName} with status code: {retVal}");

      }

    }

    /// <summary>
    /// Never negative: once the scheduled time has passed, the result is zero, meaning "read now".
    /// </summary>
    public TimeSpan GetTimeUntilNextUpdate(DateTime now)

    {

      if (now >= _nextUpdateTime)

      {

        LastComputedTimeUntilNextUpdate = TimeSpan.Zero;

      }

      else

      {

        LastComputedTimeUntilNextUpdate = _nextUpdateTime - now;

      }

      return LastComputedTimeUntilNextUpdate;

    }

    public void InitializeDataAcquisition(DateTime now)

    {

      // Starts the schedule on the next UpdateRate boundary after now, rather than at now itself.
      _nextUpdateTime = now.GetNextAlignedOn(UpdateRate);

    }

    public void ComputeNextUpdateTime(DateTime now)

    {

      // Advancing by a fixed step keeps reads on the grid. For example, with a 1 s rate, a
      // schedule of 10:00:01 and a read finishing at 10:00:03.4, the step gives 10:00:02, which is
      // already past, so the schedule is realigned and the missed ticks are skipped.
      _nextUpdateTime += UpdateRate;

      if (now > _nextUpdateTime)

      {

        _nextUpdateTime = now.GetNextAlignedOn(UpdateRate);

        _logger.Warning($"Data acquisition for OPC-UA group '{GroupName}' has too much delay.");

      }

    }

    public IEnumerable<ILantariaDataItem> CreateDataItems()

    {

      var retVal = new List<ILantariaDataItem>();

      // The indexer throws KeyNotFoundException if an entity has no controller; the filter runs on
      // every read, so entities can switch in and out of use between reads.
      var itemsForAcquisition = _items.Where(i => _dataEntityControllers[i.DataEntity.Identifier].IsUsed).ToArray();

      if (itemsForAcquisition.Any())

      {

        Standby = false;

        // The item states come back parallel to itemsForAcquisition, so index i links a state to
        // its item.
        var opcRetVal = _opcGroup.Read(
          GetReadMode(),
          itemsForAcquisition.Select(x => x.ItemResult.HandleServer).ToArray(),
          out var opcItemStates);
        if (HRESULTS.Succeeded(opcRetVal))
        {
          for (var i = 0; i < opcItemStates.Length; i++)
          {
            if (HRESULTS.Succeeded(opcItemStates[i].Error))
            {
              // HandleClient is the id key, which recovers the entity behind this state.
              var entity = _entities[itemsForAcquisition[i].ItemDef.HandleClient];
              var val = 0f;
              try
              {
                // Example: a raw value of 10 with scale factor 2 and offset 1 gives 21. If the
                // conversion fails, the item is not emitted.
                val = Convert.ToSingle(opcItemStates[i].DataValue) * entity.ScaleFactor + entity.Offset;
              }

              catch (Exception ex) when (ex is InvalidCastException or FormatException)
              {

                _logger.Error(ex);

                continue;

              }

              // Only the low byte of the quality word is kept.
              var quality = (byte)(opcItemStates[i].Quality & 0xff);

              // The scheduled grid time is the data item's time; the server's own timestamp is
              // passed along separately.
              var dataItem = new OpcDataItem(
                entity,
                _nextUpdateTime,
                entity.Unit.ConvertToReference(val),
                new OpcQuality(quality),
                opcItemStates[i].TimeStampNet);

              retVal.Add(dataItem);
              {

                _logger.Debug($"I acquired {entity.Name} at {_nextUpdateTime} for '{GroupName}'");

              }

            }

            else
            {
              _logger.Error($"I failed to acquire {itemsForAcquisition[i].ItemDef.ItemID}" +
                            $" for '{GroupName}' with status code: {opcItemStates[i].Error}");

              CheckOpcServerConnection();
            }

          }

        }

        else
        {
          _logger.Error($"I failed to acquire data for '{GroupName}' with status code: {opcRetVal}");

          CheckOpcServerConnection();
        }

      }

      else

      {

        // No read is issued while every entity is unused.
        Standby = true;

      }

      return retVal;

    }

    /// <summary>
    /// Drops only the reference; nothing here calls the server.
    /// </summary>
    public void Dispose()

    {

      _opcGroup = null;

    }

    /// <summary>
    /// Treats a failed GetStatus call as a lost connection and throws, which aborts the caller's
    /// loop or constructor.
    /// </summary>
    private void CheckOpcServerConnection()

    {

      var succeeded = HRESULTS.Succeeded(_opcServer.GetStatus(out var opcStatus));

      if (succeeded)
      {
        return;
      }
      throw new ApplicationException($"There is no connection to device group: {GroupName}.");

    }

    private OPCDATASOURCE GetReadMode()

    {

      switch (ReadMode)

      {

        case OpcReadMode.DeviceRead:

          return OPCDATASOURCE.OPC_DS_DEVICE;

        case OpcReadMode.CacheRead:

          return OPCDATASOURCE.OPC_DS_CACHE;

        default:

          // Any read mode other than device or cache is rejected.
          throw new ArgumentOutOfRangeException();

      }

    }



    private void MapId(OpcDataEntity dataEntity)

    {

      _entitiesIdsMapping.Add(dataEntity.Id, _nextId++);

    }



    /// <summary>
    /// Returns -1 for an unknown Guid; the constructor skips entities that get that value.
    /// </summary>
    private int GetId(Guid guidId)

    {

      if (_entitiesIdsMapping.TryGetValue(guidId, out var val))

      {

        return val;

      }

      return -1;

    }

  }

}
