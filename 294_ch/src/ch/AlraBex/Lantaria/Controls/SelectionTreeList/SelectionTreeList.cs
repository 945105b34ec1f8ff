/*
 * A WinForms user control that shows a model's node hierarchy in a DevExpress tree list. A toolbar
 * combo box switches between the model's alternative views, and the control writes selection,
 * check state and expansion back to the model's nodes. Assigning Model fills the combo with the
 * views, picks the first one, builds the tree with BuildTreeView, and then applies multi-select or
 * checkbox mode and the toolbar button visibility. Each tree node's Tag holds its
 * ISelectionTreeListNode, and every lookup and handler relies on that. In leaf-selection mode a
 * check change cascades down to the children and up to the parents, is then copied to matching
 * nodes in the other views, and the model is notified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList
{
    public class SelectionTreeList : XtraUserControl, ISelectionTreeListUI
    {
        /// <summary>
        /// Null until Model is assigned; several methods guard against null, but CheckedNodes and
        /// the NodeChanged handler read it directly.
        /// </summary>
        private ISelectionTreeListModel m_model;
        /// <summary>
        /// Keys (view texts) of the view icons added to m_images at runtime, so the next rebuild
        /// can remove exactly those and keep the toolbar's own icons.
        /// </summary>
        private readonly HashSet<string> m_viewImagesNames = new HashSet<string>();
        /// <summary>
        /// Maps a node's IconKey to its index in m_treeImages so nodes sharing a key share one
        /// image; it is cleared together with m_treeImages on each rebuild so the indexes stay
        /// valid.
        /// </summary>
        private readonly Dictionary<object, int> m_treeImagesIndexes = new Dictionary<object, int>();

        public SelectionTreeList()
        {
            InitializeComponent();
            // The check-box-only buttons are hidden unless the tree list already shows check
            // boxes.
            this.UpdateCommands();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISelectionTreeListModel Model
        {
            set
            {
                // Order matters: views and tree first, then MultiSelect, then checkbox mode, which
                // forces MultiSelect off, and UpdateCommands last because it reads the
                // ShowCheckBoxes value just set.
                this.m_model = value;
                ((ISelectionTreeListUI)this).UpdateAvailableViews();
                ((ISelectionTreeListUI)this).UpdateMultiSelect();
                ((ISelectionTreeListUI)this).UpdateCheckBoxSelection();
                this.UpdateCommands();
            }
            get
            {
                return this.m_model;
            }
        }

        [DefaultValue(true), Browsable(true)]
        public bool StatusBarVisible
        {
            get
            {
                return this.m_statusBar.Visible;
            }
            set
            {
                this.m_statusBar.Visible = value;
            }
        }


        /// <summary>
        /// Carries no node (EventArgs.Empty); it is raised only when the double-click hits a node.
        /// </summary>
        public event EventHandler NodeDoubleClick;

        public void ExpandAll()
        {
            // Reuses the toolbar handler: it expands the subtrees of selected nodes, or of all
            // roots when nothing is selected.
            this.OnButtonExpandAllClick(null, null);
        }

        public void CollapseAll()
        {
            this.OnButtonCollapseAllClick(null, null);
        }

        /// <summary>
        /// Collapses the whole tree, then expands each selected node and its ancestor chain, so
        /// each selected node's children are shown as well.
        /// </summary>
        public void ExpandOnlySelectedNodes()
        {
            for (var i = 0; i < m_treeList.Nodes.Count; i++)
            {
                CollapseAll(m_treeList.Nodes[i]);
            }
            for (var i = 0; i < m_treeList.Selection.Count; i++)
            {
                ExpandUp(m_treeList.Selection[i]);
            }
        }

        public void ScrollToFirstSelectedNode()
        {
            if (m_treeList.Selection.Count <= 0)
            {
                return;
            }
            var firstSelectedNode = m_treeList.Selection[0];
            // Only the first selection entry is considered. Example: top index 10 and 20 visible
            // rows cover indexes 10 to 29, so a node at index 35 becomes the new top row.
            if (firstSelectedNode != null && !IsNodeVisibleOnScreen(firstSelectedNode))
            {
                m_treeList.TopVisibleNodeIndex = m_treeList.GetVisibleIndexByNode(firstSelectedNode);
            }
        }

        /// <summary>
        /// Recurses to the root, so it makes one call per level of depth.
        /// </summary>
        private static void ExpandUp(TreeListNode node)
        {
            node.Expanded = true;
            if (node.ParentNode != null)
            {
                ExpandUp(node.ParentNode);
            }
        }

        /// <summary>
        /// Called after every selection, focus or check change; does nothing without a model.
        /// </summary>
        private void NotifySelectionChanged()
        {
            if (this.m_model != null)
            {
                this.m_model.NotifySelectedNodesChanged();
            }
           
        }

        /// <summary>
        /// Depth-first walk over the whole tree that collects nodes whose Tag equals any requested
        /// node via Equals. The result follows tree order, not argument order, and the Contains
        /// check keeps a node from being added twice. An empty request returns at once.
        /// </summary>
        private static void FindTreeListNode(TreeListNodes sourceNodes, ISelectionTreeListNode[] selectionTreeListNodes, List<TreeListNode> treeListNodes)
        {
            if (selectionTreeListNodes.Length == 0) return;

            foreach (TreeListNode sourceNode in sourceNodes)
            {
                if (!treeListNodes.Contains(sourceNode))
                {
                    for (int i = 0; i < selectionTreeListNodes.Length; i++)
                    {
                        if (!Equals(sourceNode.Tag, selectionTreeListNodes[i])) continue;
                        treeListNodes.Add(sourceNode);
                        break;
                    }
                }
                FindTreeListNode(sourceNode.Nodes, selectionTreeListNodes, treeListNodes);
            }
        }

        /// <summary>
        /// Post-order: descendants are collapsed before the node itself.
        /// </summary>
        private static void CollapseAll(TreeListNode node)
        {
            foreach (TreeListNode subNode in node.Nodes)
            {
                CollapseAll(subNode);
            }

            node.Expanded = false;
        }

        /// <summary>
        /// Recomputes the parent from all its siblings and recurses up to the root. Example:
        /// children Checked and Unchecked make the parent Indeterminate; that indeterminate child
        /// then makes the grandparent Indeterminate too. Root nodes return at once.
        /// </summary>
        private static void SetParentsCheckState(TreeListNode node)
        {
            if (node.ParentNode == null)
                return;

            //all the childen of the parentNode nodes are checked -> check the parent
            var allChildrenChecked = node.ParentNode.Nodes.OfType<TreeListNode>().All(n => n.CheckState == CheckState.Checked);
            //all the childen of the parentNode nodes are unchecked -> uncheck the parent
            var allChildrenUnChecked = node.ParentNode.Nodes.OfType<TreeListNode>().All(n => n.CheckState == CheckState.Unchecked);

            if (allChildrenChecked)
            {
                node.ParentNode.CheckState = CheckState.Checked;
            }
            else if (allChildrenUnChecked)
            {
                node.ParentNode.CheckState = CheckState.Unchecked;
            }
            else
            {
                node.ParentNode.CheckState = CheckState.Indeterminate;
            }
           
            SetParentsCheckState(node.ParentNode);
        }

        /// <summary>
        /// Copies the node's state to every descendant recursively; a leaf returns at once.
        /// </summary>
        private static void SetChildNodesCheckState(TreeListNode node)
        {
            if (!node.HasChildren)
                return;

            foreach (TreeListNode subNode in node.Nodes)
            {
                subNode.CheckState = node.CheckState;
                if (!node.HasChildren)
                {
                    ((ISelectionTreeListNode)node.Tag).CheckState = node.CheckState;
                }

                SetChildNodesCheckState(subNode);
            }
        }

        private bool IsNodeVisibleOnScreen(TreeListNode node)
        {
            var visibleIndex = m_treeList.GetVisibleIndexByNode(node);
            // Visible indexes count only rows reachable through expanded parents; the screen shows
            // VisibleRowCount of them starting at TopVisibleNodeIndex.
            return visibleIndex >= m_treeList.TopVisibleNodeIndex && visibleIndex < m_treeList.TopVisibleNodeIndex + m_treeList.ViewInfo.VisibleRowCount;
        }

        void ISelectionTreeListUI.UpdateAvailableViews()
        {
            this.UpdateAvailableViews();
            // Rebuilds the tree from whatever view the combo now holds; the combo's
            // EditValueChanged handler also rebuilds when the value changes.
            this.UpdateTreeList();
        }

        void ISelectionTreeListUI.UpdateMultiSelect()
        {
            // Applies only without check boxes; checkbox mode forces single selection in
            // UpdateCheckBoxSelection.
            if (m_model != null && !m_model.ShowCheckBoxes)
                m_treeList.OptionsSelection.MultiSelect = m_model.MultiSelect;
        }

        void ISelectionTreeListUI.UpdateCheckBoxSelection()
        {
            if (m_model != null && m_model.ShowCheckBoxes)
            {
                m_treeList.OptionsSelection.MultiSelect = false;
                m_treeList.OptionsView.ShowCheckBoxes = m_model.ShowCheckBoxes;
            }
        }

        void ISelectionTreeListUI.UpdateLeafSelection()
        {
            // Rebuilds the tree from the model nodes and discards the current tree-list state, but
            // only in checkbox mode.
            if (m_model != null && m_model.ShowCheckBoxes)
                UpdateTreeList();
        }

        ISelectionTreeListNode[] ISelectionTreeListUI.SelectedNodes
        {
            get
            {
                // Follows m_treeList.Selection order; an entry is null if its Tag is not an
                // ISelectionTreeListNode.
                ISelectionTreeListNode[] lReturn = new ISelectionTreeListNode[m_treeList.Selection.Count];
                for (int i = 0; i < lReturn.Length; i++)
                {
                    lReturn[i] = m_treeList.Selection[i].Tag as ISelectionTreeListNode;
                }
                return lReturn;
            }
            set
            {
                // Focus is cleared before the selection is replaced. Requested nodes not present
                // in the current view are ignored, and the model is notified once.
                m_treeList.FocusedNode = null;
                var items = new List<TreeListNode>();
                FindTreeListNode(m_treeList.Nodes, value, items);
                m_treeList.Selection.Set(items);
                NotifySelectionChanged();
            }
        }

        ISelectionTreeListNode[] ISelectionTreeListUI.CheckedNodes
        {
            // Only checks the given nodes and never unchecks others; requires a model. In
            // leaf-only mode each found node cascades to its descendants and recomputes its
            // ancestors.
            set
            {
                m_treeList.FocusedNode = null;
                var items = new List<TreeListNode>();
                FindTreeListNode(m_treeList.Nodes, value, items);
                if (m_model.ShowCheckBoxes)
                {
                    foreach (var node in items)
                    {
                        node.CheckState = CheckState.Checked;
                        if (m_model.LeafSelectionOnly)
                        {
                            SetChildNodesCheckState(node);
                            SetParentsCheckState(node);
                        }
                    }
                }
                NotifySelectionChanged();
            }
        }

        #region Internals

        /// <summary>
        /// Removes the previous view icons by name, refills the combo with one item per view, and
        /// makes the first view current. With a model that has no views, EditValue becomes null;
        /// without a model it is left unchanged.
        /// </summary>
        private void UpdateAvailableViews()
        {
            foreach (var name in m_viewImagesNames)
            {
                if (m_images.Images.Keys.Contains(name))
                {
                    m_images.Images.RemoveByName(name);
                }
            }

            m_viewImagesNames.Clear();
            m_cbxView.Items.Clear();
            if (this.m_model != null)
            {
                ISelectionTreeListView defaultView = null;
                foreach (var availableView in this.m_model.AvailableViews)
                {
                    // The image key is the view Text, the same key that the removal above uses.
                    int imageIndex = m_images.Images.Add(availableView.Icon, availableView.Text);
                    m_viewImagesNames.Add(availableView.Text);
                    m_cbxView.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(availableView.Text, availableView, imageIndex));
                    
                    if(defaultView == null)
                    {
                        defaultView = availableView;
                    }
                }
                
                m_cbxEditView.EditValue = defaultView;
            }
        }

        private void UpdateTreeList()
        {
            // Nodes, the icon cache and the image list are cleared together so cached indexes
            // never point at stale images. With no view selected the tree stays empty.
            m_treeList.ClearNodes();
            m_treeImagesIndexes.Clear();
            m_treeImages.Clear();
            var selectedView = m_cbxEditView.EditValue as ISelectionTreeListView;
            if (selectedView != null)
            {
                this.BuildTreeView(selectedView, null);
                m_colTree.Caption = selectedView.Text;
            }
        }

        private void UpdateCommands()
        {
            // Visibility follows OptionsView.ShowCheckBoxes, so this must run after
            // UpdateCheckBoxSelection.
            m_btnPopUpSelectAll.Visibility = m_treeList.OptionsView.ShowCheckBoxes ? BarItemVisibility.Always : BarItemVisibility.Never;
            m_btnUnselectAll.Visibility = m_treeList.OptionsView.ShowCheckBoxes ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        private void BuildTreeView(ISelectionTreeListNodesParent parent, TreeListNode parentNode)
        {
            foreach (var node in parent.Nodes)
            {
                // The model node serves as both the row data and the Tag.
                var treeListNode = m_treeList.AppendNode(node, parentNode, node);
                treeListNode.CheckState = node.CheckState;
                treeListNode.SetValue(0, node.Text);
                int imageIndex;
                // The first node with a given IconKey supplies the icon; later nodes with the same
                // key reuse it, whatever their own Icon is.
                if (!m_treeImagesIndexes.TryGetValue(node.IconKey, out imageIndex))
                {
                    imageIndex = m_treeImages.Images.Add(node.Icon);
                    m_treeImagesIndexes.Add(node.IconKey, imageIndex);
                }
                treeListNode.ImageIndex = imageIndex;
                treeListNode.SelectImageIndex = imageIndex;
                this.BuildTreeView(node, treeListNode);
                // Expanded is set after the children are appended, restoring the state saved by
                // OnAfterCollapseOrExpand.
                treeListNode.Expanded = node.Expanded;
            }
        }

        #endregion

        #region Event handlers

        private void OnSelectedViewChanged(object sender, EventArgs e)
        {
            UpdateTreeList();
        }

        private void OnAfterCollapseOrExpand(object sender, NodeEventArgs e)
        {
            // Writes expansion back to the model node so later rebuilds restore it.
            var node = e.Node.Tag as ISelectionTreeListNode;
            if (node != null)
            {
                node.Expanded = e.Node.Expanded;
            }
        }

        private void OnTreeListFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // A click can change both focus and selection, so the model may be notified twice.
            this.NotifySelectionChanged();
        }

        private void OnTreeListSelectionChanged(object sender, EventArgs e)
        {
            this.NotifySelectionChanged();
        }

        /// <summary>
        /// Focuses the node being clicked. Clicking an indeterminate node cancels the change and
        /// opens the select/unselect popup at the cursor, and those buttons act on the selected
        /// nodes. A click that would move a node into indeterminate yields Checked instead, so only
        /// SetParentsCheckState produces the indeterminate state.
        /// </summary>
        private void OnBeforeNodeCheckStateChange(object sender, CheckNodeEventArgs e)
        {
            m_treeList.SetFocusedNode(e.Node);
            if (e.PrevState == CheckState.Indeterminate)
            {
                m_popMenuTreeListSelection.ShowPopup(Cursor.Position);
                e.CanCheck = false;
                return;
            }
            if (e.State == CheckState.Indeterminate)
            {
                e.State = CheckState.Checked;
            }
        }

        private void OnTreeListNodeChanged(object sender, NodeChangedEventArgs e)
        {
            // Reacts only to check-state changes. The Tag is cast directly, so it must be an
            // ISelectionTreeListNode, and a model must be set.
            if (e.ChangeType == NodeChangeTypeEnum.CheckedState && e.Node != null)
            {
                var selectionTreeListNode = (ISelectionTreeListNode) e.Node.Tag;
                // In leaf-only mode only leaves write their state to the model directly, while the
                // cascade updates descendants and ancestors in the tree; otherwise every node
                // writes its own state.
                if (m_model.LeafSelectionOnly)
                {
                    if (!e.Node.HasChildren)
                    {
                        selectionTreeListNode.CheckState = e.Node.CheckState;
                    }
                    SetChildNodesCheckState(e.Node);
                    SetParentsCheckState(e.Node);
                }
                else
                {
                    selectionTreeListNode.CheckState = e.Node.CheckState;
                }

                UpdateNodeCheckedStateForAllViews(selectionTreeListNode);

                NotifySelectionChanged();
            }
        }

        /// <summary>
        /// Skips the shown view by reference comparison with the combo value; the other views'
        /// nodes are matched with IsSameNode.
        /// </summary>
        private void UpdateNodeCheckedStateForAllViews(ISelectionTreeListNode changedNode)
        {
            foreach (var availableView in m_model.AvailableViews)
            {
                if (availableView != m_cbxEditView.EditValue)
                {
                    UpdateNodeCheckedState(availableView.Nodes, changedNode);
                }
            }
        }

        /// <summary>
        /// Walks each whole tree, so every matching node is updated, not just the first.
        /// </summary>
        private static void UpdateNodeCheckedState(ICollection<ISelectionTreeListNode> nodesToCheck, ISelectionTreeListNode changedNode)
        {
            if (nodesToCheck == null || nodesToCheck.Count <= 0)
                return;

            foreach (var node in nodesToCheck)
            {
                if (node.IsSameNode(changedNode))
                {
                    node.CheckState = changedNode.CheckState;
                }

                UpdateNodeCheckedState(node.Nodes, changedNode);
            }
        }

        /// <summary>
        /// Checks each selected node and all its descendants; the ancestors are not recomputed
        /// here.
        /// </summary>
        private void OnButtonSelectAllClick(object sender, ItemClickEventArgs e)
        {
            foreach (var node in m_treeList.Selection.OfType<TreeListNode>())
            {
                node.CheckState = CheckState.Checked;
                SetChildNodesCheckState(node);
            }
        }

        private void OnButtonUnselectAllClick(object sender, ItemClickEventArgs e)
        {
            foreach (var node in m_treeList.Selection.OfType<TreeListNode>())
            {
                node.CheckState = CheckState.Unchecked;
                SetChildNodesCheckState(node);
            }
        }

        /// <summary>
        /// With a selection, only the selected subtrees expand; otherwise every root subtree
        /// expands.
        /// </summary>
        private void OnButtonExpandAllClick(object sender, ItemClickEventArgs e)
        {
            if (m_treeList.Selection.Count > 0)
            {
                for (int i = 0; i < m_treeList.Selection.Count; i++)
                {
                    m_treeList.Selection[i].ExpandAll();
                }
            }
            else
            {
                for (int i = 0; i < m_treeList.Nodes.Count; i++)
                {
                    m_treeList.Nodes[i].ExpandAll();
                }
            }
        }

        /// <summary>
        /// Same rule as expanding: selected subtrees if any, otherwise all roots.
        /// </summary>
        private void OnButtonCollapseAllClick(object sender, ItemClickEventArgs e)
        {
            if (m_treeList.Selection.Count > 0)
            {
                for (int i = 0; i < m_treeList.Selection.Count; i++)
                {
                    CollapseAll(m_treeList.Selection[i]);
                }
            }
            else
            {
                for (int i = 0; i < m_treeList.Nodes.Count; i++)
                {
                    CollapseAll(m_treeList.Nodes[i]);
                }
                
            }
        }

        #endregion

        private void OnTreeListMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Without subscribers the hit test is skipped; with them, double-clicks on empty space
            // raise nothing.
            if (NodeDoubleClick != null)
            {
                TreeListHitInfo hInfo = m_treeList.CalcHitInfo(e.Location);
                if (hInfo.Node != null)
                {
                    NodeDoubleClick(this, EventArgs.Empty);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the bar manager, both image collections and the popup menu
            // created with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private BarManager m_barManager;
        private Bar m_toolBar;
        private Bar m_statusBar;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        /// <summary>
        /// Its EditValue is the current view, which UpdateTreeList and
        /// UpdateNodeCheckedStateForAllViews both read.
        /// </summary>
        private BarEditItem m_cbxEditView;
        private RepositoryItemImageComboBox m_cbxView;
        private BarButtonItem m_btnSelectAll;
        /// <summary>
        /// Holds the toolbar icons loaded from resources plus the view icons added at runtime.
        /// </summary>
        private ImageCollection m_images;
        private BarButtonItem m_btnUnselectAll;
        private BarButtonItem m_btnExpandAll;
        private BarButtonItem m_btnCollapseAll;
        private TreeList m_treeList;
        private TreeListColumn m_colTree;
        /// <summary>
        /// Node icons, refilled on every tree rebuild.
        /// </summary>
        private ImageCollection m_treeImages;
        /// <summary>
        /// Shown when an indeterminate node is clicked.
        /// </summary>
        private PopupMenu m_popMenuTreeListSelection;
        private BarStaticItem m_mnuItmSelect;
        private BarButtonItem barButtonItem1;
        private BarButtonItem m_btnItemSelectionSelectAll;
        private BarButtonItem m_btnPopUpSelectAll;
        private BarButtonItem m_btnPopUpUnselectAll;

        /// <summary>
        /// Builds the toolbar (view combo plus select, unselect, expand and collapse buttons), a
        /// hidden status bar, the filling tree list and the popup. The toolbar and popup select
        /// buttons share one handler, and so do the unselect buttons. The tree starts multi-select
        /// and read-only, allows indeterminate check states, and turns off expand-on-double-click,
        /// so a double-click is left for NodeDoubleClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectionTreeList));
            this.m_barManager = new BarManager(this.components);
            this.m_toolBar = new Bar();
            this.m_cbxEditView = new BarEditItem();
            this.m_cbxView = new RepositoryItemImageComboBox();
            this.m_btnPopUpSelectAll = new BarButtonItem();
            this.m_btnUnselectAll = new BarButtonItem();
            this.m_btnExpandAll = new BarButtonItem();
            this.m_btnCollapseAll = new BarButtonItem();
            this.m_statusBar = new Bar();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.m_images = new ImageCollection(this.components);
            this.barButtonItem1 = new BarButtonItem();
            this.m_btnItemSelectionSelectAll = new BarButtonItem();
            this.m_btnPopUpUnselectAll = new BarButtonItem();
            this.m_btnSelectAll = new BarButtonItem();
            this.m_treeList = new TreeList();
            this.m_colTree = new TreeListColumn();
            this.m_treeImages = new ImageCollection(this.components);
            this.m_popMenuTreeListSelection = new PopupMenu(this.components);
            this.m_mnuItmSelect = new BarStaticItem();
            ((ISupportInitialize)(this.m_barManager)).BeginInit();
            ((ISupportInitialize)(this.m_cbxView)).BeginInit();
            ((ISupportInitialize)(this.m_images)).BeginInit();
            ((ISupportInitialize)(this.m_treeList)).BeginInit();
            ((ISupportInitialize)(this.m_treeImages)).BeginInit();
            ((ISupportInitialize)(this.m_popMenuTreeListSelection)).BeginInit();
            this.SuspendLayout();
            // 
            // m_barManager
            // 
            this.m_barManager.Bars.AddRange(new Bar[] {
            this.m_toolBar,
            this.m_statusBar});
            this.m_barManager.Categories.AddRange(new BarManagerCategory[] {
            new BarManagerCategory("", new Guid("6a1c7f3e-2b4d-4e8a-9c5f-1d2e3f4a5b6c"))});
            this.m_barManager.DockControls.Add(this.barDockControlTop);
            this.m_barManager.DockControls.Add(this.barDockControlBottom);
            this.m_barManager.DockControls.Add(this.barDockControlLeft);
            this.m_barManager.DockControls.Add(this.barDockControlRight);
            this.m_barManager.Form = this;
            this.m_barManager.Images = this.m_images;
            this.m_barManager.Items.AddRange(new BarItem[] {
            this.m_cbxEditView,
            this.m_btnUnselectAll,
            this.m_btnExpandAll,
            this.m_btnCollapseAll,
            this.barButtonItem1,
            this.m_btnItemSelectionSelectAll,
            this.m_btnPopUpSelectAll,
            this.m_btnPopUpUnselectAll});
            this.m_barManager.MaxItemId = 11;
            this.m_barManager.RepositoryItems.AddRange(new RepositoryItem[] {
            this.m_cbxView});
            this.m_barManager.StatusBar = this.m_statusBar;
            // 
            // m_toolBar
            // 
            this.m_toolBar.BarName = "";
            this.m_toolBar.DockCol = 0;
            this.m_toolBar.DockRow = 0;
            this.m_toolBar.DockStyle = BarDockStyle.Top;
            this.m_toolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.m_cbxEditView),
            new LinkPersistInfo(this.m_btnPopUpSelectAll, true),
            new LinkPersistInfo(this.m_btnUnselectAll),
            new LinkPersistInfo(this.m_btnExpandAll, true),
            new LinkPersistInfo(this.m_btnCollapseAll)});
            this.m_toolBar.Text = "";
            // 
            // m_cbxEditView
            // 
            this.m_cbxEditView.Caption = "";
            this.m_cbxEditView.CategoryGuid = new Guid("6a1c7f3e-2b4d-4e8a-9c5f-1d2e3f4a5b6c");
            this.m_cbxEditView.Edit = this.m_cbxView;
            this.m_cbxEditView.EditWidth = 200;
            this.m_cbxEditView.Id = 0;
            this.m_cbxEditView.Name = "m_cbxEditView";
            this.m_cbxEditView.EditValueChanged += new EventHandler(this.OnSelectedViewChanged);
            // 
            // m_cbxView
            // 
            this.m_cbxView.AutoHeight = false;
            this.m_cbxView.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxView.Name = "m_cbxView";
            // 
            // m_btnPopUpSelectAll
            // 
            this.m_btnPopUpSelectAll.Caption = "";
            this.m_btnPopUpSelectAll.Id = 9;
            this.m_btnPopUpSelectAll.ImageOptions.ImageIndex = 0;
            this.m_btnPopUpSelectAll.Name = "m_btnPopUpSelectAll";
            this.m_btnPopUpSelectAll.ItemClick += new ItemClickEventHandler(this.OnButtonSelectAllClick);
            // 
            // m_btnUnselectAll
            // 
            this.m_btnUnselectAll.Caption = "";
            this.m_btnUnselectAll.CategoryGuid = new Guid("6a1c7f3e-2b4d-4e8a-9c5f-1d2e3f4a5b6c");
            this.m_btnUnselectAll.Id = 2;
            this.m_btnUnselectAll.ImageOptions.ImageIndex = 1;
            this.m_btnUnselectAll.Name = "m_btnUnselectAll";
            this.m_btnUnselectAll.ItemClick += new ItemClickEventHandler(this.OnButtonUnselectAllClick);
            // 
            // m_btnExpandAll
            // 
            this.m_btnExpandAll.Caption = "";
            this.m_btnExpandAll.CategoryGuid = new Guid("6a1c7f3e-2b4d-4e8a-9c5f-1d2e3f4a5b6c");
            this.m_btnExpandAll.Id = 3;
            this.m_btnExpandAll.ImageOptions.ImageIndex = 3;
            this.m_btnExpandAll.Name = "m_btnExpandAll";
            this.m_btnExpandAll.ItemClick += new ItemClickEventHandler(this.OnButtonExpandAllClick);
            // 
            // m_btnCollapseAll
            // 
            this.m_btnCollapseAll.Caption = "";
            this.m_btnCollapseAll.CategoryGuid = new Guid("6a1c7f3e-2b4d-4e8a-9c5f-1d2e3f4a5b6c");
            this.m_btnCollapseAll.Id = 4;
            this.m_btnCollapseAll.ImageOptions.ImageIndex = 4;
            this.m_btnCollapseAll.Name = "m_btnCollapseAll";
            this.m_btnCollapseAll.ItemClick += new ItemClickEventHandler(this.OnButtonCollapseAllClick);
            // 
            // m_statusBar
            // 
            this.m_statusBar.BarName = "";
            this.m_statusBar.CanDockStyle = BarCanDockStyle.Bottom;
            this.m_statusBar.DockCol = 0;
            this.m_statusBar.DockRow = 0;
            this.m_statusBar.DockStyle = BarDockStyle.Bottom;
            this.m_statusBar.OptionsBar.AllowQuickCustomization = false;
            this.m_statusBar.OptionsBar.DrawDragBorder = false;
            this.m_statusBar.OptionsBar.UseWholeRow = true;
            this.m_statusBar.Text = "";
            this.m_statusBar.Visible = false;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.m_barManager;
            this.barDockControlTop.Margin = new Padding(4, 4, 4, 4);
            this.barDockControlTop.Size = new Size(1116, 34);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 636);
            this.barDockControlBottom.Manager = this.m_barManager;
            this.barDockControlBottom.Margin = new Padding(4, 4, 4, 4);
            this.barDockControlBottom.Size = new Size(1116, 20);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 34);
            this.barDockControlLeft.Manager = this.m_barManager;
            this.barDockControlLeft.Margin = new Padding(4, 4, 4, 4);
            this.barDockControlLeft.Size = new Size(0, 602);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(1116, 34);
            this.barDockControlRight.Manager = this.m_barManager;
            this.barDockControlRight.Margin = new Padding(4, 4, 4, 4);
            this.barDockControlRight.Size = new Size(0, 602);
            // 
            // m_images
            // 
            this.m_images.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("m_images.ImageStream")));
            this.m_images.Images.SetKeyName(0, "");
            this.m_images.Images.SetKeyName(1, "");
            this.m_images.Images.SetKeyName(2, "");
            this.m_images.Images.SetKeyName(3, "");
            this.m_images.Images.SetKeyName(4, "");
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 7;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // m_btnItemSelectionSelectAll
            // 
            this.m_btnItemSelectionSelectAll.Caption = "";
            this.m_btnItemSelectionSelectAll.Id = 8;
            this.m_btnItemSelectionSelectAll.Name = "m_btnItemSelectionSelectAll";
            // 
            // m_btnPopUpUnselectAll
            // 
            this.m_btnPopUpUnselectAll.Caption = "";
            this.m_btnPopUpUnselectAll.Id = 10;
            this.m_btnPopUpUnselectAll.ImageOptions.ImageIndex = 1;
            this.m_btnPopUpUnselectAll.Name = "m_btnPopUpUnselectAll";
            this.m_btnPopUpUnselectAll.ItemClick += new ItemClickEventHandler(this.OnButtonUnselectAllClick);
            // 
            // m_btnSelectAll
            // 
            this.m_btnSelectAll.Caption = "";
            this.m_btnSelectAll.CategoryGuid = new Guid("6a1c7f3e-2b4d-4e8a-9c5f-1d2e3f4a5b6c");
            this.m_btnSelectAll.Id = 1;
            this.m_btnSelectAll.ImageOptions.ImageIndex = 0;
            this.m_btnSelectAll.Name = "m_btnSelectAll";
            this.m_btnSelectAll.ItemClick += new ItemClickEventHandler(this.OnButtonSelectAllClick);
            // 
            // m_treeList
            // 
            this.m_treeList.Columns.AddRange(new TreeListColumn[] {
            this.m_colTree});
            this.m_treeList.Dock = DockStyle.Fill;
            this.m_treeList.FixedLineWidth = 3;
            this.m_treeList.HorzScrollStep = 4;
            this.m_treeList.Location = new Point(0, 34);
            this.m_treeList.Margin = new Padding(4, 4, 4, 4);
            this.m_treeList.MinWidth = 30;
            this.m_treeList.Name = "m_treeList";
            this.m_treeList.OptionsBehavior.AllowExpandOnDblClick = false;
            this.m_treeList.OptionsBehavior.AllowIndeterminateCheckState = true;
            this.m_treeList.OptionsBehavior.Editable = false;
            this.m_treeList.OptionsBehavior.EditorShowMode = TreeListEditorShowMode.MouseDownFocused;
            this.m_treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_treeList.OptionsSelection.MultiSelect = true;
            this.m_treeList.OptionsView.ShowHorzLines = false;
            this.m_treeList.OptionsView.ShowIndicator = false;
            this.m_treeList.OptionsView.ShowVertLines = false;
            this.m_treeList.SelectImageList = this.m_treeImages;
            this.m_treeList.Size = new Size(1116, 602);
            this.m_treeList.TabIndex = 4;
            this.m_treeList.TreeLevelWidth = 27;
            this.m_treeList.AfterExpand += new NodeEventHandler(this.OnAfterCollapseOrExpand);
            this.m_treeList.AfterCollapse += new NodeEventHandler(this.OnAfterCollapseOrExpand);
            this.m_treeList.BeforeCheckNode += new CheckNodeEventHandler(this.OnBeforeNodeCheckStateChange);
            this.m_treeList.NodeChanged += new NodeChangedEventHandler(this.OnTreeListNodeChanged);
            this.m_treeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.OnTreeListFocusedNodeChanged);
            this.m_treeList.SelectionChanged += new EventHandler(this.OnTreeListSelectionChanged);
            this.m_treeList.MouseDoubleClick += new MouseEventHandler(this.OnTreeListMouseDoubleClick);
            // 
            // m_colTree
            // 
            this.m_colTree.Fixed = FixedStyle.Left;
            this.m_colTree.MinWidth = 73;
            this.m_colTree.Name = "m_colTree";
            this.m_colTree.OptionsColumn.AllowEdit = false;
            this.m_colTree.OptionsColumn.AllowMove = false;
            this.m_colTree.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.m_colTree.OptionsColumn.ReadOnly = true;
            this.m_colTree.OptionsColumn.ShowInCustomizationForm = false;
            this.m_colTree.Visible = true;
            this.m_colTree.VisibleIndex = 0;
            this.m_colTree.Width = 112;
            // 
            // m_treeImages
            // 
            this.m_treeImages.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("m_treeImages.ImageStream")));
            // 
            // m_popMenuTreeListSelection
            // 
            this.m_popMenuTreeListSelection.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.m_btnPopUpSelectAll),
            new LinkPersistInfo(this.m_btnPopUpUnselectAll)});
            this.m_popMenuTreeListSelection.Manager = this.m_barManager;
            this.m_popMenuTreeListSelection.Name = "m_popMenuTreeListSelection";
            // 
            // m_mnuItmSelect
            // 
            this.m_mnuItmSelect.Caption = "";
            this.m_mnuItmSelect.CategoryGuid = new Guid("0b9e8d7c-6f5a-4b3c-8d2e-1f0a9b8c7d6e");
            this.m_mnuItmSelect.Id = 5;
            this.m_mnuItmSelect.Name = "m_mnuItmSelect";
            // 
            // SelectionTreeList
            // 
            this.AutoScaleDimensions = new SizeF(9F, 19F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_treeList);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "SelectionTreeList";
            this.Size = new Size(1116, 656);
            ((ISupportInitialize)(this.m_barManager)).EndInit();
            ((ISupportInitialize)(this.m_cbxView)).EndInit();
            ((ISupportInitialize)(this.m_images)).EndInit();
            ((ISupportInitialize)(this.m_treeList)).EndInit();
            ((ISupportInitialize)(this.m_treeImages)).EndInit();
            ((ISupportInitialize)(this.m_popMenuTreeListSelection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
