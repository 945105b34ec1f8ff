/*
 * Lets the user choose which data entities an operation covers, either the entire configuration
 * filtered by five data-type checkboxes or individual entities picked in an embedded node tree.
 * Two radio buttons switch between these modes, and focusing the tree or a checkbox switches the
 * mode by itself. The checkboxes and the tree are kept in step in both directions: a checkbox
 * change checks or unchecks the matching leaves, and a tree selection change recomputes each
 * checkbox as Checked, Unchecked or Indeterminate. Bulk updates such as SetRootNode and
 * PopulateUserControlFromDataSelectionOptions detach all handlers first and reattach them in a
 * finally block, so no sync or PropertyChanged fires while state is half set. Changes from this
 * control and from the inner tree are raised through PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ACCE = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeTypeProvider;
using WFP = ch.AlraBex.Lantaria.Winform.Properties;

namespace ch.AlraBex.Lantaria.Controls;

/// <summary>
/// User control for selecting data entities.
/// </summary>
public class DataSelectionControl : DevExpress.XtraEditors.XtraUserControl, INotifyPropertyChanged
{
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Row container: the data-type checkboxes, the two mode radio buttons and the node tree, top
    /// to bottom.
    /// </summary>
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
    private System.Windows.Forms.RadioButton m_radioButtonForEntireConfiguration;
    private System.Windows.Forms.RadioButton m_radioButtonForSelectedItems;
    /// <summary>
    /// Tree of configuration nodes whose selected leaves are the data entities returned in
    /// selected-items mode.
    /// </summary>
    private NodeSelectionControl m_nodeSelectionControl;
    private System.Windows.Forms.FlowLayoutPanel m_flowLayoutPanelDataTypes;
    /// <summary>
    /// One checkbox per data-type category; each maps to a set of DataType values from
    /// ConfigurationTreeNode.
    /// </summary>
    private DevExpress.XtraEditors.CheckEdit m_checkEditVariables;
    private DevExpress.XtraEditors.CheckEdit m_checkEditSpectra;
    private DevExpress.XtraEditors.CheckEdit m_checkEditOrbits;
    private DevExpress.XtraEditors.CheckEdit m_checkEditWaveforms;
    private DevExpress.XtraEditors.CheckEdit m_checkEditAlarmsEvents;

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Gets the node selection control.
    /// </summary>
    protected NodeSelectionControl NodeSelectionControl => m_nodeSelectionControl;

    /// <summary>
    /// Sets the root node for the configuration tree.
    /// </summary>
    /// <param name="rootNode">The root node to set.</param>
    public void SetRootNode(Common.Configuration.IConfigurationRootNode rootNode)
    {
        // Initializing the tree can change its selection; with handlers detached, that change
        // neither recomputes the checkboxes nor raises PropertyChanged.
        UnregisterControlEvents();
        try
        {
            // Tree uses the Machinery view, and the predicate treats only IDataEntity nodes as
            // data entities.
            m_nodeSelectionControl.Initialize(rootNode, Common.Configuration.ConfigurationView.Machinery,
                new[] { ACCE.DataEntity },
                n => n is Common.Configuration.DataEntities.IDataEntity,
                new[] { ACCE.Section, ACCE.AcquisitionMode, ACCE.Slot },
                null);
        }
        finally
        {
            RegisterControlEvents();
        }
    }

    /// <summary>
    /// Gets or sets the selection state for alarms and events.
    /// </summary>
    public CheckState AlarmsAndEventsSelected
    {
        // Setting this raises CheckStateChanged, so while handlers are attached it also checks or
        // unchecks the matching tree leaves; the four properties below behave the same way.
        get { return m_checkEditAlarmsEvents.CheckState; }
        set { m_checkEditAlarmsEvents.CheckState = value; }
    }

    /// <summary>
    /// Gets or sets the selection state for orbits.
    /// </summary>
    public CheckState OrbitsSelected
    {
        get { return m_checkEditOrbits.CheckState; }
        set { m_checkEditOrbits.CheckState = value; }
    }

    /// <summary>
    /// Gets or sets the selection state for spectra.
    /// </summary>
    public CheckState SpectraSelected
    {
        get { return m_checkEditSpectra.CheckState; }
        set { m_checkEditSpectra.CheckState = value; }
    }

    /// <summary>
    /// Gets or sets the selection state for variables.
    /// </summary>
    public CheckState VariablesSelected
    {
        get { return m_checkEditVariables.CheckState; }
        set { m_checkEditVariables.CheckState = value; }
    }

    /// <summary>
    /// Gets or sets the selection state for waveforms.
    /// </summary>
    public CheckState WaveformsSelected
    {
        get { return m_checkEditWaveforms.CheckState; }
        set { m_checkEditWaveforms.CheckState = value; }
    }

    /// <summary>
    /// Gets or sets the selected data entities.
    /// </summary>
    [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public System.Collections.Generic.IEnumerable<Common.Configuration.DataEntities.IDataEntity> SelectedDataEntities
    {
        get
        {
            // In entire-configuration mode this is always empty, even if the tree still holds a
            // selection.
            if (!m_radioButtonForSelectedItems.Checked)
            {
                return Enumerable.Empty<Common.Configuration.DataEntities.IDataEntity>();
            }
            // OfType drops selected nodes that are not data entities, such as grouping nodes.
            return m_nodeSelectionControl.SelectedNodes.OfType<Common.Configuration.DataEntities.IDataEntity>();
        }
        // The setter works in either mode; it only writes the tree selection and leaves the radio
        // buttons as they are.
        set { m_nodeSelectionControl.SelectedNodes = value; }
    }

    /// <summary>
    /// True in selected-items mode, false in entire-configuration mode.
    /// </summary>
    public bool OnlySelectedDataEntities
    {
        get => m_radioButtonForSelectedItems.Checked;
        set
        {
            if (value)
            {
                // Radio buttons in the same container exclude each other, so checking one unchecks
                // the other.
                m_radioButtonForSelectedItems.Checked = true;
            }
            else
            {
                m_radioButtonForEntireConfiguration.Checked = true;
            }
        }
    }

    /// <summary>
    /// Gets the total number of data entities.
    /// </summary>
    public int TotalDataEntitiesCount => m_nodeSelectionControl.SelectedConfigurationNodeSelector.LeafNodes.Count();

    /// <summary>
    /// Gets or sets the selected configuration view.
    /// </summary>
    [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Common.Configuration.ConfigurationView SelectedConfigurationView
    {
        get
        {
            return m_nodeSelectionControl.SelectedConfigurationView;
        }

        set
        {
            m_nodeSelectionControl.SelectedConfigurationView = value;
        }
    }

    /// <summary>
    /// Initializes a new instance of the DataSelectionControl.
    /// </summary>
    public DataSelectionControl()
    {
        InitializeComponent();
        // Set before the handlers are attached, so the default mode does not run
        // OnRadioButtonItemsCheckedChanged.
        m_radioButtonForEntireConfiguration.Checked = true;
        RegisterControlEvents();
    }

    /// <summary>
    /// Validates the data selection.
    /// </summary>
    /// <returns><see langword="true"/> if the selection is valid, otherwise <see langword="false"/>.</returns>
    public bool OnValidated()
    {
        // Validity depends only on the tree control; the mode and the checkboxes are not checked.
        if (m_nodeSelectionControl.OnValidated())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Populates the user control from data selection options.
    /// </summary>
    /// <param name="dataSelectionOptions">The data selection options.</param>
    public void PopulateUserControlFromDataSelectionOptions(Common.Configuration.DataStorage.DataManagement.IDataSelectionOptions dataSelectionOptions)
    {
        UnregisterControlEvents();
        try
        {
            // Mode and view are set first because the branch below reads OnlySelectedDataEntities
            // and the tree content depends on the view.
            OnlySelectedDataEntities = dataSelectionOptions.OnlySelectedDataEntities;
            SelectedConfigurationView = dataSelectionOptions.SelectedConfigurationView;
            if (OnlySelectedDataEntities)
            {
                SelectedDataEntities = dataSelectionOptions.SelectedDataEntities;

                // Reset first because SetCheckEditStateFromDataTypes leaves a box unchanged when
                // no tree node of its category exists; without this, a stale state would remain.
                VariablesSelected = CheckState.Unchecked;
                SpectraSelected = CheckState.Unchecked;
                OrbitsSelected = CheckState.Unchecked;
                WaveformsSelected = CheckState.Unchecked;
                AlarmsAndEventsSelected = CheckState.Unchecked;

                // Derives each box from the restored selection, e.g. variables selected and none
                // unselected gives Checked.
                SetAllCheckEditsStateFromDataTypes();
            }
            else
            {
                VariablesSelected = dataSelectionOptions.VariablesSelected ? CheckState.Checked : CheckState.Unchecked;
                SpectraSelected = dataSelectionOptions.SpectraSelected ? CheckState.Checked : CheckState.Unchecked;
                OrbitsSelected = dataSelectionOptions.OrbitsSelected ? CheckState.Checked : CheckState.Unchecked;
                WaveformsSelected = dataSelectionOptions.WaveformsSelected ? CheckState.Checked : CheckState.Unchecked;
                AlarmsAndEventsSelected = dataSelectionOptions.AlarmsAndEventsSelected ? CheckState.Checked : CheckState.Unchecked;

                // Clears the tree, then pushes the restored box states onto the matching leaves;
                // an Indeterminate box changes nothing.
                SelectedDataEntities = Enumerable.Empty<Common.Configuration.DataEntities.IDataEntity>();
                SetSelectedDataTypesFromAllChecksState();
            }

            NodeSelectionControl.SetSearchText(dataSelectionOptions.FilterText);
            NodeSelectionControl.ShowSelectedOnly = dataSelectionOptions.ShowSelectedOnly;
        }
        finally
        {
            RegisterControlEvents();
        }
    }

    private void OnPropertyChanged(string propertyName)
    {
        // Raised only when a listener is attached.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void ChangeCheckEditState(DevExpress.XtraEditors.CheckEdit checkEdit)
    {
        if (checkEdit != null)
        {
            // Indeterminate becomes Checked when switching to entire-configuration mode. The check-state
            // handlers stay attached here, so this also checks every leaf of that category in the tree.
            if (checkEdit.CheckState == CheckState.Indeterminate && !m_radioButtonForSelectedItems.Checked)
            {
                checkEdit.CheckState = CheckState.Checked;
            }

            // Three-state boxes are allowed only in selected-items mode, where a category can be
            // partly selected.
            checkEdit.Properties.AllowGrayed = m_radioButtonForSelectedItems.Checked;
        }
    }

    private void SetSelectedDataTypesFromCheckState(DevExpress.XtraEditors.CheckEdit checkEdit,
        System.Collections.Generic.IEnumerable<Common.Configuration.DataType> dataTypes)
    {
        if (checkEdit != null)
        {
            // Indeterminate is deliberately not handled, so the tree keeps its mixed selection for
            // that category.
            switch (checkEdit.CheckState)
            {
                case CheckState.Unchecked:
                    m_nodeSelectionControl.CheckLeafNodes(n => n is Common.Configuration.DataEntities.IDataEntity d && dataTypes.Contains(d.DataType), CheckState.Unchecked, false);
                    break;

                case CheckState.Checked:
                    m_nodeSelectionControl.CheckLeafNodes(n => n is Common.Configuration.DataEntities.IDataEntity d && dataTypes.Contains(d.DataType), CheckState.Checked, false);
                    break;
            }
        }
    }

    private void SetCheckEditStateFromDataTypes(DevExpress.XtraEditors.CheckEdit checkEdit,
        System.Collections.Generic.IEnumerable<Common.Configuration.DataType> dataTypes)
    {
        // Collects the distinct data types among selected and among unselected entity nodes; a
        // category is judged by whether its types appear in each list.
        var selectedDataTypes = m_nodeSelectionControl.SelectedNodes.OfType<Common.Configuration.DataEntities.IDataEntity>().Select(d => d.DataType).Distinct();
        var unselectedDataTypes = m_nodeSelectionControl.UnselectedNodes.OfType<Common.Configuration.DataEntities.IDataEntity>().Select(d => d.DataType).Distinct();

        // Example: all variable leaves selected gives Checked; none selected but some present
        // gives Unchecked; some of each gives Indeterminate. If the category has no nodes at all,
        // no branch matches and the box keeps its state.
        if (dataTypes.Intersect(selectedDataTypes).Any() && !dataTypes.Intersect(unselectedDataTypes).Any())
        {
            checkEdit.CheckState = CheckState.Checked;
        }
        else if (!dataTypes.Intersect(selectedDataTypes).Any() && dataTypes.Intersect(unselectedDataTypes).Any())
        {
            checkEdit.CheckState = CheckState.Unchecked;
        }
        else if (dataTypes.Intersect(selectedDataTypes).Any() && dataTypes.Intersect(unselectedDataTypes).Any())
        {
            // AllowGrayed is turned on only for the assignment so Indeterminate can be set, then
            // restored so the user still cannot click the box into the gray state when it was off.
            var allowGrayed = checkEdit.Properties.AllowGrayed;
            checkEdit.Properties.AllowGrayed = true;
            checkEdit.CheckState = CheckState.Indeterminate;
            checkEdit.Properties.AllowGrayed = allowGrayed;
        }
    }

    /// <summary>
    /// Must stay the mirror of UnregisterControlEvents; calling it twice without an unregister in
    /// between would attach every handler twice.
    /// </summary>
    private void RegisterControlEvents()
    {
        // Selection
        m_radioButtonForSelectedItems.CheckedChanged += OnRadioButtonItemsCheckedChanged;
        m_nodeSelectionControl.ConfigurationNodeSelectorEnter += OnConfigurationNodeSelectorEnter;
        m_checkEditAlarmsEvents.Enter += OnCheckEditEnter;
        m_checkEditOrbits.Enter += OnCheckEditEnter;
        m_checkEditSpectra.Enter += OnCheckEditEnter;
        m_checkEditVariables.Enter += OnCheckEditEnter;
        m_checkEditWaveforms.Enter += OnCheckEditEnter;

        // m_nodeSelectionControl
        CheckEditCheckStateEventsSubscription();
        m_nodeSelectionControl.ConfigurationNodeSelectionChanged += OnNodeSelectionControlConfigurationNodeSelectionChanged;
        m_nodeSelectionControl.PropertyChanged += OnNodeSelectionControlPropertyChanged;
    }

    private void UnregisterControlEvents()
    {
        // Selection
        m_radioButtonForSelectedItems.CheckedChanged -= OnRadioButtonItemsCheckedChanged;
        m_nodeSelectionControl.ConfigurationNodeSelectorEnter -= OnConfigurationNodeSelectorEnter;
        m_checkEditAlarmsEvents.Enter -= OnCheckEditEnter;
        m_checkEditOrbits.Enter -= OnCheckEditEnter;
        m_checkEditSpectra.Enter -= OnCheckEditEnter;
        m_checkEditVariables.Enter -= OnCheckEditEnter;
        m_checkEditWaveforms.Enter -= OnCheckEditEnter;

        // m_nodeSelectionControl
        CheckEditCheckStateEventsUnsubscription();
        m_nodeSelectionControl.ConfigurationNodeSelectionChanged -= OnNodeSelectionControlConfigurationNodeSelectionChanged;
        m_nodeSelectionControl.PropertyChanged -= OnNodeSelectionControlPropertyChanged;
    }

    /// <summary>
    /// Kept separate from RegisterControlEvents so the tree-selection handler can detach just these
    /// while it writes the checkbox states.
    /// </summary>
    private void CheckEditCheckStateEventsSubscription()
    {
        m_checkEditVariables.CheckStateChanged += OnCheckEditVariablesCheckStateChanged;
        m_checkEditSpectra.CheckStateChanged += OnCheckEditSpectraCheckStateChanged;
        m_checkEditOrbits.CheckStateChanged += OnCheckEditOrbitsCheckStateChanged;
        m_checkEditAlarmsEvents.CheckStateChanged += OnCheckEditAlarmsEventsCheckStateChanged;
        m_checkEditWaveforms.CheckStateChanged += OnCheckEditWaveformsCheckStateChanged;
    }

    private void CheckEditCheckStateEventsUnsubscription()
    {
        m_checkEditVariables.CheckStateChanged -= OnCheckEditVariablesCheckStateChanged;
        m_checkEditSpectra.CheckStateChanged -= OnCheckEditSpectraCheckStateChanged;
        m_checkEditOrbits.CheckStateChanged -= OnCheckEditOrbitsCheckStateChanged;
        m_checkEditAlarmsEvents.CheckStateChanged -= OnCheckEditAlarmsEventsCheckStateChanged;
        m_checkEditWaveforms.CheckStateChanged -= OnCheckEditWaveformsCheckStateChanged;
    }

    /// <summary>
    /// Updates every box for the new mode, then reports both the mode and the entity set as
    /// changed, since SelectedDataEntities depends on the mode.
    /// </summary>
    private void OnRadioButtonItemsCheckedChanged(object sender, EventArgs e)
    {
        ChangeCheckEditState(m_checkEditVariables);
        ChangeCheckEditState(m_checkEditSpectra);
        ChangeCheckEditState(m_checkEditOrbits);
        ChangeCheckEditState(m_checkEditAlarmsEvents);
        ChangeCheckEditState(m_checkEditWaveforms);

        OnPropertyChanged(nameof(OnlySelectedDataEntities));
        OnPropertyChanged(nameof(SelectedDataEntities));
    }

    private void OnConfigurationNodeSelectorEnter(object sender, EventArgs e)
    {
        // Using the tree implies picking individual items, so the mode follows focus.
        m_radioButtonForSelectedItems.Checked = true;
    }

    private void OnCheckEditEnter(object sender, EventArgs e)
    {
        // Focusing any checkbox switches to entire-configuration mode, which via the radio handler
        // turns Indeterminate boxes into Checked.
        m_radioButtonForEntireConfiguration.Checked = true;
    }

    /// <summary>
    /// Each checkbox handler pushes its new state onto the tree leaves of its own data types, then
    /// raises the matching property name.
    /// </summary>
    private void OnCheckEditVariablesCheckStateChanged(object sender, EventArgs e)
    {
        SetSelectedDataTypesFromCheckState(m_checkEditVariables, ConfigurationTreeNode.VariableDataTypes);
        OnPropertyChanged(nameof(VariablesSelected));
    }

    private void OnCheckEditSpectraCheckStateChanged(object sender, EventArgs e)
    {
        SetSelectedDataTypesFromCheckState(m_checkEditSpectra, ConfigurationTreeNode.SpectraDataTypes);
        OnPropertyChanged(nameof(SpectraSelected));
    }

    private void OnCheckEditOrbitsCheckStateChanged(object sender, EventArgs e)
    {
        SetSelectedDataTypesFromCheckState(m_checkEditOrbits, ConfigurationTreeNode.OrbitsDataTypes);
        OnPropertyChanged(nameof(OrbitsSelected));
    }

    private void OnCheckEditAlarmsEventsCheckStateChanged(object sender, EventArgs e)
    {
        SetSelectedDataTypesFromCheckState(m_checkEditAlarmsEvents, ConfigurationTreeNode.AlarmsEventsDataTypes);
        OnPropertyChanged(nameof(AlarmsAndEventsSelected));
    }

    private void OnCheckEditWaveformsCheckStateChanged(object sender, EventArgs e)
    {
        SetSelectedDataTypesFromCheckState(m_checkEditWaveforms, ConfigurationTreeNode.WaveformsDataTypes);
        OnPropertyChanged(nameof(WaveformsSelected));
    }

    /// <summary>
    /// Applies all five boxes to the tree in turn; used after restoring options in
    /// entire-configuration mode.
    /// </summary>
    private void SetSelectedDataTypesFromAllChecksState()
    {
        SetSelectedDataTypesFromCheckState(m_checkEditVariables, ConfigurationTreeNode.VariableDataTypes);
        SetSelectedDataTypesFromCheckState(m_checkEditSpectra, ConfigurationTreeNode.SpectraDataTypes);
        SetSelectedDataTypesFromCheckState(m_checkEditOrbits, ConfigurationTreeNode.OrbitsDataTypes);
        SetSelectedDataTypesFromCheckState(m_checkEditAlarmsEvents, ConfigurationTreeNode.AlarmsEventsDataTypes);
        SetSelectedDataTypesFromCheckState(m_checkEditWaveforms, ConfigurationTreeNode.WaveformsDataTypes);
    }

    private void OnNodeSelectionControlConfigurationNodeSelectionChanged(object sender, EventArgs e)
    {
        // Without this detach, writing the derived box states would fire the checkbox handlers and
        // reapply them to the tree that was just read.
        CheckEditCheckStateEventsUnsubscription();
        try
        {
            SetAllCheckEditsStateFromDataTypes();
        }
        finally
        {
            CheckEditCheckStateEventsSubscription();
        }

        // Raised after the handlers are back, so listeners see consistent checkbox and tree state.
        OnPropertyChanged(nameof(SelectedDataEntities));
    }

    /// <summary>
    /// Recomputes each box from the current tree selection; boxes of categories absent from the
    /// tree are left as they are.
    /// </summary>
    private void SetAllCheckEditsStateFromDataTypes()
    {
        SetCheckEditStateFromDataTypes(m_checkEditVariables, ConfigurationTreeNode.VariableDataTypes);
        SetCheckEditStateFromDataTypes(m_checkEditSpectra, ConfigurationTreeNode.SpectraDataTypes);
        SetCheckEditStateFromDataTypes(m_checkEditOrbits, ConfigurationTreeNode.OrbitsDataTypes);
        SetCheckEditStateFromDataTypes(m_checkEditAlarmsEvents, ConfigurationTreeNode.AlarmsEventsDataTypes);
        SetCheckEditStateFromDataTypes(m_checkEditWaveforms, ConfigurationTreeNode.WaveformsDataTypes);
    }

    private void OnNodeSelectionControlPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
    {
        // Forwards the inner control's property name unchanged, so listeners receive both this
        // control's names and those of NodeSelectionControl.
        OnPropertyChanged(propertyChangedEventArgs.PropertyName);
    }

    protected override void Dispose(bool disposing)
    {
        // components is the designer container; the child controls are disposed by the base class
        // through the Controls collection.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: row 0 holds the checkbox flow panel, rows 1 and 2 the radio buttons, and
    /// row 3 the tree, which fills the remaining height.
    /// </summary>
    private void InitializeComponent()
    {
        m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        m_radioButtonForEntireConfiguration = new System.Windows.Forms.RadioButton();
        m_radioButtonForSelectedItems = new System.Windows.Forms.RadioButton();
        m_flowLayoutPanelDataTypes = new System.Windows.Forms.FlowLayoutPanel();
        m_checkEditVariables = new DevExpress.XtraEditors.CheckEdit();
        m_checkEditSpectra = new DevExpress.XtraEditors.CheckEdit();
        m_checkEditOrbits = new DevExpress.XtraEditors.CheckEdit();
        m_checkEditWaveforms = new DevExpress.XtraEditors.CheckEdit();
        m_checkEditAlarmsEvents = new DevExpress.XtraEditors.CheckEdit();
        m_nodeSelectionControl = new ch.AlraBex.Lantaria.Controls.NodeSelectionControl();
        m_tableLayoutPanelMain.SuspendLayout();
        m_flowLayoutPanelDataTypes.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_checkEditVariables.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_checkEditSpectra.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_checkEditOrbits.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_checkEditWaveforms.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_checkEditAlarmsEvents.Properties).BeginInit();
        SuspendLayout();
        // 
        // m_tableLayoutPanelMain
        // 
        m_tableLayoutPanelMain.ColumnCount = 1;
        m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelMain.Controls.Add(m_nodeSelectionControl, 0, 3);
        m_tableLayoutPanelMain.Controls.Add(m_radioButtonForEntireConfiguration, 0, 1);
        m_tableLayoutPanelMain.Controls.Add(m_radioButtonForSelectedItems, 0, 2);
        m_tableLayoutPanelMain.Controls.Add(m_flowLayoutPanelDataTypes, 0, 0);
        m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
        m_tableLayoutPanelMain.RowCount = 4;
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        m_tableLayoutPanelMain.Size = new System.Drawing.Size(803, 237);
        m_tableLayoutPanelMain.TabIndex = 1;
        // 
        // m_radioButtonForEntireConfiguration
        // 
        m_radioButtonForEntireConfiguration.AutoSize = true;
        m_radioButtonForEntireConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
        m_radioButtonForEntireConfiguration.Location = new System.Drawing.Point(3, 28);
        m_radioButtonForEntireConfiguration.Name = "m_radioButtonForEntireConfiguration";
        m_radioButtonForEntireConfiguration.Size = new System.Drawing.Size(797, 17);
        m_radioButtonForEntireConfiguration.TabIndex = 2;
        m_radioButtonForEntireConfiguration.TabStop = true;
        m_radioButtonForEntireConfiguration.Text = WFP.Resources.DataSelectionControl_ForEntireConfiguration;
        m_radioButtonForEntireConfiguration.UseVisualStyleBackColor = true;
        // 
        // m_radioButtonForSelectedItems
        // 
        m_radioButtonForSelectedItems.AutoSize = true;
        m_radioButtonForSelectedItems.Dock = System.Windows.Forms.DockStyle.Fill;
        m_radioButtonForSelectedItems.Location = new System.Drawing.Point(3, 51);
        m_radioButtonForSelectedItems.Name = "m_radioButtonForSelectedItems";
        m_radioButtonForSelectedItems.Size = new System.Drawing.Size(797, 17);
        m_radioButtonForSelectedItems.TabIndex = 2;
        m_radioButtonForSelectedItems.TabStop = true;
        m_radioButtonForSelectedItems.Text = WFP.Resources.DataSelectionControl_ForSelectedItems;
        m_radioButtonForSelectedItems.UseVisualStyleBackColor = true;
        // 
        // m_flowLayoutPanelDataTypes
        // 
        m_flowLayoutPanelDataTypes.AutoSize = true;
        m_flowLayoutPanelDataTypes.Controls.Add(m_checkEditVariables);
        m_flowLayoutPanelDataTypes.Controls.Add(m_checkEditSpectra);
        m_flowLayoutPanelDataTypes.Controls.Add(m_checkEditOrbits);
        m_flowLayoutPanelDataTypes.Controls.Add(m_checkEditWaveforms);
        m_flowLayoutPanelDataTypes.Controls.Add(m_checkEditAlarmsEvents);
        m_flowLayoutPanelDataTypes.Dock = System.Windows.Forms.DockStyle.Fill;
        m_flowLayoutPanelDataTypes.Location = new System.Drawing.Point(0, 0);
        m_flowLayoutPanelDataTypes.Margin = new System.Windows.Forms.Padding(0);
        m_flowLayoutPanelDataTypes.Name = "m_flowLayoutPanelDataTypes";
        m_flowLayoutPanelDataTypes.Size = new System.Drawing.Size(803, 25);
        m_flowLayoutPanelDataTypes.TabIndex = 4;
        // 
        // m_checkEditVariables
        // 
        m_checkEditVariables.Location = new System.Drawing.Point(3, 3);
        m_checkEditVariables.Name = "m_checkEditVariables";
        m_checkEditVariables.Properties.Caption = WFP.Resources.DataSelectionControl_Variables;
        m_checkEditVariables.Size = new System.Drawing.Size(110, 19);
        m_checkEditVariables.TabIndex = 2;
        // 
        // m_checkEditSpectra
        // 
        m_checkEditSpectra.Location = new System.Drawing.Point(119, 3);
        m_checkEditSpectra.Name = "m_checkEditSpectra";
        m_checkEditSpectra.Properties.Caption = WFP.Resources.DataSelectionControl_Spectra;
        m_checkEditSpectra.Size = new System.Drawing.Size(110, 19);
        m_checkEditSpectra.TabIndex = 3;
        // 
        // m_checkEditOrbits
        // 
        m_checkEditOrbits.Location = new System.Drawing.Point(235, 3);
        m_checkEditOrbits.Name = "m_checkEditOrbits";
        m_checkEditOrbits.Properties.Caption = WFP.Resources.DataSelectionControl_Orbits;
        m_checkEditOrbits.Size = new System.Drawing.Size(110, 19);
        m_checkEditOrbits.TabIndex = 4;
        // 
        // m_checkEditWaveforms
        // 
        m_checkEditWaveforms.Location = new System.Drawing.Point(351, 3);
        m_checkEditWaveforms.Name = "m_checkEditWaveforms";
        m_checkEditWaveforms.Properties.Caption = WFP.Resources.DataSelectionControl_Waveforms;
        m_checkEditWaveforms.Size = new System.Drawing.Size(110, 19);
        m_checkEditWaveforms.TabIndex = 5;
        // 
        // m_checkEditAlarmsEvents
        // 
        m_checkEditAlarmsEvents.Location = new System.Drawing.Point(467, 3);
        m_checkEditAlarmsEvents.Name = "m_checkEditAlarmsEvents";
        m_checkEditAlarmsEvents.Properties.Caption = WFP.Resources.DataSelectionControl_AlarmsEvents;
        m_checkEditAlarmsEvents.Size = new System.Drawing.Size(110, 19);
        m_checkEditAlarmsEvents.TabIndex = 6;
        // 
        // m_nodeSelectionControl
        // 
        m_nodeSelectionControl.Dock = System.Windows.Forms.DockStyle.Fill;
        m_nodeSelectionControl.Location = new System.Drawing.Point(0, 71);
        m_nodeSelectionControl.Margin = new System.Windows.Forms.Padding(0);
        m_nodeSelectionControl.Name = "m_nodeSelectionControl";
        m_nodeSelectionControl.Size = new System.Drawing.Size(803, 166);
        m_nodeSelectionControl.TabIndex = 0;
        // 
        // DataSelectionControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(m_tableLayoutPanelMain);
        Name = "DataSelectionControl";
        Size = new System.Drawing.Size(803, 237);
        m_tableLayoutPanelMain.ResumeLayout(false);
        m_tableLayoutPanelMain.PerformLayout();
        m_flowLayoutPanelDataTypes.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)m_checkEditVariables.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_checkEditSpectra.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_checkEditOrbits.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_checkEditWaveforms.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_checkEditAlarmsEvents.Properties).EndInit();
        ResumeLayout(false);
    }
}
