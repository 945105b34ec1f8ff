/*
 * Lets the user pick fieldbus-mappable items from a configuration tree bound to a DevExpress
 * TreeList, either one leaf (single mode: focus a leaf, press Ok) or many through tri-state check
 * boxes drawn in the Name column (multiple mode). The ConfigurationTreeRoot setter binds the data.
 * Every filter input (search text, type filter, system-data toggle, view radio buttons, column
 * filter) ends in ApplyFilter, which asks the root to filter and recompute check states, then
 * restores expansion and refreshes. Expand and collapse events copy user choices into the data
 * nodes, guarded by m_internalUpdate. The root must be set before TypeFilter or ConfigurationView,
 * because both setters call ApplyFilter, which dereferences it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Utility;
using ConfigurationNodeType = ch.AlraBex.Lantaria.Common.Configuration.ConfigurationNodeType;

namespace ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase
{

    using Resources = ch.AlraBex.Lantaria.Client.Configurator.FieldbusBase.Properties.Resources;

    public partial class AddDataDialog : LantariaDialogBox
    {
        /// <summary>
        /// Field names of the two designer columns, used to look them up in m_treeList.Columns.
        /// </summary>
        private const string COLUMN_NAME = "Name";
        private const string COLUMN_TYPE = "DataType";
        private ConfigurationTreeRootNode m_configurationTreeRoot;
        /// <summary>
        /// Cache from node type to its index in m_stateImageList; types without an icon are stored
        /// as -1 so they are not looked up again.
        /// </summary>
        private readonly Dictionary<ConfigurationNodeType, int> m_nodeTypeImageIndex;
        /// <summary>
        /// Filled lazily by AddNodeTypeImage and assigned to the tree as its state image list in
        /// the constructor.
        /// </summary>
        private readonly ImageList m_stateImageList;
        private static readonly Logger _logger = LoggerProvider.GetLogger("AddDataDialog");

        /// <summary>
        /// Null or empty means no text filter, which makes ApplyFilter restore saved expansion
        /// instead of expanding everything.
        /// </summary>
        private string m_filterText;
        /// <summary>
        /// Flipped by the popup menu item and passed on to the root's filter.
        /// </summary>
        private bool m_showSystemData;
        /// <summary>
        /// Starts as Machinery to match the designer, where the machinery radio button has
        /// EditValue true.
        /// </summary>
        private ConfigurationView m_configurationView = ConfigurationView.Machinery;

        /// <summary>
        /// Single-mode result set by Ok; SetSelectedPoint can preset it so OnAddDataDialogShown
        /// focuses that item.
        /// </summary>
        private IFieldbusMappableItem m_selectedPoint;
        /// <summary>
        /// Makes the first-load collapse in OnTreeListNodesReloaded run only once.
        /// </summary>
        private bool m_treeListLoaded;
        /// <summary>
        /// True while ApplyFilter changes expansion itself, so the AfterExpand and AfterCollapse
        /// handlers do not store those changes as user choices.
        /// </summary>
        private bool m_internalUpdate;
        /// <summary>
        /// Only the runtime type of this item is used for filtering, and its TypeDescription is
        /// used for the filter popup.
        /// </summary>
        private IFieldbusMappableItem m_typeFilter;

        /// <summary>
        /// In multiple mode the Name column edits through the check editor; in single mode it is
        /// read-only and Ok stays disabled until a leaf gains focus (see
        /// OnTreeListFocusedNodeChanged).
        /// </summary>
        public AddDataDialog(bool multipleSelection)
        {
            MultipleSelection = multipleSelection;
            InitializeComponent();
            m_stateImageList = new ImageList();
            m_nodeTypeImageIndex = new Dictionary<ConfigurationNodeType, int>();
            m_treeList.StateImageList = m_stateImageList;
            // No data until ConfigurationTreeRoot is assigned.
            m_treeList.DataSource = null;
            if (MultipleSelection)
            {
                m_treeList.Columns[COLUMN_NAME].ColumnEdit = m_repositoryItemCheckEdit;
                m_treeList.Columns[COLUMN_NAME].ColumnEditName = "RepositoryItemCheckEdit";
            }
            else
            {
                m_treeList.Columns[COLUMN_NAME].OptionsColumn.ReadOnly = true;
                m_treeList.Columns[COLUMN_NAME].OptionsColumn.AllowEdit = false;
                m_simpleButtonOk.Enabled = false;
            }
        }
        
        public ConfigurationTreeRootNode ConfigurationTreeRoot
        {
            get { return m_configurationTreeRoot; }
            // Binds the new root, resets Status to false on each of its data entities, then
            // filters. A null value throws when AllDataEntities is enumerated.
            set
            {
                m_configurationTreeRoot = value;
                m_treeList.DataSource = m_configurationTreeRoot;
                foreach (var pair in m_configurationTreeRoot.AllDataEntities)
                {
                    pair.Value.Status = false;
                }
                ApplyFilter();
            }
        }

        
        /// <summary>
        /// Delegates to the root, so it throws if no root has been set.
        /// </summary>
        public List<IFieldbusMappableItem> GetSelectedPoints()
        {
            return ConfigurationTreeRoot.GetSelectedPoints();
        }

        /// <summary>
        /// Null unless Ok picked a leaf in single mode or SetSelectedPoint preset a value.
        /// </summary>
        public IFieldbusMappableItem GetSelectedPoint()
        {
            return m_selectedPoint;
        }

        /// <summary>
        /// The argument must not be null; only its FieldbusMappableItem is kept.
        /// </summary>
        public void SetSelectedPoint(IFieldbusMappingAdapter mapping)
        {
            m_selectedPoint = mapping.FieldbusMappableItem;
        }


        public bool MultipleSelection { get; set; }

        public IFieldbusMappableItem TypeFilter
        {
            get { return m_typeFilter; }
            // Re-filters at once, so the root must already be set.
            set
            {
                m_typeFilter = value;
                ApplyFilter();
            }
        }

        public ConfigurationView ConfigurationView
        {
            get { return m_configurationView; }
            // Setting the machinery radio raises OnCheckEditMachineryViewCheckedChanged, which
            // recomputes the view from the radio and filters; the explicit ApplyFilter covers the
            // case where the radios already showed the requested view and no event fires.
            set
            {
                m_configurationView = value;
                if (Equals(value, ConfigurationView.Hardware))
                {
                    m_checkEditHardwareView.Checked = true;
                    m_checkEditMachineryView.Checked = false;
                }
                else
                {
                    m_checkEditHardwareView.Checked = false;
                    m_checkEditMachineryView.Checked = true;
                }
                ApplyFilter();
            }
        }

        /// <summary>
        /// Runs the action through InvokeIfRequired; any exception is logged and shown in an error
        /// box instead of leaving the event handler.
        /// </summary>
        private void ExecuteInMainThread(Action action)
        {
            try
            {
                this.InvokeIfRequired(action);
            }
            catch (Exception e)
            {
                _logger.Error(e);
                LantariaMessageBox.ShowUnhandledError(e);
            }
        }

        /// <summary>
        /// Keeps only TreeListNode entries of the selection.
        /// </summary>
        private IEnumerable<TreeListNode> GetSelectedTreeListNode()
        {
            return m_treeList.Selection.OfType<TreeListNode>();
        }

        /// <summary>
        /// Only selected nodes with children are expanded, each through its whole subtree.
        /// </summary>
        private void ExpandSelectedNodes()
        {
            foreach (TreeListNode node in GetSelectedTreeListNode().Where(n => n.HasChildren).ToArray())
            {
                node.ExpandAll();
            }
        }

        /// <summary>
        /// Only selected nodes with children are collapsed, recursively.
        /// </summary>
        private void CollapseSelectedNodes()
        {
            foreach (TreeListNode node in GetSelectedTreeListNode().Where(n => n.HasChildren).ToArray())
            {
                node.CollapseAllRecursive();
            }
        }

        /// <summary>
        /// Returns the cached index, or adds the type's image on first request.
        /// </summary>
        private int GetNodeTypeImageIndex(ConfigurationNodeType type)
        {
            int imageIndex;
            if (!m_nodeTypeImageIndex.TryGetValue(type, out imageIndex))
            {
                imageIndex = AddNodeTypeImage(type);
            }
            return imageIndex;
        }

        /// <summary>
        /// Types without an Icon get -1, meaning no state image. Root configuration, Server and
        /// GatewayGroup use bitmaps from the resources instead of their own icon, but only when
        /// that icon is non-null. The new index is Count - 1, so the third image added gets index
        /// 2.
        /// </summary>
        private int AddNodeTypeImage(ConfigurationNodeType type)
        {
            if (type.Icon == null)
            {
                m_nodeTypeImageIndex.Add(type, -1);
                return -1;
            }
            Bitmap newImage;
            if (type.Equals(ConfigurationNodeTypeProvider.RootConfiguration))
            {
                newImage = new Bitmap(Resources.LantariaServerIcon);
            }
            else if (type.Equals(ConfigurationNodeTypeProvider.Server))
            {
                newImage = new Bitmap(Resources.IcsClient);
            }
            else if (type.Equals(ConfigurationNodeTypeProvider.GatewayGroup))
            {
                newImage = new Bitmap(Resources.IcsClient);
            }
            else
            {
                newImage = new Bitmap(type.Icon);
            }
            m_stateImageList.Images.Add(newImage);
            int newIndex = m_stateImageList.Images.Count - 1;
            m_nodeTypeImageIndex.Add(type, newIndex);
            return newIndex;
        }

        /// <summary>
        /// Handles only a plain right click. On a cell, an unselected node replaces the selection
        /// so the menu acts on it, and Expand and Collapse appear only for nodes with children.
        /// Anywhere else the menu offers only the system-data toggle.
        /// </summary>
        private void HandleTreeListMeasurementsMouseUp(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || Control.ModifierKeys != Keys.None)
            {
                return;
            }
            // Uses the current screen mouse position converted to tree coordinates rather than the
            // event's location.
            Point point = m_treeList.PointToClient(MousePosition);
            TreeListHitInfo hitInfo = m_treeList.CalcHitInfo(point);
            if (hitInfo.HitInfoType == HitInfoType.Cell)
            {
                if (hitInfo.Node != null && !hitInfo.Node.Selected)
                {
                    m_treeList.Selection.Clear();
                    hitInfo.Node.Selected = true;
                }
                m_barButtonItemShowSystemData.Visibility = BarItemVisibility.Never;
                bool hasChildren = hitInfo.Node != null && hitInfo.Node.HasChildren;
                m_barButtonItemCollapse.Visibility = hasChildren ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_barButtonItemExpand.Visibility = hasChildren ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_popupMenu.ShowPopup(MousePosition);
                return;
            }

            m_barButtonItemShowSystemData.Visibility = BarItemVisibility.Always;
            m_barButtonItemCollapse.Visibility = BarItemVisibility.Never;
            m_barButtonItemExpand.Visibility = BarItemVisibility.Never;
            m_popupMenu.ShowPopup(MousePosition);
        }

        /// <summary>
        /// Builds a type list of zero or one entries, hands all filter inputs to the root and
        /// recomputes check states. With search text every node is expanded so that matches can be
        /// seen. Without it, saved expansion is restored. The finally block clears m_internalUpdate
        /// even if expansion throws, and RefreshDataSource makes the tree filter its nodes again
        /// through OnTreeListFilterNode.
        /// </summary>
        private void ApplyFilter()
        {
            var types = new List<Type>();
            if (TypeFilter != null)
            {
                types.Add(TypeFilter.GetType());
            }
            m_treeList.OptionsBehavior.EnableFiltering = true;
            ConfigurationTreeRoot.ApplyFilter(m_filterText, types, m_showSystemData, m_configurationView);
            ConfigurationTreeRoot.UpdateCheckState();
            try
            {
                m_internalUpdate = true;
                if (string.IsNullOrEmpty(m_filterText))
                {
                    // Top-level nodes keep their current state; only their descendants are set
                    // from the data.
                    foreach (TreeListNode node in m_treeList.Nodes)
                    {
                        UpdateTreeListNodeExpandState(node);
                    }
                }
                else
                {
                    m_treeList.ExpandAll();
                }
            }
            finally
            {
                m_internalUpdate = false;
                m_treeList.Refresh();
            }
            m_treeList.RefreshDataSource();
        }

        /// <summary>
        /// Picks the state icon. Records that are not ConfigurationTreeNode get the root
        /// configuration icon. Machinery nodes whose type Is Point, and Hardware nodes whose type
        /// Is Server or GatewayGroup, share the base type's image. Every other node uses its own
        /// type's image.
        /// </summary>
        private void OnTreeListGetStateImage(object sender, GetStateImageEventArgs e)
        {
            var treeListNode = m_treeList.GetDataRecordByNode(e.Node) as ConfigurationTreeNode;
            if (treeListNode != null)
            {
                if (treeListNode.View.Equals(ConfigurationView.Machinery) && treeListNode.Type.Is(ConfigurationNodeTypeProvider.Point))
                {
                    e.NodeImageIndex = GetNodeTypeImageIndex(ConfigurationNodeTypeProvider.Point);
                    return;
                }
                if (treeListNode.View.Equals(ConfigurationView.Hardware) && treeListNode.Type.Is(ConfigurationNodeTypeProvider.Server))
                {
                    e.NodeImageIndex = GetNodeTypeImageIndex(ConfigurationNodeTypeProvider.Server);
                    return;
                }
                if (treeListNode.View.Equals(ConfigurationView.Hardware) && treeListNode.Type.Is(ConfigurationNodeTypeProvider.GatewayGroup))
                {
                    e.NodeImageIndex = GetNodeTypeImageIndex(ConfigurationNodeTypeProvider.GatewayGroup);
                    return;
                }
                e.NodeImageIndex = GetNodeTypeImageIndex(treeListNode.Type);
                return;
            }
            e.NodeImageIndex = GetNodeTypeImageIndex(ConfigurationNodeTypeProvider.RootConfiguration);
        }

        /// <summary>
        /// Only the Name column in multiple mode: the check glyph is painted with the node's
        /// tri-state CheckState and its name as caption, and CalcObjectBounds recomputes the layout
        /// after the caption changes.
        /// </summary>
        private void OnTreeListCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (!Equals(e.Column, m_treeList.Columns[COLUMN_NAME]))
            {
                return;
            }
            if (MultipleSelection)
            {
                ConfigurationTreeNode configurationTreeNode = m_treeList.GetDataRecordByNode(e.Node) as ConfigurationTreeNode;
                if (configurationTreeNode != null)
                {
                    string cellText = configurationTreeNode.Name;
                    CheckEditViewInfo viewInfo = e.EditViewInfo as CheckEditViewInfo;
                    if (viewInfo != null)
                    {
                        CheckObjectInfoArgs checkInfo = viewInfo.CheckInfo;
                        checkInfo.Caption = cellText;
                        checkInfo.CheckState = configurationTreeNode.CheckState;
                        checkInfo.Graphics = e.Graphics;
                        viewInfo.CheckPainter.CalcObjectBounds(checkInfo);
                    }
                }
            }
        }

        /// <summary>
        /// The new editor state goes to the focused node's CheckAll; the root then recomputes
        /// aggregated states and the tree is repainted so parent glyphs update.
        /// </summary>
        private void OnRepositoryItemCheckEditCheckStateChanged(object sender, EventArgs e)
        {
            ConfigurationTreeNode configurationTreeNode = m_treeList.GetDataRecordByNode(m_treeList.FocusedNode) as ConfigurationTreeNode;
            if (configurationTreeNode != null)
            {
                configurationTreeNode.CheckAll(((CheckEdit)sender).CheckState);
                ConfigurationTreeRoot.UpdateCheckState();
                m_treeList.Refresh();
            }
        }

        /// <summary>
        /// Only for the DataType column: the popup lists the type names the root reports as in use,
        /// or, when a TypeFilter is set, just that filter's TypeDescription.
        /// </summary>
        private void OnTreeListShowFilterPopupCheckedListBox(object sender, FilterPopupCheckedListBoxEventArgs e)
        {
            if (!Equals(e.Column, m_treeList.Columns[COLUMN_TYPE]))
            {
                return;
            }
            e.CheckedComboBox.Items.Clear();
            if (TypeFilter == null)
            {
                var names = new List<string>();
                ConfigurationTreeRoot.GetUsedTypeNames(names);
                foreach (var name in names)
                {
                    e.CheckedComboBox.Items.Add(new FilterItem(name, name));
                }
            }
            else
            {
                e.CheckedComboBox.Items.Add(new FilterItem(TypeFilter.TypeDescription, TypeFilter.TypeDescription));
            }
        }

        /// <summary>
        /// Visibility comes from the data node's Visible flag, set by the root's ApplyFilter;
        /// Handled suppresses the tree's own filtering. Nodes without a ConfigurationTreeNode
        /// record fall back to the default filtering.
        /// </summary>
        private void OnTreeListFilterNode(object sender, FilterNodeEventArgs e)
        {
            var node = m_treeList.GetDataRecordByNode(e.Node) as ConfigurationTreeNode;
            if (node != null)
            {
                e.Node.Visible = node.Visible;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Multiple mode, Name column: the opened check editor gets the node's CheckState and name,
        /// matching what OnTreeListCustomDrawNodeCell paints.
        /// </summary>
        private void OnTreeListShownEditor(object sender, EventArgs e)
        {
            if (MultipleSelection)
            {
                var tree = sender as TreeList;
                if (tree != null)
                {
                    if (!Equals(tree.FocusedColumn, tree.Columns[COLUMN_NAME]))
                    {
                        return;
                    }
                    ConfigurationTreeNode node = m_treeList.GetDataRecordByNode(m_treeList.FocusedNode) as ConfigurationTreeNode;
                    if (node != null)
                    {
                        ((CheckEdit)tree.ActiveEditor).CheckState = node.CheckState;
                        ((CheckEdit)tree.ActiveEditor).Properties.Caption = node.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Routed through ExecuteInMainThread so errors are logged and shown.
        /// </summary>
        private void OnBarButtonItemExpandItemClick(object sender, ItemClickEventArgs e)
        {
            ExecuteInMainThread(ExpandSelectedNodes);
        }

        private void OnBarButtonItemCollapseItemClick(object sender, ItemClickEventArgs e)
        {
            ExecuteInMainThread(CollapseSelectedNodes);
        }

        /// <summary>
        /// The caption shows the action the next click will take.
        /// </summary>
        private void OnBarButtonItemShowSystemDataItemClick(object sender, ItemClickEventArgs e)
        {
            m_showSystemData = !m_showSystemData;
            m_barButtonItemShowSystemData.Caption = m_showSystemData ? Resources.HideSystemData : Resources.ShowSystemData;
            ApplyFilter();
        }

        private void OnTreeListMouseUp(object sender, MouseEventArgs e)
        {
            ExecuteInMainThread(() => HandleTreeListMeasurementsMouseUp(e));
        }

        /// <summary>
        /// Both radios share RadioGroupIndex 1, so checking either one flips this radio; this
        /// single handler therefore covers switches in both directions.
        /// </summary>
        private void OnCheckEditMachineryViewCheckedChanged(object sender, EventArgs e)
        {
            m_configurationView = m_checkEditMachineryView.Checked ? ConfigurationView.Machinery : ConfigurationView.Hardware;
            ApplyFilter();
        }

        /// <summary>
        /// Sort comparer for the Name column, whose SortMode is Custom; if either record is not a
        /// ConfigurationTreeNode the default result is kept.
        /// </summary>
        private void OnTreeListCompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            var configurationTreeNode1 = m_treeList.GetDataRecordByNode(e.Node1) as ConfigurationTreeNode;
            var configurationTreeNode2 = m_treeList.GetDataRecordByNode(e.Node2) as ConfigurationTreeNode;
            if (configurationTreeNode1 == null || configurationTreeNode2 == null)
            {
                return;
            }
            e.Result = SortingHelper.Compare(configurationTreeNode1, configurationTreeNode2);
        }

        /// <summary>
        /// The text is stored before filtering, since ApplyFilter reads m_filterText.
        /// </summary>
        private void OnSearchControlSearchEditValueChanged(string obj)
        {
            m_filterText = obj;
            ExecuteInMainThread(ApplyFilter);
        }

        private void OnTreeListColumnFilterChanged(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        /// <summary>
        /// On the first reload only: everything is collapsed and then only the top level is
        /// expanded.
        /// </summary>
        private void OnTreeListNodesReloaded(object sender, EventArgs e)
        {
            if (m_treeListLoaded)
            {
                return;
            }
            m_treeList.CollapseAll();
            foreach (object node in m_treeList.Nodes)
            {
                ((TreeListNode)node).Expanded = true;
            }
            m_treeListLoaded = true;
        }

        /// <summary>
        /// Depth-first: each child's subtree is set before the child itself. The cast throws if any
        /// descendant record is not a ConfigurationTreeNode.
        /// </summary>
        private void UpdateTreeListNodeExpandState(TreeListNode treeListNode)
        {
            foreach (TreeListNode node in treeListNode.Nodes)
            {
                UpdateTreeListNodeExpandState(node);
                ConfigurationTreeNode configurationTreeNode = (ConfigurationTreeNode)m_treeList.GetDataRecordByNode(node);
                node.Expanded = configurationTreeNode.Expanded;
            }
        }

        /// <summary>
        /// In single mode a focused leaf supplies the result; if the focus is not a leaf,
        /// m_selectedPoint keeps its earlier value.
        /// </summary>
        private void OnSimpleButtonOkClick(object sender, EventArgs e)
        {
            if (!MultipleSelection)
            {
                ConfigurationTreeLeaf configurationTreeLeaf = m_treeList.GetDataRecordByNode(m_treeList.FocusedNode) as ConfigurationTreeLeaf;
                if (configurationTreeLeaf != null)
                {
                    m_selectedPoint = configurationTreeLeaf.FieldbusMappableItem;
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The designer also makes this the form's CancelButton with DialogResult Cancel.
        /// </summary>
        private void OnSimpleButtonCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// A user collapse is recorded so ApplyFilter can restore it later.
        /// </summary>
        private void OnTreeListAfterCollapse(object sender, NodeEventArgs e)
        {
            if (!m_internalUpdate)
            {
                var configurationTreeNode = m_treeList.GetDataRecordByNode(e.Node) as ConfigurationTreeNode;
                if (configurationTreeNode != null)
                {
                    configurationTreeNode.Expanded = false;
                }
            }
        }

        /// <summary>
        /// A user expand is recorded so ApplyFilter can restore it later.
        /// </summary>
        private void OnTreeListAfterExpand(object sender, NodeEventArgs e)
        {
            if (!m_internalUpdate)
            {
                var configurationTreeNode = m_treeList.GetDataRecordByNode(e.Node) as ConfigurationTreeNode;
                if (configurationTreeNode != null)
                {
                    configurationTreeNode.Expanded = true;
                }
            }
        }

        /// <summary>
        /// Ok is enabled only when the focused record is a leaf; a null node gives false.
        /// </summary>
        private void OnTreeListFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (!MultipleSelection)
            {
                m_simpleButtonOk.Enabled = m_treeList.GetDataRecordByNode(e.Node) is ConfigurationTreeLeaf;
            }
        }

        /// <summary>
        /// Depth-first search: leaves whose item Equals the mapping are collected, branches are
        /// searched, and the children of leaves are not searched. All matches are kept because the
        /// same item can appear under both views.
        /// </summary>
        private void FindNodes(TreeListNodes nodes, IFieldbusMappableItem mapping, List<TreeListNode> foundNodes)
        {
            foreach (TreeListNode node in nodes)
            {
                var leaf = m_treeList.GetDataRecordByNode(node);
                if (leaf is ConfigurationTreeLeaf)
                {
                    if ((leaf as ConfigurationTreeLeaf).FieldbusMappableItem.Equals(mapping))
                    {
                        foundNodes.Add(node);
                    }
                }
                else
                {
                    FindNodes(node.Nodes, mapping, foundNodes);
                }
            }
        }

        /// <summary>
        /// Preselects the preset item. ExpandAll makes a found node visible. A match in the current
        /// view is focused first. Otherwise the radio is switched to the other view, which
        /// re-filters the tree, and the search is repeated. Example: the view is Hardware and the
        /// item exists only under Machinery, so the first lookup gives null, the machinery radio is
        /// checked and the repeated search focuses the machinery node.
        /// </summary>
        private void OnAddDataDialogShown(object sender, EventArgs e)
        {
            if (m_selectedPoint != null)
            {
                m_treeList.ExpandAll();
                var foundNodes = new List<TreeListNode>();
                FindNodes(m_treeList.Nodes, m_selectedPoint, foundNodes);
                // The cast holds because FindNodes adds only leaf nodes.
                var selectedNode = foundNodes.FirstOrDefault(n => Equals(((ConfigurationTreeLeaf)m_treeList.GetDataRecordByNode(n)).View, m_configurationView));
                if (selectedNode != null)
                {
                    m_treeList.Select();
                    selectedNode.Selected = true;
                    m_treeList.SetFocusedNode(selectedNode);
                    m_treeList.Refresh();
                    return;
                }
                if (Equals(m_configurationView, ConfigurationView.Hardware))
                {
                    selectedNode = foundNodes.FirstOrDefault(n => Equals(((ConfigurationTreeLeaf)m_treeList.GetDataRecordByNode(n)).View, ConfigurationView.Machinery));
                    if (selectedNode != null)
                    {
                        m_checkEditMachineryView.Checked = true;
                    }
                }
                else if (Equals(m_configurationView, ConfigurationView.Machinery))
                {
                    selectedNode = foundNodes.FirstOrDefault(n => Equals(((ConfigurationTreeLeaf)m_treeList.GetDataRecordByNode(n)).View, ConfigurationView.Hardware));
                    if (selectedNode != null)
                    {
                        m_checkEditHardwareView.Checked = true;
                    }
                }
                if (selectedNode != null)
                {
                    foundNodes.Clear();
                    FindNodes(m_treeList.Nodes, m_selectedPoint, foundNodes);
                    selectedNode = foundNodes.FirstOrDefault(n => Equals(((ConfigurationTreeLeaf)m_treeList.GetDataRecordByNode(n)).View, m_configurationView));
                    if (selectedNode != null)
                    {
                        m_treeList.Select();
                        selectedNode.Selected = true;
                        m_treeList.SetFocusedNode(selectedNode);
                        m_treeList.Refresh();
                    }
                }
            }
            else if (m_treeList.VisibleNodesCount <= 0)
            {
                if (Equals(m_configurationView, ConfigurationView.Hardware))
                {
                    m_checkEditMachineryView.Checked = true;
                    if (m_treeList.VisibleNodesCount <= 0)
                    {
                        m_checkEditHardwareView.Checked = true;
                    }
                }
                else if (Equals(m_configurationView, ConfigurationView.Machinery))
                {
                    m_checkEditHardwareView.Checked = true;
                    if (m_treeList.VisibleNodesCount <= 0)
                    {
                        m_checkEditMachineryView.Checked = true;
                    }
                }
            }
        }
    }
}
