/*
 * Edits an IDataFlaggingOptions model through a "Do Not Flag"/"Flag Data" radio pair, five
 * severity check boxes and a node selector limited to alarms. SetRootNode has to run before
 * PopulateUserControlFromModel, because the latter looks up state entities on the stored root
 * node. PopulateUserControlFromModel copies the model into the controls,
 * PopulateModelFromUserControl writes them back, and OnValidated checks the flag case. User edits
 * raise PropertyChanged, while code that sets controls itself detaches the handlers first so it
 * raises nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using static ch.AlraBex.Lantaria.Common.Configuration.StatesDefinitionProvider;
using ch.AlraBex.Lantaria.Winform.Properties;
using DevExpress.XtraEditors.Repository;

namespace ch.AlraBex.Lantaria.Controls;
using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;

public partial class DataFlaggingControl : DevExpress.XtraEditors.XtraUserControl, INotifyPropertyChanged
{
    #region static Fields

    /// <summary>
    /// Written to only when a stored trigger has no state entity.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataFlaggingControl));

    /// <summary>
    /// Node types per configuration view, handed to the node selector as its defaults in
    /// SetRootNode.
    /// </summary>
    private static readonly Dictionary<ConfigurationView, ConfigurationNodeType[]> _defaultNodeTypesForView = new Dictionary
        <ConfigurationView, ConfigurationNodeType[]>
    {
        {
            ConfigurationView.Hardware,
            new[]
            {
                ConfigurationNodeTypeProvider.HardwareGroup,
                ConfigurationNodeTypeProvider.HardwareDevice,
                ConfigurationNodeTypeProvider.Server,
                ConfigurationNodeTypeProvider.GatewayGroup,
                ConfigurationNodeTypeProvider.ProcessingBlock,
                ConfigurationNodeTypeProvider.Extraction,
                ConfigurationNodeTypeProvider.Processing,
                ConfigurationNodeTypeProvider.Section,
                ConfigurationNodeTypeProvider.DataEntity,
                ConfigurationNodeTypeProvider.Alarm,
                ConfigurationNodeTypeProvider.Gateway,
                ConfigurationNodeTypeProvider.Slot,
                ConfigurationNodeTypeProvider.Channel,
                ConfigurationNodeTypeProvider.GearRatio
            }
        },
        {
            ConfigurationView.Machinery,
            new[]
            {
                ConfigurationNodeTypeProvider.Facility,
                ConfigurationNodeTypeProvider.MachineTrain,
                ConfigurationNodeTypeProvider.Machine,
                ConfigurationNodeTypeProvider.Point,
                ConfigurationNodeTypeProvider.MachineComponent,
                ConfigurationNodeTypeProvider.DataEntity,
                ConfigurationNodeTypeProvider.MachineryGroup,
                ConfigurationNodeTypeProvider.Alarm,
                ConfigurationNodeTypeProvider.Slot
            }
        }
    };

    #endregion
    #region Events
    public event PropertyChangedEventHandler PropertyChanged;

    #endregion
    #region Properties
    /// <summary>
    /// Read and written by both Populate methods without a null check, so it must be set before
    /// either is called.
    /// </summary>
    public IDataFlaggingOptions DataFlaggingOptions { get; set; }

    /// <summary>
    /// Set by SetRootNode; supplies severity names and the state entities that stored triggers are
    /// matched against.
    /// </summary>
    private IConfigurationRootNode ConfigurationRootNode { get; set; }

    #endregion
    #region Constructors and Destructors

    public DataFlaggingControl()
    {
        this.InitializeComponent();

        // Tags are assigned before the handlers are attached, so every box already carries its
        // SeverityLevel when it can first raise an event.
        this.InitializeSeveritiesCheckboxes();
        this.RegisterControlEvents();
    }

    #endregion
    #region Interface Implementations
    public void SetRootNode(IConfigurationRootNode rootNode)
    {
        // Detached so that initializing the selector and renaming the boxes raises no
        // PropertyChanged.
        this.UnregisterControlEvents();

        try
        {
            this.ConfigurationRootNode = rootNode;

            // Opens in the Hardware view, and only nodes that are IAlarm pass the selection
            // predicate.
            this.m_nodeSelectionControl.Initialize(rootNode, ConfigurationView.Hardware,
                new[] { ConfigurationNodeTypeProvider.Alarm }, node => node is IAlarm,
                new[]
                {
                    ConfigurationNodeTypeProvider.Section, ConfigurationNodeTypeProvider.AcquisitionMode,
                    ConfigurationNodeTypeProvider.Slot
                }, _defaultNodeTypesForView);

            this._checkBoxes.ForEach(checkBox =>
            {
                // Boxes without a SeverityLevel tag keep their caption.
                if (checkBox.Tag is SeverityLevel severity)
                {
                    checkBox.Text = "Severity:" +
                                    this.ConfigurationRootNode.GetSeverityName(severity, true);
                }
            });
        }
        finally
        {
            // Runs even if Initialize throws, so handlers are never left detached.
            this.RegisterControlEvents();
        }
    }

    public void PopulateModelFromUserControl()
    {
        // Both queries are deferred: selectedLevels is evaluated again for each state entity.
        // Distinct merges alarms sharing a state entity, e.g. two alarms on one data entity give
        // one trigger holding the ids of every checked level.
        var selectedStates = this.m_nodeSelectionControl.SelectedNodes.OfType<IAlarm>().Select(a => a.DataEntity.GetStateEntity(AlarmState.Definition.Id))
            .Distinct();
        var selectedLevels = this._checkBoxes.Where(c => c.Checked).Select(c => c.Tag).OfType<SeverityLevel>()
            .Select(AlarmState.GetLantariaStateValue);

        DataFlaggingOptions.ShouldFlag = this.m_radioBtFlag.Checked;


        // Cleared in both modes, so "Do Not Flag" leaves no triggers.
        DataFlaggingOptions.Triggers.Clear();
        if (DataFlaggingOptions.ShouldFlag)
        {
            foreach (var stateEntity in selectedStates)
            {
                var trigger = new DataFlaggingTrigger{StateEntity = stateEntity};
                DataFlaggingOptions.Triggers.Add(trigger);

                foreach (var value in selectedLevels)
                {
                    trigger.TriggeringValues.Add(value.Id);
                }
            }
        }

        // Stored whether or not flagging is on.
        DataFlaggingOptions.SelectedConfigurationView = this.m_nodeSelectionControl.SelectedConfigurationView;
    }

    public void PopulateUserControlFromModel()
    {
        this.UnregisterControlEvents();

        try
        {
            this.m_tablePaneFlagOptions.Enabled = this.DataFlaggingOptions.ShouldFlag;

            // RadioButton Enables/Disables UserControls depending on flag: 

            // NO flag //
            if (!this.DataFlaggingOptions.ShouldFlag)
            {
                this.m_radioBt_NotFlag.Checked = true;

                this.m_nodeSelectionControl.SelectedNodes = Enumerable.Empty<IConfigurationNode>();

                this._checkBoxes.ForEach(e => { e.Checked = false; });

                return;
            }

            // YES flag //
            this.m_radioBtFlag.Checked = true;

            // Stays true until the first trigger with a matching state entity has set the check
            // boxes; triggers after it only add alarms.
            var isConfigViewInitialized = true;

            var alarmStateEntities = ConfigurationRootNode.GetStateEntities();

            var alarms = new List<IConfigurationNode>();

            foreach (var trigger in this.DataFlaggingOptions.Triggers)
            {
                if (trigger.StateEntity == null)
                {
                    _logger.Error(new NullReferenceException($"StateEntity of {nameof(DataFlaggingTrigger)}"),
                        "o.OnValidate", this.DataFlaggingOptions.Id);
                    continue;
                }

                // Replaces the stored entity with the root node's entity of the same Identifier; a
                // trigger with no match is skipped without logging.
                var actualStateEntity =
                    alarmStateEntities.FirstOrDefault(s =>
                        s.Identifier.Equals(trigger.StateEntity.Identifier, true));

                if (actualStateEntity == null)
                {
                    continue;
                }

                if (isConfigViewInitialized)
                {
                    // Stored values are turned back into state values and compared with each box's
                    // level, e.g. a trigger holding only the Severity2 value leaves just that box
                    // checked.
                    var severities = trigger.TriggeringValues.Select(s => actualStateEntity.Definition.GetStateValue(s))
                        .ToList();

                    this._checkBoxes.ForEach(checkBox =>
                    {
                        if (checkBox.Tag is SeverityLevel currentLevel)
                        {
                            var currentState = AlarmState.GetLantariaStateValue(currentLevel);
                            checkBox.Checked = severities.Contains(currentState);
                        }
                    });

                    isConfigViewInitialized = false;
                }

                // Every alarm of the owning node is selected, not just one per trigger.
                if (actualStateEntity.Parent is IAlarmsOwner alarmsOwner)
                {
                    alarms.AddRange(alarmsOwner.Alarms);
                }
            }

            // No usable trigger was found, so no box may stay checked from an earlier model.
            if (isConfigViewInitialized)
            {
                this._checkBoxes.ForEach(e => e.Checked = false);
            }

            this.m_nodeSelectionControl.SelectedConfigurationView = this.DataFlaggingOptions.SelectedConfigurationView;
            this.m_nodeSelectionControl.SelectedNodes = alarms;
        }
        finally
        {
            this.RegisterControlEvents();
        }
    }

    /// <summary>
    /// Returns false only in flag mode when no severity is checked or no node is selected; the
    /// message is attached to the "Flag Data" button.
    /// </summary>
    public bool OnValidated()
    {
        // Removes the message of a previous failed call before checking again.
        this.m_errorProvider.Clear();

        if (this.m_radioBtFlag.Checked)
        {
            if (!this._checkBoxes.Any(c => c.Checked) || !this.m_nodeSelectionControl.SelectedNodes.Any())
            {
                this.m_errorProvider.SetError(this.m_radioBtFlag,
                    Resources.FlagOutput_ValidationErrorMessage);
                return false;
            }
        }

        return true;
    }

    #endregion
    #region Other Methods

    /// <summary>
    /// Must stay paired with UnregisterControlEvents: calling it twice without detaching in between
    /// attaches each handler twice, and every change then raises PropertyChanged twice.
    /// </summary>
    protected void RegisterControlEvents()
    {
        this.m_radioBt_NotFlag.CheckedChanged += this.OnNotFlagCheckedChanged;
        this.m_checkboxSeverity0.CheckedChanged += this.OnCheckboxSeverityCheckedChanged;
        this.m_checkboxSeverity1.CheckedChanged += this.OnCheckboxSeverityCheckedChanged;
        this.m_checkboxSeverity2.CheckedChanged += this.OnCheckboxSeverityCheckedChanged;
        this.m_checkboxSeverity3.CheckedChanged += this.OnCheckboxSeverityCheckedChanged;
        this.m_checkboxSeverity4.CheckedChanged += this.OnCheckboxSeverityCheckedChanged;
        this.m_nodeSelectionControl.ConfigurationNodeSelectionChanged += this.OnNodeSelectionControlConfigurationNodeSelectionChanged;
    }

    protected void UnregisterControlEvents()
    {
        this.m_radioBt_NotFlag.CheckedChanged -= this.OnNotFlagCheckedChanged;
        this.m_checkboxSeverity0.CheckedChanged -= this.OnCheckboxSeverityCheckedChanged;
        this.m_checkboxSeverity1.CheckedChanged -= this.OnCheckboxSeverityCheckedChanged;
        this.m_checkboxSeverity2.CheckedChanged -= this.OnCheckboxSeverityCheckedChanged;
        this.m_checkboxSeverity3.CheckedChanged -= this.OnCheckboxSeverityCheckedChanged;
        this.m_checkboxSeverity4.CheckedChanged -= this.OnCheckboxSeverityCheckedChanged;
        this.m_nodeSelectionControl.ConfigurationNodeSelectionChanged -= this.OnNodeSelectionControlConfigurationNodeSelectionChanged;
    }

    /// <summary>
    /// A null name tells listeners that any property may have changed.
    /// </summary>
    private void OnPropertyChanged(string propertyName = null)
    {
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #region CheckBox to Property

    /// <summary>
    /// Ordered from Severity4 down to Severity0; the loops match each box by its Tag, so the order
    /// changes no result.
    /// </summary>
    private DevExpress.XtraEditors.CheckEdit[] _checkBoxes;

    private void InitializeSeveritiesCheckboxes()
    {
        this.m_checkboxSeverity4.Tag = SeverityLevel.Severity4;
        this.m_checkboxSeverity3.Tag = SeverityLevel.Severity3;
        this.m_checkboxSeverity2.Tag = SeverityLevel.Severity2;
        this.m_checkboxSeverity1.Tag = SeverityLevel.Severity1;
        this.m_checkboxSeverity0.Tag = SeverityLevel.Severity0;

        this._checkBoxes = new[]
            {this.m_checkboxSeverity4, this.m_checkboxSeverity3, this.m_checkboxSeverity2, this.m_checkboxSeverity1, this.m_checkboxSeverity0};
    }

    // ReSharper disable once UnusedParameter.Local
    private void OnCheckboxSeverityCheckedChanged(object sender, EventArgs e)
    {
        // Raised with no property name; listeners must re-read the state themselves.
        this.OnPropertyChanged();
    }

    private void OnNodeSelectionControlConfigurationNodeSelectionChanged(object sender, EventArgs e)
    {
        // Selection changes are reported the same way as check box changes.
        this.OnPropertyChanged();
    }

    #endregion
    #region Radio Button

    // ReSharper disable once UnusedParameter.Local
    private void OnNotFlagCheckedChanged(object sender, EventArgs e)
    {
        // The two radio buttons share one panel and so exclude each other, which means this
        // handler runs for both directions of the switch.
        this.m_tablePaneFlagOptions.Enabled = this.m_radioBtFlag.Checked;

        this.OnPropertyChanged();
    }

    #endregion
    #endregion
}
