/*
 * Holds the latest configuration per source identifier and combines them into one configuration on
 * demand, together with lookup indexes over the merged result and over the sources. Every public
 * member takes one lock, so updates, removals and lazy builds run one at a time. Adding,
 * replacing, removing or clearing sources drops every cached result, and the next read rebuilds it
 * through GenerateMergedConfiguration. Merging clones sensor chains, hardware, server processing
 * blocks and machinery into a fresh configuration. Hardware groups and facilities of equal name
 * are folded into one node, and some clashing names get the name of their source root appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.ObjectDefinition.Commands;

namespace ch.AlraBex.Lantaria.Configuration.Utils;

public class ConfigurationMerger
{
    /// <summary>
    /// Renamed nodes read "{name} ({root name})". For example, a node "Pump" under a root named
    /// "Line A" becomes "Pump (Line A)".
    /// </summary>
    private const string NAME_WITH_CONFIG_FORMAT = "{0} ({1})";
    /// <summary>
    /// One configuration per source identifier; a newer or equal revision for the same identifier
    /// replaces the stored one.
    /// </summary>
    private readonly Dictionary<LantariaConfigurationIdentifier, LantariaConfiguration> _configurations = new();
    /// <summary>
    /// Guards the source map and all seven caches below; C# locks are reentrant, so members may
    /// call each other while holding it.
    /// </summary>
    private readonly object _lock = new();
    /// <summary>
    /// Lazily built from the merged configuration; null means not yet built, or dropped by
    /// ResetMergeResult.
    /// </summary>
    private LantariaConfiguration? _mergedConfiguration;
    private Dictionary<Guid, IDataEntity>? _mergedDataEntities;
    private Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>>? _mergedEventEntities;
    private Dictionary<Guid, ILantariaStateEntity>? _mergedStateEntities;
    /// <summary>
    /// Lazily built indexes over the unmerged source configurations, keyed the same way as the
    /// merged ones.
    /// </summary>
    private Dictionary<Guid, IDataEntity>? _dataEntities;
    private Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>>? _eventEntities;
    private Dictionary<Guid, ILantariaStateEntity>? _stateEntities;

    private static readonly ObjectReferenceComparer _objectReferenceComparer = new();

    public int MergedConfigurationsCount
    {
        get
        {
            lock (_lock)
            {
                return _configurations.Count;
            }
        }
    }

    public bool HasToBeMerged
    {
        get
        {
            lock (_lock)
            {
                // True only with two or more sources; with one, the stored configuration is served
                // unmerged.
                return MergedConfigurationsCount > 1;
            }
        }
    }

    public bool HandleNewConfiguration(
        LantariaConfigurationIdentifier configurationIdentifier,
        LantariaConfiguration configuration)
    {
        lock (_lock)
        {
            // Accepts the configuration when the identifier is new or its revision is not lower
            // than the stored one, so re-sending the same revision also replaces it. For example,
            // with revision 5 stored, an incoming 5 is accepted, while an incoming 4 returns false
            // and leaves the caches untouched.
            if (!_configurations.TryGetValue(configurationIdentifier, out var existingConfiguration) ||
                existingConfiguration.Revision <= configuration.Revision)
            {
                _configurations[configurationIdentifier] = configuration;
                // Every cache may refer to the replaced configuration, so all are dropped.
                ResetMergeResult();
                return true;
            }
        }

        return false;
    }

    public bool HandleNewConfiguration(LantariaConfigurationContainer configurationContainer)
    {
        return HandleNewConfiguration(configurationContainer.Identifier, configurationContainer.Configuration);
    }

    public void HandleConfigurationRemoved(IEnumerable<LantariaConfigurationIdentifier> configurationIdentifiers)
    {
        lock (_lock)
        {
            foreach (var id in configurationIdentifiers)
            {
                _configurations.Remove(id);
            }

            // Caches are reset even when none of the identifiers was present.
            ResetMergeResult();
        }
    }

    public LantariaConfiguration? GetMergedConfiguration()
    {
        lock (_lock)
        {
            // Built at most once between resets; with no sources the result stays null, so it is
            // recomputed on every call.
            if (_mergedConfiguration is null)
            {
                _mergedConfiguration = GenerateMergedConfiguration();
            }

            return _mergedConfiguration;
        }
    }

    public void Clear()
    {
        lock (_lock)
        {
            _configurations.Clear();
            ResetMergeResult();
        }
    }

    public IDataEntity GetMergedDataEntity(Guid id)
    {
        lock (_lock)
        {
            if (_mergedDataEntities is null)
            {
                // Assumes at least one source is held. The built map is cached until the next
                // reset, and an unknown id makes the indexer throw KeyNotFoundException.
                var mergedConfig = GetMergedConfiguration()!;
                _mergedDataEntities = mergedConfig.GetEntities<IDataEntity>();
            }

            return _mergedDataEntities[id];
        }
    }

    public bool TryGetSourceDataEntity(Guid id, out IDataEntity? dataEntity)
    {
        lock (_lock)
        {
            if (_dataEntities is null)
            {
                // Indexes every source's data entities by id. Add throws if two sources share an
                // id, so ids are expected to be unique across sources.
                _dataEntities = new Dictionary<Guid, IDataEntity>();
                _configurations.Values
                    .SelectMany(c => c.GetEntities<IDataEntity>())
                    .ForEach(de => { _dataEntities.Add(de.Key, de.Value); });
            }

            return _dataEntities.TryGetValue(id, out dataEntity);
        }
    }

    public ILantariaEventEntity GetMergedEventEntity(Guid nodeId, Guid definitionId)
    {
        lock (_lock)
        {
            if (_mergedEventEntities is null)
            {
                var mergedConfig = GetMergedConfiguration()!;
                _mergedEventEntities = new Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>>();
                // Two-level index: configuration node id first, then event definition id;
                // ToDictionary throws on a repeated definition id within one node.
                foreach (var group in mergedConfig.GetEventEntities().GroupBy(e => e.Identifier.ConfigurationNodeId))
                {
                    _mergedEventEntities.Add(group.Key, group.ToDictionary(e => e.DefinitionId));
                }
            }

            // A missing key at either level throws KeyNotFoundException.
            return _mergedEventEntities[nodeId][definitionId];
        }
    }

    public bool TryGetSourceEventEntity(
        ILantariaEventEntityIdentifier eventEntityIdentifier,
        out ILantariaEventEntity? eventEntity)
    {
        lock (_lock)
        {
            if (_eventEntities is null)
            {
                _eventEntities = new Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>>();
                // Groups per source and adds each group by node id, so the same node id in two
                // sources makes Add throw.
                foreach (var group in _configurations.Values.SelectMany(
                             c => c.GetEventEntities().GroupBy(e => e.Identifier.ConfigurationNodeId)))
                {
                    _eventEntities.Add(group.Key, group.ToDictionary(e => e.DefinitionId));
                }
            }

            // Preset so the out value is null when the node id is missing and the second lookup is
            // skipped.
            eventEntity = null!;
            return _eventEntities.TryGetValue(eventEntityIdentifier.ConfigurationNodeId, out var nodesEventTypes) &&
                nodesEventTypes.TryGetValue(eventEntityIdentifier.DefinitionId, out eventEntity);
        }
    }

    public ILantariaStateEntity GetMergedStateEntity(Guid nodeId)
    {
        lock (_lock)
        {
            if (_mergedStateEntities is null)
            {
                var mergedConfig = GetMergedConfiguration()!;
                // Keyed by state entity id; the lookup below throws for an unknown id.
                _mergedStateEntities = new Dictionary<Guid, ILantariaStateEntity>();
                foreach (var se in mergedConfig.GetStateEntities())
                {
                    _mergedStateEntities.Add(se.Id, se);
                }
            }

            return _mergedStateEntities[nodeId];
        }
    }

    public bool TryGetSourceStateEntity(
        ILantariaStateEntityIdentifier stateEntityIdentifier,
        out ILantariaStateEntity? stateEntity)
    {
        lock (_lock)
        {
            if (_stateEntities is null)
            {
                _stateEntities = new Dictionary<Guid, ILantariaStateEntity>();
                // As with the data index, state entity ids must be unique across sources for Add
                // to succeed.
                foreach (var se in _configurations.Values.SelectMany(c => c.GetStateEntities()))
                {
                    _stateEntities.Add(se.Id, se);
                }
            }

            return _stateEntities.TryGetValue(stateEntityIdentifier.Id, out stateEntity);
        }
    }

    /// <summary>
    /// Callers hold the lock. The source indexes are cleared too so they stay in step with
    /// _configurations.
    /// </summary>
    private void ResetMergeResult()
    {
        _mergedConfiguration = null;
        _mergedStateEntities = null;
        _mergedEventEntities = null;
        _mergedDataEntities = null;
        _stateEntities = null;
        _eventEntities = null;
        _dataEntities = null;
    }

    private LantariaConfiguration? GenerateMergedConfiguration()
    {
        switch (_configurations.Count)
        {
            // No sources gives null. A single source is returned as the stored instance itself,
            // not a clone, so later changes to it show in the result.
            case 0:
                return null;
            case 1:
                return _configurations.First().Value;
        }

        // The combined configuration takes the highest source revision (revisions 3 and 7 give 7).
        // The four parts are then added in the order below.
        var combinedConfiguration =
            LantariaConfigurationHelper.GetNewDefaultConfiguration(_configurations.Max(c => c.Value.Revision));

        AddSensorChains(combinedConfiguration);
        AddHardwareDevices(combinedConfiguration);
        AddServerProcessingBlocks(combinedConfiguration);
        AddMachineryNodes(combinedConfiguration);
        return combinedConfiguration;
    }

    private void AddSensorChains(LantariaConfiguration combinedConfiguration)
    {
        // Sensor chains are cloned without renaming or deduplication.
        _configurations.Values
            .SelectMany(c => c.SensorChainCatalog.SensorChains)
            .ForEach(sensorChain => combinedConfiguration.SensorChainCatalog.Add(sensorChain.Clone()));
    }

    private void AddServerProcessingBlocks(LantariaConfiguration combinedConfiguration)
    {
        var serverProcessingBlocks = _configurations.Values.SelectMany(c => c.Server.ProcessingBlocks.ActiveElements);
        // Renames are computed over all sources at once, so a block name used once in each of two
        // sources gets suffixed in both copies.
        var newNames = CheckSameNamesAndGetNewNamesWithRootName(serverProcessingBlocks);

        foreach (var serverProcessingBlock in serverProcessingBlocks)
        {
            // The clone is renamed, not the source block; the map is looked up with the original
            // because it is keyed by the source nodes.
            var newServerProcessingBlock = serverProcessingBlock.CloneUsingDefinitions(combinedConfiguration);
            if (newNames.TryGetValue(serverProcessingBlock, out var newName))
            {
                newServerProcessingBlock.Name = newName;
            }

            combinedConfiguration.Server.ProcessingBlocks.Add(newServerProcessingBlock);
        }
    }

    private void AddHardwareDevices(LantariaConfiguration combinedConfiguration)
    {
        // Merging groups.
        var hardwareGroups = _configurations.Values.SelectMany(c => c.HardwareDevices)
            .Where(d => d.Type.Is(ConfigurationNodeTypeProvider.HardwareGroup))
            .GroupBy(d => d.Name);
        // Each name group becomes one merged group; a name used by only one group passes through
        // as a single-element group.
        foreach (var hardwareGroup in hardwareGroups)
        {
            combinedConfiguration.HardwareDevices.Add(
                MergeHardwareDevice(hardwareGroup, combinedConfiguration));
        }

        // Merging standalone devices.
        var hardwareDevices = _configurations.Values.SelectMany(c => c.HardwareDevices)
            .Where(d => d.Type.Is(ConfigurationNodeTypeProvider.HardwareDevice));

        // Standalone devices with the same name across sources are suffixed with their root name;
        // the groups merged above are not renamed.
        var newNames = CheckSameNamesAndGetNewNamesWithRootName(hardwareDevices);

        foreach (var hardwareDevice in hardwareDevices)
        {
            var newHardwareDevice = hardwareDevice.CloneUsingDefinitions(combinedConfiguration);
            if (newNames.TryGetValue(hardwareDevice, out var newName))
            {
                newHardwareDevice.Name = newName;
            }

            combinedConfiguration.HardwareDevices.Add(newHardwareDevice);
        }
    }

    private void AddMachineryNodes(LantariaConfiguration combinedConfiguration)
    {
        var machineryContainers = _configurations.Values.SelectMany(c => c.MachineryContainerChildren);
        // Merging facilities.
        var facilities = machineryContainers.OfType<Facility>().GroupBy(c => c.Name);
        // Top-level facilities of equal name are folded into one, recursively through nested
        // facilities.
        foreach (var facilityGroup in facilities)
        {
            combinedConfiguration.MachineryContainerChildren.Add(
                MergeMachineryNodes(facilityGroup, combinedConfiguration));
        }

        // Merging standalone nodes which are not facilities.
        var machineryNodes = machineryContainers.Where(c => !(c is Facility));
        // Only machine trains are renamed on clashing names; other non-facility nodes keep their
        // names even when duplicated.
        var newNames = CheckSameNamesAndGetNewNamesWithRootName(machineryNodes.OfType<MachineTrain>());

        foreach (var machineryNode in machineryNodes)
        {
            var newMachineryNode = machineryNode.CloneUsingDefinitions(combinedConfiguration);
            if (newNames.TryGetValue(machineryNode, out var newName))
            {
                newMachineryNode.Name = newName;
            }

            combinedConfiguration.AddChild(newMachineryNode);
        }
    }

    private Facility MergeMachineryNodes(
        IEnumerable<Facility> facilities,
        LantariaConfiguration combinedConfiguration)
    {
        // An empty group cannot supply a name, so it is rejected; groups coming from GroupBy
        // always have at least one element.
        if (!facilities.Any())
        {
            throw new ArgumentException($"{nameof(facilities)} is empty.");
        }

        var highestRevision = facilities.Max(c => c.Revision);
        // On a revision tie, the first facility in source order supplies the name and description.
        // The merged facility is built new rather than cloned.
        var facilityWitHighestRevision = facilities.First(d => d.Revision == highestRevision);

        var mergedFacility = new Facility()
        {
            Name = facilityWitHighestRevision.Name,
            Description = facilityWitHighestRevision.Description,
        };

        // Children of all facilities in the group are pooled into an array so each query below
        // walks the same snapshot.
        var mergedFacilityChildren =
            facilities.SelectMany(n => n.GetChildren(ConfigurationView.Machinery)).ToArray();
        // Merging machinery nodes being facilities.
        mergedFacilityChildren.OfType<Facility>()
            .GroupBy(c => c.Name)
            .ForEach(f => mergedFacility.AddChild(MergeMachineryNodes(f, combinedConfiguration)));

        // Merging machinery nodes which are not facilities.
        var machineryNodesNotFacility = mergedFacilityChildren
            .Where(c => !(c is Facility or IPoint))
            .OfType<ConfigurationNode>();

        // Point children are not copied into the merged facility. Among the rest, only machine
        // trains with clashing names are suffixed.
        var newNames = CheckSameNamesAndGetNewNamesWithRootName(machineryNodesNotFacility.OfType<MachineTrain>());

        foreach (var machineryNode in machineryNodesNotFacility)
        {
            var newMachineryNode = machineryNode.CloneUsingDefinitions(combinedConfiguration);
            if (newNames.TryGetValue(machineryNode, out var newName))
            {
                newMachineryNode.Name = newName;
            }

            mergedFacility.AddChild(newMachineryNode);
        }

        return mergedFacility;
    }

    private static IDictionary<ConfigurationNode, string> CheckSameNamesAndGetNewNamesWithRootName(
        IEnumerable<ConfigurationNode> configurationNodes)
    {
        // Keyed with the shared comparer so each source node maps to its own new name, even when
        // nodes share a name.
        var newNames = new Dictionary<ConfigurationNode, string>(_objectReferenceComparer);

        // Only names occurring more than once get entries. For example, the names Pump, Pump and
        // Fan under roots A, B and A give "Pump (A)" and "Pump (B)", and no entry for Fan.
        var namesDuplicate = configurationNodes
            .GroupBy(c => c.Name)
            .Where(children => children.Count() > 1)
            .SelectMany(children => children);

        foreach (var child in namesDuplicate)
        {
            newNames.Add(child, string.Format(NAME_WITH_CONFIG_FORMAT, child.Name, child.Root.Name));
        }

        // Nodes missing from the map keep their names.
        return newNames;
    }

    private HardwareDevice MergeHardwareDevice(
        IEnumerable<HardwareDevice> hardwareDevices,
        LantariaConfiguration combinedConfiguration)
    {
        if (!hardwareDevices.Any())
        {
            throw new ArgumentException($"{nameof(hardwareDevices)} is empty.");
        }

        // Only hardware groups may be merged here; the caller filters by type beforehand.
        if (!hardwareDevices.All(d => d.Type.Is(ConfigurationNodeTypeProvider.HardwareGroup)))
        {
            throw new ArgumentException($"{nameof(hardwareDevices)} is not only for hardware group node.");
        }

        // The rename map covers the children of every group, so children whose names clash across
        // groups are suffixed.
        var newNames = CheckSameNamesAndGetNewNamesWithRootName(
            hardwareDevices.SelectMany(d => d.GetChildren(ConfigurationView.Hardware)).OfType<ConfigurationNode>());

        var highestRevision = hardwareDevices.Max(d => d.Revision);
        var hardwareDeviceWithHighestRevision = hardwareDevices.First(d => d.Revision == highestRevision);

        // The highest-revision group is cloned as the base. Its cloned children are then matched
        // to the originals by Id, because the rename map is keyed by the source nodes.
        var mergedHardwareDevice = hardwareDeviceWithHighestRevision.CloneUsingDefinitions(combinedConfiguration);
        var mergedHardwareDeviceChildren =
            mergedHardwareDevice.GetChildren(ConfigurationView.Hardware).OfType<ConfigurationNode>().ToList();
        foreach (var child in hardwareDeviceWithHighestRevision.GetChildren(ConfigurationView.Hardware)
                     .OfType<ConfigurationNode>())
        {
            if (newNames.TryGetValue(child, out var newName))
            {
                // SingleOrDefault throws if two cloned children share the Id; a child with no
                // match is skipped.
                var existingChild = mergedHardwareDeviceChildren.SingleOrDefault(c => c.Id.Equals(child.Id));
                if (existingChild != null)
                {
                    existingChild.Name = newName;
                }
            }
        }

        // Children of the other groups are snapshotted, cloned, suffixed where names clash, and
        // appended to the base group.
        foreach (var child in hardwareDevices.Where(d => d != hardwareDeviceWithHighestRevision)
                     .SelectMany(d => d.GetChildren(ConfigurationView.Hardware)).OfType<ConfigurationNode>()
                     .ToArray())
        {
            var newChild = child.CloneUsingDefinitions(combinedConfiguration);
            if (newNames.TryGetValue(child, out var newName))
            {
                newChild.Name = newName;
            }

            mergedHardwareDevice.AddChild(newChild);
        }

        return mergedHardwareDevice;
    }
}
