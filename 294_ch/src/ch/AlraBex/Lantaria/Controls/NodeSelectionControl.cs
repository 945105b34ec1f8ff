/*
 * Shows a configuration tree in one of two selectors, one for the machinery view and one for the
 * hardware view, stacked in the same panel so that only one is visible at a time. Two radio-style
 * check edits choose between them. The control keeps the shared filter state (search text, column
 * criteria, show-selected-only and system data) and pushes it into a selector through
 * ApplyFilters. Selector events are attached only to the visible selector, so switching views
 * detaches the old one, copies its checked leaf nodes into the new one, reapplies filters,
 * reattaches, refreshes the summary and raises ConfigurationNodeSelectionChanged. Initialize must
 * run before the trees hold any nodes.
 */
using CheckState = System.Windows.Forms.CheckState;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Utility;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Winform.Properties;
using DevExpress.Data.Filtering;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ch.AlraBex.Lantaria.Controls
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
    /// <summary>
    /// User control to manage hardware and machinery view configuration node selectors.
    /// </summary>
    public class NodeSelectionControl : DevExpress.XtraEditors.XtraUserControl, INotifyPropertyChanged
    {
        #region FIELDS
        /// <summary>
        /// Root handed to both selectors by Initialize; each selector builds its own tree from the
        /// same root.
        /// </summary>
        private IConfigurationRootNode _rootNode;

        private IContainer components;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private ConfigurationNodeSelector m_configurationNodeSelectorMachineryView;
        private ConfigurationNodeSelector m_configurationNodeSelectorHardwareView;
        private Panel m_panelConfigurationNodeSelectors;
        private FlowLayoutPanel m_flowLayoutPanelTop;
        private DevExpress.XtraEditors.CheckEdit m_checkEditShowSelectedOnly;
        private SearchControl m_searchControlData;
        private TableLayoutPanel m_tableLayoutPanelDown;
        private FlowLayoutPanel m_flowLayoutPanelDown;
        private DevExpress.XtraEditors.CheckEdit m_checkEditHardwareView;
        private DevExpress.XtraEditors.CheckEdit m_checkEditMachineryView;
        private DevExpress.XtraEditors.LabelControl m_labelControlSummary;
        #endregion

        #region IMPLEMENTATION of INotifyPropertyChanged
        /// <summary>
        /// Notifies about property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region EVENTS
        /// <summary>
        /// Notifies when the selection in the currently shown tree view has changed.
        /// </summary>
        public event EventHandler ConfigurationNodeSelectionChanged;

        /// <summary>
        /// Notifies when the configuration node selector gets focuse.
        /// </summary>
        public event EventHandler ConfigurationNodeSelectorEnter;
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Gets or sets the currently selected configuration nodes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<IConfigurationNode> SelectedNodes
        {
            get
            {
                return SelectedConfigurationNodeSelector.CheckedLeafNodes;
            }
            set
            {
                // A null value is ignored and the current selection stays as it is.
                if (null != value)
                {
                    // The handler is detached so that setting the checks from code does not raise
                    // ConfigurationNodeSelectionChanged; the summary is refreshed directly
                    // instead, and the handler is reattached afterwards.
                    SelectedConfigurationNodeSelector.SelectionChanged -= OnConfigurationNodeSelectorSelectionChanged;
                    SelectedConfigurationNodeSelector.CheckedLeafNodes = value;
                    // Filters are reapplied so that a show-selected-only view reflects the new
                    // checks.
                    ApplyFilters(SelectedConfigurationNodeSelector);
                    SetLabelControlSummaryValue(SelectedConfigurationNodeSelector);
                    SelectedConfigurationNodeSelector.SelectionChanged += OnConfigurationNodeSelectorSelectionChanged;
                }
            }
        }

        /// <summary>
        /// Gets the currently unselected configuration nodes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<IConfigurationNode> UnselectedNodes
        {
            get
            {
                return SelectedConfigurationNodeSelector.UncheckedLeafNodes;
            }
        }

        /// <summary>
        /// Gets or sets the currently selected configuration view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ConfigurationView SelectedConfigurationView
        {
            get
            {
                return SelectedConfigurationNodeSelector.ConfigurationView;
            }
            set
            {
                // Checking an edit that is already checked changes nothing; otherwise the radio
                // group unchecks the other edit and the view swap runs through
                // OnRadioButtonCheckedChanged.
                if (value.Equals(ConfigurationView.Machinery))
                {
                    m_checkEditMachineryView.Checked = true;
                }
                else if (value.Equals(ConfigurationView.Hardware))
                {
                    m_checkEditHardwareView.Checked = true;
                }
                else
                {
                    // Any enum value other than Machinery or Hardware is rejected.
                    throw new NotSupportedException("Selected configuration view is not supported.");
                }
            }
        }

        /// <summary>
        /// Gets the currently selected configuration node selector.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ConfigurationNodeSelector SelectedConfigurationNodeSelector
        {
            get
            {
                // Both edits share a radio group, so normally exactly one is checked; null is
                // returned only if neither is.
                if (m_checkEditMachineryView.Checked)
                {
                    return m_configurationNodeSelectorMachineryView;
                }
                
                if (m_checkEditHardwareView.Checked)
                {
                    return m_configurationNodeSelectorHardwareView;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the currently applied text filter.
        /// </summary>
        public string FilterText { get; private set; }

        /// <summary>
        /// Gets or sets the currently applied <see cref="DevExpress.Data.Filtering.CriteriaOperator"/>.
        /// </summary>
        public CriteriaOperator ColumnFilters { get; private set; }

        /// <summary>
        /// Gets true or false depending on whether system data shall be shown or not.
        /// </summary>
        public bool ShowSystemData { get; set; }

        /// <summary>
        /// Mirrors the check edit. Setting a different value raises its CheckedChanged, which
        /// reapplies filters and raises PropertyChanged.
        /// </summary>
        public bool ShowSelectedOnly
        {
            get
            {
                return m_checkEditShowSelectedOnly.Checked;
            }
            set
            {
                m_checkEditShowSelectedOnly.Checked = value;
            }
        }
        #endregion

        #region CONSTRUCTION
        /// <summary>
        /// Constructor.
        /// </summary>
        public NodeSelectionControl()
        {
            InitializeComponent();

            // Machinery is checked before any handler is attached, so construction does not run
            // the view swap.
            m_checkEditMachineryView.Checked = true;

            // Only the machinery edit is hooked: because of the shared radio group, its Checked
            // flips on every switch in either direction, so one handler covers both.
            m_checkEditMachineryView.CheckedChanged += OnRadioButtonCheckedChanged;
            m_checkEditShowSelectedOnly.CheckedChanged += OnCheckEditShowSelectedOnlyCheckedChanged;
            m_searchControlData.SearchEditValueChanged += OnSearchControlSearchTextChanged;

            // Only the machinery selector is hooked here because it is the one visible at start;
            // the hardware selector is hooked when a swap makes it current.
            m_configurationNodeSelectorMachineryView.ConfigurationNodeChanged += OnConfigurationNodeSelectorConfigurationNodeChanged;
            m_configurationNodeSelectorMachineryView.SelectionChanged += OnConfigurationNodeSelectorSelectionChanged;
            m_configurationNodeSelectorMachineryView.FilterChanged += OnConfigurationNodeSelectorFilterChanged;
            m_configurationNodeSelectorMachineryView.Enter += OnConfigurationNodeSelectorEnter;
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Initializes the user control with the given objects.
        /// </summary>        
        public void Initialize(
            IConfigurationRootNode rootNode,
            ConfigurationView configurationView,
            IEnumerable<ConfigurationNodeType> selectableNodeTypes,
            Predicate<IConfigurationNode> leafNodeSelector,
            IEnumerable<ConfigurationNodeType> hiddenNodeTypes = null,
            Dictionary<ConfigurationView, ConfigurationNodeType[]> displayedNodeTypeForViews = null)
        {
            // Kept in a field, but only passed on to the selectors in this method.
            _rootNode = rootNode;

            // Each selector first gets its view and selectable node types, then receives the root
            // together with the leaf predicate and the display options.
            m_configurationNodeSelectorMachineryView.Initialize(ConfigurationView.Machinery, selectableNodeTypes);
            m_configurationNodeSelectorHardwareView.Initialize(ConfigurationView.Hardware, selectableNodeTypes);

            m_configurationNodeSelectorHardwareView.SetRootNode(_rootNode, leafNodeSelector, hiddenNodeTypes, displayedNodeTypeForViews);
            m_configurationNodeSelectorMachineryView.SetRootNode(_rootNode, leafNodeSelector, hiddenNodeTypes, displayedNodeTypeForViews);

            // A swap happens only if the requested view differs from the current one. For example,
            // right after construction Machinery is shown; calling Initialize with Hardware checks
            // the hardware edit, which unchecks machinery and moves the checked nodes across
            // through SetCurrentConfigurationNodeSelector.
            if (!SelectedConfigurationView.Equals(configurationView))
            {
                if (configurationView.Equals(ConfigurationView.Machinery))
                {
                    m_checkEditMachineryView.Checked = true;
                }
                else if (configurationView.Equals(ConfigurationView.Hardware))
                {
                    m_checkEditHardwareView.Checked = true;
                }
                else
                {
                    throw new NotSupportedException("Unsupported configuration view detected.");
                }
            }
        }

        /// <summary>
        /// Sets the on <see cref="IConfigurationNode"/>s which match the <see cref="Predicate{IConfigurationNode}"/> given the specified <see cref="CheckState"/>.
        /// </summary>
        /// <param name="nodeSelection">Predicate over matching node types.</param>
        public void CheckLeafNodes(Predicate<IConfigurationNode> nodeSelection, CheckState checkState, bool clearPreviouslySelectedNodes)
        {
            // As in the SelectedNodes setter, the handler is detached so that checks set from code
            // refresh the summary without raising ConfigurationNodeSelectionChanged.
            SelectedConfigurationNodeSelector.SelectionChanged -= OnConfigurationNodeSelectorSelectionChanged;
            SelectedConfigurationNodeSelector.CheckLeafNodes(nodeSelection, checkState, clearPreviouslySelectedNodes);
            SetLabelControlSummaryValue(SelectedConfigurationNodeSelector);
            SelectedConfigurationNodeSelector.SelectionChanged += OnConfigurationNodeSelectorSelectionChanged;
        }

        /// <summary>
        /// Clears the search field.
        /// </summary>
        public void ClearSearch()
        {
            // Passes an empty string, so FilterText becomes empty and both selectors are
            // refiltered.
            SetSearchText(string.Empty);
        }

        /// <summary>
        /// Sets the text in the curent search field.
        /// If the <paramref name="searchText"/> is null or white space, the search field is cleared.
        /// </summary>
        public void SetSearchText(string searchText)
        {
            // The field is written and the filters below are applied on the UI thread.
            this.InvokeIfRequired(() => m_searchControlData.Text = searchText);

            // FilterText is assigned on the calling thread, before the filters are applied.
            FilterText = searchText;
            this.InvokeIfRequired(() =>
            {
                // Both selectors are refiltered, not only the visible one, so the hidden view
                // already matches the search text when it is shown.
                ApplyFilters(m_configurationNodeSelectorHardwareView);
                ApplyFilters(m_configurationNodeSelectorMachineryView);
            });
        }

        /// <summary>
        /// Validates the user control; always succeeds.
        /// </summary>
        public bool OnValidated()
        {
            return true;
        }
        #endregion

        #region HELPERS
        /// <summary>
        /// Raises PropertyChanged only if something has subscribed.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void SetCurrentConfigurationNodeSelector(ConfigurationNodeSelector oldSelector, ConfigurationNodeSelector newSelector)
        {
            // The old selector is hidden and detached first, so that nothing it does from here on
            // reaches this control's handlers.
            oldSelector.Visible = false;

            oldSelector.ConfigurationNodeChanged -= OnConfigurationNodeSelectorConfigurationNodeChanged;
            oldSelector.SelectionChanged -= OnConfigurationNodeSelectorSelectionChanged;
            oldSelector.FilterChanged -= OnConfigurationNodeSelectorFilterChanged;
            oldSelector.Enter -= OnConfigurationNodeSelectorEnter;

            // The copy runs inside a MouseMessageFilter scope created with the hosting form.
            using (new MouseMessageFilter(FindForm()))
            {
                // The new selector's SelectionChanged is not attached yet, so copying the checks
                // raises nothing; a single notification is sent at the end of this method.
                newSelector.CheckedLeafNodes = oldSelector.CheckedLeafNodes;
            }
            // The shared filter state is applied because the new selector may have been filtered
            // differently while it was hidden.
            ApplyFilters(newSelector);

            newSelector.Visible = true;

            newSelector.ConfigurationNodeChanged += OnConfigurationNodeSelectorConfigurationNodeChanged;
            newSelector.SelectionChanged += OnConfigurationNodeSelectorSelectionChanged;
            newSelector.FilterChanged += OnConfigurationNodeSelectorFilterChanged;
            newSelector.Enter += OnConfigurationNodeSelectorEnter;

            // The summary is updated for the newly shown selector, because its counts can differ
            // from those of the old view.
            SetLabelControlSummaryValue(newSelector);

            NotifyConfigurationNodeSelectionChanged();
        }

        private void SetLabelControlSummaryValue(ConfigurationNodeSelector configurationNodeSelector)
        {
            // The resource format receives three numbers in this order: all leaf nodes, visible
            // configuration nodes and checked leaf nodes. For example, 40 leaves with 12 shown and
            // 3 checked pass 40, 12 and 3.
            m_labelControlSummary.Text = String.Format(Resources.DataSelectionGridControl_ItemsSelected, 
                                                        configurationNodeSelector.LeafNodes.Count(), 
                                                        configurationNodeSelector.VisibleConfigurationNodes.Count(), 
                                                        configurationNodeSelector.CheckedLeafNodes.Count());

            // The label is repainted at once, and the lower panel is invalidated so that the
            // auto-sized label is drawn again.
            m_labelControlSummary.Refresh();
            m_tableLayoutPanelDown.Invalidate();
        }

        private void ApplyFilters(ConfigurationNodeSelector selector)
        {
            // Reached when neither view edit is checked and SelectedConfigurationNodeSelector
            // therefore returns null.
            if (null == selector)
            {
                throw new ArgumentNullException("selector");
            }

            // Passes the four pieces of shared filter state; ColumnFilters and ShowSystemData come
            // from the last FilterChanged event of whichever selector was visible.
            selector.SetFilters(ColumnFilters, FilterText, ShowSelectedOnly, ShowSystemData);
        }

        private void NotifyConfigurationNodeSelectionChanged()
        {
            if (null != ConfigurationNodeSelectionChanged)
            {
                ConfigurationNodeSelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Unlike SetSearchText, a search typed by the user refilters only the visible selector;
        /// the hidden one picks up FilterText when a swap calls ApplyFilters.
        /// </summary>
        private void OnSearchControlSearchTextChanged(string searchedText)
        {
            FilterText = searchedText;

            using (new MouseMessageFilter(FindForm()))
            {
                this.InvokeIfRequired(() => ApplyFilters(SelectedConfigurationNodeSelector));
            }

            OnPropertyChanged("FilterText");
        }

        /// <summary>
        /// Refilters the visible selector so that show-selected-only takes effect, then reports the
        /// property change.
        /// </summary>
        private void OnCheckEditShowSelectedOnlyCheckedChanged(object sender, EventArgs e)
        {
            using (new MouseMessageFilter(FindForm()))
            {
                this.InvokeIfRequired(() => ApplyFilters(SelectedConfigurationNodeSelector));
            }

            OnPropertyChanged("ShowSelectedOnly");
        }

        /// <summary>
        /// The machinery edit being checked means the swap goes from hardware to machinery;
        /// otherwise it goes the other way.
        /// </summary>
        private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            if (m_checkEditMachineryView.Checked)
            {
                SetCurrentConfigurationNodeSelector(m_configurationNodeSelectorHardwareView, m_configurationNodeSelectorMachineryView);
            }
            else
            {
                SetCurrentConfigurationNodeSelector(m_configurationNodeSelectorMachineryView, m_configurationNodeSelectorHardwareView);
            }
            // Raised after the swap has finished, so listeners reading SelectedConfigurationView
            // see the new view.
            OnPropertyChanged("SelectedConfigurationView");
        }

        /// <summary>
        /// Runs for user selection changes in the visible selector: it refreshes the counts and
        /// forwards the change to outside listeners.
        /// </summary>
        private void OnConfigurationNodeSelectorSelectionChanged(object sender, EventArgs<ConfigurationTreeNode> e)
        {
            SetLabelControlSummaryValue(SelectedConfigurationNodeSelector);

            NotifyConfigurationNodeSelectionChanged();
        }

        /// <summary>
        /// A node change updates only the counts and does not raise
        /// ConfigurationNodeSelectionChanged.
        /// </summary>
        private void OnConfigurationNodeSelectorConfigurationNodeChanged(object sender, NodeEventArgs e)
        {
            SetLabelControlSummaryValue(SelectedConfigurationNodeSelector);
        }

        /// <summary>
        /// Data holds the selector's column criteria and Data2 its system-data flag. They are
        /// stored so that the next ApplyFilters call, including the one during a view swap, carries
        /// them over; a null argument leaves the stored values unchanged.
        /// </summary>
        private void OnConfigurationNodeSelectorFilterChanged(object sender, EventArgs<CriteriaOperator, bool> e)
        {
            if (null != e)
            {
                ColumnFilters = e.Data;
                ShowSystemData = e.Data2;
            }

            SetLabelControlSummaryValue(SelectedConfigurationNodeSelector);
        }
        
        /// <summary>
        /// Forwards the event with the selector as sender, not this control.
        /// </summary>
        private void OnConfigurationNodeSelectorEnter(object sender, EventArgs e)
        {
            if (null != ConfigurationNodeSelectorEnter)
            {
                ConfigurationNodeSelectorEnter(sender, e);
            }            
        }
        #endregion

        #region DESIGNER
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components before the base class disposes the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-row table: a top row with the show-selected-only edit and the search
        /// control, a filling middle panel with both selectors docked on top of each other
        /// (hardware hidden at first), and a bottom row with the two view edits and the summary
        /// label. The view edits use the radio check style with the same RadioGroupIndex, which
        /// makes them mutually exclusive.
        /// </summary>
        private void InitializeComponent()
        {
            m_tableLayoutPanelMain = new TableLayoutPanel();
            m_panelConfigurationNodeSelectors = new Panel();
            m_configurationNodeSelectorMachineryView = new ConfigurationNodeSelector();
            m_configurationNodeSelectorHardwareView = new ConfigurationNodeSelector();
            m_flowLayoutPanelTop = new FlowLayoutPanel();
            m_checkEditShowSelectedOnly = new DevExpress.XtraEditors.CheckEdit();
            m_searchControlData = new SearchControl();
            m_tableLayoutPanelDown = new TableLayoutPanel();
            m_flowLayoutPanelDown = new FlowLayoutPanel();
            m_checkEditHardwareView = new DevExpress.XtraEditors.CheckEdit();
            m_checkEditMachineryView = new DevExpress.XtraEditors.CheckEdit();
            m_labelControlSummary = new DevExpress.XtraEditors.LabelControl();
            m_tableLayoutPanelMain.SuspendLayout();
            m_panelConfigurationNodeSelectors.SuspendLayout();
            m_flowLayoutPanelTop.SuspendLayout();
            ((ISupportInitialize)m_checkEditShowSelectedOnly.Properties).BeginInit();
            m_tableLayoutPanelDown.SuspendLayout();
            m_flowLayoutPanelDown.SuspendLayout();
            ((ISupportInitialize)m_checkEditHardwareView.Properties).BeginInit();
            ((ISupportInitialize)m_checkEditMachineryView.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            m_tableLayoutPanelMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_tableLayoutPanelMain.ColumnCount = 1;
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelMain.Controls.Add(m_panelConfigurationNodeSelectors, 0, 1);
            m_tableLayoutPanelMain.Controls.Add(m_flowLayoutPanelTop, 0, 0);
            m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelDown, 0, 2);
            m_tableLayoutPanelMain.Location = new Point(0, 0);
            m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            m_tableLayoutPanelMain.RowCount = 3;
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelMain.Size = new Size(695, 306);
            m_tableLayoutPanelMain.TabIndex = 1;
            // 
            // m_panelConfigurationNodeSelectors
            // 
            m_panelConfigurationNodeSelectors.Controls.Add(m_configurationNodeSelectorMachineryView);
            m_panelConfigurationNodeSelectors.Controls.Add(m_configurationNodeSelectorHardwareView);
            m_panelConfigurationNodeSelectors.Dock = DockStyle.Fill;
            m_panelConfigurationNodeSelectors.Location = new Point(0, 25);
            m_panelConfigurationNodeSelectors.Margin = new Padding(0);
            m_panelConfigurationNodeSelectors.Name = "m_panelConfigurationNodeSelectors";
            m_panelConfigurationNodeSelectors.Size = new Size(695, 256);
            m_panelConfigurationNodeSelectors.TabIndex = 7;
            // 
            // m_configurationNodeSelectorMachineryView
            // 
            m_configurationNodeSelectorMachineryView.AutoSize = true;
            m_configurationNodeSelectorMachineryView.Dock = DockStyle.Fill;
            m_configurationNodeSelectorMachineryView.Location = new Point(0, 0);
            m_configurationNodeSelectorMachineryView.Margin = new Padding(0);
            m_configurationNodeSelectorMachineryView.Name = "m_configurationNodeSelectorMachineryView";
            m_configurationNodeSelectorMachineryView.Size = new Size(695, 256);
            m_configurationNodeSelectorMachineryView.TabIndex = 13;
            // 
            // m_configurationNodeSelectorHardwareView
            // 
            m_configurationNodeSelectorHardwareView.Dock = DockStyle.Fill;
            m_configurationNodeSelectorHardwareView.Location = new Point(0, 0);
            m_configurationNodeSelectorHardwareView.Name = "m_configurationNodeSelectorHardwareView";
            m_configurationNodeSelectorHardwareView.Size = new Size(695, 256);
            m_configurationNodeSelectorHardwareView.TabIndex = 13;
            m_configurationNodeSelectorHardwareView.Visible = false;
            // 
            // m_flowLayoutPanelTop
            // 
            m_flowLayoutPanelTop.AutoSize = true;
            m_flowLayoutPanelTop.Controls.Add(m_checkEditShowSelectedOnly);
            m_flowLayoutPanelTop.Controls.Add(m_searchControlData);
            m_flowLayoutPanelTop.Dock = DockStyle.Right;
            m_flowLayoutPanelTop.Location = new Point(386, 0);
            m_flowLayoutPanelTop.Margin = new Padding(0);
            m_flowLayoutPanelTop.Name = "m_flowLayoutPanelTop";
            m_flowLayoutPanelTop.Size = new Size(309, 25);
            m_flowLayoutPanelTop.TabIndex = 15;
            // 
            // m_checkEditShowSelectedOnly
            // 
            m_checkEditShowSelectedOnly.Location = new Point(3, 3);
            m_checkEditShowSelectedOnly.Name = "m_checkEditShowSelectedOnly";
            m_checkEditShowSelectedOnly.Properties.Caption = Resources.DataSelectionGridControl_ShowSelectedOnly;
            m_checkEditShowSelectedOnly.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            m_checkEditShowSelectedOnly.Size = new Size(123, 19);
            m_checkEditShowSelectedOnly.TabIndex = 11;
            // 
            // m_searchControlData
            // 
            m_searchControlData.Anchor = AnchorStyles.Left;
            m_searchControlData.Location = new Point(129, 3);
            m_searchControlData.Margin = new Padding(0);
            m_searchControlData.Name = "m_searchControlData";
            m_searchControlData.Size = new Size(180, 19);
            m_searchControlData.TabIndex = 12;
            // 
            // m_tableLayoutPanelDown
            // 
            m_tableLayoutPanelDown.AutoSize = true;
            m_tableLayoutPanelDown.ColumnCount = 2;
            m_tableLayoutPanelDown.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelDown.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelDown.Controls.Add(m_labelControlSummary, 0, 0);
            m_tableLayoutPanelDown.Controls.Add(m_flowLayoutPanelDown, 0, 0);
            m_tableLayoutPanelDown.Dock = DockStyle.Fill;
            m_tableLayoutPanelDown.Location = new Point(0, 281);
            m_tableLayoutPanelDown.Margin = new Padding(0);
            m_tableLayoutPanelDown.Name = "m_tableLayoutPanelDown";
            m_tableLayoutPanelDown.RowCount = 1;
            m_tableLayoutPanelDown.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelDown.Size = new Size(695, 25);
            m_tableLayoutPanelDown.TabIndex = 16;
            // 
            // m_flowLayoutPanelDown
            // 
            m_flowLayoutPanelDown.Controls.Add(m_checkEditHardwareView);
            m_flowLayoutPanelDown.Controls.Add(m_checkEditMachineryView);
            m_flowLayoutPanelDown.Dock = DockStyle.Fill;
            m_flowLayoutPanelDown.Location = new Point(0, 0);
            m_flowLayoutPanelDown.Margin = new Padding(0);
            m_flowLayoutPanelDown.Name = "m_flowLayoutPanelDown";
            m_flowLayoutPanelDown.Size = new Size(689, 25);
            m_flowLayoutPanelDown.TabIndex = 15;
            m_flowLayoutPanelDown.WrapContents = false;
            // 
            // m_checkEditHardwareView
            // 
            m_checkEditHardwareView.Location = new Point(3, 3);
            m_checkEditHardwareView.Name = "m_checkEditHardwareView";
            m_checkEditHardwareView.Properties.Caption = Resources.DataSelectionGridControl_HardwareView;
            m_checkEditHardwareView.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            m_checkEditHardwareView.Properties.RadioGroupIndex = 1;
            m_checkEditHardwareView.Size = new Size(108, 19);
            m_checkEditHardwareView.TabIndex = 12;
            m_checkEditHardwareView.TabStop = false;
            // 
            // m_checkEditMachineryView
            // 
            m_checkEditMachineryView.Location = new Point(117, 3);
            m_checkEditMachineryView.Name = "m_checkEditMachineryView";
            m_checkEditMachineryView.Properties.Caption = Resources.DataSelectionGridControl_MachineryView;
            m_checkEditMachineryView.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            m_checkEditMachineryView.Properties.RadioGroupIndex = 1;
            m_checkEditMachineryView.Size = new Size(147, 19);
            m_checkEditMachineryView.TabIndex = 13;
            m_checkEditMachineryView.TabStop = false;
            // 
            // m_labelControlSummary
            // 
            m_labelControlSummary.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            m_labelControlSummary.Location = new Point(692, 3);
            m_labelControlSummary.Name = "m_labelControlSummary";
            m_labelControlSummary.Size = new Size(0, 13);
            m_labelControlSummary.TabIndex = 10;
            // 
            // NodeSelectionControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanelMain);
            Name = "NodeSelectionControl";
            Size = new Size(695, 306);
            m_tableLayoutPanelMain.ResumeLayout(false);
            m_tableLayoutPanelMain.PerformLayout();
            m_panelConfigurationNodeSelectors.ResumeLayout(false);
            m_panelConfigurationNodeSelectors.PerformLayout();
            m_flowLayoutPanelTop.ResumeLayout(false);
            ((ISupportInitialize)m_checkEditShowSelectedOnly.Properties).EndInit();
            m_tableLayoutPanelDown.ResumeLayout(false);
            m_tableLayoutPanelDown.PerformLayout();
            m_flowLayoutPanelDown.ResumeLayout(false);
            ((ISupportInitialize)m_checkEditHardwareView.Properties).EndInit();
            ((ISupportInitialize)m_checkEditMachineryView.Properties).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
