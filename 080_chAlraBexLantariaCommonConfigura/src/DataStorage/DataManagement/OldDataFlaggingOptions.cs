/*
 * Configuration node marked obsolete that holds legacy data-flagging settings: a flag switch, a
 * list of state triggers and a selected configuration view. It is read and written through the
 * static PersistanceDefinition. That definition sets ShouldFlag directly, fills Triggers through
 * add and remove delegates, and stores the view as its Guid. Its factory delegate builds instances
 * through the private id constructor. Both constructors run Initialize, so Triggers is never null
 * and the view starts as Machinery before persisted values are applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;

[Obsolete("Only used for legacy logical expressions to ensure that the configuration can be loaded.")]
public class OldDataFlaggingOptions : ConfigurationNode, IDataFlaggingOptions
{
    #region ConfigurationNode implementation

    public override string Name => Localization.Packages.Common.LogicalExpression.DataFlaggingOptions;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    #endregion

    #region IDataFlaggingOptions implementation

    private const bool DEFAULT_SHOULD_FLAG = false;
    #pragma warning restore 169

    public bool ShouldFlag { get; set; }

    #pragma warning disable 109
    #pragma warning restore 109

    public IList<DataFlaggingTrigger> Triggers { get; private set; }

    #pragma warning disable 109
    public new ConfigurationView SelectedConfigurationView { get; set; }

    /// <summary>
    /// Exposes the view as its Id and resolves a Guid back through
    /// ConfigurationView.GetConfigurationView. The persistence definition uses only this property's
    /// name and does the same mapping in its own lambdas.
    /// </summary>
    private Guid SelectedConfigurationViewGuid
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

    public IEnumerable<SeverityLevel> Severities
    {
        get
        {
            // Triggering state Guids are gathered across all triggers and deduplicated as Guids.
            // Two distinct states with the same severity therefore still yield that level twice.
            var stateIds = Triggers.SelectMany(trigger => trigger.TriggeringValues).Distinct();
            // Each Guid is turned into an alarm state value and then into its severity level. The
            // query is lazy and is re-evaluated against the current triggers on every enumeration.
            return stateIds.Select(guid => StatesDefinitionProvider.AlarmState.GetSeverityLevel(LantariaAlarmStateValue.Get(guid)));
        }
    }

    public static readonly PersistedElementDefinition<OldDataFlaggingOptions> PersistanceDefinition =
        new(nameof(OldDataFlaggingOptions), new IPropertyDefinition<OldDataFlaggingOptions>[]
        {
            new ObjectDefinition<OldDataFlaggingOptions,bool>(nameof(ShouldFlag), n => n.ShouldFlag,
                (n, v ) => n.ShouldFlag = v, true),
            new CollectionDefinition<OldDataFlaggingOptions, DataFlaggingTrigger>(nameof(Triggers), n => n.Triggers, (n,v) => {n.Triggers.Add(v);}, (n,v) => {n.Triggers.Remove(v);}, true),
            new ObjectDefinition<OldDataFlaggingOptions, Guid>(nameof(SelectedConfigurationViewGuid), n => n.SelectedConfigurationView.Id, (n,v) => n.SelectedConfigurationView = ConfigurationView.GetConfigurationView(v), true),
        }, id => new OldDataFlaggingOptions(id), ConfigurationNode.PersistanceDefinition, [nameof(Triggers), nameof(SelectedConfigurationViewGuid), nameof(Severities)]);

    protected override ConfigurationNodeType NodeType { get { return ConfigurationNodeTypeProvider.DataFlaggingOptions; } }

    /// <summary>
    /// Reports no children, so triggers are not exposed as child configuration nodes.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {

    }

    #endregion

    #region Constructors

    public OldDataFlaggingOptions()
    {
        Initialize();
    }

    private OldDataFlaggingOptions(Guid id)
        : base(id)
    {
        Initialize();
    }

    #endregion

    public void CopyFrom(IDataFlaggingOptions dataFlaggingOptions)
    {
        // Only another OldDataFlaggingOptions is accepted. Null or any other implementation fails
        // the pattern and throws.
        if (dataFlaggingOptions is not OldDataFlaggingOptions dataFlaggingOpt)
        {
            throw new ArgumentException("Argument should be of type DataFlaggingOptions");
        }

        ShouldFlag = dataFlaggingOpt.ShouldFlag;

        // New trigger objects are built, so later changes to the source list do not affect this
        // instance's list.
        Triggers = dataFlaggingOpt.Triggers.Select(t => new DataFlaggingTrigger(t.StateEntity, t.TriggeringValues)).ToList();
        // The view is assigned by reference and is shared with the source.
        SelectedConfigurationView = dataFlaggingOpt.SelectedConfigurationView;
    }

    private void Initialize()
    {
        ShouldFlag = DEFAULT_SHOULD_FLAG;
        Triggers = new List<DataFlaggingTrigger>();

        SelectedConfigurationView = ConfigurationView.Machinery;
    }
}
