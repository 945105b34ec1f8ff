/*
 * Holds the data-selection settings of one configuration node: five selection flags, whether to
 * restrict to filtered data entities, a configuration view, and a ConfigurationFilter kept as its
 * child node. A static persistence definition maps the persisted properties onto the node and
 * creates loaded instances through the private Guid constructor. The public constructor also
 * builds a default filter, and both constructors run Initialize for defaults. SelectedDataEntities
 * and the single validation rule both go through GetFilteredDataEntities, which runs the shared
 * MeasurementsFilterEvaluator over the root configuration's data entities.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter.Evaluators.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using LocalizationPackages = ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;

/// <summary>
/// A configuration node that contains data selection options.
/// </summary>
public class DataSelectionOptions : ConfigurationNode, IDataSelectionOptions
{
  #region settings
  #region constant
  /// <summary>
  /// These constants feed both the DefaultValue attributes and Initialize, so a changed default
  /// must change here only to stay consistent in both places.
  /// </summary>
  private const bool DEFAULT_VARIABLE_SELECTED = true;
  private const bool DEFAULT_SPECTRA_SELECTED = true;
  private const bool DEFAULT_ORBITS_SELECTED = true;
  private const bool DEFAULT_WAVEFORMS_SELECTED = true;
  private const bool DEFAULT_ALARMS_AND_EVENTS_SELECTED = true;
  private const bool DEFAULT_ONLY_SELECTED_DATA_ENTITIES = false;
  private const bool DEFAULT_SHOW_SELECTED_ONLY = false;
  #endregion

  /// <summary>
  /// Definition of DataSelectionOptions
  /// </summary>
  public static readonly PersistedElementDefinition<DataSelectionOptions> PersistanceDefinition =
    new PersistedElementDefinition<DataSelectionOptions>(
      "",
      new IPropertyDefinition<DataSelectionOptions>[]
      {
        new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<DataSelectionOptions, bool>("", n => n.VariablesSelected, (n, b) => n.VariablesSelected = b, true),
        new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<DataSelectionOptions, bool>("", n => n.SpectraSelected, (n, b) => n.SpectraSelected = b, true),
        new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<DataSelectionOptions, bool>("", n => n.OrbitsSelected, (n, b) => n.OrbitsSelected = b, true),
        new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<DataSelectionOptions, bool>("", n => n.WaveformsSelected, (n, b) => n.WaveformsSelected = b, true),
        new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<DataSelectionOptions, bool>("", n => n.AlarmsAndEventsSelected, (n, b) => n.AlarmsAndEventsSelected = b, true),
        new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<DataSelectionOptions, bool>("", n => n.OnlySelectedDataEntities, (n, b) => n.OnlySelectedDataEntities = b, true),
        new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<DataSelectionOptions, bool>("", n => n.AllDataEntities, (n, b) => n.AllDataEntities = b, true),
        new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<DataSelectionOptions, Guid>("", n => n.SelectedConfigurationView.Id, (n, v) => n.SelectedConfigurationView = ConfigurationView.GetConfigurationView(v), false),
        new ch.AlraBex.Lantaria.Persistance.Definitions.ObjectDefinition<DataSelectionOptions, ConfigurationFilter.ConfigurationFilter>("", n => n.ConfigurationFilter, (n, v) => n.ConfigurationFilter = v, true)
      },
      id => new DataSelectionOptions(id),
      ConfigurationNode.PersistanceDefinition,
      new List<string>
      {
        "",
        "",
        "",
        ""
      });

  /// <summary>
  /// One evaluator instance is shared by all nodes; GetFilteredDataEntities is its only user here.
  /// </summary>
  private static readonly MeasurementsFilterEvaluator _measurementFilterEvaluator = new MeasurementsFilterEvaluator();

  #endregion settings

  #region properties

  #region overrides

  /// <summary>
  /// Gets the name of the Data selection option node.
  /// </summary>
  /// <value>
  /// The name.
  /// </value>
  public override string Name => LocalizationPackages.LogicalExpression.DataSelectionOptions;

  /// <summary>
  /// Gets the element definition.
  /// </summary>
  public override IElementDefinition ElementDefinition => PersistanceDefinition;
  #endregion overrides

  /// <summary>
  /// DefaultValueAttribute only describes the default and assigns nothing, so Initialize sets the
  /// same constant explicitly.
  /// </summary>
  [DefaultValue(DEFAULT_VARIABLE_SELECTED)]
  public bool VariablesSelected { get; set; }

  [DefaultValue(DEFAULT_SPECTRA_SELECTED)]
  public bool SpectraSelected { get; set; }

  [DefaultValue(DEFAULT_ORBITS_SELECTED)]
  public bool OrbitsSelected { get; set; }

  [DefaultValue(DEFAULT_WAVEFORMS_SELECTED)]
  public bool WaveformsSelected { get; set; }

  [DefaultValue(DEFAULT_ALARMS_AND_EVENTS_SELECTED)]
  public bool AlarmsAndEventsSelected { get; set; }

  /// <summary>
  /// Stored through the base node's GetValue/SetValue rather than an auto-property, like
  /// AllDataEntities and ConfigurationFilter.
  /// </summary>
  [LocalizedDisplayName(typeof(LocalizationPackages.DataManagement), nameof(LocalizationPackages.DataManagement.OnlySelectedDataEntities))]
  public bool OnlySelectedDataEntities
  {
    get { return GetValue<bool>(); }
    set { SetValue(value); }
  }

  /// <summary>
  /// The resource key is this property's own name, looked up in the DataManagement package.
  /// </summary>
  [LocalizedDisplayName(typeof(LocalizationPackages.DataManagement), nameof(AllDataEntities))]
  public bool AllDataEntities
  {
    get { return GetValue<bool>(); }
    set { SetValue(value); }
  }

  public List<IDataEntity> SelectedDataEntities
  {
    // When OnlySelectedDataEntities is true this returns the ConfigurationFilter result.
    // Otherwise it returns every data entity of the root, unfiltered. A null Root gives an empty
    // list in the first branch and null in the second.
    get =>
      OnlySelectedDataEntities
        ? GetFilteredDataEntities(Root, ConfigurationFilter).ToList()
        : Root?.GetDataEntities().ToList();
    set {}
  }

  public ConfigurationView SelectedConfigurationView { get; set; }

  /// <summary>
  /// Reading goes through SelectedConfigurationView.Id; writing resolves the view with
  /// ConfigurationView.GetConfigurationView, the same lookup the persistence definition uses when
  /// it loads the Guid.
  /// </summary>
  public Guid SelectedConfigurationViewGuid
  {
    get{return SelectedConfigurationView.Id;}
    set{SelectedConfigurationView = ConfigurationView.GetConfigurationView(value);}
  }

  /// <summary>
  /// The same instance is also reported as this node's child in GetChildren.
  /// </summary>
  public ConfigurationFilter.ConfigurationFilter ConfigurationFilter
  {
    get { return GetValue<ConfigurationFilter.ConfigurationFilter>(); }
    set { SetValue(value); }
  }

  /// <summary>
  /// FilterText and ShowSelectedOnly are not among the properties in this class's persistence
  /// definition, so they are set only by Initialize or by callers.
  /// </summary>
  public string FilterText { get; set; }

  public bool ShowSelectedOnly { get; set; }

  #endregion properties
  #region constructors

    #region overrides

  /// <summary>
  /// Identifies this node kind to the base ConfigurationNode.
  /// </summary>
  protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.DataSelectionOptions;

    #endregion overrides

  /// <summary>
  /// Initializes a new instance of the <see cref="DataSelectionOptions"/> class.
  /// </summary>
  public DataSelectionOptions()
  {
    // Defaults are set first; the filter is then created with a MachineTrainName rule type, which
    // only this constructor does.
    Initialize();
    ConfigurationFilter = new(FilterRuleType.MachineTrainName);
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="DataSelectionOptions"/> class.
  /// </summary>
  /// <param name="id">The identifier.</param>
  private DataSelectionOptions(Guid id)
    : base(id)
  {
    // Used by the persistence factory; it creates no filter, so ConfigurationFilter only gets one
    // through its setter, as the persistence definition's ConfigurationFilter entry does.
    Initialize();
  }
  #endregion constructors

  #region methods
  /// <summary>
  /// Copies the properties from another <see cref="IDataSelectionOptions"/>object
  /// </summary>
  /// <param name="dataSelectionOptions">Other <see cref="IDataSelectionOptions"/> object</param>
  public void CopyFrom(IDataSelectionOptions dataSelectionOptions)
  {
    // Other IDataSelectionOptions implementations are ignored. AllDataEntities, FilterText and
    // ShowSelectedOnly are not copied and keep their current values.
    if (dataSelectionOptions is DataSelectionOptions dso)
    {
      VariablesSelected = dso.VariablesSelected;
      SpectraSelected = dso.SpectraSelected;
      OrbitsSelected = dso.OrbitsSelected;
      WaveformsSelected = dso.WaveformsSelected;
      AlarmsAndEventsSelected = dso.AlarmsAndEventsSelected;
      OnlySelectedDataEntities = dso.OnlySelectedDataEntities;
      SelectedConfigurationView = dso.SelectedConfigurationView;
      // The view is assigned as is, while the filter goes through CloneUsingDefinitions.
      ConfigurationFilter = dso.ConfigurationFilter.CloneUsingDefinitions();
    }
  }

  #region overrides
  /// <summary>
  /// Adds one rule to the inherited set. Its counted sequence is the filter result of the node
  /// being validated, built from that node's own Root and filter rather than this instance's.
  /// </summary>
  public override ValidationRuleSet GetValidationRules()  
  {
    var inheritedValidationRules = base.GetValidationRules();
    // Configured with ActivationError, MinimumCount and 1, and applied only when the filter
    // formula is valid and OnlySelectedDataEntities is true. For example, with a valid formula and
    // a null Root, GetFilteredDataEntities yields nothing, so the count 0 is below 1.
    var validationRules = new List<IValidationRule>
    {
      new EnumerableCountValidationRule<DataSelectionOptions, IEnumerable<IDataEntity>>
      (
        ValidationResultLevel.ActivationError,
        name => GetFilteredDataEntities(name.Root, name.ConfigurationFilter),
        EnumerableCountValidationType.MinimumCount,
        1,
        dso => string.Format(LocalizationPackages.Measurements.TheFileStorageDataSelectionFilterMatchesNoMeasurements, dso.Name),
        // ReSharper disable once PossibleNullReferenceException
        dso => dso.ConfigurationFilter.IsFormulaValid && dso.OnlySelectedDataEntities
      )
    };
    // The set is keyed by the runtime type and combined with the base class rules.
    return new ValidationRuleSet(
      GetType(),
      validationRules,
      inheritedValidationRules);
  }
  
  /// <summary>
  /// The filter is the only child this node adds to the list.
  /// </summary>
  protected override void GetChildren(List<IConfigurationNode> children)
  {
    children.Add(ConfigurationFilter);
  }

  #endregion overrides

  /// <summary>
  /// Shared by both constructors. AllDataEntities has no constant and starts true, and the view
  /// starts as ConfigurationView.Machinery.
  /// </summary>
  private void Initialize()
  {
    VariablesSelected = DEFAULT_VARIABLE_SELECTED;
    SpectraSelected = DEFAULT_SPECTRA_SELECTED;
    OrbitsSelected = DEFAULT_ORBITS_SELECTED;
    WaveformsSelected = DEFAULT_WAVEFORMS_SELECTED;
    AlarmsAndEventsSelected = DEFAULT_ALARMS_AND_EVENTS_SELECTED;
    OnlySelectedDataEntities = DEFAULT_ONLY_SELECTED_DATA_ENTITIES;
    AllDataEntities = true;
    SelectedDataEntities = new List<IDataEntity>();
    SelectedConfigurationView = ConfigurationView.Machinery;
    FilterText = string.Empty;
    ShowSelectedOnly = DEFAULT_SHOW_SELECTED_ONLY;
  }

  /// <summary>
  /// A null configuration yields an empty sequence instead of calling into the evaluator; otherwise
  /// every data entity of the configuration is passed through the filter.
  /// </summary>
  private static IEnumerable<IDataEntity> GetFilteredDataEntities(ICymeDorConfiguration? cymeDorConfiguration, ConfigurationFilter.ConfigurationFilter configurationFilter)
  {
    if (cymeDorConfiguration == null)
    {
      return Enumerable.Empty<IDataEntity>();
    }

    return _measurementFilterEvaluator.ApplyFilter(configurationFilter, cymeDorConfiguration.GetDataEntities());
  }
  #endregion methods

}
