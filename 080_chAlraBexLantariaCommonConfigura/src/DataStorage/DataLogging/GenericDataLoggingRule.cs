/*
 * Defines a data logging rule that picks its logged entities with a measurements filter and uses a
 * trigger mode to decide which of its logging settings are active. The public constructor fills in
 * defaults. The private id constructor, used by the persistence factory, only creates the machine
 * state collection and takes everything else from persisted values. A change of TriggerMode
 * enables either the always-logging settings or the machine state entries and disables the other.
 * UsedDataEntities runs a shared filter evaluator over the root configuration's entities on every
 * read, and validation warns when nothing matches.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Linq.Expressions;
  using ch.AlraBex.Lantaria.Collections;
  using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
  using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Measurements;
  using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
  using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage;
  using GenericLoggingRule = ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.DataStorage.GenericLoggingRule;
  using ch.AlraBex.Lantaria.Common.Configuration.Validation;
  using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
  using ch.AlraBex.Lantaria.Localization.Packages.Common;
  using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
  using ch.AlraBex.Lantaria.Persistance.Definitions;
  using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
  using Machinery = ch.AlraBex.Lantaria.Localization.Clients.Configurators.Machinery;
  using DataManagement = ch.AlraBex.Lantaria.Localization.Packages.Common.DataManagement;

  [LocalizedDisplayName(typeof(Machinery), "LoggingRule")]
  public class GenericDataLoggingRule : DataLoggingRule
  {
    #region _fields

    /// <summary>
    /// A single evaluator is created in the static constructor and shared by every instance. Only
    /// GetFilteredDataEntities uses it.
    /// </summary>
    private static readonly MeasurementsFilterEvaluator _measurementFilterEvaluator;

    public static readonly PersistedElementDefinition<GenericDataLoggingRule> PersistanceDefinition;
    private const string PersistedElementName = "genericDataLoggingRule";

    #endregion

    #region IPersistableObject

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    #endregion

    #region properties

    /// <summary>
    /// The result is not cached: each read re-runs the filter, so it reflects later changes to the
    /// filter or to the root configuration's entities.
    /// </summary>
    public override IEnumerable<IDataEntity> UsedDataEntities => GetFilteredDataEntities();

    [LocalizedDisplayName(typeof(Base), nameof(Base.LoggingTriggerMode))]
    public GenericLoggingRule.LoggingTriggerMode TriggerMode
    {
      get { return GetValue<GenericLoggingRule.LoggingTriggerMode>(); }
      set { SetValue(value); }
    }

    [LocalizedDisplayName(typeof(DataManagement), nameof(DataManagement.MachineState))]
    public LantariaObservableCollection<GenericLoggingRule.MachineStateGenericLogging> MachineStateLogging
    {
      get { return GetValue<LantariaObservableCollection<GenericLoggingRule.MachineStateGenericLogging>>(); }
      // Only Initialize assigns a new collection. Persistence adds and removes items through the
      // collection definition instead of replacing the collection.
      private set { SetValue(value); }
    }

    [LocalizedDisplayName(typeof(DataManagement), nameof(DataManagement.AlarmStateLogging))]
    public GenericLoggingRule.AlarmEventLogging AlarmStateLogging
    {
      get { return GetValue<GenericLoggingRule.AlarmEventLogging>(); }
      set { SetValue(value); }
    }

    [LocalizedDisplayName(typeof(DataManagement), nameof(DataManagement.AlwaysLoggingSettings))]
    public GenericLoggingRule.GenericLogging AlwaysLoggingSettings
    {
      get { return GetValue<GenericLoggingRule.GenericLogging>(); }
      set { SetValue(value); }
    }

    [LocalizedDisplayName(typeof(LogicalExpression), "MeasurementsFilterConfiguration")]
    public ConfigurationFilter ConfigurationFilter
    {
      get { return GetValue<ConfigurationFilter>(); }
      set { SetValue(value); }
    }

    protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.GenericDataLoggingRule;

    #endregion

    /// <summary>
    /// Used for newly created rules: the trigger mode starts as Always, and the alarm and
    /// always-logging settings start as fresh objects. The filter starts with the MachineTrainName
    /// rule type.
    /// </summary>
    public GenericDataLoggingRule()
    {
      Initialize();

      // Set the default properties of the logging rule.
      TriggerMode = GenericLoggingRule.LoggingTriggerMode.Always;
      AlarmStateLogging = new GenericLoggingRule.AlarmEventLogging();
      AlwaysLoggingSettings = new GenericLoggingRule.GenericLogging();

      ConfigurationFilter = new ConfigurationFilter(FilterRuleType.MachineTrainName);
    }

    /// <summary>
    /// Called only by the persistence factory, so it sets no defaults and leaves property values to
    /// the persisted data. Initialize still runs because the collection definition's add delegate
    /// calls MachineStateLogging.Add, which needs an existing collection.
    /// </summary>
    private GenericDataLoggingRule(Guid id) : base(id)
    {
      Initialize();
    }

    #region validation

    /// <summary>
    /// Adds a warning to the base rule set when UsedDataEntities has fewer than one entry, with a
    /// message formatted from the rule's Name. The rule also receives a predicate that reads
    /// ConfigurationFilter.IsFormulaValid. The base result is passed into the new set so that its
    /// rules are kept.
    /// </summary>
    public override ValidationRuleSet GetValidationRules()
    {
      var result = base.GetValidationRules();

      var rules = new List<IValidationRule>
                  {
                    new EnumerableCountValidationRule<GenericDataLoggingRule, IEnumerable<IDataEntity>>(ValidationResultLevel.Warning,
                                                                                                        gdlr => gdlr.UsedDataEntities,
                                                                                                        EnumerableCountValidationType.MinimumCount,
                                                                                                        1,
                                                                                                        gdlr =>
                                                                                                        string.Format(Localization.Packages.Common.Measurements.TheLoggingRuleMeasurementsFilterMatchesNoMeasurements,
                                                                                                                                gdlr.Name),
                                                                                                        gdlr => gdlr.ConfigurationFilter.IsFormulaValid)
                  };

      return new ValidationRuleSet(GetType(), rules, result);
    }

    #endregion

    #region configuration node

    /// <summary>
    /// The base children come first. Then the filter, the alarm settings, the always-logging
    /// settings and every machine state entry follow as child nodes.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
      base.GetChildren(children);

      children.Add(ConfigurationFilter);
      children.Add(AlarmStateLogging);
      children.Add(AlwaysLoggingSettings);
      children.AddRange(MachineStateLogging);
    }

    /// <summary>
    /// After the base handling, only a change of TriggerMode re-applies which settings are active.
    /// Other properties need nothing extra here.
    /// </summary>
    protected override void HandleAfterNewValueSet<T>(String propertyName, T previousValue, T newValue)
    {
      base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

      if (propertyName == nameof(TriggerMode))
      {
        UpdateActiveRules();
      }
    }

    #endregion

    private void Initialize()
    {
      MachineStateLogging = new LantariaObservableCollection<GenericLoggingRule.MachineStateGenericLogging>();
    }

    /// <summary>
    /// Example: with TriggerMode Always, AlwaysLoggingSettings.IsDisabled becomes false and every
    /// machine state entry gets IsDisabled true. Any other mode gives the reverse. Both members are
    /// null-checked and skipped when unset.
    /// </summary>
    private void UpdateActiveRules()
    {
      var isAlwaysMode = TriggerMode == GenericLoggingRule.LoggingTriggerMode.Always;

      if (AlwaysLoggingSettings != null)
      {
        AlwaysLoggingSettings.IsDisabled = !isAlwaysMode;
      }

      MachineStateLogging?.ForEach(l => l.IsDisabled = isAlwaysMode);
    }

    private IEnumerable<IDataEntity> GetFilteredDataEntities()
    {
      // Without a root configuration there is nothing to filter, so the result is an empty
      // sequence rather than null.
      if (Root is not { } cymeDorConfiguration)
      {
        return Enumerable.Empty<IDataEntity>();
      }

      // Keeps only those entities of the root configuration that this rule's ConfigurationFilter
      // matches.
      return _measurementFilterEvaluator.ApplyFilter(ConfigurationFilter, cymeDorConfiguration.GetDataEntities());
    }

    static GenericDataLoggingRule()
    {
      _measurementFilterEvaluator = new MeasurementsFilterEvaluator();

      // Registers the element name, the five persisted properties with their getters and setters,
      // a factory that uses the private id constructor, and DataLoggingRule's definition as the
      // parent. Machine state entries are persisted item by item through Add and Remove on the
      // existing collection.
      PersistanceDefinition = new PersistedElementDefinition<GenericDataLoggingRule>(
        PersistedElementName,
        new IPropertyDefinition<GenericDataLoggingRule>[]
        {
          new ObjectDefinition<GenericDataLoggingRule, GenericLoggingRule.LoggingTriggerMode>(nameof(TriggerMode),
            n => n.TriggerMode,
            (n,
              v) => n.TriggerMode = v,
            true),
          new CollectionDefinition<GenericDataLoggingRule, GenericLoggingRule.MachineStateGenericLogging>(nameof(MachineStateLogging),
            n => n.MachineStateLogging,
            (n,
              v) => n.MachineStateLogging.Add(v),
            (n,
              v) => n.MachineStateLogging.Remove(v),
            true),
          new ObjectDefinition<GenericDataLoggingRule, GenericLoggingRule.AlarmEventLogging>(nameof(AlarmStateLogging),
            n => n.AlarmStateLogging,
            (n,
              v) => n.AlarmStateLogging = v,
            true),
          new ObjectDefinition<GenericDataLoggingRule, GenericLoggingRule.GenericLogging>(nameof(AlwaysLoggingSettings),
            n => n.AlwaysLoggingSettings,
            (n,
              v) => n.AlwaysLoggingSettings = v,
            true),
          new ObjectDefinition<GenericDataLoggingRule, ConfigurationFilter>(nameof(ConfigurationFilter),
            n => n.ConfigurationFilter,
            (n,
              v) => n.ConfigurationFilter = v,
            true)
        },
        id => new GenericDataLoggingRule(id),
        DataLoggingRule.PersistanceDefinition);
    }
  }
}
