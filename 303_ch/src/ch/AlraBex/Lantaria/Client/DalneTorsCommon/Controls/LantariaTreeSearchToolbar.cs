/*
 * Provides a WinForms control with three Nevron docking toolbars: a navigation bar, a data entity
 * type toolbar and a search bar, all acting on whichever LantariaDualTreeView is assigned to
 * SearchTree. Search state for each tree is kept in m_searchData, keyed by the tree, and most
 * handlers look up the entry for the current tree. A search runs from the Enter key or the search
 * command into PerformSearch. It either highlights the tree's matches or hides every node and
 * shows a single "not found" node, which clear search removes again. Visibility merges the
 * view-menu checks with the entity type toolbar's state in UpdateEntitiesVisibility, and
 * ShowHideEntities then shows or hides the archived nodes of each DataType.
 * InitializeEntityViewToolbar builds the menu commands, ClearConfigurationData tears them down
 * again, and changes are passed to listeners through DataEntityTypeSelectionChange.
 */
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls {
    using ch.AlraBex.Lantaria.Client.DataInterfaces;
    using ch.AlraBex.Lantaria.Client.DalneTorsCommon;
    using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Forms;
    using ch.AlraBex.Lantaria.Old;
    using Nevron.UI.WinForm.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    [ToolboxItem(true)]
    public class LantariaTreeSearchToolbar : UserControl {
        public static string DatapoolExplorerSplitSelection { get; set; }

        public static bool DatapoolExplorerTreeExpand { get; set; }

        public static string DatapoolExplorerView { get; set; }

        /// <summary>
        /// Help topic passed to LantariaHelp.ShowHelp when Ctrl+F1 is pressed while the navigation
        /// bar or the search bar has focus.
        /// </summary>
        private const string CONFIG_TOOLBAR_HELP = "rDataAnalyserConfigToolbar.html";
        
        /// <summary>
        /// The tree currently served; it stays null until SearchTree is set, and most handlers
        /// return early while it is null.
        /// </summary>
        private LantariaDualTreeView m_configTree;

        /// <summary>
        /// One entry per tree that has been assigned, holding that tree's matched nodes, navigation
        /// stacks and its ArchiveCollection of nodes per DataType; ClearAllData empties it.
        /// </summary>
        private readonly Dictionary<LantariaDualTreeView, SearchToolbarTempData> m_searchData = 
            new Dictionary<LantariaDualTreeView, SearchToolbarTempData>();
        /// <summary>
        /// Placeholder node added to the tree's root nodes when a search finds nothing; while it is
        /// present, CanUpdateEntityVisibility is false.
        /// </summary>
        private readonly LantariaTreeNode m_searchNotFoundNode;
        /// <summary>
        /// While this is empty, Ctrl+F1 shows no help.
        /// </summary>
        private string m_helpNamespaceFile = string.Empty;

        private IContainer components;
        private NCommandBarsManager m_commandManager;
        private NDockingToolbar m_mnuBarSearch;
        private NCommand m_cmdSearch;
        private NCommand m_cmdClearSearch;
        private ImageList m_lstImages;
        private LantariaPersistentComboBoxCommand m_cmdSelectSearchCriteria;
        private NDockingToolbar m_searchNavigationToolbar;
        private NCommand m_cmdBackward;
        private NCommand m_cmdForward;
        private NCommand m_cmdSelectAll;
        private NCommand m_cmdDeselectAll;
        private NCommand m_cmdViewDataEntities;
        private NCommand m_expandSelected;
        private NCommand m_collapseSelected;
        private NCommand m_cmdShowSelectedEntitiesOnly;
        private LantariaSelectDataEntityTypeToolbar m_toolbarSelectDataEntityType;

        [Browsable(false)]
        public LantariaDualTreeView SearchTree {
            get { return m_configTree; }
            // Switching to a tree seen before keeps its earlier search state; a new tree gets a
            // fresh SearchToolbarTempData, and setting null adds no entry.
            set {
                m_configTree = value;
                if (value != null && !m_searchData.ContainsKey(value)) {
                    m_searchData[value] = new SearchToolbarTempData();
                }
            }
        }

        [Browsable(false)]
        public NDockingToolbar SearchToolbar {
            get { return m_mnuBarSearch;}
        }

        [Browsable(false)]
        public NDockingToolbar NavigationToolbar {
            get { return m_searchNavigationToolbar; }
        }

        [Browsable(false)]
        public NCommand CmdViewDataEntities {
            get { return m_cmdViewDataEntities; }
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowSelectAll {
            // True exactly when the command sits on the navigation bar, so hiding it means
            // removing it from the bar.
            get { return m_searchNavigationToolbar.Commands.Contains(m_cmdSelectAll); }
            set {
                // The click handler is unhooked together with the removal and hooked again on
                // re-adding, so the command never holds two subscriptions. On re-adding it goes to
                // index 2 when the backward command is present (after backward and forward), else
                // to index 0; since the constructor removes backward, the index is normally 0.
                if (!value && m_searchNavigationToolbar.Commands.Contains(m_cmdSelectAll)) {
                    m_cmdSelectAll.Click -= OnCmdSelectAllClick;
                    m_searchNavigationToolbar.Commands.Remove(m_cmdSelectAll);
                } else if (value && !m_searchNavigationToolbar.Commands.Contains(m_cmdSelectAll)) {
                    m_cmdSelectAll.Click += OnCmdSelectAllClick;
                    m_searchNavigationToolbar.Commands.Add(m_cmdSelectAll);
                    int index = m_searchNavigationToolbar.Commands.Contains(m_cmdBackward) ? 2 : 0;
                    m_searchNavigationToolbar.Commands.SetIndex(m_cmdSelectAll, index);
                }
            }
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowDeselectAll {
            get { return m_searchNavigationToolbar.Commands.Contains(m_cmdDeselectAll); }
            set {
                // Re-added Deselect All goes directly after Select All when that is shown;
                // otherwise it follows the same index 2 or 0 rule, and starts a group only when
                // the backward command is present.
                if (!value && m_searchNavigationToolbar.Commands.Contains(m_cmdDeselectAll)) {
                    m_cmdDeselectAll.Click -= OnCmdDeselectAllClicked;
                    m_searchNavigationToolbar.Commands.Remove(m_cmdDeselectAll);
                } else if (value && !m_searchNavigationToolbar.Commands.Contains(m_cmdDeselectAll)) {
                    m_cmdDeselectAll.Click += OnCmdDeselectAllClicked;
                    m_cmdDeselectAll.Properties.BeginGroup = false;
                    m_searchNavigationToolbar.Commands.Add(m_cmdDeselectAll);
                    if (m_searchNavigationToolbar.Commands.Contains(m_cmdSelectAll)) {
                        m_searchNavigationToolbar.Commands.SetIndex(m_cmdDeselectAll, m_searchNavigationToolbar.Commands.IndexOf(m_cmdSelectAll) + 1);
                    } else {
                        m_cmdDeselectAll.Properties.BeginGroup = m_searchNavigationToolbar.Commands.Contains(m_cmdBackward);
                        int index = m_searchNavigationToolbar.Commands.Contains(m_cmdBackward) ? 2 : 0;
                        m_searchNavigationToolbar.Commands.SetIndex(m_cmdDeselectAll, index);
                    }
                }
            }
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowDataEntityTypeSelection {
            get { return m_commandManager.Toolbars.Contains(m_toolbarSelectDataEntityType); }
            set {
                // Disabling disposes and clears the toolbar's commands, so turning it back on
                // shows an empty toolbar until InitializeDataEntityTypeCommands runs again.
                // Re-adding puts it at index 1 among the manager's toolbars, which is its place in
                // InitializeComponent, between the navigation bar and the search bar.
                if (!value && m_commandManager.Toolbars.Contains(m_toolbarSelectDataEntityType)) {
                    m_toolbarSelectDataEntityType.DataEntityTypeSelectionChanged -= OnDataEntityTypeSelectionChanged;
                    m_toolbarSelectDataEntityType.DisposeChildCommands();
                    m_toolbarSelectDataEntityType.Commands.Clear();
                    m_commandManager.Toolbars.Remove(m_toolbarSelectDataEntityType);
                } else if (value && !m_commandManager.Toolbars.Contains(m_toolbarSelectDataEntityType)) {
                    m_toolbarSelectDataEntityType.DataEntityTypeSelectionChanged += OnDataEntityTypeSelectionChanged;
                    m_commandManager.Toolbars.Add(m_toolbarSelectDataEntityType);
                    m_commandManager.Toolbars.SetIndex(m_toolbarSelectDataEntityType, 1);
                }
            }
        }

        /// <summary>
        /// Only toggles the command's Enabled flag and does not add or remove it; SetReadOnly
        /// writes the same flag.
        /// </summary>
        public bool EnableDeselectAll {
            get { return m_cmdDeselectAll.Enabled; }
            set { m_cmdDeselectAll.Enabled = value; }
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowShowingSelectedDataEntitiesOnly {
            get { return m_cmdViewDataEntities.Commands.Contains(m_cmdShowSelectedEntitiesOnly); }
            set {
                // This command is a child of the view-entities drop-down, not of a toolbar.
                // Removing it unhooks its click handler, and re-adding hooks it again.
                if (!value && m_cmdViewDataEntities.Commands.Contains(m_cmdShowSelectedEntitiesOnly)) {
                    m_cmdShowSelectedEntitiesOnly.Click -= OnShowSelectedEntitiesOnly;
                    m_cmdViewDataEntities.Commands.Remove(m_cmdShowSelectedEntitiesOnly);
                } else if (value && !m_cmdViewDataEntities.Commands.Contains(m_cmdShowSelectedEntitiesOnly)) {
                    m_cmdShowSelectedEntitiesOnly.Click += OnShowSelectedEntitiesOnly;
                    // Its better to display this item as first.
                    m_cmdViewDataEntities.Commands.Add(m_cmdShowSelectedEntitiesOnly);
                    m_cmdViewDataEntities.Commands.SetIndex(m_cmdShowSelectedEntitiesOnly, 0);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowSelectedEntitiesOnly {
            // Reads false while the command is not in the menu, even when its Checked flag is
            // still true; ShowHideEntities reads that flag directly.
            get { return AllowShowingSelectedDataEntitiesOnly && m_cmdShowSelectedEntitiesOnly.Checked; }
            set {
                // Ignored while the option is not allowed. Setting true reapplies visibility for
                // the current tree at once, while setting false only unchecks the command, so
                // hidden nodes reappear at the next UpdateEntitiesVisibility.
                if (AllowShowingSelectedDataEntitiesOnly) {
                    m_cmdShowSelectedEntitiesOnly.Checked = value;
                    if (value && m_searchData.ContainsKey(m_configTree)) {
                        UpdateEntitiesVisibility();
                    }
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string HistorySource {
            get { return m_cmdSelectSearchCriteria.HistorySource; }
            set { m_cmdSelectSearchCriteria.HistorySource = value; }
        }

        [Browsable(false)]
        public Dictionary<LantariaDualTreeView, SearchToolbarTempData> SearchData {
            get { return m_searchData; }
        }

        /// <summary>
        /// Returns the archived nodes of the given DataType for the current tree, or null when no
        /// tree is set.
        /// </summary>
        public List<LantariaTreeNode> this[DataType entity] {
            get {
                if (m_configTree != null) {
                    return m_searchData[m_configTree].ArchiveCollection[entity];
                }

                return null;
            }
        }

        protected bool CanUpdateEntityVisibility {
            get {
                // Blocks visibility changes while no tree is set or while a failed search is
                // shown, so they cannot bring back nodes that the failed search hid.
                if (m_configTree == null || m_configTree.Nodes.Contains(m_searchNotFoundNode)) {
                    return false;
                } 
                return true;
            }
        }

        [XmlIgnore]
        public static List<string> ConfigurationTreeList { get; set; }

        [XmlIgnore]
        public static string Selection {get; set; }

        [XmlIgnore]
        public static string View { get; set; }

        [XmlIgnore]
        public static bool TreeViewExpand { get; set; }

        /// <summary>
        /// Used by Ctrl+F1 handling; leaving it empty turns that help off.
        /// </summary>
        public string HelpNamespaceFile {
            get {
                return m_helpNamespaceFile;
            }
            set {
                m_helpNamespaceFile = value;
            }
        }

        public LantariaTreeSearchToolbar() {
            // Must run first, because every following line uses commands that it creates.
            InitializeComponent();

            // The not-found node uses the checkbox style, like the tree nodes it appears among.
            m_searchNotFoundNode = new LantariaTreeNode(string.Empty, LocalizationHelper.GetString("SearchCriteriaNotFound")) { CheckStyle = ItemCheckStyle.CheckBox };

            m_cmdSelectSearchCriteria.ControlText = LocalizationHelper.GetString("LookFor");
            // Enter in the box triggers a search, entering the box empties it, and leaving an
            // empty box puts the prompt back; Dispose unhooks these four.
            m_cmdSelectSearchCriteria.HostedControl.EditControl.KeyPress += OnSearchBoxKeyDown;
            m_cmdSelectSearchCriteria.HostedControl.LostFocus += OnSearchCriteriaBoxLostFocus;
            m_cmdSelectSearchCriteria.HostedControl.Leave += OnSearchCriteriaBoxLostFocus;
            m_cmdSelectSearchCriteria.HostedControl.Enter += OnSearchCriteriaFocused;
            // Clear stays disabled until PerformSearch has run once.
            m_cmdClearSearch.Enabled = false;
            m_mnuBarSearch.AllowReset = false;

            //Since LantariaPlayerBandBar need clear data and event handling, so disable the backward and forward button temporary.
            m_cmdBackward.Click -= OnBackWard;
            // With the backward command removed and disposed, the Contains(m_cmdBackward) checks
            // in ShowSelectAll and ShowDeselectAll see it as absent.
            m_searchNavigationToolbar.Commands.Remove(m_cmdBackward);
            m_cmdBackward.Dispose();
            m_cmdForward.Click -= OnForward;
            m_searchNavigationToolbar.Commands.Remove(m_cmdForward);
            m_cmdForward.Dispose();
        }

        private void OnCmdClearSearchClick(object sender, CommandEventArgs e) {
            // Clears the last search for the current tree and shows its nodes again according to
            // the current filters.
            if (!m_searchData.ContainsKey(m_configTree)) {
                return;
            }
            if (m_configTree == null) {
                return;
            }

            // Removing the not-found node first makes CanUpdateEntityVisibility true again.
            // Without this, the following UpdateEntitiesVisibility would return early and the
            // nodes hidden by a failed search would stay hidden.
            if (m_configTree.Nodes.Contains(m_searchNotFoundNode)) {
                m_configTree.Nodes.Remove(m_searchNotFoundNode);
            }

            UpdateEntitiesVisibility();
            // Resets the visual state of every node in the tree, not only the matches, to the
            // tree's normal state.
            foreach (LantariaTreeNode node in m_configTree.AllNodes) {
                if (node.TreeView != null) {
                    node.SetVisualState(node.TreeView.NormalState, ItemVisualState.Default);
                }
            }

            m_searchData[m_configTree].MatchedNodes.Clear();
            // Clear disables itself until the next search.
            e.Command.Enabled = false;
            // The search box is refilled with a localized prompt, so PerformSearch must reject
            // that prompt as criteria; it rejects this prompt, "txtEnterPartialEntityName" and an
            // empty box.
            m_cmdSelectSearchCriteria.ControlText = LocalizationHelper.GetString("btnClearSearch");
        }

        private void OnCmdSearchClick(object sender, CommandEventArgs e) {
            if (m_configTree == null) {
                return;
            }

            // An empty box skips the search, but the tree is refreshed either way so that
            // highlight changes get painted.
            string historyTxt = m_cmdSelectSearchCriteria.ControlText;
            if (!string.IsNullOrEmpty(historyTxt)) {
                PerformSearch(historyTxt);
            }
            m_configTree.Refresh();
        }

        private void OnForward(object sender, CommandEventArgs e) {
            if (m_configTree == null) {
                return;
            }
            // A node taken from the forward history becomes selected and is pushed onto the
            // backward history, so the opposite command can return to it.
            LantariaTreeNode node = m_searchData[m_configTree].ForwardHistory.Pop();
            if (node != null) {
                node.Selected = true;
                m_searchData[m_configTree].BackwardHistory.Push(node);
            }
        }

        private void OnBackWard(object sender, CommandEventArgs e) {
            if (m_configTree == null) {
                return;
            }
            // The mirror of OnForward: a node taken from the backward history becomes selected and
            // is pushed onto the forward history.
            LantariaTreeNode node = m_searchData[m_configTree].BackwardHistory.Pop();
            if (node != null) {
                node.Selected = true;
                m_searchData[m_configTree].ForwardHistory.Push(node);
            }
        }

        private void OnSearchBoxKeyDown(object sender, KeyPressEventArgs e) {
            // '\r' is the Enter key; a search started this way runs through the search command's
            // click, the same path as the button.
            if (e.KeyChar == '\r') {
                m_cmdSearch.PerformClick();
            }
        }

        private void OnSearchCriteriaFocused(object sender, EventArgs e) {
            // Entering the box empties it, removing the prompt and also any earlier criteria text.
            m_cmdSelectSearchCriteria.ControlText = string.Empty;
        }

        private void OnSearchCriteriaBoxLostFocus(object sender, EventArgs e) {
            // Both LostFocus and Leave call this handler; the second call sees text that is no
            // longer empty and changes nothing.
            if (string.IsNullOrEmpty(m_cmdSelectSearchCriteria.ControlText.Trim())) {
                m_cmdSelectSearchCriteria.ControlText = LocalizationHelper.GetString("TxtLookFor");
            }
        }

        private void OnSearchNavigationToolbarClicked(object sender, EventArgs e) {
            // Clicking a toolbar gives it focus, which the Ctrl+F1 handler checks through Focused.
            m_searchNavigationToolbar.Focus();
        }

        private void OnBarSearchToolbarClicked(object sender, EventArgs e) {
            m_mnuBarSearch.Focus();
        }

        private void OnCmdSelectAllClick(object sender, CommandEventArgs e) {
            SetAllNodesSelectionState(true);
        }

        private void OnCmdDeselectAllClicked(object sender, CommandEventArgs e) {
            SetAllNodesSelectionState(false);
        }

        private void OnExpandSelectedEntities(object sender, CommandEventArgs e) {
            // Expands the whole subtree of each selected node. Every selected node is expected to
            // be a LantariaTreeNode, because of the cast.
            if (m_configTree != null) {
                foreach (NTreeNode selectedNode in m_configTree.SelectedNodes) {
                    ((LantariaTreeNode)selectedNode).ExpandAll();
                }
            }
        }

        private void OnCollapseSelectedEntities(object sender, CommandEventArgs e) {
            if (m_configTree == null) {
                return;
            }
            // Collapses the whole subtree under each selected node; the same cast precondition
            // applies.
            if (m_configTree.SelectedNodes != null) {
                foreach (NTreeNode selectedNode in m_configTree.SelectedNodes) {
                    ((LantariaTreeNode)selectedNode).CollapseAll();
                }
            }
        }

        private void OnEntityTypeViewSettingChanged(object sender, CommandEventArgs e) {
            // The handler flips the check itself. The tag holds either an IList<DataType> from
            // AddViewDataTypeCommands or a DataDomain from InitializeEntityViewToolbar. For a
            // list, each type gets its own key with the new value: unchecking a command tagged [A,
            // B] yields {(DataType,"A"): false, (DataType,"B"): false}. No tree node is changed
            // here; the change only goes out through the event.
            e.Command.Checked = !e.Command.Checked;
            object tag = e.Command.Properties.Tag;
            var dict = new Dictionary<KeyValuePair<Type, string>, bool>();
            var dataType = tag as IList<DataType>;
            if (dataType != null) {
                foreach (DataType type in dataType) {
                    dict.Add(new KeyValuePair<Type, string>(type.GetType(), type.ToString()), e.Command.Checked);
                }
            } else {
                dict.Add(new KeyValuePair<Type, string>(tag.GetType(), tag.ToString()), e.Command.Checked);
            }
            if (DataEntityTypeSelectionChange != null) {
                DataEntityTypeSelectionChange(this, new DataEntityTypeSelectionChangeEventArgs(DataEntityTypeChangeMode.Visibility, dict));
            }
        }

        private void OnShowSelectedEntitiesOnly(object sender, CommandEventArgs e) {
            // The flipped flag is what ShowHideEntities reads to choose between showing every node
            // and showing only checked or selected ones.
            if (!m_searchData.ContainsKey(m_configTree)) {
                return;
            }
            e.Command.Checked = !e.Command.Checked;
            UpdateEntitiesVisibility();
        }

        private void OnDataEntityTypeSelectionChanged(object sender, DataEntityTypeSelectionChangeEventArgs e) {
            // Handles changes from the entity type toolbar. DataType keys are parsed back from
            // their names and applied with the event's value as is, without the view-menu checks
            // that UpdateEntitiesVisibility combines. Any DataDomain key triggers a full pass over
            // the toolbar's data types, because domain filtering happens inside ShowHideEntities.
            // Keys of other types are ignored, and the event is then forwarded unchanged to this
            // control's listeners.
            if (m_configTree == null || !m_searchData.ContainsKey(m_configTree)) {
                return;
            }
            Dictionary<KeyValuePair<Type, string>, bool> entitiesVisible = e.EntityTypeSelection;
            foreach (KeyValuePair<Type, string> item in entitiesVisible.Keys) {
                if (item.Key == typeof(DataType)) {
                    var dataType = (DataType)Enum.Parse(item.Key, item.Value);
                    ShowHideEntities(entitiesVisible[item], dataType);
                    continue;
                }
                if (item.Key == typeof(DataDomain)) {
                    ShowHideEntities();
                }
            }
            if (DataEntityTypeSelectionChange != null) {
                DataEntityTypeSelectionChange(this, e);
            }
        }

        private void OnCommandManagerPreviewKeyDown(object sender, KeyEventArgs e) {
            // Control must be the only modifier: comparing the whole ModifierKeys value rules out
            // Ctrl+Shift+F1. Help is tied to whichever of the two toolbars has focus; if neither
            // has focus, nothing happens.
            if (e.KeyCode == Keys.F1 && (int)ModifierKeys == (int)Keys.Control &&
                !string.IsNullOrEmpty(m_helpNamespaceFile)) {
                if (m_searchNavigationToolbar.Focused) {
                    LantariaHelp.ShowHelp(m_searchNavigationToolbar, m_helpNamespaceFile, CONFIG_TOOLBAR_HELP);
                } else if (m_mnuBarSearch.Focused) {
                    LantariaHelp.ShowHelp(m_mnuBarSearch, m_helpNamespaceFile, CONFIG_TOOLBAR_HELP);
                }
            }
        }

        /// <summary>
        /// Raised in Visibility mode by view-menu toggles and in Selection mode by Select All or
        /// Deselect All when there are no matches, and forwarded from the entity type toolbar.
        /// </summary>
        public event EventHandler<DataEntityTypeSelectionChangeEventArgs> DataEntityTypeSelectionChange;

        public virtual void PerformSearch(string criteria) {
            // Validation tests the box text, not the criteria argument; the argument only goes to
            // GetNodes. A rejected search warns the user and empties the box.
            if (m_cmdSelectSearchCriteria.ControlText == LocalizationHelper.GetString("txtEnterPartialEntityName") || m_cmdSelectSearchCriteria.ControlText == LocalizationHelper.GetString("btnClearSearch") || string.IsNullOrEmpty(m_cmdSelectSearchCriteria.ControlText.Trim())) {
                LantariaMessageBox.ShowWarning(LocalizationHelper.GetString("SearchEmptyWarning"));
                m_cmdSelectSearchCriteria.ControlText = string.Empty;
                return;
            }
            if (m_configTree == null) {
                return;
            }
            if (m_configTree.Nodes.Contains(m_searchNotFoundNode)) {
                m_configTree.Nodes.Remove(m_searchNotFoundNode);
            }
            // Highlighting from the previous search is reset to normal before the match list is
            // replaced.
            foreach (LantariaTreeNode item in m_searchData[m_configTree].MatchedNodes) {
                if (item.TreeView != null) {
                    item.SetVisualState(item.TreeView.NormalState, ItemVisualState.Default);
                }
            }
            m_searchData[m_configTree].MatchedNodes.Clear();
            // The next line also accepts a null result, which counts as no matches.
            m_searchData[m_configTree].MatchedNodes = m_configTree.GetNodes(criteria);
            if (m_searchData[m_configTree].MatchedNodes != null && m_searchData[m_configTree].MatchedNodes.Count > 0) {
                HighlightSearch();
            } else {
                // No matches: every node is hidden and the not-found node is added at the root,
                // which blocks visibility updates until the next clear or a successful search
                // removes it.
                foreach (LantariaTreeNode node in m_configTree.AllNodes) {
                    node.Visible = false;
                }
                if (!m_configTree.Nodes.Contains(m_searchNotFoundNode)) {
                    m_configTree.Nodes.Add(m_searchNotFoundNode);
                }
            }
            // The box text is persisted and Clear is enabled after both outcomes.
            m_cmdSelectSearchCriteria.PersistContent();
            m_cmdClearSearch.Enabled = true;
        }

        public virtual void UpdateEntitiesVisibility() {
            if (!CanUpdateEntityVisibility) {
                return;
            }
            // Starts from the toolbar's selection per DataType and ANDs in every view command that
            // lists the type. Example: toolbar {A: true} and an unchecked command [A, B] give {A:
            // false, B: false}, with B added from the menu alone. DataDomain commands are skipped
            // here because their tag is not a list; ShowHideEntities applies domains through
            // IsEntityVisible.
            Dictionary<DataType, bool> datatypesVisible = m_toolbarSelectDataEntityType.GetDataTypeSelectionState();
            foreach (NCommand cmd in m_cmdViewDataEntities.Commands) {
                var dataTypes = cmd.Properties.Tag as IList<DataType>;
                if (dataTypes != null) {
                    foreach (DataType dataType in dataTypes) {
                        if (datatypesVisible.ContainsKey(dataType)) {
                            datatypesVisible[dataType] &= cmd.Checked;
                        } else {
                            datatypesVisible.Add(dataType, cmd.Checked);
                        }
                    }
                }
            }

            foreach (DataType dataType in datatypesVisible.Keys) {
                ShowHideEntities(datatypesVisible[dataType], dataType);
            }
        }

        public bool IsEntityVisible(DataType dataType) {
            // When the type toolbar is present and has the type selected, the result is the check
            // of the first menu command listing the type, or false if no command lists it. Types
            // that the toolbar does not select return true. Without the toolbar, only the menu
            // check counts.
            if (AllowDataEntityTypeSelection) {
                Dictionary<DataType, bool> datatypesVisible = m_toolbarSelectDataEntityType.GetDataTypeSelectionState();
                if (datatypesVisible.ContainsKey(dataType) && datatypesVisible[dataType]) {
                    NCommand matchCommand = FindViewEntityCommand(dataType);
                    return matchCommand != null && matchCommand.Checked;
                }
            } else {
                NCommand matchCommand = FindViewEntityCommand(dataType);
                return matchCommand != null && matchCommand.Checked;
            }
            return true;
        }

        public bool IsEntityAvailable(DataType dataType) {
            // Without the type toolbar this is always false, so SetAllNodesSelectionState then
            // builds an empty set and raises no event.
            if (AllowDataEntityTypeSelection) {
                Dictionary<DataType, bool> datatypesVisible = m_toolbarSelectDataEntityType.GetDataTypeSelectionState();
                return datatypesVisible.ContainsKey(dataType) && datatypesVisible[dataType];
            }
            return false;
        }

        public bool IsEntityVisible(DataDomain dataDomain) {
            // Follows the same rules as the DataType overload, except that domains the toolbar
            // does not select return false. ShowHideEntities uses this to build its list of
            // visible domains.
            if (AllowDataEntityTypeSelection) {
                Dictionary<DataDomain, bool> domainVisible = m_toolbarSelectDataEntityType.GetDataDomainSelectionState();
                if (domainVisible.ContainsKey(dataDomain) && domainVisible[dataDomain]) {
                    NCommand matchCommand = FindViewEntityCommand(dataDomain);
                    return matchCommand != null && matchCommand.Checked;
                }
            } else {
                NCommand matchCommand = FindViewEntityCommand(dataDomain);
                return matchCommand != null && matchCommand.Checked;
            }
            return false;
        }

        public bool IsEntityAvailable(DataDomain dataDomain) {
            // True only when the type toolbar is present and marks the domain as selected.
            if (AllowDataEntityTypeSelection) {
                Dictionary<DataDomain, bool> domainVisible = m_toolbarSelectDataEntityType.GetDataDomainSelectionState();
                return domainVisible.ContainsKey(dataDomain) && domainVisible[dataDomain];
            }
            return false;
        }

        public void UpdateEntitiesVisibility(DataEntityTypeChangeMode changeMode, DataType dataType, bool visible) {
            // Visibility mode sets the check of the first command listing the type. Availability
            // mode also enables or disables that command, so the user cannot re-check an
            // unavailable type, and passes the change on to the type toolbar. Any other mode
            // changes nothing, but visibility is still reapplied at the end.
            if (changeMode == DataEntityTypeChangeMode.Visibility) {
                foreach (NCommand cmd in m_cmdViewDataEntities.Commands) {
                    // Commands built by AddViewDataTypeCommands carry a list of data types; the
                    // first command whose list holds the type is changed.
                    var dataTypes = cmd.Properties.Tag as IList<DataType>;
                    if (dataTypes != null && dataTypes.Contains(dataType)) {
                        cmd.Checked = visible;
                        break;
                    }
                }
            } else if (changeMode == DataEntityTypeChangeMode.Availability) {
                foreach (NCommand cmd in m_cmdViewDataEntities.Commands) {
                    var dataTypes = cmd.Properties.Tag as IList<DataType>;
                    if (dataTypes != null && dataTypes.Contains(dataType)) {
                        cmd.Checked = visible;
                        cmd.Enabled = visible;
                        break;
                    }
                }
                m_toolbarSelectDataEntityType.UpdateDataEntityTypeVisibility(dataType, visible);
            }
            UpdateEntitiesVisibility();
        }

        public void UpdateEntitiesVisibility(DataEntityTypeChangeMode changeMode, DataDomain dataDomain, bool visible) {
            // Same as the DataType overload, but it matches the command whose tag is this
            // DataDomain.
            if (changeMode == DataEntityTypeChangeMode.Visibility) {
                foreach (NCommand cmd in m_cmdViewDataEntities.Commands) {
                    if (cmd.Properties.Tag is DataDomain && (DataDomain)cmd.Properties.Tag == dataDomain) {
                        cmd.Checked = visible;
                        break;
                    }
                }
            } else if (changeMode == DataEntityTypeChangeMode.Availability) {
                foreach (NCommand cmd in m_cmdViewDataEntities.Commands) {
                    if (cmd.Properties.Tag is DataDomain && (DataDomain)cmd.Properties.Tag == dataDomain) {
                        cmd.Checked = visible;
                        cmd.Enabled = visible;
                        break;
                    }
                }
                m_toolbarSelectDataEntityType.UpdateDataEntityTypeVisibility(dataDomain, visible);
            }
            UpdateEntitiesVisibility();
        }

        /// <summary>
        /// Sets the read only property for the data entity type toolbar.
        ///  - When set to true, no modifications to the entity type selection or node selection can be done.
        ///  - When set to false, the toolbar can be modified.
        /// </summary>
        /// <param name="readOnly">specifies if the entity type selection can be changed by the user via the gui.</param>
        public void SetReadOnly(bool readOnly) {
            // Only Select All, Deselect All and the type toolbar are locked; search, the view menu
            // and expand or collapse stay usable.
            m_cmdSelectAll.Enabled = !readOnly;
            m_cmdDeselectAll.Enabled = !readOnly;
            m_toolbarSelectDataEntityType.SetReadOnly(readOnly);
        }

        public void ClearConfigurationData() {
            // Per-tree data and tree nodes go first, then the menu and type toolbar commands;
            // InitializeEntityViewToolbar must run again before the view menu has its type and
            // domain entries.
            ClearAllData();
            DeregisterToolbarEvents();
        }

        protected void ShowHideEntities(bool show, DataType dataType) {
            // Needs a current tree with an entry in m_searchData. The hide path cascades according
            // to the tree's CascadeHidingNode setting, while nodes hidden on the show path always
            // cascade.
            if (!show) {
                foreach (LantariaTreeNode node in m_searchData[m_configTree].ArchiveCollection[dataType]) {
                    m_configTree.HideNode(node, m_configTree.CascadeHidingNode);
                }
            } else {
                // The visible domains are computed once per call rather than once per node.
                List<DataDomain> visibleDataDomains = Enum.GetValues(typeof(DataDomain)).Cast<DataDomain>().Where(IsEntityVisible).ToList();

                foreach (LantariaTreeNode node in m_searchData[m_configTree].ArchiveCollection[dataType]) {
                    // Only data item nodes that carry an entity are filtered by domain; every
                    // other node counts as being in a visible domain.
                    bool domainVisible = true;
                    var dataItemNode = node as LantariaDataItemTreeNode;
                    if (dataItemNode != null) {
                        IDataEntity dataEntity = dataItemNode.DataEntity;
                        if (dataEntity != null) {
                            domainVisible = visibleDataDomains.Contains(dataEntity.DataDomain);
                        }
                    }
                    if (domainVisible) {
                        if (m_cmdShowSelectedEntitiesOnly.Checked) {
                            // In selected-only mode, a tree that is not in checkbox style shows
                            // nodes whose CheckState is CheckedNormal, while a checkbox-style tree
                            // shows nodes whose Selected is true.
                            if (m_configTree.ItemCheckStyle != ItemCheckStyle.CheckBox) {
                                if (node.CheckState == ItemCheckState.CheckedNormal) {
                                    m_configTree.ShowNode(node);
                                } else {
                                    m_configTree.HideNode(node, true);
                                }
                            } else {
                                if (node.Selected) {
                                    m_configTree.ShowNode(node);
                                } else {
                                    m_configTree.HideNode(node, true);
                                }
                            }
                        } else {
                            m_configTree.ShowNode(node);
                        }
                    } else {
                        m_configTree.HideNode(node, true);
                    }
                }
            }
        }

        protected void AddViewDataTypeCommands(Dictionary<string, List<DataType>> dataTypesDict, bool useSeparator) {
            // Adds one checked command per key, tagged with its type list and appended after the
            // existing commands. The label uses the system name of the list's first type, or the
            // key when the list is empty: "X" mapped to [A, B] is labelled from A, and "Y" mapped
            // to [] from "Y". With useSeparator set, only the first added command begins a group.
            bool beginGrp = useSeparator;
            foreach (string key in dataTypesDict.Keys) {
                var cmd = new NCommand { Properties = { Tag = dataTypesDict[key] } };
                
                string systemName = dataTypesDict[key].Count > 0 ? DataTypeHelper.GetSystemName(dataTypesDict[key][0]) :  key;

                cmd.Properties.Text = LocalizationHelper.GetString("dlgActiveDataTypeViewControl-cb", systemName);
                if (useSeparator) {
                    cmd.Properties.BeginGroup = beginGrp;
                    beginGrp = false;
                }
                cmd.Checked = true;
                cmd.Click += OnEntityTypeViewSettingChanged;
                m_cmdViewDataEntities.Commands.Add(cmd);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && !IsDisposed) {
                // Dispose also unhooks the handler that InitializeComponent hooked, matching what
                // the AllowDataEntityTypeSelection setter does.
                m_toolbarSelectDataEntityType.DataEntityTypeSelectionChanged -= OnDataEntityTypeSelectionChanged;
                // Cleanup runs only on the first explicit dispose, so managed child commands and
                // the tree are not touched on the finalizer path.
                ClearConfigurationData();
                // The search box handlers are removed here and not in ClearConfigurationData, so a
                // control that is cleared and set up again keeps a working search box.
                DeregisterSearchCommandEvents();
            }

            if (disposing && (components != null)) {
                // components owns the command bars manager and the image list.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void InitializeEntityViewToolbar(Dictionary<string, List<DataType>> dataTypesDict) {
            // this handles the old data types
            AddViewDataTypeCommands(dataTypesDict, true);

            // this handles the data domains
            bool beginGrp = true;
            foreach (DataDomain dataDomain in Enum.GetValues(typeof(DataDomain))) {
                var cmd = new NCommand { Properties = { Tag = dataDomain } };
                string systemName = LocalizationHelper.GetString(dataDomain);
                cmd.Properties.Text = LocalizationHelper.GetString("dlgActiveDataDomainViewControl-cb", systemName);
                cmd.Properties.BeginGroup = beginGrp;
                cmd.Checked = true;
                cmd.Click += OnEntityTypeViewSettingChanged;
                m_cmdViewDataEntities.Commands.Add(cmd);
                beginGrp = false;
            }
            // The type toolbar is filled only while it is shown.
            if (AllowDataEntityTypeSelection) {
                m_toolbarSelectDataEntityType.InitializeDataEntityTypeCommands(dataTypesDict);
            }
        }

        private NCommand FindViewEntityCommand(DataType dataType) {
            // Returns the first command whose type list holds the type, or null if there is none;
            // later commands that list the same type are never consulted.
            return m_cmdViewDataEntities.Commands.Cast<NCommand>()
                .Select(cmd => new { cmd, dataTypes = cmd.Properties.Tag as IList<DataType> })
                .Where(c => c.dataTypes != null && c.dataTypes.Contains(dataType))
                .Select(c => c.cmd)
                .FirstOrDefault();
        }

        private NCommand FindViewEntityCommand(DataDomain dataDomain) {
            // Returns the first command tagged with this domain, or null if there is none.
            return m_cmdViewDataEntities.Commands.Cast<NCommand>().FirstOrDefault(cmd => cmd.Properties.Tag is DataDomain && (DataDomain)cmd.Properties.Tag == dataDomain);
        }

        private void HighlightSearch() {
            // Matches are painted with the tree's SelectedState; a node that no longer belongs to
            // a tree is skipped. PerformSearch and clear search restore NormalState.
            foreach (LantariaTreeNode item in m_searchData[m_configTree].MatchedNodes) {
                if (item.TreeView != null) {
                    item.SetVisualState(item.TreeView.SelectedState, ItemVisualState.Default);
                }
            }
        }

        private void ShowHideEntities() {
            // Reapplies every data type from the type toolbar's state alone, without the view-menu
            // checks; used when a domain changes, because domain filtering happens per DataType
            // node.
            Dictionary<DataType, bool> datatypesVisible = m_toolbarSelectDataEntityType.GetDataTypeSelectionState();
            foreach (KeyValuePair<DataType, bool> pair in datatypesVisible) {
                ShowHideEntities(pair.Value, pair.Key);
            }
        }

        private void UpdateDataEntitySelectionState(DataDomain dataDomain, bool selected) {
            // Check-state updates are suspended for all nodes but the last one and turned back on
            // just before it. With 3 nodes, indexes 0 and 1 are set with the flag false, then it
            // is set to true and index 2 is set.
            var nodes = new List<LantariaTreeNode>();
            m_configTree.GetNodes(m_configTree.Nodes, dataDomain, nodes);
            if (nodes.Count > 0) {
                m_configTree.CanUpdateCheckState = false;
                for (var i = 0; i < nodes.Count; i++) {
                    if (i == nodes.Count - 1) {
                        m_configTree.CanUpdateCheckState = true;
                    }
                    nodes[i].CheckState = selected ? ItemCheckState.CheckedNormal : ItemCheckState.NotChecked;
                }
            }
        }

        private void SetAllNodesSelectionState(bool selected) {
            // Does nothing when no tree is set or the tree has no nodes.
            if (m_configTree == null || m_configTree.Nodes.Count == 0) {
                return;
            }
            // With no search matches, the tree is not touched here: a Selection-mode event carries
            // every available DataType with the requested state, and it is raised only when at
            // least one type is available.
            if (m_searchData[m_configTree].MatchedNodes.Count == 0) {
                Dictionary<KeyValuePair<Type, string>, bool> items = Enum.GetValues(typeof(DataType))
                    .Cast<DataType>()
                    .Where(IsEntityAvailable)
                    .ToDictionary(
                        dataType => new KeyValuePair<Type, string>(typeof(DataType), dataType.ToString()),
                        dataType => selected);
                if (items.Count > 0) {
                    if (DataEntityTypeSelectionChange != null) {
                        DataEntityTypeSelectionChange(this, new DataEntityTypeSelectionChangeEventArgs(DataEntityTypeChangeMode.Selection, items));
                    }
                }
            } else {
                // With matches, the leaves under every matched node are checked or unchecked
                // directly. For example, two matches with 3 and 2 leaves set 5 leaves.
                var leaves = new List<LantariaTreeNode>();
                foreach (LantariaTreeNode node in m_searchData[m_configTree].MatchedNodes) {
                    leaves.AddRange(node.GetLeaves());
                }
                foreach (LantariaTreeNode item in leaves) {
                    item.CheckState = selected ? ItemCheckState.CheckedNormal : ItemCheckState.NotChecked;
                }
            }
        }

        private void DeregisterSearchCommandEvents() {
            // Unhooks the four handlers that the constructor hooked on the search box.
            m_cmdSelectSearchCriteria.HostedControl.EditControl.KeyPress -= OnSearchBoxKeyDown;
            m_cmdSelectSearchCriteria.HostedControl.LostFocus -= OnSearchCriteriaBoxLostFocus;
            m_cmdSelectSearchCriteria.HostedControl.Leave -= OnSearchCriteriaBoxLostFocus;
            m_cmdSelectSearchCriteria.HostedControl.Enter -= OnSearchCriteriaFocused;
        }

        private void DeregisterToolbarEvents() {
            // The show-selected-only command is taken out before DisposeChildren so that it
            // survives, then put back as the only child; its own click handler stays attached.
            m_cmdViewDataEntities.Commands.Remove(m_cmdShowSelectedEntitiesOnly);
            foreach (NCommand cmd in m_cmdViewDataEntities.Commands) {
                cmd.Click -= OnEntityTypeViewSettingChanged;
            }
            m_cmdViewDataEntities.Commands.DisposeChildren();
            m_cmdViewDataEntities.Commands.Clear();
            m_cmdViewDataEntities.Commands.Add(m_cmdShowSelectedEntitiesOnly);
            m_toolbarSelectDataEntityType.DisposeChildCommands();
            m_toolbarSelectDataEntityType.Commands.Clear();
        }

        public void ClearAllData() {
            // Clears the data for every tree, not only the current one, and removes the nodes only
            // of the current tree. m_configTree still points at that tree but has no entry;
            // handlers that check ContainsKey return early until SearchTree is set again, which
            // recreates the entry.
            foreach (SearchToolbarTempData element in m_searchData.Values) {
                element.ClearAll();
            }
            m_searchData.Clear();
            if (m_configTree != null) {
                m_configTree.ClearAllNodes();
            }
        }

        /// <summary>
        /// Designer setup: the navigation bar, type toolbar and search bar are placed on rows 0, 1
        /// and 3, image indexes refer to m_lstImages, and m_cmdShowSelectedEntitiesOnly starts as
        /// the only child of the view-entities menu.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(LantariaTreeSearchToolbar));
            m_commandManager = new NCommandBarsManager(components);
            m_searchNavigationToolbar = new NDockingToolbar();
            m_cmdBackward = new NCommand();
            m_cmdForward = new NCommand();
            m_cmdSelectAll = new NCommand();
            m_cmdDeselectAll = new NCommand();
            m_cmdViewDataEntities = new NCommand();
            m_cmdShowSelectedEntitiesOnly = new NCommand();
            m_expandSelected = new NCommand();
            m_collapseSelected = new NCommand();
            m_lstImages = new ImageList(components);
            m_toolbarSelectDataEntityType = new LantariaSelectDataEntityTypeToolbar();
            m_mnuBarSearch = new NDockingToolbar();
            m_cmdSelectSearchCriteria = new LantariaPersistentComboBoxCommand();
            m_cmdSearch = new NCommand();
            m_cmdClearSearch = new NCommand();
            ((ISupportInitialize)m_commandManager).BeginInit();
            SuspendLayout();
            // 
            // m_commandManager
            // 
            m_commandManager.AllowCustomize = false;
            m_commandManager.Palette.Scheme = ColorScheme.Custom;
            m_commandManager.Palette.CheckedDark = Color.FromArgb(208, 221, 242);
            m_commandManager.Palette.CheckedLight = Color.FromArgb(208, 221, 242);
            m_commandManager.Palette.ControlBorder = Color.FromArgb(127, 157, 185);
            m_commandManager.Palette.ControlDark = Color.FromArgb(214, 211, 205);
            m_commandManager.Palette.ControlLight = Color.FromArgb(248, 247, 240);
            m_commandManager.Palette.Highlight = SystemColors.Highlight;
            m_commandManager.Palette.HighlightDark = Color.FromArgb(174, 196, 232);
            m_commandManager.Palette.HighlightLight = Color.FromArgb(174, 196, 232);
            m_commandManager.Palette.HighlightText = SystemColors.HighlightText;
            m_commandManager.Palette.Menu = Color.FromArgb(255, 255, 255);
            m_commandManager.Palette.PressedLight = Color.FromArgb(193, 210, 238);
            m_commandManager.Palette.SecondaryBorder = Color.FromArgb(250, 250, 250);
            m_commandManager.Palette.SelectedBorder = Color.FromArgb(17, 35, 66);
            m_commandManager.Palette.Window = SystemColors.Window;
            m_commandManager.ParentControl = this;
            m_commandManager.Shortcut = new NShortcut(0, 0);
            m_commandManager.Toolbars.Add(m_searchNavigationToolbar);
            m_commandManager.Toolbars.Add(m_toolbarSelectDataEntityType);
            m_commandManager.Toolbars.Add(m_mnuBarSearch);
            m_commandManager.PreviewKeyDown += OnCommandManagerPreviewKeyDown;
            // 
            // m_searchNavigationToolbar
            // 
            m_searchNavigationToolbar.AllowDelete = false;
            m_searchNavigationToolbar.AllowHide = false;
            m_searchNavigationToolbar.AllowRename = false;
            m_searchNavigationToolbar.AllowReset = false;
            m_searchNavigationToolbar.CanDockBottom = false;
            m_searchNavigationToolbar.CanDockLeft = false;
            m_searchNavigationToolbar.CanDockRight = false;
            m_searchNavigationToolbar.CanFloat = false;
            m_searchNavigationToolbar.Commands.AddRange(new NCommand[] {
                m_cmdBackward,
                m_cmdForward,
                m_cmdSelectAll,
                m_cmdDeselectAll,
                m_cmdViewDataEntities,
                m_expandSelected,
                m_collapseSelected});
            m_searchNavigationToolbar.DefaultLocation = new Point(1, 0);
            m_searchNavigationToolbar.HasGripper = false;
            m_searchNavigationToolbar.ImageList = m_lstImages;
            resources.ApplyResources(m_searchNavigationToolbar, "m_searchNavigationToolbar");
            m_searchNavigationToolbar.Name = "m_searchNavigationToolbar";
            m_searchNavigationToolbar.Palette.Scheme = ColorScheme.Custom;
            m_searchNavigationToolbar.Palette.CheckedDark = Color.FromArgb(208, 221, 242);
            m_searchNavigationToolbar.Palette.CheckedLight = Color.FromArgb(208, 221, 242);
            m_searchNavigationToolbar.Palette.ControlBorder = Color.FromArgb(127, 157, 185);
            m_searchNavigationToolbar.Palette.ControlDark = Color.FromArgb(214, 211, 205);
            m_searchNavigationToolbar.Palette.ControlLight = Color.FromArgb(248, 247, 240);
            m_searchNavigationToolbar.Palette.Highlight = SystemColors.Highlight;
            m_searchNavigationToolbar.Palette.HighlightDark = Color.FromArgb(174, 196, 232);
            m_searchNavigationToolbar.Palette.HighlightLight = Color.FromArgb(174, 196, 232);
            m_searchNavigationToolbar.Palette.HighlightText = SystemColors.HighlightText;
            m_searchNavigationToolbar.Palette.Menu = Color.FromArgb(255, 255, 255);
            m_searchNavigationToolbar.Palette.PressedLight = Color.FromArgb(193, 210, 238);
            m_searchNavigationToolbar.Palette.SecondaryBorder = Color.FromArgb(250, 250, 250);
            m_searchNavigationToolbar.Palette.SelectedBorder = Color.FromArgb(17, 35, 66);
            m_searchNavigationToolbar.Palette.Window = SystemColors.Window;
            m_searchNavigationToolbar.PrefferedRowIndex = 0;
            m_searchNavigationToolbar.RowIndex = 0;
            m_searchNavigationToolbar.Click += OnSearchNavigationToolbarClicked;
            // 
            // m_cmdBackward
            // 
            m_cmdBackward.Enabled = false;
            m_cmdBackward.Properties.ImageIndex = 1;
            m_cmdBackward.Properties.Text = resources.GetString("m_cmdBackward.Properties.Text");
            m_cmdBackward.Properties.TooltipImage = false;
            m_cmdBackward.Properties.TooltipText = resources.GetString("m_cmdBackward.Properties.TooltipText");
            m_cmdBackward.Click += OnBackWard;
            // 
            // m_cmdForward
            // 
            m_cmdForward.Enabled = false;
            m_cmdForward.Properties.ImageIndex = 0;
            m_cmdForward.Properties.Text = resources.GetString("m_cmdForward.Properties.Text");
            m_cmdForward.Properties.TooltipImage = false;
            m_cmdForward.Properties.TooltipText = resources.GetString("m_cmdForward.Properties.TooltipText");
            m_cmdForward.Click += OnForward;
            // 
            // m_cmdSelectAll
            // 
            m_cmdSelectAll.Properties.ImageIndex = 8;
            m_cmdSelectAll.Properties.Text = resources.GetString("m_cmdSelectAll.Properties.Text");
            m_cmdSelectAll.Properties.TooltipImage = false;
            m_cmdSelectAll.Properties.TooltipText = resources.GetString("m_cmdSelectAll.Properties.TooltipText");
            m_cmdSelectAll.Click += OnCmdSelectAllClick;
            // 
            // m_cmdDeselectAll
            // 
            m_cmdDeselectAll.Properties.ImageIndex = 7;
            m_cmdDeselectAll.Properties.Text = resources.GetString("m_cmdDeselectAll.Properties.Text");
            m_cmdDeselectAll.Properties.TooltipImage = false;
            m_cmdDeselectAll.Properties.TooltipText = resources.GetString("m_cmdDeselectAll.Properties.TooltipText");
            m_cmdDeselectAll.Click += OnCmdDeselectAllClicked;
            // 
            // m_cmdViewDataEntities
            // 
            m_cmdViewDataEntities.Commands.AddRange(new NCommand[] {
                m_cmdShowSelectedEntitiesOnly});
            m_cmdViewDataEntities.Properties.BeginGroup = true;
            m_cmdViewDataEntities.Properties.ImageIndex = 5;
            m_cmdViewDataEntities.Properties.Text = resources.GetString("m_cmdViewDataEntities.Properties.Text");
            m_cmdViewDataEntities.Properties.TooltipImage = false;
            m_cmdViewDataEntities.Properties.TooltipText = resources.GetString("m_cmdViewDataEntities.Properties.TooltipText");
            // 
            // m_cmdShowSelectedEntitiesOnly
            // 
            m_cmdShowSelectedEntitiesOnly.Properties.Text = resources.GetString("m_cmdShowSelectedEntitiesOnly.Properties.Text");
            m_cmdShowSelectedEntitiesOnly.Click += OnShowSelectedEntitiesOnly;
            // 
            // m_expandSelected
            // 
            m_expandSelected.Properties.BeginGroup = true;
            m_expandSelected.Properties.ImageIndex = 3;
            m_expandSelected.Properties.Text = resources.GetString("m_expandSelected.Properties.Text");
            m_expandSelected.Properties.TooltipImage = false;
            m_expandSelected.Properties.TooltipText = resources.GetString("m_expandSelected.Properties.TooltipText");
            m_expandSelected.Click += OnExpandSelectedEntities;
            // 
            // m_collapseSelected
            // 
            m_collapseSelected.Properties.ImageIndex = 4;
            m_collapseSelected.Properties.Text = resources.GetString("m_collapseSelected.Properties.Text");
            m_collapseSelected.Properties.TooltipImage = false;
            m_collapseSelected.Properties.TooltipText = resources.GetString("m_collapseSelected.Properties.TooltipText");
            m_collapseSelected.Click += OnCollapseSelectedEntities;
            // 
            // m_lstImages
            // 
            m_lstImages.ImageStream = (ImageListStreamer)resources.GetObject("m_lstImages.ImageStream");
            m_lstImages.TransparentColor = Color.Transparent;
            m_lstImages.Images.SetKeyName(0, "");
            m_lstImages.Images.SetKeyName(1, "");
            m_lstImages.Images.SetKeyName(2, "Image2");
            m_lstImages.Images.SetKeyName(3, "Image3");
            m_lstImages.Images.SetKeyName(4, "Image4");
            m_lstImages.Images.SetKeyName(5, "Image5");
            m_lstImages.Images.SetKeyName(6, "");
            m_lstImages.Images.SetKeyName(7, "");
            m_lstImages.Images.SetKeyName(8, "");
            m_lstImages.Images.SetKeyName(9, "Image9");
            m_lstImages.Images.SetKeyName(10, "Image10");
            m_lstImages.Images.SetKeyName(11, "Image11");
            m_lstImages.Images.SetKeyName(12, "Image12");
            m_lstImages.Images.SetKeyName(13, "Image13");
            // 
            // m_toolbarSelectDataEntityType
            // 
            m_toolbarSelectDataEntityType.AllowDelete = false;
            m_toolbarSelectDataEntityType.AllowRename = false;
            m_toolbarSelectDataEntityType.AllowReset = false;
            m_toolbarSelectDataEntityType.CanDockBottom = false;
            m_toolbarSelectDataEntityType.CanDockLeft = false;
            m_toolbarSelectDataEntityType.CanDockRight = false;
            m_toolbarSelectDataEntityType.CanFloat = false;
            m_toolbarSelectDataEntityType.DefaultLocation = new Point(0, 27);
            m_toolbarSelectDataEntityType.HasGripper = false;
            m_toolbarSelectDataEntityType.HasPendantCommand = false;
            m_toolbarSelectDataEntityType.Name = "m_toolbarSelectDataEntityType";
            m_toolbarSelectDataEntityType.Palette.Scheme = ColorScheme.Custom;
            m_toolbarSelectDataEntityType.Palette.CheckedDark = Color.FromArgb(208, 221, 242);
            m_toolbarSelectDataEntityType.Palette.CheckedLight = Color.FromArgb(208, 221, 242);
            m_toolbarSelectDataEntityType.Palette.ControlBorder = Color.FromArgb(127, 157, 185);
            m_toolbarSelectDataEntityType.Palette.ControlDark = Color.FromArgb(214, 211, 205);
            m_toolbarSelectDataEntityType.Palette.ControlLight = Color.FromArgb(248, 247, 240);
            m_toolbarSelectDataEntityType.Palette.Highlight = SystemColors.Highlight;
            m_toolbarSelectDataEntityType.Palette.HighlightDark = Color.FromArgb(174, 196, 232);
            m_toolbarSelectDataEntityType.Palette.HighlightLight = Color.FromArgb(174, 196, 232);
            m_toolbarSelectDataEntityType.Palette.HighlightText = SystemColors.HighlightText;
            m_toolbarSelectDataEntityType.Palette.Menu = Color.FromArgb(255, 255, 255);
            m_toolbarSelectDataEntityType.Palette.PressedLight = Color.FromArgb(193, 210, 238);
            m_toolbarSelectDataEntityType.Palette.SecondaryBorder = Color.FromArgb(250, 250, 250);
            m_toolbarSelectDataEntityType.Palette.SelectedBorder = Color.FromArgb(17, 35, 66);
            m_toolbarSelectDataEntityType.Palette.Window = SystemColors.Window;
            m_toolbarSelectDataEntityType.PrefferedRowIndex = 1;
            m_toolbarSelectDataEntityType.RowIndex = 1;
            resources.ApplyResources(m_toolbarSelectDataEntityType, "m_toolbarSelectDataEntityType");
            m_toolbarSelectDataEntityType.DataEntityTypeSelectionChanged += OnDataEntityTypeSelectionChanged;
            // 
            // m_mnuBarSearch
            // 
            m_mnuBarSearch.AllowDelete = false;
            m_mnuBarSearch.AllowHide = false;
            m_mnuBarSearch.AllowRename = false;
            m_mnuBarSearch.AllowReset = false;
            m_mnuBarSearch.AutoDropDownDelay = false;
            m_mnuBarSearch.CanDockBottom = false;
            m_mnuBarSearch.CanDockLeft = false;
            m_mnuBarSearch.CanDockRight = false;
            m_mnuBarSearch.CanFloat = false;
            m_mnuBarSearch.Commands.AddRange(new NCommand[] {
                m_cmdSelectSearchCriteria,
                m_cmdSearch,
                m_cmdClearSearch});
            m_mnuBarSearch.DefaultCommandStyle = CommandStyle.Image;
            m_mnuBarSearch.DefaultLocation = new Point(0, 79);
            m_mnuBarSearch.HasGripper = false;
            m_mnuBarSearch.ImageList = m_lstImages;
            resources.ApplyResources(m_mnuBarSearch, "m_mnuBarSearch");
            m_mnuBarSearch.Name = "m_mnuBarSearch";
            m_mnuBarSearch.Palette.Scheme = ColorScheme.Custom;
            m_mnuBarSearch.Palette.CheckedDark = Color.FromArgb(208, 221, 242);
            m_mnuBarSearch.Palette.CheckedLight = Color.FromArgb(208, 221, 242);
            m_mnuBarSearch.Palette.ControlBorder = Color.FromArgb(127, 157, 185);
            m_mnuBarSearch.Palette.ControlDark = Color.FromArgb(214, 211, 205);
            m_mnuBarSearch.Palette.ControlLight = Color.FromArgb(248, 247, 240);
            m_mnuBarSearch.Palette.Highlight = SystemColors.Highlight;
            m_mnuBarSearch.Palette.HighlightDark = Color.FromArgb(174, 196, 232);
            m_mnuBarSearch.Palette.HighlightLight = Color.FromArgb(174, 196, 232);
            m_mnuBarSearch.Palette.HighlightText = SystemColors.HighlightText;
            m_mnuBarSearch.Palette.Menu = Color.FromArgb(255, 255, 255);
            m_mnuBarSearch.Palette.PressedLight = Color.FromArgb(193, 210, 238);
            m_mnuBarSearch.Palette.SecondaryBorder = Color.FromArgb(250, 250, 250);
            m_mnuBarSearch.Palette.SelectedBorder = Color.FromArgb(17, 35, 66);
            m_mnuBarSearch.Palette.Window = SystemColors.Window;
            m_mnuBarSearch.PrefferedRowIndex = 3;
            m_mnuBarSearch.RowIndex = 3;
            m_mnuBarSearch.Click += OnBarSearchToolbarClicked;
            // 
            // m_cmdSelectSearchCriteria
            // 
            m_cmdSelectSearchCriteria.ControlText = "";
            m_cmdSelectSearchCriteria.Editable = true;
            m_cmdSelectSearchCriteria.ExceedBoundsLogic = ExceedBoundsLogic.Shrink;
            m_cmdSelectSearchCriteria.ExcludedItem = null;
            m_cmdSelectSearchCriteria.HistorySource = null;
            m_cmdSelectSearchCriteria.ListProperties.ColumnOnLeft = false;
            m_cmdSelectSearchCriteria.NumberItemsKept = 11;
            m_cmdSelectSearchCriteria.PrefferedHeight = 20;
            m_cmdSelectSearchCriteria.PrefferedWidth = 220;
            m_cmdSelectSearchCriteria.Properties.MenuOptions.FitInWorkingArea = true;
            m_cmdSelectSearchCriteria.Properties.ShowArrowStyle = ShowArrowStyle.Never;
            m_cmdSelectSearchCriteria.Properties.Style = CommandStyle.Text;
            m_cmdSelectSearchCriteria.Properties.Text = resources.GetString("m_cmdSelectSearchCriteria.Properties.Text");
            m_cmdSelectSearchCriteria.Properties.TooltipImage = false;
            m_cmdSelectSearchCriteria.Properties.TooltipShortcut = false;
            m_cmdSelectSearchCriteria.Properties.TooltipText = resources.GetString("m_cmdSelectSearchCriteria.Properties.TooltipText");
            // 
            // m_cmdSearch
            // 
            m_cmdSearch.Properties.ImageIndex = 6;
            m_cmdSearch.Properties.ShowArrowStyle = ShowArrowStyle.Never;
            m_cmdSearch.Properties.Style = CommandStyle.Text;
            m_cmdSearch.Properties.Text = resources.GetString("m_cmdSearch.Properties.Text");
            m_cmdSearch.Properties.TooltipHeading = false;
            m_cmdSearch.Properties.TooltipImage = false;
            m_cmdSearch.Properties.TooltipShortcut = false;
            m_cmdSearch.Properties.TooltipText = resources.GetString("m_cmdSearch.Properties.TooltipText");
            m_cmdSearch.Click += OnCmdSearchClick;
            // 
            // m_cmdClearSearch
            // 
            m_cmdClearSearch.Properties.ImageIndex = 2;
            m_cmdClearSearch.Properties.ShowArrowStyle = ShowArrowStyle.Never;
            m_cmdClearSearch.Properties.Style = CommandStyle.Text;
            m_cmdClearSearch.Properties.Text = resources.GetString("m_cmdClearSearch.Properties.Text");
            m_cmdClearSearch.Properties.TooltipHeading = false;
            m_cmdClearSearch.Properties.TooltipImage = false;
            m_cmdClearSearch.Properties.TooltipShortcut = false;
            m_cmdClearSearch.Properties.TooltipText = resources.GetString("m_cmdClearSearch.Properties.TooltipText");
            m_cmdClearSearch.Click += OnCmdClearSearchClick;
            // 
            // LantariaTreeSearchToolbar
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Name = "LantariaTreeSearchToolbar";
            ((ISupportInitialize)m_commandManager).EndInit();
            ResumeLayout(false);
        }
    }
}
