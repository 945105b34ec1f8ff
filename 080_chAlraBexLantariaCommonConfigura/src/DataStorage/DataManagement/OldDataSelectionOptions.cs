/*
 * Configuration node marked obsolete that holds legacy data-selection settings. These are five
 * data-kind switches, an entity restriction with its entity list, a selected configuration view,
 * and filter text, show-selected and filter fields. PersistanceDefinition reads and writes the six
 * flags, the entity list through add and remove delegates, and the view by Guid. FilterText,
 * ShowSelectedOnly and ConfigurationFilter are not part of that definition. Both constructors call
 * Initialize, which sets every default before persisted values are applied by the factory path.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;

[Obsolete("Only used to ensure backward compatibility with configurations stored in xml files.")]
public class OldDataSelectionOptions : ConfigurationNode, IDataSelectionOptions
{
    #region ConfigurationNode implementation

    public override string Name => Localization.Packages.Common.LogicalExpression.DataSelectionOptions;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    #endregion

    #region IDataSelectionOptions implementation

    /// <summary>
    /// Initialize assigns these defaults, and the DefaultValue attributes below repeat them: every
    /// data kind is selected and no entity restriction applies.
    /// </summary>
    private const bool DEFAULT_VARIABLE_SELECTED = true;
    private const bool DEFAULT_SPECTRA_SELECTED = true;
    private const bool DEFAULT_ORBITS_SELECTED = true;
    private const bool DEFAULT_WAVEFORMS_SELECTED = true;
    private const bool DEFAULT_ALARMS_AND_EVENTS_SELECTED = true;
    private const bool DEFAULT_ONLY_SELECTED_DATA_ENTITIES = false;
    private const bool DEFAULT_SHOW_SELECTED_ONLY = false;
    #pragma warning restore 169

    [System.ComponentModel.DefaultValue(DEFAULT_VARIABLE_SELECTED)]
    public bool VariablesSelected { get; set; }

    [System.ComponentModel.DefaultValue(DEFAULT_SPECTRA_SELECTED)]
    public bool SpectraSelected { get; set; }

    [System.ComponentModel.DefaultValue(DEFAULT_ORBITS_SELECTED)]
    public bool OrbitsSelected { get; set; }

    [System.ComponentModel.DefaultValue(DEFAULT_WAVEFORMS_SELECTED)]
    public bool WaveformsSelected { get; set; }

    [System.ComponentModel.DefaultValue(DEFAULT_ALARMS_AND_EVENTS_SELECTED)]
    public bool AlarmsAndEventsSelected { get; set; }

    /// <summary>
    /// Unlike the data-kind flags, this one carries no DefaultValue attribute, although Initialize
    /// still sets it to false.
    /// </summary>
    public bool OnlySelectedDataEntities { get; set; }

    #pragma warning disable 109
    /// <summary>
    /// Must be non-null before loading, because the persistence add and remove delegates call
    /// straight into this list.
    /// </summary>
    public List<IDataEntity> SelectedDataEntities { get; set; }
    #pragma warning restore 109

    #pragma warning disable 109
    public new ConfigurationView SelectedConfigurationView { get; set; }

    /// <summary>
    /// Public here, unlike in the flagging options. It maps the view to its Id, and a Guid back to
    /// a view through GetConfigurationView.
    /// </summary>
    public Guid SelectedConfigurationViewGuid
    {
        get
        {
            return SelectedConfigurationView.Id;
        }
        set
        {
            SelectedConfigurationView = ConfigurationView.GetConfigurationView(value);
        }
    }

    #pragma warning restore 109

    public string FilterText { get; set; }

    public bool ShowSelectedOnly { get; set; }

    /// <summary>
    /// Initialize does not set this filter, so it stays null until assigned.
    /// </summary>
    public ConfigurationFilter.ConfigurationFilter ConfigurationFilter { get; set; }

    /// <summary>
    /// Every flag round-trips through a getter and setter lambda. The entity list is filled item by
    /// item through Add and emptied through Remove. The view is stored as its Guid and resolved
    /// again on load.
    /// </summary>
    public static readonly PersistedElementDefinition<OldDataSelectionOptions> PersistanceDefinition =
        new(nameof(OldDataSelectionOptions), new IPropertyDefinition<OldDataSelectionOptions>[]
        {
            new ObjectDefinition<OldDataSelectionOptions,bool>(nameof(VariablesSelected), n => n.VariablesSelected, 
                (n,b) => n.VariablesSelected = b, true),
            new ObjectDefinition<OldDataSelectionOptions,bool>(nameof(SpectraSelected), n => n.SpectraSelected, 
                (n,b) => n.SpectraSelected = b, true),
            new ObjectDefinition<OldDataSelectionOptions,bool>(nameof(OrbitsSelected), n => n.OrbitsSelected, 
                (n,b) => n.OrbitsSelected = b, true),
            new ObjectDefinition<OldDataSelectionOptions,bool>(nameof(WaveformsSelected), n => n.WaveformsSelected, 
                (n,b) => n.WaveformsSelected = b, true),
            new ObjectDefinition<OldDataSelectionOptions,bool>(nameof(AlarmsAndEventsSelected), n => n.AlarmsAndEventsSelected, 
                (n,b) => n.AlarmsAndEventsSelected = b, true),
            new ObjectDefinition<OldDataSelectionOptions,bool>(nameof(OnlySelectedDataEntities), n => n.OnlySelectedDataEntities, 
                (n,b) => n.OnlySelectedDataEntities = b, true),
            new CollectionDefinition<OldDataSelectionOptions,IDataEntity>(nameof(SelectedDataEntities), n => n.SelectedDataEntities,
                (n,v ) => n.SelectedDataEntities.Add(v), (n,v) => n.SelectedDataEntities.Remove(v), false),
            new ObjectDefinition<OldDataSelectionOptions,Guid>(nameof(SelectedConfigurationViewGuid), n => n.SelectedConfigurationView.Id, (n,v) => n.SelectedConfigurationView = ConfigurationView.GetConfigurationView(v), true),
        }, id => new OldDataSelectionOptions(id), ConfigurationNode.PersistanceDefinition, [nameof(SelectedDataEntities), nameof(SelectedConfigurationViewGuid)]);

    protected override ConfigurationNodeType NodeType { get { return ConfigurationNodeTypeProvider.DataSelectionOptions; } }

    #endregion

    #region Constructors

    /// <summary>
    /// Default constructor.
    /// </summary>
    public OldDataSelectionOptions()
    {
        Initialize();
    }

    /// <summary>
    /// Overloaded constructor.
    /// </summary>
    /// <param name="id">
    /// The ID to give to the instance being constructed.
    /// </param>
    private OldDataSelectionOptions(Guid id)
        : base(id)
    {
        Initialize();
    }

    #endregion

    public void CopyFrom(IDataSelectionOptions dataSelectionOptions)
    {
        // Throws for null or for any implementation other than OldDataSelectionOptions.
        if (dataSelectionOptions is not OldDataSelectionOptions dataSelectionOpt)
        {
            throw new ArgumentException("Argument should be of type DataSelectionOptions");
        }

        // Only the six flags and the view are copied. The entity list, FilterText,
        // ShowSelectedOnly and ConfigurationFilter keep this instance's current values.
        VariablesSelected = dataSelectionOpt.VariablesSelected;
        SpectraSelected = dataSelectionOpt.SpectraSelected;
        OrbitsSelected = dataSelectionOpt.OrbitsSelected;
        WaveformsSelected = dataSelectionOpt.WaveformsSelected;
        AlarmsAndEventsSelected = dataSelectionOpt.AlarmsAndEventsSelected;
        OnlySelectedDataEntities = dataSelectionOpt.OnlySelectedDataEntities;
        // The view is assigned by reference and is shared with the source.
        SelectedConfigurationView = dataSelectionOpt.SelectedConfigurationView;
    }

    /// <summary>
    /// Adds the children of the node to the list provided as argument. This list can be a null list.
    /// </summary>
    /// <param name="children">
    /// The list where to add the children (if any) of the node. The list can be a null list.
    /// </param>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
    }

    /// <summary>
    /// Runs from both constructors, so a node created through the persistence factory starts from
    /// these defaults before stored values overwrite them.
    /// </summary>
    private void Initialize()
    {
        VariablesSelected = DEFAULT_VARIABLE_SELECTED;
        SpectraSelected = DEFAULT_SPECTRA_SELECTED;
        OrbitsSelected = DEFAULT_ORBITS_SELECTED;
        WaveformsSelected = DEFAULT_WAVEFORMS_SELECTED;
        AlarmsAndEventsSelected = DEFAULT_ALARMS_AND_EVENTS_SELECTED;
        OnlySelectedDataEntities = DEFAULT_ONLY_SELECTED_DATA_ENTITIES;
        // A fresh empty list per instance, so two nodes never share one entity collection.
        SelectedDataEntities = [];

        // Machinery is the default view until a persisted Guid or CopyFrom replaces it.
        SelectedConfigurationView = ConfigurationView.Machinery;
        FilterText = string.Empty;
        // Set directly to false rather than through DEFAULT_SHOW_SELECTED_ONLY, which has the same
        // value.
        ShowSelectedOnly = false;
    }
}
