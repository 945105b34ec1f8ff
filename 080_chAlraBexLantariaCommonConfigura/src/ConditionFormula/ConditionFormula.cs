/*
 * Defines a configuration node for a condition formula. It holds a list of inputs, a list of
 * conditions, phase and frequency units, a command line and a time delay, all read and written
 * through the base node's GetValue/SetValue and described for persistence by a static element
 * definition. Both constructors run Initialize, so a new node starts with empty collections, the
 * system's default angle and frequency units and a 30-second delay. Any change to Inputs renames
 * every input from its position. GetInputConfigurationNodes resolves inputs against the owning
 * parent and a start node and keeps only those whose target it finds.
 */
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using DiagnosticRule = ch.AlraBex.Lantaria.Localization.Packages.Common.DiagnosticRule;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula
{
  [LocalizedDisplayName(typeof(DiagnosticRule), "Formula")]
  public class ConditionFormula : ConfigurationNode
  {
    #region Static

    /// <summary>
    /// Assigned to TimeDelay by Initialize, giving every new formula a delay of 30 seconds.
    /// </summary>
    private static readonly Duration _defaultTimeDelay = new Duration(30.0, DurationUnit.Second);

    /// <summary>
    /// Persists six properties under the element name "ConditionFormula", on top of the base node
    /// definition. The two collection entries add and remove items on the node's existing
    /// collections instead of replacing them, and the factory uses the id constructor, so those
    /// collections already exist when items are added.
    /// </summary>
    public static readonly PersistedElementDefinition<ConditionFormula> PersistanceDefinition =
      new PersistedElementDefinition<ConditionFormula>("ConditionFormula", new IPropertyDefinition<ConditionFormula>[]
      {
        new CollectionDefinition<ConditionFormula, FormulaInput>("Inputs", node => node.Inputs,
          (node, value) => node.Inputs.Add(value),
          (node, value) => node.Inputs.Remove(value)),
        new CollectionDefinition<ConditionFormula, Condition>("Conditions", node => node.Conditions,
          (node, value) => node.Conditions.Add(value),
          (node, value) => node.Conditions.Remove(value)),
        new ObjectDefinition<ConditionFormula, Unit>("PhaseUnit", node => node.PhaseUnit, (c, v) => c.PhaseUnit = v),
        new ObjectDefinition<ConditionFormula, Unit>("FrequencyUnit", node => node.FrequencyUnit,
          (c, v) => c.FrequencyUnit = v),
        new ObjectDefinition<ConditionFormula, string>("CommandLine", node => node.CommandLine,
          (c, v) => c.CommandLine = v),
        new ObjectDefinition<ConditionFormula, Duration>("TimeDelay", node => node.TimeDelay, (c, v) => c.TimeDelay = v)
      }, id => new ConditionFormula(id), ConfigurationNode.PersistanceDefinition);

    #endregion

    #region Constructors

    public ConditionFormula(Guid id)
      : base(id)
    {
      // Must run in both constructors: the persistence definition and GetChildren use Inputs and
      // Conditions and expect them to exist.
      this.Initialize();
    }

    public ConditionFormula()
    {
      this.Initialize();
    }

    #endregion

    #region Properties

    protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.ConditionFormula;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    [LocalizedDisplayName(typeof(DiagnosticRule), "FormulaInputs")]
    public LantariaObservableCollection<FormulaInput> Inputs
    {
      get => this.GetValue<LantariaObservableCollection<FormulaInput>>(nameof(this.Inputs));
      set => this.SetValue(value);
    }

    [LocalizedDisplayName(typeof(DiagnosticRule), "FormulaConditions")]
    public LantariaObservableCollection<Condition> Conditions
    {
      get => this.GetValue<LantariaObservableCollection<Condition>>(nameof(this.Conditions));
      set => this.SetValue(value);
    }

    [LocalizedDisplayName(typeof(DiagnosticRule), "FormulaInputsPhaseUnit")]
    public Unit PhaseUnit
    {
      get => this.GetValue<Unit>(nameof(this.PhaseUnit));
      set => this.SetValue(value);
    }

    [LocalizedDisplayName(typeof(DiagnosticRule), "FormulaInputsFrequencyUnit")]
    public Unit FrequencyUnit
    {
      get => this.GetValue<Unit>(nameof(this.FrequencyUnit));
      set => this.SetValue(value);
    }

    [LocalizedDisplayName(typeof(Localization.Packages.Common.ConditionFormula), "CommandLine")]
    public string CommandLine
    {
      get => this.GetValue<string>(nameof(this.CommandLine));
      set => this.SetValue(value);
    }

    [LocalizedDisplayName(typeof(Localization.Packages.Common.ConditionFormula), "TimeDelay")]
    public Duration TimeDelay
    {
      get => this.GetValue<Duration>(nameof(this.TimeDelay));
      set => this.SetValue(value, nameof(this.TimeDelay));
    }

    #endregion

    /// <summary>
    /// Returns an empty dictionary when the parent is not an IConditionFormulaOwner. An input is
    /// left out if its settings are not one of the four handled kinds or if its target can't be
    /// found, so the result can have fewer entries than Inputs.
    /// </summary>
    public IReadOnlyDictionary<FormulaInput, IConfigurationNode> GetInputConfigurationNodes(IConfigurationNode fromNode)
    {
      Dictionary<FormulaInput, IConfigurationNode> dictionary = new Dictionary<FormulaInput, IConfigurationNode>();
      if (this.Parent is IConditionFormulaOwner conditionFormulaOwner)
      {
        foreach (FormulaInput input in (Collection<FormulaInput>)this.Inputs)
        {
          IConfigurationNode configurationNode;
          switch (input.Settings)
          {
            // The three measurement kinds resolve the same way, through the relative path in their
            // settings; a failed lookup just skips the input.
            case MeasurementValueFormulaInputSettings settings1:
              if (TryGetConfigurationNodeFromRelativePath(conditionFormulaOwner, fromNode,
                settings1.MeasurementRelativePath, out configurationNode))
              {
                dictionary.Add(input, configurationNode);
                continue;
              }
              continue;
            case MeasurementQualityFormulaInputSettings settings2:
              if (TryGetConfigurationNodeFromRelativePath(conditionFormulaOwner, fromNode,
                settings2.MeasurementRelativePath, out configurationNode))
              {
                dictionary.Add(input, configurationNode);
                continue;
              }
              continue;
            case MeasurementSeverityFormulaInputSettings settings3:
              if (TryGetConfigurationNodeFromRelativePath(conditionFormulaOwner, fromNode,
                settings3.MeasurementRelativePath, out configurationNode))
              {
                dictionary.Add(input, configurationNode);
                continue;
              }
              continue;
            case MachineStateFormulaInputSettings settings4:
              // Matches TargetMachineState against each machine state's name as shown in the
              // owner's configuration view, searching only fromNode's state entities.
              // SingleOrDefault gives null when no state matches and throws
              // InvalidOperationException when two or more match.
              IMachineState machineState = fromNode.GetStateEntities().OfType<IMachineState>()
                .SingleOrDefault((s =>
                  s.GetName(conditionFormulaOwner.GetConfigurationView()) == settings4.TargetMachineState));
              if (machineState != null)
              {
                dictionary.Add(input, machineState);
                continue;
              }
              continue;
            default:
              continue;
          }
        }
      }

      // Wraps the local dictionary read-only, so callers can't add or remove entries through the
      // result.
      return new ReadOnlyDictionary<FormulaInput, IConfigurationNode>(
        dictionary);
    }

    /// <summary>
    /// Adds four informational rules to the base rules: at least one input, at least one condition,
    /// and a NotEqualsConstant check on each of PhaseUnit and FrequencyUnit.
    /// </summary>
    public override ValidationRuleSet GetValidationRules()
    {
      ValidationRuleSet validationRules = base.GetValidationRules();
      List<IValidationRule> validationRules1 = new List<IValidationRule>
      {
        new EnumerableCountValidationRule<ConditionFormula, IEnumerable<FormulaInput>>(
          ValidationResultLevel.Information, conf => conf.Inputs,
          EnumerableCountValidationType.MinimumCount, 1,
          _ => DiagnosticRule.ConditionFormulaShouldHaveInputs),
        new EnumerableCountValidationRule<ConditionFormula, IEnumerable<Condition>>(
          ValidationResultLevel.Information, conf => conf.Conditions,
          EnumerableCountValidationType.MinimumCount, 1,
          _ => DiagnosticRule.ConditionFormulaShouldHaveCondition),
        new NotEqualsConstantValidationRule<ConditionFormula, Unit>(
          ValidationResultLevel.Information, conf => conf.PhaseUnit),
        new NotEqualsConstantValidationRule<ConditionFormula, Unit>(
          ValidationResultLevel.Information,
          conf => conf.FrequencyUnit)
      };
      // Passing the base set along keeps the inherited rules in force beside this type's own.
      return new ValidationRuleSet(this.GetType(), validationRules1, validationRules);
    }

    public override void GetViews(List<ConfigurationView> views)
    {
      base.GetViews(views);
      // Kept in step with IsInView, which also answers true for DataStorage.
      views.Add(ConfigurationView.DataStorage);
    }

    protected override void GetChildren(List<IConfigurationNode> children)
    {
      // Children come back as all inputs first, then all conditions, in collection order.
      children.AddRange(Inputs);
      children.AddRange(Conditions);
    }

    protected override void OnObservableCollectionChanged(string propertyName,
      ILantariaNotifyCollectionChanged collection, NotifyCollectionChangedEventArgs e)
    {
      base.OnObservableCollectionChanged(propertyName, collection, e);
      // Only changes to Inputs trigger renumbering, because input names depend on position;
      // changes to Conditions pass through to the base only.
      if (propertyName == nameof(this.Inputs))
      {
        this.UpdateNumbering();
      }
    }

    protected override bool IsInView(ConfigurationView view)
    {
      return base.IsInView(view) || view.Equals(ConfigurationView.DataStorage);
    }

    private void Initialize()
    {
      this.Inputs = new LantariaObservableCollection<FormulaInput>();
      this.Conditions = new LantariaObservableCollection<Condition>();
      // Units default to the system's default angle and frequency units and can be replaced later.
      this.PhaseUnit = SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit;
      this.FrequencyUnit = SystemUnitsProvider.PhysicalQuantities.Frequency.DefaultUnit;
      this.TimeDelay = _defaultTimeDelay;
    }

    /// <summary>
    /// Overwrites every input's Name from its 1-based position via ToLetterNumbering. Removing the
    /// first of three inputs therefore renames the remaining two from positions 1 and 2, so a name
    /// is not stable across edits to the list.
    /// </summary>
    private void UpdateNumbering()
    {
      int num = 1;
      foreach (FormulaInput input in (Collection<FormulaInput>)this.Inputs)
      {
        input.Name = num.ToLetterNumbering();
        ++num;
      }
    }

    /// <summary>
    /// Fails without searching when relativePath is null or empty or when fromNode is not one of
    /// the owner's common nodes. Otherwise it returns the first node found along the path from
    /// fromNode, limited to the owner's displayed node types and configuration view, and fails when
    /// none is found.
    /// </summary>
    private static bool TryGetConfigurationNodeFromRelativePath(IConditionFormulaOwner conditionFormulaOwner,
      IConfigurationNode fromNode, string relativePath, out IConfigurationNode configurationNode)
    {
      IEnumerable<IConfigurationNode> commonNodes = conditionFormulaOwner.GetCommonNodes();
      if (string.IsNullOrEmpty(relativePath) || !commonNodes.Any((commonNode => commonNode.Equals(fromNode))))
      {
        configurationNode = null;
        return false;
      }

      configurationNode = HierachicalPathHelper.FindFirstTargetNodeFromPath(fromNode, relativePath,
        conditionFormulaOwner.GetDisplayedNodeTypes(), conditionFormulaOwner.GetConfigurationView());
      return configurationNode != null;
    }
  }
}
