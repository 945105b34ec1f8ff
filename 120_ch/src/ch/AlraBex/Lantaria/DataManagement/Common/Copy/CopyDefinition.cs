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
  /// The order and names of these entries define the saved form of a copy job. The setter for
  /// ConfigurationView looks the view up again by its id.
  /// </summary>
  public static readonly PersistedElementDefinition<CopyDefinition> PersistanceDefinition = new PersistedElementDefinition<CopyDefinition>("ch.AlraBex.Lantaria.DataManagement.CopyDefinition", (IEnumerable<IPropertyDefinition<CopyDefinition>>) new IPropertyDefinition<CopyDefinition>[15]
  {
    (IPropertyDefinition<CopyDefinition>) new ObjectDefinition<CopyDefinition, bool>("ConfigurationOnly", (Func<CopyDefinition, bool>) (f => f.ConfigurationOnly), (Action<CopyDefinition, bool>) ((f, v) => f.ConfigurationOnly = v)),
    (IPropertyDefinition<CopyDefinition>) new ObjectDefinition<CopyDefinition, bool>("CopyVariables", (Func<CopyDefinition, bool>) (f => f.CopyVariables), (Action<CopyDefinition, bool>) ((f, v) => f.CopyVariables = v)),
    (IPropertyDefinition<CopyDefinition>) new ObjectDefinition<CopyDefinition, bool>("CopySpectra", (Func<CopyDefinition, bool>) (f => f.CopySpectra), (Action<CopyDefinition, bool>) ((f, v) => f.CopySpectra = v)),
    (IPropertyDefinition<CopyDefinition>) new ObjectDefinition<CopyDefinition, bool>("CopyOrbits", (Func<CopyDefinition, bool>) (f => f.CopyOrbits), (Action<CopyDefinition, bool>) ((f, v) => f.CopyOrbits = v)),
    (IPropertyDefinition<CopyDefinition>) new ObjectDefinition<CopyDefinition, bool>("CopyOrbits", (Func<CopyDefinition, bool>) (f => f.CopyOrbits), (Action<CopyDefinition, bool>) ((f, v) => f.CopyOrbits = v)),
    (IPropertyDefinition<CopyDefinition>) new ObjectDefinition<CopyDefinition, bool>("CopyWaveforms", (Func<CopyDefinition, bool>) (f => f.CopyWaveforms), (Action<CopyDefinition, bool>) ((f, v) => f.CopyWaveforms = v)),
    (IPropertyDefinition<CopyDefinition>) new ObjectDefinition<CopyDefinition, bool>("CopyAlarmsAndEvents", (Func<CopyDefinition, bool>) (f => f.CopyAlarmsAndEvents), (Action<CopyDefinition, bool>) ((f, v) => f.CopyAlarmsAndEvents = v)),
    (IPropertyDefinition<CopyDefinition>) new ObjectDefinition<CopyDefinition, Guid>("ConfigurationView", (Func<CopyDefinition, Guid>) (f => f.ConfigurationView.Id), (Action<CopyDefinition, Guid>) ((f, v) => f.ConfigurationView = ConfigurationView.GetConfigurationView(v))),
    (IPropertyDefinition<CopyDefinition>) new ObjectDefinition<CopyDefinition, TimeRangeOptions>("TimeRangeOptions", (Func<CopyDefinition, TimeRangeOptions>) (f => f.TimeRangeOptions), (Action<CopyDefinition, TimeRangeOptions>) ((f, v) => f.TimeRangeOptions = v)),
    (IPropertyDefinition<CopyDefinition>) new CollectionDefinition<CopyDefinition, ConfigurationNodeInfo>("ConfigurationNodesInfos", (Func<CopyDefinition, IEnumerable<ConfigurationNodeInfo>>) (f => (IEnumerable<ConfigurationNodeInfo>) f.ConfigurationNodesInfos), (Action<CopyDefinition, ConfigurationNodeInfo>) ((f, v) => f.ConfigurationNodesInfos.Add(v)), (Action<CopyDefinition, ConfigurationNodeInfo>) ((f, v) => f.ConfigurationNodesInfos.Remove(v))),
    (IPropertyDefinition<CopyDefinition>) new ObjectDefinition<CopyDefinition, int>("TotalDataEntitiesCount", (Func<CopyDefinition, int>) (f => f.TotalDataEntitiesCount), (Action<CopyDefinition, int>) ((f, v) => f.TotalDataEntitiesCount = v)),
    (IPropertyDefinition<CopyDefinition>) new ObjectDefinition<CopyDefinition, DataReductionOptions>("DataReductionOptions", (Func<CopyDefinition, DataReductionOptions>) (f => f.DataReductionOptions), (Action<CopyDefinition, DataReductionOptions>) ((f, v) => f.DataReductionOptions = v)),
    (IPropertyDefinition<CopyDefinition>) new ObjectDefinition<CopyDefinition, bool>("OnlySelectedDataEntities", (Func<CopyDefinition, bool>) (f => f.OnlySelectedDataEntities), (Action<CopyDefinition, bool>) ((f, v) => f.OnlySelectedDataEntities = v)),
    (IPropertyDefinition<CopyDefinition>) new ObjectDefinition<CopyDefinition, bool>("IncrementalCopy", (Func<CopyDefinition, bool>) (f => f.IncrementalCopy), (Action<CopyDefinition, bool>) ((f, v) => f.IncrementalCopy = v)),
    (IPropertyDefinition<CopyDefinition>) new ObjectDefinition<CopyDefinition, TimeSpan>("IncrementalCopyPeriod", (Func<CopyDefinition, TimeSpan>) (f => f.IncrementalCopyPeriod), (Action<CopyDefinition, TimeSpan>) ((f, v) => f.IncrementalCopyPeriod = v))
  }, (Func<CopyDefinition>) (() => new CopyDefinition()));

  /// <summary>
  /// Exposes the static persistence definition so saving code can reach it from an instance.
  /// </summary>
  public IElementDefinition ElementDefinition => (IElementDefinition) CopyDefinition.PersistanceDefinition;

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

  /// <summary>
  /// Live node list, not in the persisted definition; LoadHierarchyList and LoadEntities convert it
  /// to and from ConfigurationNodesInfos.
  /// </summary>
  public List<IConfigurationNode> ConfigurationNodesToCopy { get; set; }

  public List<ConfigurationNodeInfo> ConfigurationNodesInfos { get; set; }

  public ConfigurationView ConfigurationView { get; set; }

  private Guid SelectedConfigurationViewGuid
  {
    // Throws NullReferenceException if ConfigurationView is null.
    get => this.ConfigurationView.Id;
    set => this.ConfigurationView = ConfigurationView.GetConfigurationView(value);
  }

  public int TotalDataEntitiesCount { get; set; }

  public bool OnlySelectedDataEntities { get; set; }

  /// <summary>
  /// Only assembly code or the persistence setter can replace the reduction options.
  /// </summary>
  public DataReductionOptions DataReductionOptions { get; internal set; }

  public bool IncrementalCopy { get; set; }

  public TimeSpan IncrementalCopyPeriod { get; set; }

  /// <summary>
  /// The defaults copy every data kind for the span from today's midnight to now, in UTC, from the
  /// Hardware view.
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
  /// Number of copy steps the time range is split into; without incremental copy the whole range is
  /// one step.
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
        // Counts whole periods in the resolved range and rounds up, e.g. a 25-hour range with a
        // 6-hour period gives 4 rem 1 hour, so 5 increments. A zero IncrementalCopyPeriod makes
        // DivRem throw DivideByZeroException.
        long num = Math.DivRem(this.TimeRangeOptions.CalculateUtcTimeRange(LantariaEnvironment.Instance.Now).RangeTicks, this.IncrementalCopyPeriod.Ticks, out remainder);
        if (remainder > 0L)
          ++num;
        // The cast narrows to int, so a huge range with a tiny period can wrap around.
        totalNumberOfIncrement = (int) num;
      }
      return totalNumberOfIncrement;
    }
  }

  /// <summary>
  /// Resolves the saved ConfigurationNodesInfos back to live nodes under the given root and
  /// replaces ConfigurationNodesToCopy with them. Throws when the root is null.
  /// </summary>
  public void LoadEntities(IConfigurationRootNode rootConfigurationNode)
  {
    if (rootConfigurationNode == null)
      throw new ArgumentNullException("rootConfigurationNode");
    // Returns early and leaves ConfigurationNodesToCopy as it was when not restricted to selected
    // entities or when no infos were saved.
    if (!this.OnlySelectedDataEntities || this.ConfigurationNodesInfos == null || !this.ConfigurationNodesInfos.Any<ConfigurationNodeInfo>())
      return;
    List<IConfigurationNode> toCopy = new List<IConfigurationNode>();
    foreach (ConfigurationNodeInfo configurationNodesInfo in this.ConfigurationNodesInfos)
    {
      // Copied to a local so each lambda below captures the current info.
      ConfigurationNodeInfo configurationNodeInfo = configurationNodesInfo;
      IConfigurationNode configurationNode = (IConfigurationNode) null;
      // The id is tried first; the hierarchy path is the fallback when there is no id or no node
      // with that id under this root.
      if (configurationNodeInfo.Id.HasValue)
        configurationNode = ((IConfigurationNode) rootConfigurationNode).FindFirst((System.Func<IConfigurationNode, bool>) (n => ((IIdentifiableDefinedObject) n).Id.Equals(configurationNodeInfo.Id.Value)));
      if (configurationNode == null)
        configurationNode = ((IConfigurationNode) rootConfigurationNode).GetConfigurationNodesByHierarchyString(this.ConfigurationView, configurationNodeInfo.Hierarchy, "/", true, true, true).LastOrDefault<IConfigurationNode>();
      // Nodes found by neither id nor path are skipped with a warning, so the resulting list can
      // be shorter than the saved infos.
      if (configurationNode != null)
        toCopy.Add(configurationNode);
      else
        CopyDefinition._logger.Warning("Unable to Find COnfigurationNode with id: {0}, Path:{1}", new object[2]
        {
          (object) (configurationNodeInfo.Id?.ToString() ?? "(null)"),
          (object) (configurationNodeInfo.Hierarchy ?? "(null)")
        });
    }
    this.ConfigurationNodesToCopy = toCopy;
  }

  /// <summary>
  /// With OnlySelectedDataEntities, returns the selected nodes that are data entities and ignores
  /// the Copy* flags; otherwise returns every data entity under the root whose type matches an
  /// enabled flag.
  /// </summary>
  public IEnumerable<IDataEntity> GetDataEntitiesToCopy(
    IConfigurationRootNode rootConfigurationNode)
  {
    IEnumerable<ConfigurationNodeType> configurationNodeTypes = this.GetEntitiesTypes();
    return !this.OnlySelectedDataEntities ? rootConfigurationNode.GetEntities<IDataEntity>().Where<KeyValuePair<Guid, IDataEntity>>((System.Func<KeyValuePair<Guid, IDataEntity>, bool>) (n => configurationNodeTypes.Any<ConfigurationNodeType>((System.Func<ConfigurationNodeType, bool>) (t => ((IConfigurationNode) n.Value).Type.Is(t))))).Select<KeyValuePair<Guid, IDataEntity>, IDataEntity>((System.Func<KeyValuePair<Guid, IDataEntity>, IDataEntity>) (t => t.Value)) : this.ConfigurationNodesToCopy.OfType<IDataEntity>();
  }

  /// <summary>
  /// Rebuilds ConfigurationNodesInfos from ConfigurationNodesToCopy so the selection can be saved
  /// and later found again by LoadEntities. Always clears the list first, so it stays empty when
  /// not restricted to selected entities.
  /// </summary>
  public void LoadHierarchyList()
  {
    this.ConfigurationNodesInfos = new List<ConfigurationNodeInfo>();
    if (!this.OnlySelectedDataEntities)
      return;
    foreach (IConfigurationNode configurationNode in this.ConfigurationNodesToCopy)
    {
      IEnumerable<IConfigurationNode> missingNodesNames;
      // Each info stores both the id and the path string in the current ConfigurationView, joined
      // with "/".
      this.ConfigurationNodesInfos.Add(new ConfigurationNodeInfo(new Guid?(((IIdentifiableDefinedObject) configurationNode).Id), configurationNode.GetStringHierarchy(this.ConfigurationView, "/", false, false, false, (System.Func<IConfigurationNode, bool>) null, true, out missingNodesNames, (IConfigurationNode) null, Array.Empty<ConfigurationView>())));
    }
  }

  /// <summary>
  /// Yields ids of the selected nodes that are an instance of any given type. Runs lazily, so the
  /// null check throws only when enumeration starts.
  /// </summary>
  public IEnumerable<Guid> GetDataEntityIdsToCopyByDataEntityType(
    IEnumerable<System.Type> dataEntityTypes)
  {
    if (dataEntityTypes == null)
      throw new ArgumentNullException(nameof (dataEntityTypes));
    if (this.ConfigurationNodesToCopy != null && this.ConfigurationNodesToCopy.Any<IConfigurationNode>())
    {
      foreach (IDataEntity node in this.ConfigurationNodesToCopy.OfType<IDataEntity>().Where<IDataEntity>((System.Func<IDataEntity, bool>) (node => dataEntityTypes.Any<System.Type>((System.Func<System.Type, bool>) (d => d.IsInstanceOfType((object) node))))))
        yield return ((IIdentifiableDefinedObject) node).Id;
    }
  }

  /// <summary>
  /// Maps the Copy* flags to node types; CopyAlarmsAndEvents adds no type here.
  /// </summary>
  private IEnumerable<ConfigurationNodeType> GetEntitiesTypes()
  {
    List<ConfigurationNodeType> entitiesTypes = new List<ConfigurationNodeType>();
    if (this.CopyVariables)
      entitiesTypes.Add(ConfigurationNodeTypeProvider.StaticDataEntity);
    if (this.CopyOrbits)
      entitiesTypes.Add(ConfigurationNodeTypeProvider.OrbitDataEntity);
    if (this.CopySpectra)
      entitiesTypes.Add(ConfigurationNodeTypeProvider.SpectrumDataEntity);
    if (this.CopyWaveforms)
    {
      // Waveform copying also brings rotor data entities along.
      entitiesTypes.Add(ConfigurationNodeTypeProvider.WaveformDataEntity);
      entitiesTypes.Add(ConfigurationNodeTypeProvider.RotorDataEntity);
    }
    return (IEnumerable<ConfigurationNodeType>) entitiesTypes;
  }
}
