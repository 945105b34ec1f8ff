/*
 * Holds the settings of a data copy job: which kinds of data entity to copy, the time range, data
 * reduction, and whether to copy in increments or only from chosen configuration nodes.
 * PersistanceDefinition maps these settings to named values. It stores the configuration view as
 * its Guid and the chosen nodes as ConfigurationNodeInfo records, each holding an id and a
 * hierarchy path. LoadHierarchyList fills those records from the live node list. LoadEntities
 * turns them back into nodes of a given configuration tree. GetDataEntitiesToCopy then yields
 * either the chosen nodes that are data entities or every entity in the tree whose type matches
 * the enabled copy flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Copy;

public class CopyDefinition : IDefinedObject, IDefinitionCapableObject
{
  private const string HIERARCHY_DELIMITER = "/";
  private static readonly Logger _logger = LoggerProvider.GetLogger("ReportDefinition");
  /// <summary>
  /// Each entry pairs a stored name with a getter and a setter, and the factory lambda supplies a
  /// default instance for loaded values to be set into. ConfigurationNodesToCopy has no entry, so
  /// only its info records are kept. The collection entry adds items to the list that already
  /// exists on the instance.
  /// </summary>
  public static readonly PersistedElementDefinition<CopyDefinition> PersistanceDefinition = new PersistedElementDefinition<CopyDefinition>("ch.AlraBex.Lantaria.DataManagement.CopyDefinition", new IPropertyDefinition<CopyDefinition>[15]
  {
     new ObjectDefinition<CopyDefinition, bool>("ConfigurationOnly",  f => f.ConfigurationOnly,  (f, v) => f.ConfigurationOnly = v),
     new ObjectDefinition<CopyDefinition, bool>("CopyVariables",  f => f.CopyVariables,  (f, v) => f.CopyVariables = v),
     new ObjectDefinition<CopyDefinition, bool>("CopySpectra",  f => f.CopySpectra,  (f, v) => f.CopySpectra = v),
     new ObjectDefinition<CopyDefinition, bool>("CopyOrbits",  f => f.CopyOrbits,  (f, v) => f.CopyOrbits = v),
     new ObjectDefinition<CopyDefinition, bool>("CopyOrbits",  f => f.CopyOrbits,  (f, v) => f.CopyOrbits = v),
     new ObjectDefinition<CopyDefinition, bool>("CopyWaveforms",  f => f.CopyWaveforms,  (f, v) => f.CopyWaveforms = v),
     new ObjectDefinition<CopyDefinition, bool>("CopyAlarmsAndEvents",  f => f.CopyAlarmsAndEvents,  (f, v) => f.CopyAlarmsAndEvents = v),
     new ObjectDefinition<CopyDefinition, Guid>("ConfigurationView",  f => f.ConfigurationView.Id,  (f, v) => f.ConfigurationView = ConfigurationView.GetConfigurationView(v)),
     new ObjectDefinition<CopyDefinition, TimeRangeOptions>("TimeRangeOptions",  f => f.TimeRangeOptions,  (f, v) => f.TimeRangeOptions = v),
     new CollectionDefinition<CopyDefinition, ConfigurationNodeInfo>("ConfigurationNodesInfos",  f =>  f.ConfigurationNodesInfos,  (f, v) => f.ConfigurationNodesInfos.Add(v),  (f, v) => f.ConfigurationNodesInfos.Remove(v)),
     new ObjectDefinition<CopyDefinition, int>("TotalDataEntitiesCount",  f => f.TotalDataEntitiesCount,  (f, v) => f.TotalDataEntitiesCount = v),
     new ObjectDefinition<CopyDefinition, DataReductionOptions>("DataReductionOptions",  f => f.DataReductionOptions,  (f, v) => f.DataReductionOptions = v),
     new ObjectDefinition<CopyDefinition, bool>("OnlySelectedDataEntities",  f => f.OnlySelectedDataEntities,  (f, v) => f.OnlySelectedDataEntities = v),
     new ObjectDefinition<CopyDefinition, bool>("IncrementalCopy",  f => f.IncrementalCopy,  (f, v) => f.IncrementalCopy = v),
     new ObjectDefinition<CopyDefinition, TimeSpan>("IncrementalCopyPeriod",  f => f.IncrementalCopyPeriod,  (f, v) => f.IncrementalCopyPeriod = v)
  }, () => new CopyDefinition());

  public IElementDefinition ElementDefinition => PersistanceDefinition;

  /// <summary>
  /// Gets or sets whether to copy configuration only.
  /// </summary>
  public bool ConfigurationOnly { get; set; }

  public bool CopyVariables { get; set; }

  public bool CopySpectra { get; set; }

  public bool CopyOrbits { get; set; }

  public bool CopyWaveforms { get; set; }

  public bool CopyAlarmsAndEvents { get; set; }

  public TimeRangeOptions TimeRangeOptions { get; set; }

  public List<IConfigurationNode> ConfigurationNodesToCopy { get; set; }

  public List<ConfigurationNodeInfo> ConfigurationNodesInfos { get; set; }

  public ConfigurationView ConfigurationView { get; set; }

  private Guid SelectedConfigurationViewGuid
  {
    get => this.ConfigurationView.Id;
    set => this.ConfigurationView = ConfigurationView.GetConfigurationView(value);
  }

  public int TotalDataEntitiesCount { get; set; }

  public bool OnlySelectedDataEntities { get; set; }

  public DataReductionOptions DataReductionOptions { get; internal set; }

  public bool IncrementalCopy { get; set; }

  public TimeSpan IncrementalCopyPeriod { get; set; }

  /// <summary>
  /// Defaults enable every data kind and select the last one day as the time range. FromTime is
  /// local midnight of today converted to UTC. ConfigurationOnly, OnlySelectedDataEntities and
  /// IncrementalCopy stay false.
  /// </summary>
  public CopyDefinition()
  {
    this.ConfigurationNodesToCopy = new List<IConfigurationNode>();
    this.TimeRangeOptions = new TimeRangeOptions()
    {
      ToTime = DateTime.Now.ToUniversalTime(),
      FromTime = DateTime.Today.ToUniversalTime(),
      TimeRangeOption = TimeRangeOption.LastXDuration,
      LastXValue = new Duration(1.0, DurationUnit.Day),
      AlignRelativeTimePeriods = false
    };
    this.DataReductionOptions = new DataReductionOptions();
    this.CopyVariables = true;
    this.CopySpectra = true;
    this.CopyOrbits = true;
    this.CopyWaveforms = true;
    this.CopyAlarmsAndEvents = true;
    this.ConfigurationNodesInfos = new List<ConfigurationNodeInfo>();
    this.ConfigurationView = ConfigurationView.Hardware;
  }

  /// <summary>
  /// Gives the number of increments for the copy, which is 1 when incremental copy is off.
  /// </summary>
  public int TotalNumberOfIncrement
  {
    get
    {
      int totalNumberOfIncrement;
      if (!this.IncrementalCopy)
      {
        totalNumberOfIncrement = 1;
      }
      else
      {
        long remainder;
        // The range is computed against the environment's current time, so the result can change
        // between calls for relative time ranges. A zero IncrementalCopyPeriod makes Math.DivRem
        // throw DivideByZeroException.
        long num = Math.DivRem(this.TimeRangeOptions.CalculateUtcTimeRange(LantariaEnvironment.Instance.Now).RangeTicks, this.IncrementalCopyPeriod.Ticks, out remainder);
        // Rounds the quotient up so a partial last period still counts. For example, a 25 hour
        // range with a 6 hour period gives 4 with 1 hour left over, so the result is 5.
        if (remainder > 0L)
          ++num;
        totalNumberOfIncrement = (int) num;
      }
      return totalNumberOfIncrement;
    }
  }

  public void LoadEntities(IConfigurationRootNode rootConfigurationNode)
  {
    if (rootConfigurationNode == null)
      throw new ArgumentNullException("rootConfigurationNode");
    // In this case ConfigurationNodesToCopy is left as it was, so nodes set directly on the
    // instance survive.
    if (!this.OnlySelectedDataEntities || this.ConfigurationNodesInfos == null || !this.ConfigurationNodesInfos.Any<ConfigurationNodeInfo>())
      return;
    List<IConfigurationNode> toCopy = new List<IConfigurationNode>();
    foreach (ConfigurationNodeInfo configurationNodesInfo in this.ConfigurationNodesInfos)
    {
      ConfigurationNodeInfo configurationNodeInfo = configurationNodesInfo;
      IConfigurationNode configurationNode = null;
      // The id is tried first because it is exact. The hierarchy path serves as a fallback when
      // the id is missing or no longer found in the tree.
      if (configurationNodeInfo.Id.HasValue)
        configurationNode = rootConfigurationNode.FindFirst((System.Func<IConfigurationNode, bool>) (n => n.Id.Equals(configurationNodeInfo.Id.Value)));
      // Resolves the path in the current configuration view and takes the last node of the
      // returned chain, which is the node the path ends at.
      if (configurationNode == null)
        configurationNode = rootConfigurationNode.GetConfigurationNodesByHierarchyString(this.ConfigurationView, configurationNodeInfo.Hierarchy, "/", true, true, true).LastOrDefault<IConfigurationNode>();
      // An entry that resolves to nothing is only logged and skipped, so loading never fails on
      // stale entries.
      if (configurationNode != null)
        toCopy.Add(configurationNode);
      else
        CopyDefinition._logger.Warning("Unable to Find COnfigurationNode with id: {0}, Path:{1}", new object[2]
        {
           configurationNodeInfo.Id?.ToString() ?? "(null)",
           configurationNodeInfo.Hierarchy ?? "(null)"
        });
    }
    // The resolved list replaces the previous one as a whole.
    this.ConfigurationNodesToCopy = toCopy;
  }

  public IEnumerable<IDataEntity> GetDataEntitiesToCopy(
    IConfigurationRootNode rootConfigurationNode)
  {
    IEnumerable<ConfigurationNodeType> configurationNodeTypes = this.GetEntitiesTypes();
    // When not copying selected entities, every entity in the tree is kept if its type matches any
    // type from GetEntitiesTypes. In selective mode, chosen nodes that are not data entities are
    // dropped.
    return !this.OnlySelectedDataEntities ? rootConfigurationNode.GetEntities<IDataEntity>().Where<KeyValuePair<Guid, IDataEntity>>(n => configurationNodeTypes.Any<ConfigurationNodeType>(t => n.Value.Type.Is(t))).Select<KeyValuePair<Guid, IDataEntity>, IDataEntity>(t => t.Value) : this.ConfigurationNodesToCopy.OfType<IDataEntity>();
  }

  public void LoadHierarchyList()
  {
    // The records are reset even when not selective, so such a definition persists an empty list.
    this.ConfigurationNodesInfos = new List<ConfigurationNodeInfo>();
    if (!this.OnlySelectedDataEntities)
      return;
    foreach (IConfigurationNode configurationNode in this.ConfigurationNodesToCopy)
    {
      IEnumerable<IConfigurationNode> missingNodesNames;
      // Each record pairs the node id with its "/"-delimited path in the current view, which gives
      // LoadEntities both lookups.
      this.ConfigurationNodesInfos.Add(new ConfigurationNodeInfo(new Guid?(configurationNode.Id), configurationNode.GetStringHierarchy(this.ConfigurationView, "/", false, false, false, null, true, out missingNodesNames, null, Array.Empty<ConfigurationView>())));
    }
  }

  /// <summary>
  /// Being an iterator, this method runs its null check and filtering only when the result is first
  /// enumerated.
  /// </summary>
  public IEnumerable<Guid> GetDataEntityIdsToCopyByDataEntityType(
    IEnumerable<System.Type> dataEntityTypes)
  {
    if (dataEntityTypes == null)
      throw new ArgumentNullException(nameof (dataEntityTypes));
    // It reads ConfigurationNodesToCopy whatever OnlySelectedDataEntities is, and yields nothing
    // for a null or empty list.
    if (this.ConfigurationNodesToCopy != null && this.ConfigurationNodesToCopy.Any<IConfigurationNode>())
    {
      // A node is kept if it is an instance of any of the given types, so a node matching several
      // types is yielded once.
      foreach (IDataEntity node in this.ConfigurationNodesToCopy.OfType<IDataEntity>().Where<IDataEntity>(node => dataEntityTypes.Any<System.Type>(d => d.IsInstanceOfType(node))))
        yield return node.Id;
    }
  }

  private IEnumerable<ConfigurationNodeType> GetEntitiesTypes()
  {
    List<ConfigurationNodeType> entitiesTypes = new List<ConfigurationNodeType>();
    if (this.CopyVariables)
      entitiesTypes.Add(ConfigurationNodeTypeProvider.StaticDataEntity);
    if (this.CopyOrbits)
      entitiesTypes.Add(ConfigurationNodeTypeProvider.OrbitDataEntity);
    if (this.CopySpectra)
      entitiesTypes.Add(ConfigurationNodeTypeProvider.SpectrumDataEntity);
    // The waveform flag enables two entity types, waveform and rotor. With every flag off the list
    // is empty, and GetDataEntitiesToCopy yields nothing in non-selective mode.
    if (this.CopyWaveforms)
    {
      entitiesTypes.Add(ConfigurationNodeTypeProvider.WaveformDataEntity);
      entitiesTypes.Add(ConfigurationNodeTypeProvider.RotorDataEntity);
    }
    return entitiesTypes;
  }
}
