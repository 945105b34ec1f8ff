/*
 * Shows a DevExpress tree bound to a ConfigurationTreeRootNode and lets the user pick one point
 * (single mode, taken from the focused leaf on OK) or several (multiple mode, ticked with a check
 * editor and read back from the root). Search text, TypeFilter, the system-data toggle and the
 * Machinery/Hardware view are all combined in ApplyFilter, which has the root mark node visibility
 * and check state; OnTreeListFilterNode then copies that visibility onto the tree. Expansion done
 * by the user is written back into each ConfigurationTreeNode so it can be restored once the
 * search text is cleared. ConfigurationTreeRoot must be assigned before TypeFilter or
 * ConfigurationView, because their setters call ApplyFilter, which uses the root. When the dialog
 * is shown, a point passed to SetSelectedPoint is located and focused, switching view if it only
 * exists in the other one.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Utility;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
    public partial class AddDataDialog : LantariaDialogBox
    {
        /// <summary>
        /// Both constants equal the FieldName values set in the designer, since the Columns indexer
        /// looks columns up by field name.
        /// </summary>
        private const string COLUMN_NAME = "Name";
        private const string COLUMN_TYPE = "DataType";

        private static readonly Logger _logger = LoggerProvider.GetLogger((System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType)!);

        /// <summary>
        /// Caches the state-image index for each node type; -1 marks a type with no icon.
        /// </summary>
        private readonly Dictionary<ConfigurationNodeType, Int32> m_nodeTypeImageIndex;
        /// <summary>
        /// Holds the state images in the order they were added, so an index stored in
        /// m_nodeTypeImageIndex is a position in this list.
        /// </summary>
        private readonly ImageList m_stateImageList;

        private ConfigurationTreeRootNode m_configurationTreeRoot;
        private string m_filterText;
        private Boolean m_showSystemData;
        private ConfigurationView m_configurationView = ConfigurationView.Machinery;
        /// <summary>
        /// Holds the point to preselect when the dialog opens and, in single mode, the point chosen
        /// on OK.
        /// </summary>
        private ICommunicationInterfaceMappableItem m_selectedPoint;

        /// <summary>
        /// Set after the first NodesReloaded, so the initial collapse-to-top-level runs only once.
        /// </summary>
        private Boolean m_treeListLoaded;
        /// <summary>
        /// True while ApplyFilter changes expansion itself, so the AfterExpand and AfterCollapse
        /// handlers do not save that change into the data nodes.
        /// </summary>
        private Boolean m_internalUpdate;
        private ICommunicationInterfaceMappableItem m_typeFilter;

        /// <summary>
        /// MultipleSelection is set before InitializeComponent so the mode is known when the
        /// editors are configured below.
        /// </summary>
        public AddDataDialog(Boolean multipleSelection)
        {
            MultipleSelection = multipleSelection;

            InitializeComponent();
            m_stateImageList = new ImageList();
            m_nodeTypeImageIndex = new Dictionary<ConfigurationNodeType, Int32>();

            m_treeList.StateImageList = m_stateImageList;
            // No data is bound until ConfigurationTreeRoot is assigned.
            m_treeList.DataSource = null;

            if (MultipleSelection)
            {
                // In multiple mode the Name column edits through the check editor, so each row
                // shows a box whose state comes from the data node.
                m_treeList.Columns[COLUMN_NAME].ColumnEdit = m_repositoryItemCheckEdit;
                m_treeList.Columns[COLUMN_NAME].ColumnEditName = "__CheckEdit";
            }
            else
            {
                m_treeList.Columns[COLUMN_NAME].OptionsColumn.ReadOnly = true;
                m_treeList.Columns[COLUMN_NAME].OptionsColumn.AllowEdit = false;
                // In single mode OK stays disabled until OnTreeListFocusedNodeChanged sees a leaf
                // focused.
                m_simpleButtonOk.Enabled = false;
            }
        }

        public ConfigurationTreeRootNode ConfigurationTreeRoot
        {
            get => m_configurationTreeRoot;
            // Binds the new root, resets Status on every data entity to false, and reapplies the
            // current filters to the fresh tree.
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

        public Boolean MultipleSelection { get; set; }

        public ICommunicationInterfaceMappableItem TypeFilter
        {
            get => m_typeFilter;
            // The runtime type of this item becomes the only type passed to the root's filter;
            // null removes type filtering.
            set
            {
                m_typeFilter = value;
                ApplyFilter();
            }
        }

        public ConfigurationView ConfigurationView
        {
            get => m_configurationView;
            // Sets both radio boxes to match the view, then filters; flipping the machinery box
            // also fires its CheckedChanged handler, which sets the same view and filters again.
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
        /// Multiple-mode result: the root collects the points whose nodes are checked.
        /// </summary>
        public List<ICommunicationInterfaceMappableItem> GetSelectedPoints()
        {
            return ConfigurationTreeRoot.GetSelectedPoints();
        }

        /// <summary>
        /// Single-mode result, filled by OnSimpleButtonOkClick; before OK it still holds any point
        /// given to SetSelectedPoint.
        /// </summary>
        public ICommunicationInterfaceMappableItem GetSelectedPoint()
        {
            return m_selectedPoint;
        }

        /// <summary>
        /// Preselects the mapping's item; OnAddDataDialogShown looks for it in the tree when the
        /// dialog appears.
        /// </summary>
        public void SetSelectedPoint(ICommunicationInterfaceMappingAdapter mapping)
        {
            m_selectedPoint = mapping.CommunicationInterfaceMappableItem;
        }

        /// <summary>
        /// Hides the base member; the action runs through InvokeIfRequired, and any exception it
        /// throws is logged and shown to the user instead of leaving the handler.
        /// </summary>
        private new void ExecuteInMainThread(Action action)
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

        private IEnumerable<TreeListNode> GetSelectedTreeListNode()
        {
            return m_treeList.Selection.OfType<TreeListNode>();
        }

        private void ExpandSelectedNodes()
        {
            // The selection is copied with ToArray first, so the nodes are expanded after
            // enumeration of the selection has finished; leaves are skipped.
            foreach (var node in GetSelectedTreeListNode().Where(n => n.HasChildren).ToArray())
            {
                node.ExpandAll();
            }
        }

        private void CollapseSelectedNodes()
        {
            foreach (var node in GetSelectedTreeListNode().Where(n => n.HasChildren).ToArray())
            {
                node.CollapseAllRecursive();
            }
        }

        /// <summary>
        /// Images are created lazily: the first request for a type adds its image, and later
        /// requests read the cache.
        /// </summary>
        private Int32 GetNodeTypeImageIndex(ConfigurationNodeType type)
        {
            if (!m_nodeTypeImageIndex.TryGetValue(type, out var imageIndex))
            {
                imageIndex = AddNodeTypeImage(type);
            }
            return imageIndex;
        }

        private Int32 AddNodeTypeImage(ConfigurationNodeType type)
        {
            // A type without an icon is cached as -1 so no image is drawn and the lookup is not
            // repeated; this check comes before the special cases below.
            if (type.Icon == null)
            {
                m_nodeTypeImageIndex.Add(type, -1);
                return -1;
            }

            Bitmap stateImage;
            // Root, Server and GatewayGroup use fixed resource images instead of their type icon;
            // Server and GatewayGroup share one image.
            if (type.Equals(ConfigurationNodeTypeProvider.RootConfiguration))
            {
                stateImage = new Bitmap(Properties.Resources.LantariaServerIcon);
            }
            else if (type.Equals(ConfigurationNodeTypeProvider.Server))
            {
                stateImage = new Bitmap(Properties.Resources.IcsClient);
            }
            else if (type.Equals(ConfigurationNodeTypeProvider.GatewayGroup))
            {
                stateImage = new Bitmap(Properties.Resources.IcsClient);
            }
            else
            {
                stateImage = new Bitmap(type.Icon);
            }
            m_stateImageList.Images.Add(stateImage);
            // The new image is last in the list, so its index is Count - 1; for example the third
            // image added gets index 2.
            Int32 index = m_stateImageList.Images.Count - 1;
            m_nodeTypeImageIndex.Add(type, index);
            return index;
        }

        /// <summary>
        /// Opens the context menu on a plain right click; with Ctrl, Shift or Alt held, or any
        /// other button, nothing happens.
        /// </summary>
        private void HandleTreeListMeasurementsMouseUp(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || Control.ModifierKeys != Keys.None) { return; }

            Point point = m_treeList.PointToClient(MousePosition);
            TreeListHitInfo info = m_treeList.CalcHitInfo(point);
            if (info.HitInfoType == HitInfoType.Cell)
            {
                // Right-clicking an unselected node replaces the whole selection with that node,
                // so Expand and Collapse act on what was clicked.
                if (info.Node != null && !info.Node.Selected)
                {
                    m_treeList.Selection.Clear();
                    info.Node.Selected = true;
                }

                // Over a cell the menu offers Expand and Collapse only when the node has children;
                // the system-data toggle is hidden there.
                m_barButtonItemShowSystemData.Visibility = BarItemVisibility.Never;
                Boolean hasChildren = info.Node != null && info.Node.HasChildren;
                m_barButtonItemCollapse.Visibility = hasChildren ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_barButtonItemExpand.Visibility = hasChildren ? BarItemVisibility.Always : BarItemVisibility.Never;
                m_popupMenu.ShowPopup(MousePosition);
            }
            else
            {
                // Outside the cells only the system-data toggle is offered.
                m_barButtonItemShowSystemData.Visibility = BarItemVisibility.Always;
                m_barButtonItemCollapse.Visibility = BarItemVisibility.Never;
                m_barButtonItemExpand.Visibility = BarItemVisibility.Never;
                m_popupMenu.ShowPopup(MousePosition);
            }
        }

        private void ApplyFilter()
        {
            // The list holds at most one entry, the runtime type of TypeFilter.
            List<Type> filterTypes = new List<Type>();
            if (TypeFilter != null)
            {
                filterTypes.Add(TypeFilter.GetType());
            }

            // Filtering must be on for FilterNode to fire, which is where the visibility computed
            // by the root is applied.
            m_treeList.OptionsBehavior.EnableFiltering = true;

            // The root marks node visibility from all four criteria, then recomputes check states
            // so parents match the children that remain.
            ConfigurationTreeRoot.ApplyFilter(m_filterText, filterTypes, m_showSystemData, m_configurationView);
            ConfigurationTreeRoot.UpdateCheckState();

            try
            {
                m_internalUpdate = true;
                // Without search text each node gets back the expansion the user left it in; with
                // search text everything is expanded so every match can be seen.
                if (String.IsNullOrEmpty(m_filterText))
                {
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
                // Reset in finally so an exception during expansion cannot leave the expand and
                // collapse handlers switched off.
                m_internalUpdate = false;
                m_treeList.Refresh();
            }


            // Rebinds so the tree picks up the visibility and check state the root has just
            // changed.
            m_treeList.RefreshDataSource();
        }

        /// <summary>
        /// Chooses each row's icon from its data node; rows with no ConfigurationTreeNode record
        /// get the root configuration icon.
        /// </summary>
        private void OnTreeListGetStateImage(Object sender, GetStateImageEventArgs e)
        {
            ConfigurationTreeNode node = m_treeList.GetDataRecordByNode(e.Node) as ConfigurationTreeNode;
            if (node != null)
            {
                // Any type for which Is(Point) holds in the Machinery view shares the Point image,
                // and likewise Server and GatewayGroup in the Hardware view; every other node uses
                // its own type's image.
                if (node.View == ConfigurationView.Machinery && node.Type.Is(ConfigurationNodeTypeProvider.Point))
                {
                    e.NodeImageIndex = GetNodeTypeImageIndex(ConfigurationNodeTypeProvider.Point);
                }
                else if (node.View == ConfigurationView.Hardware && node.Type.Is(ConfigurationNodeTypeProvider.Server))
                {
                    e.NodeImageIndex = GetNodeTypeImageIndex(ConfigurationNodeTypeProvider.Server);
                }
                else if (node.View == ConfigurationView.Hardware && node.Type.Is(ConfigurationNodeTypeProvider.GatewayGroup))
                {
                    e.NodeImageIndex = GetNodeTypeImageIndex(ConfigurationNodeTypeProvider.GatewayGroup);
                }
                else
                {
                    e.NodeImageIndex = GetNodeTypeImageIndex(node.Type);
                }
            }
            else
            {
                e.NodeImageIndex = GetNodeTypeImageIndex(ConfigurationNodeTypeProvider.RootConfiguration);
            }
        }

        /// <summary>
        /// Only the Name column in multiple mode is changed; other cells paint as usual.
        /// </summary>
        private void OnTreeListCustomDrawNodeCell(Object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Column != m_treeList.Columns[COLUMN_NAME])
            {
                return;
            }

            if (MultipleSelection)
            {
                ConfigurationTreeNode treeNode = m_treeList.GetDataRecordByNode(e.Node) as ConfigurationTreeNode;
                if (treeNode != null)
                {
                    String caption = treeNode.Name;
                    // The check box is drawn with the data node's name and check state, which can
                    // be indeterminate, and its bounds are recalculated for that caption before
                    // painting.
                    if (e.EditViewInfo is CheckEditViewInfo info)
                    {
                        CheckObjectInfoArgs args = info.CheckInfo;
                        args.Caption = caption;
                        args.CheckState = treeNode.CheckState;
                        args.Graphics = e.Graphics;
                        info.CheckPainter.CalcObjectBounds(args);
                    }
                }
            }
        }

        /// <summary>
        /// Ticking a box applies the new state to the focused node and all its descendants, then
        /// the root recomputes the states of the other nodes and the tree is repainted.
        /// </summary>
        private void OnRepositoryItemCheckEditCheckStateChanged(Object sender, System.EventArgs e)
        {
            if (m_treeList.GetDataRecordByNode(m_treeList.FocusedNode) is ConfigurationTreeNode node)
            {
                node.CheckAll(((CheckEdit)sender).CheckState);
                ConfigurationTreeRoot.UpdateCheckState();
                m_treeList.Refresh();
            }

        }

        /// <summary>
        /// Fills the checked-list filter popup of the DataType column; other columns keep the
        /// default list.
        /// </summary>
        private void OnTreeListShowFilterPopupCheckedListBox(Object sender, FilterPopupCheckedListBoxEventArgs e)
        {
            if (e.Column != m_treeList.Columns[COLUMN_TYPE])
            {
                return;
            }

            e.CheckedComboBox.Items.Clear();

            // Without a TypeFilter the popup lists every type name in use in the tree; with one it
            // offers only that filter's description.
            if (TypeFilter == null)
            {
                List<String> usedTypeNames = new List<String>();
                ConfigurationTreeRoot.GetUsedTypeNames(usedTypeNames);

                foreach (String typeName in usedTypeNames)
                {
                    e.CheckedComboBox.Items.Add(new FilterItem(typeName, typeName));
                }
            }
            else
            {
                e.CheckedComboBox.Items.Add(new FilterItem(TypeFilter.TypeDescription, TypeFilter.TypeDescription));
            }
        }

        /// <summary>
        /// Records that are not a ConfigurationTreeNode are left to the default filter.
        /// </summary>
        private void OnTreeListFilterNode(Object sender, FilterNodeEventArgs e)
        {
            ConfigurationTreeNode node = m_treeList.GetDataRecordByNode(e.Node) as ConfigurationTreeNode;
            if (node != null)
            {
                // Visibility comes from the data node as set by the root's ApplyFilter, and
                // Handled stops the tree's own filtering from overriding it.
                e.Node.Visible = node.Visible;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The Name column is bound to the name text, so when the check editor opens its state and
        /// caption are copied from the data node.
        /// </summary>
        private void OnTreeListShownEditor(Object sender, EventArgs e)
        {
            if (MultipleSelection)
            {
                if (sender is TreeList treeList)
                {
                    if (treeList.FocusedColumn != treeList.Columns[COLUMN_NAME])
                    {
                        return;
                    }

                    if (m_treeList.GetDataRecordByNode(m_treeList.FocusedNode) is ConfigurationTreeNode node)
                    {
                        ((CheckEdit)treeList.ActiveEditor).CheckState = node.CheckState;
                        ((CheckEdit)treeList.ActiveEditor).Properties.Caption = node.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Both menu actions go through ExecuteInMainThread so an exception is reported rather than
        /// escaping the click handler.
        /// </summary>
        private void OnBarButtonItemExpandItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExecuteInMainThread(ExpandSelectedNodes);
        }

        private void OnBarButtonItemCollapseItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExecuteInMainThread(CollapseSelectedNodes);
        }

        /// <summary>
        /// Toggles system data, swaps the menu caption between the show and hide texts, and
        /// refilters.
        /// </summary>
        private void OnBarButtonItemShowSystemDataItemClick(Object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            m_showSystemData = !m_showSystemData;
            m_barButtonItemShowSystemData.Caption = m_showSystemData ? Properties.Resources.HideSystemData : Properties.Resources.ShowSystemData;
            ApplyFilter();
        }

        /// <summary>
        /// Runs the menu logic through ExecuteInMainThread so an exception is reported to the user.
        /// </summary>
        private void OnTreeListMouseUp(Object sender, MouseEventArgs e)
        {
            ExecuteInMainThread(() => HandleTreeListMeasurementsMouseUp(e));
        }

        /// <summary>
        /// The two boxes share a radio group, so this handler also sees a change made through the
        /// hardware box.
        /// </summary>
        private void OnCheckEditMachineryViewCheckedChanged(Object sender, EventArgs e)
        {
            m_configurationView = m_checkEditMachineryView.Checked ? ConfigurationView.Machinery : ConfigurationView.Hardware;
            ApplyFilter();
        }

        /// <summary>
        /// The Name column's sort mode is Custom, so node order comes from SortingHelper.
        /// </summary>
        private void OnTreeListCompareNodeValues(Object sender, CompareNodeValuesEventArgs e)
        {
            ConfigurationTreeNode node1 = m_treeList.GetDataRecordByNode(e.Node1) as ConfigurationTreeNode;
            ConfigurationTreeNode node2 = m_treeList.GetDataRecordByNode(e.Node2) as ConfigurationTreeNode;
            // If either record is not a ConfigurationTreeNode the result is left unset and the
            // tree compares the values itself.
            if (node1 == null || node2 == null)
            {
                return;
            }
            e.Result = SortingHelper.Compare(node1, node2);
        }

        /// <summary>
        /// Keeps the search text for later ApplyFilter calls and refilters at once.
        /// </summary>
        private void OnSearchControlSearchEditValueChanged(String obj)
        {
            m_filterText = obj;
            ExecuteInMainThread(ApplyFilter);
        }

        /// <summary>
        /// A change in the column filter popup reruns ApplyFilter so the root's visibility is
        /// applied again.
        /// </summary>
        private void OnTreeListColumnFilterChanged(Object sender, EventArgs e)
        {
            ApplyFilter();
        }

        private void OnTreeListNodesReloaded(Object sender, EventArgs e)
        {
            if (!m_treeListLoaded)
            {
                // On the first load only, the tree is collapsed and then just the top level is
                // opened; later reloads keep the current expansion.
                m_treeList.CollapseAll();

                //Expand the root node level.
                foreach (TreeListNode node in m_treeList.Nodes)
                {
                    node.Expanded = true;
                }

                m_treeListLoaded = true;
            }
        }

        /// <summary>
        /// Depth-first: children are handled before their parent, and only the descendants of the
        /// node passed in are changed. For root A with child B and grandchild C, the call on A sets
        /// C and then B, and leaves A itself alone.
        /// </summary>
        private void UpdateTreeListNodeExpandState(TreeListNode treeListNode)
        {
            foreach (TreeListNode node in treeListNode.Nodes)
            {
                UpdateTreeListNodeExpandState(node);
                // The direct cast assumes every child record is a ConfigurationTreeNode.
                node.Expanded = ((ConfigurationTreeNode)m_treeList.GetDataRecordByNode(node)).Expanded;
            }
        }

        private void OnSimpleButtonOkClick(Object sender, EventArgs e)
        {
            // In single mode the focused leaf becomes the result; in multiple mode the caller
            // reads GetSelectedPoints instead.
            if (!MultipleSelection && m_treeList.GetDataRecordByNode(m_treeList.FocusedNode) is ConfigurationTreeLeaf node)
            {
                m_selectedPoint = node.FieldbusMappableItem;
            }

            // OK is always returned, even if m_selectedPoint was not changed.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnSimpleButtonCancelClick(Object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Saves a collapse done by the user so that ApplyFilter can restore it when the search
        /// text is empty.
        /// </summary>
        private void OnTreeListAfterCollapse(Object sender, NodeEventArgs e)
        {
            if (m_internalUpdate) { return; }
            if (!(m_treeList.GetDataRecordByNode(e.Node) is ConfigurationTreeNode node)) { return; }
            node.Expanded = false;
        }

        /// <summary>
        /// Saves an expansion done by the user; expansions made by ApplyFilter itself are skipped
        /// through m_internalUpdate.
        /// </summary>
        private void OnTreeListAfterExpand(Object sender, NodeEventArgs e)
        {
            if (m_internalUpdate) { return; }
            if (!(m_treeList.GetDataRecordByNode(e.Node) is ConfigurationTreeNode node)) { return; }
            node.Expanded = true;
        }

        private void OnTreeListFocusedNodeChanged(Object sender, FocusedNodeChangedEventArgs e)
        {
            if (!MultipleSelection)
            {
                // Only a leaf can be chosen, so OK is enabled just while a leaf has focus.
                m_simpleButtonOk.Enabled = m_treeList.GetDataRecordByNode(e.Node) is ConfigurationTreeLeaf;
            }
        }

        /// <summary>
        /// Collects every leaf whose item equals the mapping; there may be several, one per view,
        /// so the callers then choose by View.
        /// </summary>
        private void FindNodes(TreeListNodes nodes, ICommunicationInterfaceMappableItem mapping, List<TreeListNode> foundNodes)
        {
            foreach (TreeListNode node in nodes)
            {
                Object data = m_treeList.GetDataRecordByNode(node);

                if (data is ConfigurationTreeLeaf)
                {
                    if ((data as ConfigurationTreeLeaf).FieldbusMappableItem.Equals(mapping))
                    {
                        foundNodes.Add(node);
                    }
                }
                else
                {
                    // Non-leaf nodes are searched recursively and are never matched themselves.
                    FindNodes(node.Nodes, mapping, foundNodes);
                }
            }
        }

        /// <summary>
        /// Either focuses the preselected point or, when there is none, makes sure the current view
        /// shows at least one node.
        /// </summary>
        private void OnAddDataDialogShown(Object sender, EventArgs e)
        {
            if (m_selectedPoint != null)
            {
                // The tree is fully expanded first so a match deep in the tree can be seen once it
                // is focused.
                m_treeList.ExpandAll();
                List<TreeListNode> foundNodes = new List<TreeListNode>();
                FindNodes(m_treeList.Nodes, m_selectedPoint, foundNodes);

                // Prefers the match belonging to the view that is currently shown.
                TreeListNode node = foundNodes.FirstOrDefault(n => Equals(((ConfigurationTreeLeaf)m_treeList.GetDataRecordByNode(n))!.View, m_configurationView));
                if (node != null)
                {
                    m_treeList.Select();
                    node.Selected = true;
                    m_treeList.SetFocusedNode(node);
                    //Make sure the focused node is displayed. Lay it out now so that the repaint show the changes.
                    m_treeList.Refresh();
                }
                else
                {
                    //Find node in the other view.
                    if (Equals(m_configurationView, ConfigurationView.Hardware))
                    {
                        // Not found in this view: if the point exists in the other view, that
                        // view's box is checked, which switches the view and reruns ApplyFilter.
                        node = foundNodes.FirstOrDefault(n => Equals(((ConfigurationTreeLeaf)m_treeList.GetDataRecordByNode(n))!.View, ConfigurationView.Machinery));
                        if (node != null)
                        {
                            m_checkEditMachineryView.Checked = true;
                        }
                    }
                    else if (Equals(m_configurationView, ConfigurationView.Machinery))
                    {
                        node = foundNodes.FirstOrDefault(n => Equals(((ConfigurationTreeLeaf)m_treeList.GetDataRecordByNode(n))!.View, ConfigurationView.Hardware));
                        if (node != null)
                        {
                            m_checkEditHardwareView.Checked = true;
                        }
                    }

                    if (node != null)
                    {
                        // The search is repeated because the view switch reran ApplyFilter and
                        // RefreshDataSource, so nodes found before the switch may not match the
                        // tree as it now is.
                        foundNodes.Clear();
                        FindNodes(m_treeList.Nodes, m_selectedPoint, foundNodes);

                        node = foundNodes.FirstOrDefault(n => Equals(((ConfigurationTreeLeaf)m_treeList.GetDataRecordByNode(n))!.View, m_configurationView));
                        if (node != null)
                        {
                            m_treeList.Select();
                            node.Selected = true;
                            m_treeList.SetFocusedNode(node);
                            //Make sure the focused node is displayed. Lay it out now so that the repaint show the changes.
                            m_treeList.Refresh();
                        }
                    }
                }
            }
            else
            {
                // With no preselected point and an empty tree, the other view is tried; if that is
                // also empty, the original view is restored.
                if (m_treeList.VisibleNodesCount <= 0)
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
}
