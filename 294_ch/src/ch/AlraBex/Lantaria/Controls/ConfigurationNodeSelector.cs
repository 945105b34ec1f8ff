using CheckState = System.Windows.Forms.CheckState;
#nullable enable
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Utility;
using ch.AlraBex.Lantaria.Winform.Properties;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
    /// <summary>
    /// Provides a tree list view implementation of the generic configuration model (see <see cref="P:ch.AlraBex.Lantaria.Controls.ConfigurationNodeSelector.ConfigurationTreeRootNode" />).
    /// </summary>
    public class ConfigurationNodeSelector : DevExpress.XtraEditors.XtraUserControl
    {
        #region Event

        /// <summary>
        ///     Occurs when selection changed.
        /// </summary>
        public event EventHandler<EventArgs<ConfigurationTreeNode>>? SelectionChanged;

        /// <summary>
        ///     Occurs when visible configuration node changed.
        /// </summary>
        public event DevExpress.XtraTreeList.NodeEventHandler? ConfigurationNodeChanged;

        /// <summary>
        ///     Occurs when a filter was changed.
        /// </summary>
        public event EventHandler<EventArgs<CriteriaOperator, bool>>? FilterChanged;

        #endregion

        #region Member

        private IEnumerable<ConfigurationNodeType>? _hiddenConfigurationNodeTypes;
        private IConfigurationRootNode? _configurationRootNode;
        private ConfigurationView? _configurationView;

        private readonly ImageList _configurationNodeImages;
        private readonly Dictionary<ConfigurationNodeType, int> _configurationNodeImageIndexes;
        private Dictionary<ConfigurationView, ConfigurationNodeType[]>? _nodeTypeForViews;
        private KeyEventArgs? _keyDown;
        private IEnumerable<ConfigurationNodeType>? _nodeTypeLimits;
        private string? _filterText;
        private bool _showSelectedOnly;
        private bool _showSystemData;

        private Predicate<IConfigurationNode>? _leafNodeSelector;

        private IContainer? components;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_treeListColumnName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_treeListColumnFillEnd;
        private PopupMenu m_popupMenu;
        private BarManager m_barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem m_barButtonItemExpandAll;
        private BarButtonItem m_barButtonItemCollapseAll;
        private BarButtonItem m_barButtonItemShowSystemData;
        private BarButtonItem m_barButtonItemCheckAll;
        private BarButtonItem m_barButtonItemUncheckAll;
        private ImageList m_imageList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_treeListColumnPhysicalQuantity;
        private DevExpress.XtraTreeList.Columns.TreeListColumn m_treeListColumnDataType;
        protected DevExpress.XtraTreeList.TreeList m_treeListConfiguration;

        #endregion

        #region Properties

        /// <summary>
        ///     Gets the configuration tree root node.
        /// </summary>
        /// <value>The configuration tree root node.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected ConfigurationTreeRootNode ConfigurationTreeRootNode { get; }

        /// <summary>
        /// Gets or sets the configuration view.
        /// </summary>
        /// <value>The view.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ConfigurationView? ConfigurationView
        {
            get => _configurationView;
            private set
            {
                // Setting the same view again does not rebuild the tree.
                if (Equals(_configurationView, value)) return;
                _configurationView = value;
                UpdateConfigurationTree();
            }
        }

        /// <summary>
        ///     Gets the configuration leaf nodes.
        /// </summary>
        /// <value>The configuration leaf nodes.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<IConfigurationNode> LeafNodes
        {
            get
            {
                GetAllLeafOperation allLeafOp = new GetAllLeafOperation(m_treeListConfiguration);
                m_treeListConfiguration.NodesIterator.DoOperation(allLeafOp);
                return allLeafOp.Leafs;
            }
        }

        /// <summary>
        ///     Gets or sets the checked configuration leaf nodes.
        /// </summary>
        /// <value>The checked configuration leaf nodes.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<IConfigurationNode> CheckedLeafNodes
        {
            get
            {
                GetAllLeafOperation allLeafOp = new GetAllLeafOperation(m_treeListConfiguration, true);
                m_treeListConfiguration.NodesIterator.DoOperation(allLeafOp);
                return allLeafOp.Leafs;
            }
            set
            {
                // Handlers are detached while check states are rewritten in bulk; otherwise every
                // SetNodeCheckState would raise BeforeCheckNode and AfterCheckNode, re-run the
                // Ctrl/Shift group logic and fire SelectionChanged once per leaf.
                UnsubscribeTreeListEvents();

                // Collapsing before the bulk update and expanding afterwards leaves every branch
                // open once the new check states are in place.
                m_treeListConfiguration.CollapseAll();
                // Previously checked leaves are cleared first, so the result holds exactly the
                // given nodes and not their union with the old selection.
                m_treeListConfiguration.UncheckAll();

                // Leaves are matched by IConfigurationNode equality through Contains, so each leaf
                // costs a scan of the given sequence; a lazy sequence is enumerated once per leaf.
                SetCheckedLeafNodeOperation selectList = new SetCheckedLeafNodeOperation(m_treeListConfiguration, value);
                m_treeListConfiguration.NodesIterator.DoOperation(selectList);

                // Copies the tree list's leaf check state back into the
                // ConfigurationTreeNode.Checked flag, which the model's own filters read (for
                // example when showing checked items only).
                SetConfigurationTreeNodeCheckState setCheckStateOp1 = new SetConfigurationTreeNodeCheckState(m_treeListConfiguration);
                m_treeListConfiguration.NodesIterator.DoOperation(setCheckStateOp1);

                m_treeListConfiguration.ExpandAll();

                // SubscribeTreeListEvents also refreshes the tree list, so the new check boxes are
                // painted once all nodes are set.
                SubscribeTreeListEvents();
            }
        }

        /// <summary>
        ///     Gets the unchecked configuration leaf nodes.
        /// </summary>
        /// <value>The unchecked configuration leaf nodes.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<IConfigurationNode> UncheckedLeafNodes
        {
            get
            {
                GetAllLeafOperation allLeafOp = new GetAllLeafOperation(m_treeListConfiguration, false);
                m_treeListConfiguration.NodesIterator.DoOperation(allLeafOp);
                return allLeafOp.Leafs;
            }
        }

        /// <summary>
        ///     Gets the visible configuration nodes.
        /// </summary>
        /// <value>The visible configuration nodes.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<TreeListNode> VisibleConfigurationNodes
        {
            get
            {
                GetAllLeafOperation allLeafOp = new GetAllLeafOperation(m_treeListConfiguration, onlyVisible: true);
                m_treeListConfiguration.NodesIterator.DoOperation(allLeafOp);
                return allLeafOp.Nodes;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ch.AlraBex.Lantaria.Controls.ConfigurationNodeSelector" /> class.
        /// </summary>
        public ConfigurationNodeSelector()
        {
            InitializeComponent();

            ConfigurationTreeRootNode = new ConfigurationTreeRootNode();
            m_treeListConfiguration.DataSource = ConfigurationTreeRootNode;

            _configurationNodeImages = new ImageList();
            _configurationNodeImageIndexes = new Dictionary<ConfigurationNodeType, int>();
            m_treeListConfiguration.StateImageList = _configurationNodeImages;

            m_popupMenu.LinksPersistInfo.AddRange(new[]
            {
                new LinkPersistInfo(m_barButtonItemExpandAll),
                new LinkPersistInfo(m_barButtonItemCollapseAll),
                new LinkPersistInfo(m_barButtonItemShowSystemData),
                new LinkPersistInfo(m_barButtonItemCheckAll) {BeginGroup = true},
                new LinkPersistInfo(m_barButtonItemUncheckAll)
            });

            SubscribeTreeListEvents();

            m_treeListConfiguration.AfterExpand += OnTreeListConfigurationAfterExpand;
        }

        #endregion

        #region Public Methodes

        /// <summary>
        /// Initializes the specified configuration view.
        /// </summary>
        /// <param name="configurationView">The configuration view.</param>
        /// <param name="nodeTypesToDisplay">The node types to display.</param>
        public void Initialize(ConfigurationView configurationView, IEnumerable<ConfigurationNodeType> nodeTypesToDisplay)
        {
            ConfigurationView = configurationView;
            _nodeTypeLimits = nodeTypesToDisplay;
        }

        /// <summary>
        ///     Performs the check or uncheck nodes at select method.
        /// </summary>
        /// <param name="nodeSelection">The node selection predicate.</param>
        /// <param name="checkState">State of the check.</param>
        /// <param name="clearPreviouslySelectedNodes">if set to <see langword="true" /> to indicate perform clear selection operation; otherwise, <see langword="false" />.</param>
        public void CheckLeafNodes(Predicate<IConfigurationNode> nodeSelection, CheckState checkState, bool clearPreviouslySelectedNodes)
        {
            UnsubscribeTreeListEvents();

            // Same bracket as the CheckedLeafNodes setter: events off, collapse, set, copy states
            // into the model, expand, events on.
            m_treeListConfiguration.CollapseAll();

            // With clearPreviouslySelectedNodes false the predicate only adds to or removes from
            // the current selection; leaves it does not match keep their state.
            if (clearPreviouslySelectedNodes)
            {
                m_treeListConfiguration.UncheckAll();
            }

            // Only leaves (nodes without child nodes) are tested; parent check states follow
            // through the recursive flag passed to SetNodeCheckState.
            SetCheckStatePredicateOperation selectList = new SetCheckStatePredicateOperation(m_treeListConfiguration, nodeSelection, checkState);
            m_treeListConfiguration.NodesIterator.DoOperation(selectList);

            SetConfigurationTreeNodeCheckState setCheckStateOp1 = new SetConfigurationTreeNodeCheckState(m_treeListConfiguration);
            m_treeListConfiguration.NodesIterator.DoOperation(setCheckStateOp1);

            m_treeListConfiguration.ExpandAll();

            SubscribeTreeListEvents();
        }

        /// <summary>
        /// Sets the filters.
        /// </summary>
        /// <param name="columnFilters">The column filters.</param>
        /// <param name="filterText">The filter text.</param>
        /// <param name="showSelectedOnly">if set to <c>true</c> to indicate checked items only; otherwise, <c>false</c>.</param>
        /// <param name="showSystemData">if set to <c>true</c> to indicate system data items are to be displayed; otherwise, <c>false</c>.</param>
        /// <returns><c>true</c> if filters have been updated; otherwise, <c>false</c>.</returns>
        public bool SetFilters(CriteriaOperator? columnFilters, string? filterText, bool showSelectedOnly, bool showSystemData)
        {
            bool updated = false;

            // The tree list's ColumnFilterChanged handler is detached while the criteria are
            // assigned, so ApplyFilter runs once below and not a second time from the event.
            if (!Equals(m_treeListConfiguration.ActiveFilterCriteria, columnFilters))
            {
                updated = true;
                m_treeListConfiguration.ColumnFilterChanged -= OnTreeListConfigurationColumnFilterChanged;
#pragma warning disable CS8601 // Mögliche Nullverweiszuweisung.
                m_treeListConfiguration.ActiveFilterCriteria = columnFilters;
#pragma warning restore CS8601 // Mögliche Nullverweiszuweisung.
                m_treeListConfiguration.ColumnFilterChanged += OnTreeListConfigurationColumnFilterChanged;
            }

            if (_filterText != filterText)
            {
                updated = true;
                _filterText = filterText;
            }

            if (_showSelectedOnly != showSelectedOnly)
            {
                updated = true;
                _showSelectedOnly = showSelectedOnly;
            }

            if (_showSystemData != showSystemData)
            {
                updated = true;
                _showSystemData = showSystemData;
            }

            // FilterChanged is raised only when at least one of the four values differed; equal
            // values leave the tree untouched and return false.
            if (updated)
            {
                ApplyFilter();
            }

            return updated;
        }

        /// <summary>
        /// Sets the root node.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="leafNodeSelector">The leaf node selector.</param>
        /// <param name="hiddenNodeTypes">The node types to hide. Explicitly hide nodes types must be outside of _nodeTypeLimits, to prevent showing.</param>
        /// <param name="displayedNodeTypesForViews">The displayed node types for different views.</param>
        public void SetRootNode(IConfigurationRootNode? rootNode, Predicate<IConfigurationNode>? leafNodeSelector,
            IEnumerable<ConfigurationNodeType>? hiddenNodeTypes, Dictionary<ConfigurationView, ConfigurationNodeType[]>? displayedNodeTypesForViews = null)
        {
            // Initialize must run before SetRootNode, because CanShowNode reads _nodeTypeLimits
            // for every check and draw.
            if (_nodeTypeLimits == null)
            {
                throw new System.InvalidOperationException("The node types to display have not been initialized.");
            }

            // All four fields are stored before UpdateConfigurationTree, which reads them to build
            // the tree; ApplyFilter then pushes the current filters into the new nodes.
            _hiddenConfigurationNodeTypes = hiddenNodeTypes;
            _nodeTypeForViews = displayedNodeTypesForViews;
            _configurationRootNode = rootNode;
            _leafNodeSelector = leafNodeSelector;

            UpdateConfigurationTree();
            ApplyFilter();
        }

        #endregion

        #region Private Methodes

        /// <summary>
        /// Applies the filter.
        /// </summary>
        protected void ApplyFilter()
        {
            // Guards the call made while the control is still being built.
            if (ConfigurationTreeRootNode == null)
            {
                return;
            }

            // Every top-level model node receives the filter values and applies them down its own
            // subtree; FilterNodes then reads the results through
            // OnTreeListConfigurationFilterNode.
            foreach (var configurationNode in ConfigurationTreeRootNode.Children)
            {
                configurationNode.SetFilters(m_treeListConfiguration.ActiveFilterCriteria, _filterText, _showSelectedOnly, _showSystemData);
            }

            // BeginUpdate and EndUpdate wrap filtering and column fitting so the tree repaints
            // once.
            m_treeListConfiguration.BeginUpdate();
            m_treeListConfiguration.FilterNodes();
            m_treeListConfiguration.BestFitColumns();
            m_treeListConfiguration.EndUpdate();

            NotifyFilterChanged();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the Control and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached before base disposal so no tree list event reaches this
            // control during teardown.
            UnsubscribeTreeListEvents();

            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        ///     Subscribes the tree list events.
        /// </summary>
        private void SubscribeTreeListEvents()
        {
            m_treeListConfiguration.ColumnFilterChanged += OnTreeListConfigurationColumnFilterChanged;
            m_treeListConfiguration.GetStateImage += OnTreeListConfigurationGetStateImage;
            m_treeListConfiguration.CustomDrawNodeCheckBox += OnTreeListConfigurationCustomDrawNodeCheckBox;
            m_treeListConfiguration.BeforeCheckNode += OnTreeListConfigurationBeforeCheckNode;
            m_treeListConfiguration.AfterCheckNode += OnTreeListConfigurationAfterCheckNode;
            m_treeListConfiguration.FilterNode += OnTreeListConfigurationFilterNode;

            m_treeListConfiguration.MouseUp += OnTreeListConfigurationMouseUp;
            m_treeListConfiguration.KeyDown += OnTreeListConfigurationKeyDown;
            m_treeListConfiguration.KeyUp += OnTreeListConfigurationKeyUp;

            // Refresh repaints after resubscribing, because the state images and check box drawing
            // come from the handlers attached here.
            m_treeListConfiguration.Refresh();
        }

        /// <summary>
        ///     Unsubscribes the tree list events.
        /// </summary>
        private void UnsubscribeTreeListEvents()
        {
            // Removing a handler that is not attached has no effect, so this may run repeatedly,
            // including from Dispose after a bulk update.
            m_treeListConfiguration.ColumnFilterChanged -= OnTreeListConfigurationColumnFilterChanged;
            m_treeListConfiguration.GetStateImage -= OnTreeListConfigurationGetStateImage;
            m_treeListConfiguration.CustomDrawNodeCheckBox -= OnTreeListConfigurationCustomDrawNodeCheckBox;
            m_treeListConfiguration.BeforeCheckNode -= OnTreeListConfigurationBeforeCheckNode;
            m_treeListConfiguration.AfterCheckNode -= OnTreeListConfigurationAfterCheckNode;
            m_treeListConfiguration.FilterNode -= OnTreeListConfigurationFilterNode;

            m_treeListConfiguration.MouseUp -= OnTreeListConfigurationMouseUp;
            m_treeListConfiguration.KeyDown -= OnTreeListConfigurationKeyDown;
            m_treeListConfiguration.KeyUp -= OnTreeListConfigurationKeyUp;
        }

        /// <summary>
        ///     Gets the index of the configuration node image.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Index of image.</returns>
        private int GetConfigurationNodeImageIndex(ConfigurationNodeType type)
        {
            int imageIndex;
            // Images are created lazily, one per node type, the first time that type is drawn, and
            // then reused from the cache.
            if (!_configurationNodeImageIndexes.TryGetValue(type, out imageIndex))
            {
                imageIndex = AddConfigurationNodeImage(type);
            }

            return imageIndex;
        }

        /// <summary>
        ///     Adds the configuration node image.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>Image index.</returns>
        private int AddConfigurationNodeImage(ConfigurationNodeType type)
        {
            // A type without an icon is cached as -1, so it is looked up once and later drawn
            // without a state image.
            if (type.Icon == null)
            {
                _configurationNodeImageIndexes.Add(type, -1);
                return -1;
            }

            // The icon is copied into a new Bitmap before MakeTransparent, so the type's own image
            // is not changed.
            var icon = new Bitmap(type.Icon);
            icon.MakeTransparent();
            _configurationNodeImages.Images.Add(icon);
            // The index is taken right after Add, as the position of the image just appended; for
            // example a third distinct type with an icon gets index 2.
            int imageIndex = _configurationNodeImages.Images.Count - 1;
            _configurationNodeImageIndexes.Add(type, imageIndex);
            return imageIndex;
        }

        /// <summary>
        ///     Updates the configuration tree.
        /// </summary>
        private void UpdateConfigurationTree()
        {
            // AfterExpand is detached together with the other handlers, because ExpandAll below
            // would call it for every node during the rebuild.
            UnsubscribeTreeListEvents();
            m_treeListConfiguration.AfterExpand -= OnTreeListConfigurationAfterExpand;

            // The tree is always cleared; if the root node or view is missing it stays empty and
            // FirstNode below may be null.
            ConfigurationTreeRootNode.Clear();

            if (_configurationRootNode != null && ConfigurationView != null)
            {
                // The predicate given here accepts every node.
                var node = ConfigurationTreeNode.CreateNode(_configurationRootNode, ConfigurationView, _filterText,
                    false, true, c => true, _leafNodeSelector, _hiddenConfigurationNodeTypes, _nodeTypeForViews);
                // The single top-level node is expanded so its first level shows at once.
                node.Expanded = true;
                ConfigurationTreeRootNode.AddChild(node);
            }
            try
            {
                m_treeListConfiguration.BeginUpdate();

                m_treeListConfiguration.ExpandAll();

                m_treeListConfiguration.FilterNodes();
                m_treeListConfiguration.BestFitColumns();
            }
            finally
            {
                m_treeListConfiguration.EndUpdate();
                // ConfigurationNodeChanged carries the first top-level tree list node, which is
                // null when the tree is empty.
                NotifyConfigurationNodeChanged(new DevExpress.XtraTreeList.NodeEventArgs(m_treeListConfiguration.Nodes.FirstNode));
                SubscribeTreeListEvents();
                m_treeListConfiguration.AfterExpand += OnTreeListConfigurationAfterExpand;
            }
        }

        /// <summary>
        ///     Gets the selected tree list node.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<TreeListNode> GetSelectedTreeListNode()
        {
            return m_treeListConfiguration.Selection;
        }

        /// <summary>
        /// Determines whether this instance can show node the specified node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>
        ///   <c>true</c> if this instance can show node the specified node; otherwise, <c>false</c>.
        /// </returns>
        private bool CanShowNode(ConfigurationTreeNode? node)
        {
            if (node == null)
            {
                return false;
            }

            foreach (var child in node.Children)
            {
                if (CanShowNode(child))
                {
                    return true;
                }
            }

            // Type.Is is used instead of equality, so a type derived from a limit also counts.
            return _nodeTypeLimits.Any(ntl => node.ConfigurationNode.Type.Is(ntl));
        }

        /// <summary>
        /// Checks the node.
        /// </summary>
        /// <param name="selectedTreeListNode">The selected tree list node.</param>
        /// <param name="checkState">State of the check.</param>
        /// <returns><see langword="true" /> if anything was checked; otherwise, <see langword="false" />.</returns>
        private bool CheckUncheckNodes(IEnumerable<TreeListNode> selectedTreeListNode, CheckState? checkState = null)
        {
            bool anythingChecked = false;
            // With an empty sequence nothing is changed or reported and the result is false.
            if (selectedTreeListNode.Any())
            {
                // The mouse message filter on the parent form is held for the whole group update
                // and released when the block ends.
                using (new MouseMessageFilter(ParentForm))
                {
                    UnsubscribeTreeListEvents();
                    // When no state is given, the state is derived from the nodes themselves, see
                    // GetCheckStateToSet.
                    var toSet = checkState ?? GetCheckStateToSet(selectedTreeListNode);
                    foreach (TreeListNode node in selectedTreeListNode)
                    {
                        // Nodes whose record is not a ConfigurationTreeNode are still set; only
                        // configuration nodes that cannot be shown are skipped.
                        if (m_treeListConfiguration.GetDataRecordByNode(node) is not ConfigurationTreeNode ctn || CanShowNode(ctn))
                        {
                            m_treeListConfiguration.SetNodeCheckState(node, toSet, true);
                            anythingChecked = true;
                        }
                    }

                    if (anythingChecked)
                    {
                        // The handler is called directly because the tree list events are detached
                        // here; the first top-level node stands in for all changed nodes.
                        OnTreeListConfigurationAfterCheckNode(this, new DevExpress.XtraTreeList.NodeEventArgs(m_treeListConfiguration.Nodes.FirstNode));
                    }

                    SubscribeTreeListEvents();
                }
            }

            return anythingChecked;
        }

        /// <summary>
        /// Gets the check state to set for a given list of <see cref="T:DevExpress.XtraTreeList.Nodes.TreeListNode" />.
        /// </summary>
        /// <param name="treeListNode">The tree list node to check if checked or not.</param>
        /// <returns><see langword="true" /> if any unchecked node in given collection; otherwise <see langword="false" />.</returns>
        private CheckState GetCheckStateToSet(IEnumerable<TreeListNode> treeListNode)
        {
            TreeListNode? firstNode = treeListNode.FirstOrDefault();
            if (firstNode != null)
            {
                var checkState = firstNode.CheckState;
                foreach (TreeListNode node in treeListNode)
                {
                    if (node.CheckState != checkState)
                    {
                        return CheckState.Checked;
                    }
                }

                return checkState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            }

            return CheckState.Checked;
        }

        #endregion

        #region TreeListControl events

        /// <summary>
        /// Handles the GetStateImage event of the TreeListConfiguration control to set the node image.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="GetStateImageEventArgs"/> instance containing the event data.</param>
        private void OnTreeListConfigurationGetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
        {
            if (m_treeListConfiguration.GetDataRecordByNode(e.Node) is ConfigurationTreeNode ctn)
            {
                e.NodeImageIndex = GetConfigurationNodeImageIndex(ctn.Type);
            }
        }

        /// <summary>
        /// Handles the AfterCheckNode event of the TreeListConfiguration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraTreeList.NodeEventArgs"/> instance containing the event data.</param>
        private void OnTreeListConfigurationAfterCheckNode(object? sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            var ctn = m_treeListConfiguration.GetDataRecordByNode(e.Node) as ConfigurationTreeNode;
            if (ctn != null)
            {
                // Two full passes over the tree count checked leaves and all leaves.
                int checkedCount = CheckedLeafNodes.Count();

                // When all leaves or no leaves are checked, the parents are forced to the matching
                // state so none stays indeterminate.
                if (checkedCount == LeafNodes.Count())
                {
                    m_treeListConfiguration.CheckAll();
                }
                else if (checkedCount == 0)
                {
                    m_treeListConfiguration.UncheckAll();
                }

                // The leaf states are copied into the model after every check change, so checked
                // only filtering sees the current selection.
                SetConfigurationTreeNodeCheckState setCheckStateOp2 = new SetConfigurationTreeNodeCheckState(m_treeListConfiguration);
                m_treeListConfiguration.NodesIterator.DoOperation(setCheckStateOp2);
            }

            // With checked only active the visible set depends on the check states, so the filter
            // is applied again.
            if (_showSelectedOnly)
            {
                ApplyFilter();
            }

#pragma warning disable CS8604 // Mögliche Nullverweisargumente.
            // ctn is null when the record is not a ConfigurationTreeNode, and the event is still
            // raised with it.
            NotifySelectionChanged(new EventArgs<ConfigurationTreeNode>(ctn));
#pragma warning restore CS8604 // Mögliche Nullverweisargumente.
        }

        /// <summary>
        /// Handles the KeyDown event of the TreeListConfiguration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void OnTreeListConfigurationKeyDown(object? sender, KeyEventArgs e)
        {
            // The last key event is kept until KeyUp so BeforeCheckNode can tell whether Ctrl or
            // Shift is held during a mouse click.
            _keyDown = e;
            if (e.KeyData == Keys.Space)
            {
                // Space toggles all selected nodes as one group; ordering by level handles parents
                // before their children.
                if (CheckUncheckNodes(GetSelectedTreeListNode().
                        OrderBy(node => node.Level)))
                {
                    // The key press is suppressed only when something was set, so the tree list
                    // does not toggle the focused node a second time.
                    e.SuppressKeyPress = true;
                }
            }
        }

        /// <summary>
        /// Handles the KeyUp event of the TreeListConfiguration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void OnTreeListConfigurationKeyUp(object? sender, KeyEventArgs? e)
        {
            _keyDown = null;
        }

        /// <summary>
        /// Handles the BeforeCheckNode event of the TreeListConfiguration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraTreeList.CheckNodeEventArgs"/> instance containing the event data.</param>
        private void OnTreeListConfigurationBeforeCheckNode(object? sender, DevExpress.XtraTreeList.CheckNodeEventArgs e)
        {
            if (m_treeListConfiguration.GetDataRecordByNode(e.Node) is ConfigurationTreeNode ctn)
            {
                // Nodes that cannot be shown cannot be checked by the user at all.
                if (!CanShowNode(ctn))
                {
                    e.CanCheck = false;
                    return;
                }

                // With Ctrl or Shift held, a click on one box applies to the whole selection plus
                // the clicked node, and the tree list's own single-node check is cancelled.
                if (_keyDown is { Control: true } or { Shift: true })
                {
                    var selectedTreeListNode = GetSelectedTreeListNode().OrderBy(node => node.Level);

                    if (selectedTreeListNode.Any())
                    {
                        var list = selectedTreeListNode.ToList();
                        if (!list.Contains(e.Node))
                        {
                            list.Add(e.Node);
                        }

                        CheckUncheckNodes(list);
                        e.CanCheck = false;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the CustomDrawNodeCheckBox event of the TreeListConfiguration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraTreeList.CustomDrawNodeCheckBoxEventArgs"/> instance containing the event data.</param>
        private void OnTreeListConfigurationCustomDrawNodeCheckBox(object sender, DevExpress.XtraTreeList.CustomDrawNodeCheckBoxEventArgs e)
        {
            if (m_treeListConfiguration.GetDataRecordByNode(e.Node) is ConfigurationTreeNode ctn)
            {
                // Handled suppresses the default drawing, so nodes that cannot be shown appear
                // without a check box.
                if (!CanShowNode(ctn))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Handles the AfterExpand event of the TreeListConfiguration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraTreeList.NodeEventArgs"/> instance containing the event data.</param>
        private void OnTreeListConfigurationAfterExpand(object? sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            if (m_treeListConfiguration.GetDataRecordByNode(e.Node) is ConfigurationTreeNode ctn)
            {
                // A node outside the display limits has no box of its own, so on expand it is set
                // to Checked when any leaf is checked and Unchecked otherwise.
                if (!CanShowNode(ctn))
                {
                    m_treeListConfiguration.SetNodeCheckState(e.Node,
                        CheckedLeafNodes.Any() ? CheckState.Checked : CheckState.Unchecked, true);
                }
            }
        }

        /// <summary>
        /// Handles the FilterNode event of the TreeListConfiguration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraTreeList.FilterNodeEventArgs"/> instance containing the event data.</param>
        private void OnTreeListConfigurationFilterNode(object sender, DevExpress.XtraTreeList.FilterNodeEventArgs e)
        {
            if (m_treeListConfiguration.GetDataRecordByNode(e.Node) is not ConfigurationTreeNode ctn)
            {
                return;
            }

            // The model's Expanded and Visible values decide; a node with checked children stays
            // open so those children remain in view.
            e.Node.Expanded = ctn.Expanded || ctn.HasSelectedChildren();
            e.Node.Visible = ctn.Visible;
            // Handled stops the tree list from applying its own column filter to this node; the
            // criteria reach the model through SetFilters.
            e.Handled = true;
        }

        /// <summary>
        /// Handles the ColumnFilterChanged event of the TreeListConfiguration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnTreeListConfigurationColumnFilterChanged(object? sender, EventArgs? e)
        {
            ApplyFilter();
        }

        /// <summary>
        /// Handles the MouseUp event of the TreeListConfiguration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void OnTreeListConfigurationMouseUp(object? sender, MouseEventArgs e)
        {
            // The menu opens only for a plain right click in regular state, not while editing,
            // resizing or dragging, and not with modifier keys.
            if (e.Button != MouseButtons.Right
                || ModifierKeys != Keys.None || m_treeListConfiguration.State != TreeListState.Regular)
            {
                return;
            }

            var point = m_treeListConfiguration.PointToClient(MousePosition);
            var hi = m_treeListConfiguration.CalcHitInfo(point);
            if (hi.HitInfoType == HitInfoType.Cell)
            {
                // Right clicking a node outside the selection makes it the only selected node, so
                // the menu's expand and collapse act on it.
                if (hi.Node != null && !hi.Node.Selected)
                {
                    m_treeListConfiguration.Selection.Clear();
                    hi.Node.Selected = true;
                }

                // On a cell the menu offers only expand and collapse, and those only when the node
                // has children.
                m_barButtonItemShowSystemData.Visibility = BarItemVisibility.Never;
                m_barButtonItemCheckAll.Visibility = BarItemVisibility.Never;
                m_barButtonItemUncheckAll.Visibility = BarItemVisibility.Never;

                var haveChildren = hi.Node != null && hi.Node.HasChildren;
                m_barButtonItemCollapseAll.Visibility = haveChildren ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_barButtonItemExpandAll.Visibility = haveChildren ? BarItemVisibility.Always : BarItemVisibility.Never;

                m_popupMenu.ShowPopup(MousePosition);
            }
            else
            {
                // Elsewhere the menu offers the system data toggle and check or uncheck all; the
                // caption names the action the next click performs.
                m_barButtonItemShowSystemData.Caption = _showSystemData ? Resources.HideSystemData : Resources.ShowSystemData;
                m_barButtonItemShowSystemData.Visibility = BarItemVisibility.Always;
                m_barButtonItemCheckAll.Visibility = BarItemVisibility.Always;
                m_barButtonItemUncheckAll.Visibility = BarItemVisibility.Always;

                m_barButtonItemCollapseAll.Visibility = BarItemVisibility.Never;
                m_barButtonItemExpandAll.Visibility = BarItemVisibility.Never;
                m_popupMenu.ShowPopup(MousePosition);
            }
        }

        /// <summary>
        /// Handles the ItemClick event of the BarButtonItemShowSystemData control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
        private void OnBarButtonItemShowSystemDataClick(object? sender, ItemClickEventArgs e)
        {
            // The menu toggles the field directly, so the next SetFilters compares against this
            // new value.
            _showSystemData = !_showSystemData;
            ApplyFilter();
        }

        /// <summary>
        /// Handles the ItemClick event of the BarButtonItemCheckAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
        private void OnBarButtonItemCheckAllClick(object? sender, ItemClickEventArgs e)
        {
            // Only leaves currently visible under the filter are checked; hidden leaves keep their
            // state.
            CheckUncheckNodes(VisibleConfigurationNodes, CheckState.Checked);
        }

        /// <summary>
        /// Handles the ItemClick event of the BarButtonItemUncheckAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
        private void OnBarButtonItemUncheckAllClick(object? sender, ItemClickEventArgs e)
        {
            CheckUncheckNodes(VisibleConfigurationNodes, CheckState.Unchecked);
        }

        /// <summary>
        ///     Handles item click event of the expand all context menu.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void OnBarButtonItemExpandAllItemClick(object? sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The selection is copied with ToArray because expanding changes the tree while the
            // loop runs.
            foreach (TreeListNode node in GetSelectedTreeListNode().Where(n => n.HasChildren).ToArray())
            {
                node.ExpandAll();
            }
        }
        /// <summary>
        ///     Handles item click event of the collapse all context menu.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
        private void OnBarButtonItemCollapseAllItemClick(object? sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            foreach (TreeListNode node in GetSelectedTreeListNode().Where(n => n.HasChildren).ToArray())
            {
                node.CollapseAllRecursive();
            }
        }

        #endregion

        #region Notify

        /// <summary>
        /// Notifies the selection changed.
        /// </summary>
        /// <param name="e">The <see cref="SelectionChanged"/> instance containing the event data.</param>
        private void NotifySelectionChanged(EventArgs<ConfigurationTreeNode>? e)
        {
            SelectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Notifies the configuration node changed.
        /// </summary>
        /// <param name="e">The <see cref="ConfigurationNodeChanged"/> instance containing the event data.</param>
        private void NotifyConfigurationNodeChanged(DevExpress.XtraTreeList.NodeEventArgs e)
        {
            ConfigurationNodeChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Notifies the filter changed.
        /// </summary>
        private void NotifyFilterChanged()
        {
            // The event reports the column criteria and the system data flag, but not the filter
            // text or the checked only flag.
            FilterChanged?.Invoke(this, new EventArgs<CriteriaOperator, bool>(m_treeListConfiguration.ActiveFilterCriteria, _showSystemData));
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        ///     Required method for designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigurationNodeSelector));
            m_treeListConfiguration = new DevExpress.XtraTreeList.TreeList();
            m_treeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            m_treeListColumnPhysicalQuantity = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            m_treeListColumnDataType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            m_treeListColumnFillEnd = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            m_barManager = new BarManager();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            m_imageList = new ImageList();
            m_barButtonItemExpandAll = new BarButtonItem();
            m_barButtonItemCollapseAll = new BarButtonItem();
            m_barButtonItemShowSystemData = new BarButtonItem();
            m_barButtonItemCheckAll = new BarButtonItem();
            m_barButtonItemUncheckAll = new BarButtonItem();
            m_popupMenu = new PopupMenu();
            ((ISupportInitialize)m_treeListConfiguration).BeginInit();
            ((ISupportInitialize)m_barManager).BeginInit();
            ((ISupportInitialize)m_popupMenu).BeginInit();
            SuspendLayout();
            //
            // m_treeListConfiguration
            //
            m_treeListConfiguration.Appearance.FocusedCell.BackColor = SystemColors.GradientInactiveCaption;
            m_treeListConfiguration.Appearance.FocusedCell.Options.UseBackColor = true;
            m_treeListConfiguration.Appearance.FocusedRow.BackColor = SystemColors.GradientInactiveCaption;
            m_treeListConfiguration.Appearance.FocusedRow.Options.UseBackColor = true;
            m_treeListConfiguration.Appearance.HideSelectionRow.BackColor = SystemColors.GradientInactiveCaption;
            m_treeListConfiguration.Appearance.HideSelectionRow.Options.UseBackColor = true;
            m_treeListConfiguration.Appearance.SelectedRow.BackColor = SystemColors.GradientInactiveCaption;
            m_treeListConfiguration.Appearance.SelectedRow.Options.UseBackColor = true;
            m_treeListConfiguration.Columns.AddRange(new[]
            {
                m_treeListColumnName,
                m_treeListColumnPhysicalQuantity,
                m_treeListColumnDataType,
                m_treeListColumnFillEnd
            });
            m_treeListConfiguration.Cursor = Cursors.Default;
            m_treeListConfiguration.Dock = DockStyle.Fill;
            m_treeListConfiguration.Location = new Point(0, 0);
            m_treeListConfiguration.Margin = new Padding(0);
            m_treeListConfiguration.MenuManager = m_barManager;
            m_treeListConfiguration.Name = "m_treeListConfiguration";
            m_treeListConfiguration.OptionsBehavior.AllowRecursiveNodeChecking = true;
            m_treeListConfiguration.OptionsBehavior.EnableFiltering = true;
            m_treeListConfiguration.OptionsFilter.ShowAllValuesInCheckedFilterPopup = false;
            m_treeListConfiguration.OptionsMenu.ShowAutoFilterRowItem = false;
            m_treeListConfiguration.OptionsSelection.MultiSelect = true;
            m_treeListConfiguration.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            m_treeListConfiguration.OptionsView.ShowCheckBoxes = true;
            m_treeListConfiguration.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            m_treeListConfiguration.OptionsView.ShowHorzLines = false;
            m_treeListConfiguration.OptionsView.ShowIndentAsRowStyle = true;
            m_treeListConfiguration.OptionsView.ShowIndicator = false;
            m_treeListConfiguration.OptionsView.ShowVertLines = false;
            m_treeListConfiguration.Size = new Size(662, 250);
            m_treeListConfiguration.TabIndex = 1;
            //
            // m_treeListColumnName
            //
            m_treeListColumnName.Caption = "Name";
            m_treeListColumnName.FieldName = "Name";
            m_treeListColumnName.MinWidth = 34;
            m_treeListColumnName.Name = "m_treeListColumnName";
            m_treeListColumnName.OptionsColumn.AllowEdit = false;
            m_treeListColumnName.OptionsColumn.ReadOnly = true;
            m_treeListColumnName.OptionsFilter.AllowAutoFilter = false;
            m_treeListColumnName.OptionsFilter.AllowFilter = false;
            m_treeListColumnName.OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
            m_treeListColumnName.OptionsFilter.ImmediateUpdateAutoFilter = false;
            m_treeListColumnName.OptionsFilter.ImmediateUpdatePopupDateFilter = DefaultBoolean.False;
            m_treeListColumnName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            m_treeListColumnName.Visible = true;
            m_treeListColumnName.VisibleIndex = 0;
            m_treeListColumnName.Width = 194;
            //
            // m_treeListColumnPhysicalQuantity
            //
            m_treeListColumnPhysicalQuantity.Caption = "Physical Quantity";
            m_treeListColumnPhysicalQuantity.FieldName = "PhysicalQuantity";
            m_treeListColumnPhysicalQuantity.Name = "m_treeListColumnPhysicalQuantity";
            m_treeListColumnPhysicalQuantity.OptionsColumn.AllowEdit = false;
            m_treeListColumnPhysicalQuantity.OptionsColumn.ReadOnly = true;
            m_treeListColumnPhysicalQuantity.OptionsFilter.AllowAutoFilter = false;
            m_treeListColumnPhysicalQuantity.OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
            m_treeListColumnPhysicalQuantity.OptionsFilter.ImmediateUpdateAutoFilter = false;
            m_treeListColumnPhysicalQuantity.OptionsFilter.ImmediateUpdatePopupDateFilter = DefaultBoolean.True;
            m_treeListColumnPhysicalQuantity.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            m_treeListColumnPhysicalQuantity.Visible = true;
            m_treeListColumnPhysicalQuantity.VisibleIndex = 1;
            m_treeListColumnPhysicalQuantity.Width = 249;
            //
            // m_treeListColumnDataType
            //
            m_treeListColumnDataType.Caption = "Data Type";
            m_treeListColumnDataType.FieldName = "DataType";
            m_treeListColumnDataType.Name = "m_treeListColumnDataType";
            m_treeListColumnDataType.OptionsColumn.AllowEdit = false;
            m_treeListColumnDataType.OptionsColumn.ReadOnly = true;
            m_treeListColumnDataType.OptionsFilter.AllowAutoFilter = false;
            m_treeListColumnDataType.OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
            m_treeListColumnDataType.OptionsFilter.ImmediateUpdateAutoFilter = false;
            m_treeListColumnDataType.OptionsFilter.ImmediateUpdatePopupDateFilter = DefaultBoolean.False;
            m_treeListColumnDataType.Visible = true;
            m_treeListColumnDataType.VisibleIndex = 2;
            m_treeListColumnDataType.Width = 217;
            //
            // m_treeListColumnFillEnd
            //
            m_treeListColumnFillEnd.Caption = "FillEnd";
            m_treeListColumnFillEnd.FieldName = "FillEnd";
            m_treeListColumnFillEnd.MinWidth = 16;
            m_treeListColumnFillEnd.Name = "m_treeListColumnFillEnd";
            m_treeListColumnFillEnd.OptionsColumn.AllowEdit = false;
            m_treeListColumnFillEnd.OptionsColumn.ReadOnly = true;
            m_treeListColumnFillEnd.SortOrder = SortOrder.Ascending;
            m_treeListColumnFillEnd.Width = 221;
            //
            // m_barManager
            //
            m_barManager.DockControls.Add(barDockControlTop);
            m_barManager.DockControls.Add(barDockControlBottom);
            m_barManager.DockControls.Add(barDockControlLeft);
            m_barManager.DockControls.Add(barDockControlRight);
            m_barManager.Form = this;
            m_barManager.Images = m_imageList;
            m_barManager.Items.AddRange(new BarItem[]
            {
                m_barButtonItemExpandAll,
                m_barButtonItemCollapseAll,
                m_barButtonItemShowSystemData,
                m_barButtonItemCheckAll,
                m_barButtonItemUncheckAll
            });
            m_barManager.MaxItemId = 2;
            //
            // barDockControlTop
            //
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(662, 0);
            //
            // barDockControlBottom
            //
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 250);
            barDockControlBottom.Size = new Size(662, 0);
            //
            // barDockControlLeft
            //
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Size = new Size(0, 250);
            //
            // barDockControlRight
            //
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(662, 0);
            barDockControlRight.Size = new Size(0, 250);
            //
            // m_imageList
            //
            m_imageList.ImageStream = (ImageListStreamer)resources.GetObject("m_imageList.ImageStream");
            m_imageList.TransparentColor = Color.Transparent;
            m_imageList.Images.SetKeyName(0, "ExpandAll");
            m_imageList.Images.SetKeyName(1, "CollapseAll");
            //
            // m_barButtonItemExpandAll
            //
            m_barButtonItemExpandAll.Caption = "Expand All";
            m_barButtonItemExpandAll.Id = 0;
            m_barButtonItemExpandAll.ImageIndex = 0;
            m_barButtonItemExpandAll.Name = "m_barButtonItemExpandAll";
            m_barButtonItemExpandAll.ItemClick += OnBarButtonItemExpandAllItemClick;
            //
            // m_barButtonItemCollapseAll
            //
            m_barButtonItemCollapseAll.Caption = "Collapse All";
            m_barButtonItemCollapseAll.Id = 1;
            m_barButtonItemCollapseAll.ImageIndex = 1;
            m_barButtonItemCollapseAll.Name = "m_barButtonItemCollapseAll";
            m_barButtonItemCollapseAll.ItemClick += OnBarButtonItemCollapseAllItemClick;
            //
            // m_barButtonItemShowSystemData
            //
            m_barButtonItemShowSystemData.Caption = Resources.ShowSystemData;
            m_barButtonItemShowSystemData.Id = 9;
            m_barButtonItemShowSystemData.Name = "m_barButtonItemShowSystemData";
            m_barButtonItemShowSystemData.ItemClick += OnBarButtonItemShowSystemDataClick;
            //
            // m_barButtonItemCheckAll
            //
            m_barButtonItemCheckAll.Caption = "Check All";
            m_barButtonItemCheckAll.Id = 10;
            m_barButtonItemCheckAll.Name = "m_barButtonItemCheckAll";
            m_barButtonItemCheckAll.ItemClick += OnBarButtonItemCheckAllClick;
            //
            // m_barButtonItemUncheckAll
            //
            m_barButtonItemUncheckAll.Caption = "Uncheck All";
            m_barButtonItemUncheckAll.Id = 11;
            m_barButtonItemUncheckAll.Name = "m_barButtonItemUncheckAll";
            m_barButtonItemUncheckAll.ItemClick += OnBarButtonItemUncheckAllClick;
            //
            // m_popupMenu
            //
            m_popupMenu.Manager = m_barManager;
            m_popupMenu.Name = "m_popupMenu";
            //
            // ConfigurationNodeSelector
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_treeListConfiguration);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "ConfigurationNodeSelector";
            Size = new Size(662, 250);
            ((ISupportInitialize)m_treeListConfiguration).EndInit();
            ((ISupportInitialize)m_barManager).EndInit();
            ((ISupportInitialize)m_popupMenu).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region Operation

        /// <summary>
        ///     Helper to get all leaf nodes.
        /// </summary>
        private class GetAllLeafOperation : TreeListOperation
        {
            /// <summary>
            ///     The tree list.
            /// </summary>
            private readonly TreeList _treeList;

            /// <summary>
            ///     The check state to find.
            /// </summary>
            private readonly bool? _checkedState;

            /// <summary>
            /// Whether only visible nodes are to be returned.
            /// </summary>
            private readonly bool _onlyVisible;

            /// <summary>
            /// Gets all visible leaf nodes of configuration tree.
            /// </summary>
            /// <value>The nodes.</value>
            public List<TreeListNode> Nodes { get; }

            /// <summary>
            ///     Gets the leafs.
            /// </summary>
            public List<IConfigurationNode> Leafs { get; }

            /// <summary>
            /// Initializes a new instance of the <see cref="GetAllLeafOperation" /> class.
            /// </summary>
            /// <param name="treeList">The tree item list.</param>
            /// <param name="checkedState">State of the checked.</param>
            /// <param name="onlyVisible">Indicates that only visible nodes are returned.</param>
            public GetAllLeafOperation(TreeList treeList, bool? checkedState = null, bool onlyVisible = false)
            {
                _treeList = treeList;
                _checkedState = checkedState;
                _onlyVisible = onlyVisible;
                Nodes = new List<TreeListNode>();
                Leafs = new List<IConfigurationNode>();
            }

            /// <summary>
            ///     Executes the specified node.
            /// </summary>
            /// <param name="node">The node to lookup.</param>
            public override void Execute(TreeListNode node)
            {
                // Only nodes without child nodes whose record carries a configuration node count
                // as leaves.
                if (node.Nodes.Count == 0 && _treeList.GetDataRecordByNode(node) is ConfigurationTreeNode { ConfigurationNode : { } cn })
                {
                    // A null check state means no check filter; otherwise the node's Checked must
                    // match, so an indeterminate node counts as not checked.
                    if (_checkedState != null && _checkedState != node.Checked)
                    {
                        return;
                    }

                    // With onlyVisible set, leaves hidden by the current filter are skipped.
                    if (!_onlyVisible || (_onlyVisible && node.Visible))
                    {
                        Leafs.Add(cn);
                        Nodes.Add(node);
                    }
                }
            }
        }

        /// <summary>
        ///     Helper to get all leaf nodes.
        /// </summary>
        private class SetCheckedLeafNodeOperation : TreeListOperation
        {
            /// <summary>
            ///     The tree list.
            /// </summary>
            private readonly TreeList _treeList;

            /// <summary>
            ///     The source.
            /// </summary>
            private readonly IEnumerable<IConfigurationNode> _leafs;

            /// <summary>
            /// Initializes a new instance of the <see cref="SetCheckedLeafNodeOperation" /> class.
            /// </summary>
            /// <param name="treeList">The tree lest to manipulate.</param>
            /// <param name="leafs">The source configuration nodes.</param>
            public SetCheckedLeafNodeOperation(TreeList treeList, IEnumerable<IConfigurationNode> leafs)
            {
                _treeList = treeList;
                _leafs = leafs;
            }

            /// <summary>
            ///     Executes the specified node.
            /// </summary>
            /// <param name="node">The node to lookup.</param>
            public override void Execute(TreeListNode node)
            {
                if (node.Nodes.Count == 0)
                {
                    // The cast expects every leaf record to be a ConfigurationTreeNode; any other
                    // record throws InvalidCastException.
                    var ctn = (ConfigurationTreeNode)_treeList.GetDataRecordByNode(node);
                    // Leaves without a configuration node are never checked.
                    if (ctn.ConfigurationNode != null && _leafs.Contains(ctn.ConfigurationNode))
                    {
                        // The recursive flag lets the tree list update the check states of the
                        // parent nodes.
                        _treeList.SetNodeCheckState(node, CheckState.Checked, true);
                    }
                }
            }
        }

        /// <summary>
        ///     Helper to set check state.
        /// </summary>
        private class SetCheckStatePredicateOperation : TreeListOperation
        {
            /// <summary>
            ///     The tree list.
            /// </summary>
            private readonly TreeList _treeList;

            /// <summary>
            /// The predicate for testing node.
            /// </summary>
            private readonly Predicate<IConfigurationNode> _predicate;

            /// <summary>
            /// The state to be applied.
            /// </summary>
            private readonly CheckState _checkState;

            /// <summary>
            /// Initializes a new instance of the <see cref="SetCheckStatePredicateOperation" /> class.
            /// </summary>
            /// <param name="treeList">The tree lest to manipulate.</param>
            /// <param name="predicate">The predicate to select tree list nodes.</param>
            /// <param name="checkState">State of the check.</param>
            public SetCheckStatePredicateOperation(TreeList treeList, Predicate<IConfigurationNode> predicate, CheckState checkState)
            {
                _treeList = treeList;
                _predicate = predicate;
                _checkState = checkState;
            }

            /// <summary>
            ///     Executes the specified node.
            /// </summary>
            /// <param name="node">The node to lookup.</param>
            public override void Execute(TreeListNode node)
            {
                if (node.Nodes.Count == 0)
                {
                    var ctn = (ConfigurationTreeNode)_treeList.GetDataRecordByNode(node);
                    // The predicate never sees a null configuration node.
                    if (ctn.ConfigurationNode != null && _predicate(ctn.ConfigurationNode))
                    {
                        _treeList.SetNodeCheckState(node, _checkState, true);
                    }
                }
            }
        }

        /// <summary>
        ///     Helper to set check state.
        /// </summary>
        private class SetConfigurationTreeNodeCheckState : TreeListOperation
        {
            /// <summary>
            ///     The tree list.
            /// </summary>
            private readonly TreeList _treeList;

            /// <summary>
            /// Initializes a new instance of the <see cref="SetConfigurationTreeNodeCheckState" /> class.
            /// </summary>
            /// <param name="treeList">The tree list.</param>
            public SetConfigurationTreeNodeCheckState(TreeList treeList)
            {
                _treeList = treeList;
            }

            /// <summary>
            ///     Executes the specified node.
            /// </summary>
            /// <param name="node">The node to lookup.</param>
            public override void Execute(TreeListNode node)
            {
                // Only leaves get the flag; parent ConfigurationTreeNode objects keep their own
                // Checked value.
                if (node.Nodes.Count == 0)
                {
                    ((ConfigurationTreeNode)_treeList.GetDataRecordByNode(node)).Checked = node.Checked;
                }
            }
        }

        #endregion
    }
}
