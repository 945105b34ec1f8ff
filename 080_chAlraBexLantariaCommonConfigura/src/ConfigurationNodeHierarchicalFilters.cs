/*
 * Defines fixed sets of configuration node types as static read-only sequences, each entry a
 * static member of ConfigurationNodeTypeProvider. Several sets are built by copying an earlier set
 * into a new List and appending entries. DefaultDisplayedNodeTypes merges two of them with Union.
 * Because of this, the static field initializers here depend on running in declaration order.
 * ConfigurationNodeType equality compares only the Guid identifier, so duplicate removal and
 * membership checks on these sets work by identifier. Each field is built once, when the class is
 * first used, and the same instance is then seen by every caller.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration;

/// <summary>
/// Every field is static readonly, which fixes only the reference: each field holds one array or
/// List, typed as IEnumerable and shared by all callers. A Contains check against any of these sets
/// uses ConfigurationNodeType.Equals, so it matches by identifier only. A Contains check does not
/// count a type as a member just because Is reports that type as a descendant of a member.
/// </summary>
public static class ConfigurationNodeHierarchicalFilters
{
    /// <summary>
    /// This is the base set that the monitoring and protection sets copy at initialization, so a
    /// type added here also reaches the monitoring, protection, default, data-entity-level,
    /// scalar-component-level and gear-ratio-level sets. Static initializers run top to bottom, so
    /// this field must stay above every field that copies it. Otherwise the copy would read null,
    /// and new List&lt;T&gt;(null) throws ArgumentNullException.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> CommonDisplayedNodeTypes = new[] { ConfigurationNodeTypeProvider.RootConfiguration,
                                                                                                 ConfigurationNodeTypeProvider.Rack,
                                                                                                 ConfigurationNodeTypeProvider.RackCompatibleCard,
                                                                                                 ConfigurationNodeTypeProvider.Channel };

    /// <summary>
    /// The list starts as a copy of the four common types and appends twelve monitoring-related
    /// types, sixteen entries in all. The collection initializer calls List.Add, which does not
    /// check for duplicates, so listing a type already in the common set would put it in this list
    /// twice.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> DefaultMonitoringDisplayedNodeTypes = new List<ConfigurationNodeType>(CommonDisplayedNodeTypes)
                                                                                                    {
                                                                                                        ConfigurationNodeTypeProvider.DataLoggingRule,
                                                                                                        ConfigurationNodeTypeProvider.MeasurementFilterConfiguration,
                                                                                                        ConfigurationNodeTypeProvider.OfflineDataStorage,
                                                                                                        ConfigurationNodeTypeProvider.DataFlaggingOptions,
                                                                                                        ConfigurationNodeTypeProvider.DataSelectionOptions,
                                                                                                        ConfigurationNodeTypeProvider.DataReductionOptions,
                                                                                                        ConfigurationNodeTypeProvider.MachineTrain,
                                                                                                        ConfigurationNodeTypeProvider.Machine,
                                                                                                        ConfigurationNodeTypeProvider.CustomMachineState,
                                                                                                        ConfigurationNodeTypeProvider.TransientMachineStates,
                                                                                                        ConfigurationNodeTypeProvider.FilterRule,
                                                                                                        ConfigurationNodeTypeProvider.TransientMachineState
                                                                                                    };

    /// <summary>
    /// This list follows the same pattern as the monitoring set: the four common types, then four
    /// protection-related types, eight entries in all.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> DefaultProtectionDisplayedNodeTypes = new List<ConfigurationNodeType>(CommonDisplayedNodeTypes)
                                                                                                    {
                                                                                                        ConfigurationNodeTypeProvider.AnalogOutput,
                                                                                                        ConfigurationNodeTypeProvider.Relay,
                                                                                                        ConfigurationNodeTypeProvider.LogicalFunction,
                                                                                                        ConfigurationNodeTypeProvider.CommunicationInterfaceConfiguration
                                                                                                    };

    /// <summary>
    /// Union yields the protection entries first, then the monitoring entries not already seen, so
    /// the four common types present in both sources appear once. Union compares with
    /// ConfigurationNodeType.Equals. If the identifiers are otherwise distinct, the result has 8 +
    /// 12 = 20 entries, in the order common, protection extras, monitoring extras. ToList takes a
    /// snapshot, so both source fields must be assigned above this one.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> DefaultDisplayedNodeTypes = DefaultProtectionDisplayedNodeTypes
                                                                                            .Union(DefaultMonitoringDisplayedNodeTypes)
                                                                                            .ToList();

    /// <summary>
    /// This list is written out in full rather than derived from the sets above, so edits to the
    /// common, monitoring or protection sets do not change it. It repeats the monitoring and
    /// protection additions and adds further types such as DataEntity, the diagnostic-rule types
    /// and AcquisitionMode. Channel, which the common set contains, is not among them.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> DefaultConsistencyChecksDisplayedNodeTypes = new List<ConfigurationNodeType>()
                                                                                                            {
                                                                                                                ConfigurationNodeTypeProvider.RootConfiguration,
                                                                                                                ConfigurationNodeTypeProvider.Rack,
                                                                                                                ConfigurationNodeTypeProvider.RackCompatibleCard,
                                                                                                                ConfigurationNodeTypeProvider.DataEntity,
                                                                                                                ConfigurationNodeTypeProvider.Section,
                                                                                                                ConfigurationNodeTypeProvider.HardwareDevice,
                                                                                                                ConfigurationNodeTypeProvider.HardwareGroup,
                                                                                                                ConfigurationNodeTypeProvider.Server,
                                                                                                                ConfigurationNodeTypeProvider.ProcessingBlock,
                                                                                                                ConfigurationNodeTypeProvider.StatesGroup,
                                                                                                                ConfigurationNodeTypeProvider.DiagnosticRuleGroup,
                                                                                                                ConfigurationNodeTypeProvider.DiagnosticRule,
                                                                                                                ConfigurationNodeTypeProvider.ConditionFormula,
                                                                                                                ConfigurationNodeTypeProvider.ConditionFormulaCondition,
                                                                                                                ConfigurationNodeTypeProvider.DataLogging,
                                                                                                                ConfigurationNodeTypeProvider.DataStorageGroup,
                                                                                                                ConfigurationNodeTypeProvider.DataLoggingRule,
                                                                                                                ConfigurationNodeTypeProvider.GenericDataLoggingRule,
                                                                                                                ConfigurationNodeTypeProvider.FormulaInput,
                                                                                                                ConfigurationNodeTypeProvider.FormulaInputSettings,
                                                                                                                ConfigurationNodeTypeProvider.InputChannel,
                                                                                                                ConfigurationNodeTypeProvider.MeasurementFilterConfiguration,
                                                                                                                ConfigurationNodeTypeProvider.OfflineDataStorage,
                                                                                                                ConfigurationNodeTypeProvider.DataFlaggingOptions,
                                                                                                                ConfigurationNodeTypeProvider.DataSelectionOptions,
                                                                                                                ConfigurationNodeTypeProvider.DataReductionOptions,
                                                                                                                ConfigurationNodeTypeProvider.MachineTrain,
                                                                                                                ConfigurationNodeTypeProvider.Machine,
                                                                                                                ConfigurationNodeTypeProvider.CustomMachineState,
                                                                                                                ConfigurationNodeTypeProvider.TransientMachineStates,
                                                                                                                ConfigurationNodeTypeProvider.FilterRule,
                                                                                                                ConfigurationNodeTypeProvider.TransientMachineState,
                                                                                                                ConfigurationNodeTypeProvider.AnalogOutput,
                                                                                                                ConfigurationNodeTypeProvider.Relay,
                                                                                                                ConfigurationNodeTypeProvider.LogicalFunction,
                                                                                                                ConfigurationNodeTypeProvider.CommunicationInterfaceConfiguration,
                                                                                                                ConfigurationNodeTypeProvider.AcquisitionMode
                                                                                                            };

    /// <summary>
    /// The four types are ordered Rack, RackCompatibleCard, Channel, DataEntity. ChannelPathNode
    /// below holds the same sequence without its last entry. The two arrays are separate literals,
    /// so a change to one does not reach the other.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> MeasurementPathNode = new[] { ConfigurationNodeTypeProvider.Rack, ConfigurationNodeTypeProvider.RackCompatibleCard, ConfigurationNodeTypeProvider.Channel, ConfigurationNodeTypeProvider.DataEntity };

    public static readonly IEnumerable<ConfigurationNodeType> ChannelPathNode = new[] { ConfigurationNodeTypeProvider.Rack, ConfigurationNodeTypeProvider.RackCompatibleCard, ConfigurationNodeTypeProvider.Channel };

    /// <summary>
    /// The set holds Facility, MachineTrain and Machine. MachineStateLevelDisplayedNodeTypes copies
    /// this array, so this field must stay declared above that one.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> DefaultDisplayedMachineryNodeTypes = new[]
                                                                                                   {
                                                                                                       ConfigurationNodeTypeProvider.Facility,
                                                                                                       ConfigurationNodeTypeProvider.MachineTrain,
                                                                                                       ConfigurationNodeTypeProvider.Machine
                                                                                                   };

    /// <summary>
    /// The entries equal DefaultDisplayedMachineryNodeTypes without Facility, but they are written
    /// as a separate array.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> MachineAndMachineTrainNodeTypes = new[]
                                                                                               {
                                                                                                   ConfigurationNodeTypeProvider.MachineTrain,
                                                                                                   ConfigurationNodeTypeProvider.Machine
                                                                                               };

    /// <summary>
    /// The five types are the four machinery levels from RootConfiguration down to Machine,
    /// followed by MachineComponent. The trailing comma after the last entry is allowed in C# array
    /// initializers and adds no element.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> MachineryBreadcrumbDisplayedNodeTypes = new[]
                                                                                                       {
                                                                                                           ConfigurationNodeTypeProvider.RootConfiguration,
                                                                                                           ConfigurationNodeTypeProvider.Facility,
                                                                                                           ConfigurationNodeTypeProvider.MachineTrain,
                                                                                                           ConfigurationNodeTypeProvider.Machine,
                                                                                                           ConfigurationNodeTypeProvider.MachineComponent,
                                                                                                       };

    /// <summary>
    /// The first four entries match the breadcrumb set. Three filter-rule settings types follow
    /// them in place of MachineComponent, seven entries in all.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> MachineryConditionLevelDisplayedNodeTypes = new[]
                                                                                                           {
                                                                                                               ConfigurationNodeTypeProvider.RootConfiguration,
                                                                                                               ConfigurationNodeTypeProvider.Facility,
                                                                                                               ConfigurationNodeTypeProvider.MachineTrain,
                                                                                                               ConfigurationNodeTypeProvider.Machine,
                                                                                                               ConfigurationNodeTypeProvider.MeasurementSeverityFilterRuleSettings,
                                                                                                               ConfigurationNodeTypeProvider.MachineStateActiveFilterRuleSettings,
                                                                                                               ConfigurationNodeTypeProvider.PhysicalValueFilterRuleSettings
                                                                                                           };

    /// <summary>
    /// The list copies the merged default set and appends DataEntity, so DefaultDisplayedNodeTypes
    /// must be assigned above it. The List constructor copies the entries, so this list is a
    /// separate instance from its source.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> DataEntityLevelDisplayedNodeTypes = new List<ConfigurationNodeType>(DefaultDisplayedNodeTypes)
                                                                                                  {
                                                                                                      ConfigurationNodeTypeProvider.DataEntity
                                                                                                  };

    /// <summary>
    /// The list copies the machinery set and appends CustomMachineState, giving Facility,
    /// MachineTrain, Machine, CustomMachineState.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> MachineStateLevelDisplayedNodeTypes = new List<ConfigurationNodeType>(DefaultDisplayedMachineryNodeTypes)
                                                                                                    {
                                                                                                        ConfigurationNodeTypeProvider.CustomMachineState
                                                                                                    };

    /// <summary>
    /// This list chains off the data-entity-level set: the default set, then DataEntity, then
    /// ScalarComponent. It therefore has to stay below DataEntityLevelDisplayedNodeTypes in the
    /// file.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> ScalarComponentLevelDisplayedNodeTypes = new List<ConfigurationNodeType>(DataEntityLevelDisplayedNodeTypes)
                                                                                                       {
                                                                                                           ConfigurationNodeTypeProvider.ScalarComponent
                                                                                                       };

    /// <summary>
    /// The list is a plain copy of the data-entity-level set with nothing added. It has the same
    /// entries in the same order, but it is a separate List instance, so later edits to one list's
    /// declaration do not affect the other.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> GearRatioLevelDisplayedNodeTypes = new List<ConfigurationNodeType>(DataEntityLevelDisplayedNodeTypes);

    /// <summary>
    /// This set holds three hardware-related types. HardwareGroup and HardwareDevice also appear in
    /// the consistency-checks set, while Gateway appears in no other set here.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> SystemNodeTypes = new[]
                                                                               {
                                                                                   ConfigurationNodeTypeProvider.HardwareGroup,
                                                                                   ConfigurationNodeTypeProvider.HardwareDevice,
                                                                                   ConfigurationNodeTypeProvider.Gateway
                                                                               };

    /// <summary>
    /// DiagnosticRuleGroup and DiagnosticRule are both also present in the consistency-checks set.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> DiagnosticRuleBoxTypes = new[]
                                                                                       {
                                                                                           ConfigurationNodeTypeProvider.DiagnosticRuleGroup,
                                                                                           ConfigurationNodeTypeProvider.DiagnosticRule
                                                                                       };

    /// <summary>
    /// The set holds Machine, MachineComponent, ProcessingBlock and StaticDataEntity. The
    /// machine-level set below is this list without Machine.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> DiagnosticRuleByMachineTrainEntityTypes = new[]
                                                                                                        {
                                                                                                            ConfigurationNodeTypeProvider.Machine,
                                                                                                            ConfigurationNodeTypeProvider.MachineComponent,
                                                                                                            ConfigurationNodeTypeProvider.ProcessingBlock,
                                                                                                            ConfigurationNodeTypeProvider.StaticDataEntity
                                                                                                        };

    /// <summary>
    /// This array is written separately from the machine-train set, so a type added to one is not
    /// added to the other.
    /// </summary>
    public static readonly IEnumerable<ConfigurationNodeType> DiagnosticRuleByMachineEntityTypes = new[]
                                                                                                   {
                                                                                                       ConfigurationNodeTypeProvider.MachineComponent,
                                                                                                       ConfigurationNodeTypeProvider.ProcessingBlock,
                                                                                                       ConfigurationNodeTypeProvider.StaticDataEntity
                                                                                                   };
}
