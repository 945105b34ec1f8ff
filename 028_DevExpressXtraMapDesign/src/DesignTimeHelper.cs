/*
 * Hosts a design-time layer list as a TreeList overlaid on the top-right corner of the map
 * control. The list has a root row for the map, one row per layer and, under each layer, a row for
 * its data item. Hovering, focus and mouse-up on these rows drive selection on the map, the layer
 * menu and delete/settings button clicks, which go out through ButtonClick. Dragging a layer row
 * among its siblings reorders the nodes and forwards the move to the designer. Every rebuild and
 * every reorder recomputes the bounds each layer or item reports through TreeListBounds, and these
 * must follow row order.
 */
namespace DevExpress.XtraMap.Design
{
    using DevExpress.Map.Native;
    using DevExpress.Utils;
    using DevExpress.Utils.Drawing;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraEditors.Drawing;
    using DevExpress.XtraMap;
    using DevExpress.XtraMap.Native;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.ViewInfo;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public class DesignTimeHelper : IDisposable {
        /// <summary>
        /// Both repository items hold the same delete and settings buttons; only editButton is
        /// handed to rows, in OnTreeListCustomNodeCellEdit.
        /// </summary>
        readonly RepositoryItemImageButtonEdit editButton = new RepositoryItemImageButtonEdit();
        readonly RepositoryItemImageButtonEdit swapSupportEditButton = new RepositoryItemImageButtonEdit();

        /// <summary>
        /// CreateImage appends the file name, so "DeleteItem.png" is loaded as
        /// "DevExpress.XtraMap.Design.Images.DeleteItem.png" from the design assembly.
        /// </summary>
        public const string ImagePath = "DevExpress.XtraMap.Design.Images.";
        /// <summary>
        /// Pixel gap between the tree list and the map's top and right edges, applied in
        /// UpdateTreeListLocation.
        /// </summary>
        private const int padding = 10;

        readonly MapControl mapControl;
        readonly MapControlDesigner designer;
        readonly LayerMenuHelper layerMenuHelper;
        readonly TreeList treeList;
        readonly EditorButton deleteButton;
        readonly EditorButton settingsButton;
        BarManager menuManager;
        DXPopupMenu layerMenu;
        /// <summary>
        /// Set when the layer menu pops up and cleared when it closes; while set,
        /// OnTreeListMouseMove stops hover tracking.
        /// </summary>
        bool menuOpen;
        /// <summary>
        /// Row under the mouse. OnFocusedNodeChanged clears this field directly, skipping the
        /// refresh that the HotTrackNode setter performs.
        /// </summary>
        TreeListNode hotTrackNode;
        /// <summary>
        /// Link area on the root row, measured while that row is painted; OnTreeListMouseUp tests
        /// clicks against it, so it stays empty until the first paint.
        /// </summary>
        Rectangle addLayerTextBounds;
        /// <summary>
        /// While true, focus changes are not reported to the map as selections; FillNodes and
        /// ResetFocusedNode set it.
        /// </summary>
        bool lockFocusedNodeChanged;
        /// <summary>
        /// True from the start of a layer drag until it ends; it suppresses the focused-row
        /// highlight in OnTreeListNodeCellStyle.
        /// </summary>
        bool dragInPocess;
        bool disposed;
        IDesignTimeInteractionProvider InteractionProvider { get { return mapControl; } }

        /// <summary>
        /// When the hovered row changes, clearing it releases mouse capture, any active editor is
        /// posted, and both the old and new rows are repainted so their underline, background and
        /// buttons update.
        /// </summary>
        TreeListNode HotTrackNode {
            get { return hotTrackNode; }
            set {
                if(hotTrackNode != value) {
                    if(value == null)
                        treeList.Capture = false;
                    TreeListNode oldNode = hotTrackNode;
                    hotTrackNode = value;
                    if (treeList.ActiveEditor != null)
                        treeList.PostEditor();
                    treeList.RefreshNode(oldNode);
                    treeList.RefreshNode(hotTrackNode);
                }
            }
        }
        /// <summary>
        /// Bounds of the root (map) row, used by CalcBounds as the template for row height and X
        /// position; it assumes the root node exists and returns an empty rectangle when its row
        /// info is not a RowInfo.
        /// </summary>
        Rectangle NodeBounds {
            get {
                RowInfo rowNodeInfo = treeList.ViewInfo.RowsInfo[treeList.Nodes[0]] as RowInfo;
                return rowNodeInfo != null ? rowNodeInfo.Bounds : Rectangle.Empty;
            }
        }

        /// <summary>
        /// Object whose row FillNodes returns for refocusing after a rebuild; OnFocusedNodeChanged
        /// updates it whenever the user focuses a row.
        /// </summary>
        public object ObjectToFocus { get; set; }
        public bool IsMenuOpen { get { return menuOpen; } }

        /// <summary>
        /// The order matters: the two buttons must exist before InitRepositoryButtons adds them,
        /// and treeList must exist before InitTreeList and SubscribeEvents touch it.
        /// </summary>
        public DesignTimeHelper(MapControlDesigner designer, MapControl mapControl) {
            this.mapControl = mapControl;
            this.designer = designer;
            layerMenuHelper = new LayerMenuHelper(designer);
            deleteButton = new EditorButton(ButtonPredefines.Glyph, CreateImage("DeleteItem.png"), null) { Visible = true, Enabled = true, IsLeft = false, Tag = ButtonType.Delete };
            settingsButton = new EditorButton(ButtonPredefines.Glyph, CreateImage("Properties.png"), null) { Visible = true, Enabled = true, IsLeft = false, Tag = ButtonType.Settings };
            InitRepositoryButtons();
            treeList = new TreeList();
            InitTreeList();
            SubscribeEvents();
        }
        /// <summary>
        /// Event handlers are removed only on the disposing path; the owned tree list, menu, bar
        /// manager, repository items and buttons are disposed on both paths.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposed) {
                if (disposing) 
                    UnsubscribeEvents();
                layerMenuHelper.Dispose();
                treeList.Dispose();
                if (layerMenu != null) {
                    layerMenu.Dispose();
                    layerMenu = null;
                }
                if (menuManager != null) {
                    menuManager.Dispose();
                    menuManager = null;
                }
                editButton.Dispose();
                swapSupportEditButton.Dispose();
                deleteButton.Dispose();
                settingsButton.Dispose();
            }
        }
        ~DesignTimeHelper() {
            Dispose(false);
        }
        void IDisposable.Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Raised with the tree list as sender when the mouse is released on an enabled delete or
        /// settings button of a row.
        /// </summary>
        public event EditButtonClickEventHandler ButtonClick;

        /// <summary>
        /// Mirrors SubscribeEvents handler for handler, on both the tree list and the map control.
        /// </summary>
        void UnsubscribeEvents() {
            treeList.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);
            treeList.Load -= new EventHandler(OnLoad);
            treeList.MouseMove -= new MouseEventHandler(OnTreeListMouseMove);
            treeList.MouseLeave -= new EventHandler(OnTreeListMouseLeave);
            treeList.NodeCellStyle -= new GetCustomNodeCellStyleEventHandler(OnTreeListNodeCellStyle);
            treeList.MouseUp -= new MouseEventHandler(OnTreeListMouseUp);
            treeList.CustomDrawNodeCell -= new CustomDrawNodeCellEventHandler(OnTreeListCustomDrawNodeCell);
            treeList.CustomNodeCellEdit -= new GetCustomNodeCellEditEventHandler(OnTreeListCustomNodeCellEdit);
            treeList.DragOver -= new DragEventHandler(OnTreeListDragOver);
            treeList.DragDrop -= new DragEventHandler(OnTreeListDragDrop);
            treeList.CalcNodeDragImageIndex -= new CalcNodeDragImageIndexEventHandler(OnTeeListCalcNodeDragImageIndex);
            treeList.BeforeDragNode -= new BeforeDragNodeEventHandler(OnTreeListBeforeDragNode);
            treeList.AfterDragNode -= new AfterDragNodeEventHandler(OnTreeListAfterDragNode);
            mapControl.ObjectSelected -= new ObjectSelectedEventHandler(OnMapSelectedObjectChanged);
            mapControl.LookAndFeel.StyleChanged -= new EventHandler(OnMapStyleChanged);
            mapControl.SizeChanged -= new EventHandler(OnMapLayoutChanged);
            mapControl.LocationChanged -= new EventHandler(OnMapLayoutChanged);
        }
        Image CreateImage(string imageName) {
            return DevExpress.Utils.ResourceImageHelper.CreateImageFromResources(ImagePath + imageName, DevExpress.Map.Native.MapAssemblyHelper.XtraMapDesignAssembly);
        }
        /// <summary>
        /// Adding the tree list to the map's own Controls makes it an overlay on the map surface;
        /// drag mode Single lets only one node move at a time.
        /// </summary>
        void InitTreeList() {
            treeList.OptionsBehavior.SmartMouseHover = false;
            treeList.OptionsDragAndDrop.DragNodesMode = DragNodesMode.Single;
            treeList.RepositoryItems.Add(editButton);
            mapControl.Controls.Add(treeList);
            InitColumns();
            InitTreeListAppearance();
        }
        void InitTreeListAppearance() {
            // This fixed width is what UpdateTreeListLocation subtracts to pin the list to the
            // right edge. The vertical scroll bar is hidden because UpdateTreeListHeight sizes the
            // control to fit every row.
            treeList.Width = 230;
            treeList.LookAndFeel.UseDefaultLookAndFeel = false;
            treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            treeList.OptionsView.ShowIndicator = false;
            treeList.OptionsView.ShowColumns = false;
            treeList.OptionsView.ShowHorzLines = false;
            treeList.OptionsView.ShowVertLines = false;
            treeList.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            treeList.VertScrollVisibility = ScrollVisibility.Never;
        }
        /// <summary>
        /// The visible, read-only Name column shows the row text, and the hidden Source column
        /// holds the row's object (map, layer or data item). Every handler reads that object
        /// through node["Source"], and AppendNode values are given in this column order.
        /// </summary>
        void InitColumns() {
            TreeListColumn primaryColumn = new TreeListColumn();
            primaryColumn.Width = 207;
            primaryColumn.Visible = true;
            primaryColumn.FieldName = "Name";
            primaryColumn.OptionsColumn.AllowEdit = false;
            TreeListColumn secondaryColumn = new TreeListColumn();
            secondaryColumn.FieldName = "Source";
            secondaryColumn.Visible = false;
            treeList.Columns.AddRange(new TreeListColumn[] { primaryColumn, secondaryColumn });
        }
        void InitRepositoryButtons() {
            InitRepositoryButton(editButton);
            InitRepositoryButton(swapSupportEditButton);
        }
        /// <summary>
        /// The editor is read-only with its text box disabled, so only the two buttons react. Each
        /// button's Tag carries a ButtonType, which OnTreeListMouseUp casts back.
        /// </summary>
        void InitRepositoryButton(RepositoryItemImageButtonEdit button) {
            button.AllowGlyphSkinning = DefaultBoolean.True;
            button.Buttons.Clear();
            button.Buttons.AddRange(new EditorButton[] { deleteButton, settingsButton });
            button.ReadOnly = true;
            button.TextEditStyle = TextEditStyles.DisableTextEditor;
        }
        /// <summary>
        /// Created lazily on the first ShowMenu. The bar manager is attached to the parent of the
        /// map's form, or to the map's parent when no form is found, and its menus follow the tree
        /// list's active look and feel.
        /// </summary>
        void InitMenuManager() {
            menuManager = new BarManager();
            Form parentForm = mapControl.FindForm();
            menuManager.Form = (parentForm != null) ? parentForm.Parent : mapControl.Parent;
            DevExpress.XtraBars.BarAndDockingController controller = new DevExpress.XtraBars.BarAndDockingController();
            controller.LookAndFeel.ParentLookAndFeel = treeList.LookAndFeel.ActiveLookAndFeel;
            menuManager.Controller = controller;
        }
        void SubscribeEvents() {
            treeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);
            treeList.Load += new EventHandler(OnLoad);
            treeList.MouseMove += new MouseEventHandler(OnTreeListMouseMove);
            treeList.MouseLeave += new EventHandler(OnTreeListMouseLeave);
            treeList.NodeCellStyle += new GetCustomNodeCellStyleEventHandler(OnTreeListNodeCellStyle);
            treeList.MouseUp += new MouseEventHandler(OnTreeListMouseUp);
            treeList.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(OnTreeListCustomDrawNodeCell);
            treeList.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(OnTreeListCustomNodeCellEdit);
            treeList.DragOver += new DragEventHandler(OnTreeListDragOver);
            treeList.DragDrop += new DragEventHandler(OnTreeListDragDrop);
            treeList.CalcNodeDragImageIndex += new CalcNodeDragImageIndexEventHandler(OnTeeListCalcNodeDragImageIndex);
            treeList.BeforeDragNode += new BeforeDragNodeEventHandler(OnTreeListBeforeDragNode);
            treeList.AfterDragNode += new AfterDragNodeEventHandler(OnTreeListAfterDragNode);
            mapControl.ObjectSelected += new ObjectSelectedEventHandler(OnMapSelectedObjectChanged);
            mapControl.LookAndFeel.StyleChanged += new EventHandler(OnMapStyleChanged);
            mapControl.SizeChanged += new EventHandler(OnMapLayoutChanged);
            mapControl.LocationChanged += new EventHandler(OnMapLayoutChanged);
        }
        TreeListNode GetDragNode(DragEventArgs e) {
            return e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
        }
        /// <summary>
        /// Converts a screen position, as drag events report it, to tree list client coordinates
        /// before hit testing.
        /// </summary>
        TreeListNode GetTargetNode(Point mousePosition) {
            Point pt = treeList.PointToClient(mousePosition);
            TreeListHitInfo info = treeList.CalcHitInfo(pt);
            return info.Node;
        }
        /// <summary>
        /// Only rows whose Source is a LayerBase can be dragged; the map row and data item rows
        /// stay fixed.
        /// </summary>
        void OnTreeListBeforeDragNode(object sender, BeforeDragNodeEventArgs e) {
            bool dragEnabled = e.Node["Source"] is LayerBase;
            e.CanDrag = dragEnabled;
            dragInPocess = dragEnabled;
        }
        void OnTreeListAfterDragNode(object sender, AfterDragNodeEventArgs e) {
            dragInPocess = false;
            treeList.Refresh();
        }
        /// <summary>
        /// A drop is allowed only between two different sibling rows. For example, one layer onto
        /// another layer under the map row is allowed, but a layer onto a data item row is refused
        /// because their parents differ.
        /// </summary>
        bool CanDrop(TreeListNode dragNode, TreeListNode targetNode) {
            return dragNode != null && targetNode != null && (dragNode != targetNode) && dragNode.ParentNode == targetNode.ParentNode; 
        }
        void OnTreeListDragOver(object sender, DragEventArgs e) {
            TreeListNode dragNode = GetDragNode(e);
            TreeListNode targetNode = GetTargetNode(new Point(e.X, e.Y));
            e.Effect = CanDrop(dragNode, targetNode) ? DragDropEffects.Move : DragDropEffects.None;
        }
        /// <summary>
        /// Both indices are read before SetNodeIndex moves the node. For example, dropping the
        /// layer at index 2 onto the one at index 0 moves the node to 0 and then calls
        /// SwapLayers(2, 0). Bounds are recomputed before the designer is told, so they already
        /// match the new row order.
        /// </summary>
        void OnTreeListDragDrop(object sender, DragEventArgs e) {
            TreeListNode dragNode = GetDragNode(e);
            int oldIndex = treeList.GetNodeIndex(dragNode);
            TreeListNode targetNode = GetTargetNode(new Point(e.X, e.Y));
            int newIndex = treeList.GetNodeIndex(targetNode);
            treeList.SetNodeIndex(dragNode, newIndex);
            e.Effect = DragDropEffects.None;
            UpdateItemsBounds();
            designer.SwapLayers(oldIndex, newIndex);
        }
        /// <summary>
        /// Numbers row slots in display order, starting at 1 because slot 0 is the map row. A
        /// layer's data item takes the slot right after its layer, so layers A (with an item) and B
        /// get A=1, item=2, B=3, the same numbering FillNodes produces.
        /// </summary>
        void UpdateItemsBounds() {
            int i = 1;
            foreach(TreeListNode layerNode in treeList.Nodes[0].Nodes) {
                IDesignTimeItemBoundsProvider layer = layerNode["Source"] as IDesignTimeItemBoundsProvider;
                layer.TreeListBounds = CalcBounds(i++);
                if(layerNode.Nodes.Count > 0) {
                    IDesignTimeItemBoundsProvider item = layerNode.Nodes[0]["Source"] as IDesignTimeItemBoundsProvider;
                    item.TreeListBounds = CalcBounds(i++);
                }
            }
        }
        /// <summary>
        /// Image index 0 shows the drop marker when CanDrop allows the move; -1 shows none.
        /// </summary>
        void OnTeeListCalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e) {
            e.ImageIndex = CanDrop(GetDragNode(e.DragArgs), e.Node) ? 0 : -1;
        }
        /// <summary>
        /// Only the map row is drawn here: the background, then the row text, then the add-layer
        /// link placed right after the measured text width. For a cell at X=0 with width 207 and
        /// text measuring 70, the link occupies X=70 with width 137. Handled stops the default
        /// drawing.
        /// </summary>
        void OnTreeListCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e) {
            if(e.Node["Source"] == mapControl) {
                e.Graphics.FillRectangle(new SolidBrush(e.Appearance.BackColor), e.Bounds);
                e.Graphics.DrawString(e.CellText, e.Appearance.Font, new SolidBrush(e.Appearance.ForeColor), e.Bounds, e.Appearance.GetStringFormat());
                int textLength = Convert.ToInt32(e.Graphics.MeasureString(e.CellText, e.Appearance.Font).Width);
                addLayerTextBounds = new Rectangle(e.Bounds.X + textLength, e.Bounds.Y, e.Bounds.Width - textLength, e.Bounds.Height);
                // The link is underlined while the map row is hovered, and drawn white on the
                // focused highlight, otherwise blue.
                Font font = e.Node == HotTrackNode ? new Font(e.Appearance.Font, FontStyle.Underline) : e.Appearance.Font;
                Color clr = e.Node.Focused ? Color.White : Color.Blue;
                e.Graphics.DrawString("(Click here to add layer)", font, new SolidBrush(clr), addLayerTextBounds, e.Appearance.GetStringFormat());
                e.Handled = true;
            }
        }
        /// <summary>
        /// Rules are applied in sequence, so the focused-row colors set last override the hover
        /// background. Hovered rows other than the map row are underlined, and the focused-row
        /// highlight is skipped while a drag is in progress.
        /// </summary>
        void OnTreeListNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e) {
            if(e.Node == HotTrackNode && e.Node["Source"] != mapControl) {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Underline);
            }
            if(e.Node == HotTrackNode && e.Node != treeList.FocusedNode) {
                e.Appearance.BackColor = Color.FromArgb(226, 234, 253);
            }
            if(!dragInPocess && e.Node == treeList.FocusedNode) {
                e.Appearance.ForeColor = Color.White;
                e.Appearance.BackColor = SystemColors.Highlight;
            }
        }
        /// <summary>
        /// The map row never gets the button editor; other rows show it only while hovered or
        /// focused and keep the default editor otherwise.
        /// </summary>
        void OnTreeListCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e) {
            object obj = e.Node["Source"];
            if(obj == mapControl) {
                return;
            }
            if(e.Node == HotTrackNode || e.Node == treeList.FocusedNode) {
                e.RepositoryItem = editButton;
            }
        }
        /// <summary>
        /// A release inside the link area on the map row opens the layer menu. Otherwise the cell
        /// editor under the pointer is hit-tested, and a release on an enabled button raises
        /// ButtonClick with the row's Source and the ButtonType from the button's Tag. Capture is
        /// released first in both cases.
        /// </summary>
        void OnTreeListMouseUp(object sender, MouseEventArgs e) {
            TreeListHitInfo hitInfo = treeList.CalcHitInfo(e.Location);
            if(hitInfo.HitInfoType == HitInfoType.Cell) {
                if(hitInfo.Node["Source"] == mapControl && addLayerTextBounds.Contains(e.Location)) {
                    treeList.Capture = false;
                    ShowMenu(e.Location);
                    return;
                }
                TreeListViewInfo viewInfo = treeList.ViewInfo;
                RowInfo rowInfo = viewInfo.GetRowInfoByPoint(e.Location);
                CellInfo cellInfo = rowInfo.Cells[hitInfo.Column.VisibleIndex];
                EditHitInfo editHitInfo = cellInfo.EditorViewInfo.CalcHitInfo(e.Location);
                if(editHitInfo.HitTest == EditHitTest.Button) {
                    EditorButton pressedButton = ((EditorButtonObjectInfoArgs)editHitInfo.HitObject).Button;
                    if(pressedButton.Enabled) {
                        treeList.Capture = false;
                        RaiseOnButtonClick(new ButtonClickEventArgs((IDesignTimeItemBoundsProvider)hitInfo.Node["Source"], (ButtonType)pressedButton.Tag));
                    }
                }
            }
        }
        /// <summary>
        /// With no subscribers, the click is ignored.
        /// </summary>
        void RaiseOnButtonClick(ButtonClickEventArgs buttonClickEventArgs) {
            if (ButtonClick != null)
                ButtonClick(treeList, buttonClickEventArgs);
        }
        void OnTreeListMouseLeave(object sender, EventArgs e) {
            HotTrackNode = null;
            treeList.Capture = false;
        }
        /// <summary>
        /// Each call builds a fresh menu and disposes the previous one. The before-popup and
        /// close-up handlers each unsubscribe themselves after firing once, and the bar manager is
        /// created on first use.
        /// </summary>
        void ShowMenu(Point hitPoint) {
            if(layerMenu != null)
                layerMenu.Dispose();
            layerMenu = new DXPopupMenu();
            layerMenuHelper.FillMenu(layerMenu);
            layerMenu.BeforePopup += new EventHandler(OnLayerMenuBeforePopup);
            layerMenu.CloseUp += new EventHandler(OnLayerMenuCloseUp);
            if(menuManager == null)
                InitMenuManager();
            MenuManagerHelper.ShowMenu(layerMenu, treeList.LookAndFeel, menuManager, treeList, hitPoint);
        }
        void OnLayerMenuCloseUp(object sender, EventArgs e) {
            ((DXPopupMenu)sender).CloseUp -= new EventHandler(OnLayerMenuCloseUp);
            menuOpen = false;
        }
        /// <summary>
        /// Tells the designer the layer menu is showing and sets menuOpen, which halts hover
        /// tracking until CloseUp.
        /// </summary>
        void OnLayerMenuBeforePopup(object sender, EventArgs e) {
            ((DXPopupMenu)sender).BeforePopup -= new EventHandler(OnLayerMenuBeforePopup);
            designer.SetTreeListStatus(TreeListStatus.LayerMenu);
            menuOpen = true;
        }
        /// <summary>
        /// While the menu is closed and the pointer is inside the client area, the hovered row is
        /// updated and the mouse is captured so move events keep arriving as the pointer leaves.
        /// The first move outside the client area then releases capture.
        /// </summary>
        void OnTreeListMouseMove(object sender, MouseEventArgs e) {
            if (!menuOpen) {
                if (treeList.ClientRectangle.Contains(e.Location)) {
                    TreeListHitInfo hitInfo = treeList.CalcHitInfo(e.Location);
                    HotTrackNode = (hitInfo.HitInfoType == HitInfoType.Cell) ? hitInfo.Node : null;
                    treeList.Capture = true;
                    return;
                }
            }
            treeList.Capture = false;
        }
        /// <summary>
        /// Keeps the list pinned to the top-right corner when the map is resized or moved.
        /// </summary>
        void OnMapLayoutChanged(object sender, EventArgs e) {
            UpdateTreeListLocation();
        }
        void OnMapStyleChanged(object sender, EventArgs e) {
            treeList.LookAndFeel.SkinName = mapControl.LookAndFeel.ActiveSkinName;
        }
        /// <summary>
        /// Focuses the row whose Source is the object selected on the map.
        /// </summary>
        void OnMapSelectedObjectChanged(object sender, ObjectSelectedEventArgs e) {
            treeList.FocusedNode = treeList.FindNode(
                node => node["Source"] == e.Object);
        }
        /// <summary>
        /// The list is built on load, and then focus is cleared so no row starts selected.
        /// </summary>
        void OnLoad(object sender, EventArgs e) {
            UpdateNodes();
            treeList.FocusedNode = null;
        }
        /// <summary>
        /// For a map 800 wide, the list 230 wide and padding 10, the list sits at X=560, Y=10.
        /// </summary>
        void UpdateTreeListLocation() {
            treeList.Location = new Point(
                mapControl.Width - treeList.Width - (padding), padding);
        }
        /// <summary>
        /// Height is the first row's height times the node count, plus the column panel height,
        /// plus the gap between the control and its client area. For 4 nodes of 20 px, a hidden
        /// column panel of 0 and a 2 px gap, the height is 82.
        /// </summary>
        void UpdateTreeListHeight() {
            int verticalScrollHeight = treeList.Height - treeList.ViewInfo.ViewRects.Client.Height;
            int nodeHeight = 0;
            int nodeCount = treeList.GetNodeList().Count;
            if (nodeCount > 0) {
                RowInfo rowNodeInfo = treeList.ViewInfo.RowsInfo[0] as RowInfo;
                if (rowNodeInfo != null)
                    nodeHeight += rowNodeInfo.Bounds.Height;
                nodeHeight *= nodeCount;
            }
            nodeHeight += treeList.ViewInfo.ViewRects.ColumnPanel.Height + verticalScrollHeight;
            treeList.Height = nodeHeight;
        }
        /// <summary>
        /// When not locked, with a node focused and the list hosted, every design-time item yielded
        /// by MapHitTestEnumerator is deselected, the row's Source is reported to the map as
        /// selected, and it is kept for refocusing after the next rebuild. Otherwise only the hover
        /// field is cleared.
        /// </summary>
        void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e) {
            if(!lockFocusedNodeChanged && e.Node != null && treeList.Parent != null) {
                foreach(IDesignTimeItem item in new MapHitTestEnumerator(mapControl)) {
                    item.IsSelected = false;
                }
                object value = e.Node["Source"];
                InteractionProvider.OnObjectSelected(new ObjectSelectedEventArgs(value));
                ObjectToFocus = value;
                return;
            }
            hotTrackNode = null;
        }
        /// <summary>
        /// Appends the map row and then each layer with its item, numbering slots from 1. It
        /// returns the last row matching ObjectToFocus, or null. Appending runs under the lock so
        /// new rows do not report selections; null layers leave the list empty.
        /// </summary>
        TreeListNode FillNodes(LayerCollection layers) {
            TreeListNode resultNode = null;
            if(layers != null) {
                int index = 1;
                lockFocusedNodeChanged = true;
                TreeListNode mapNode = treeList.AppendNode(new object[] { "MapControl", mapControl }, null);
                TreeListNode tempNode;
                foreach(IDesignTimeDataItemProvider layer in (DXCollectionBase<LayerBase>)layers) {
                    tempNode = AddLayer(mapNode, layer, ObjectToFocus, ref index);
                    if(tempNode != null)
                        resultNode = tempNode;
                    // Steps past the current layer's slot; AddLayer has already advanced past its
                    // data item's slot.
                    index += 1;
                }
                lockFocusedNodeChanged = false;
            }
            return resultNode;
        }
        /// <summary>
        /// Appends the layer row with the layer as both text and Source, then its data item as a
        /// child on the next slot, using ref so the caller's numbering continues. It returns the
        /// layer row when obj is the layer, the item row when obj is the item, and null otherwise.
        /// </summary>
        TreeListNode AddLayer(TreeListNode mapNode, IDesignTimeDataItemProvider layer, object obj, ref int index) {
            TreeListNode layerNode = treeList.AppendNode(new object[] { layer, layer }, mapNode);
            layer.TreeListBounds = CalcBounds(index);
            IDesignTimeItemBoundsProvider item = layer.DataItem;
            TreeListNode itemNode = null;
            if(item != null) {
                itemNode = treeList.AppendNode(new object[] { item, item }, layerNode);
                item.TreeListBounds = CalcBounds(++index);
            }
            if(layer != obj) {
                return item == obj ? itemNode : null;
            }
            return layerNode;
        }
        /// <summary>
        /// Places slot index one row height per slot below the root row, plus 1 px, then offsets
        /// the result by the list's location in map client coordinates. With 20 px rows, index 2
        /// and the list at (560,10), the result starts at Y=10+41=51.
        /// </summary>
        Rectangle CalcBounds(int index) {
            Rectangle bounds = NodeBounds;
            bounds.Location = new Point(bounds.Location.X, (bounds.Height * index) + 1);
            Point pt = mapControl.PointToClient(mapControl.PointToScreen(treeList.Location));
            return new Rectangle(pt.X + bounds.X, pt.Y + bounds.Y, bounds.Width, bounds.Height);
        }
        /// <summary>
        /// Rows are expanded before the height is computed. Focus is restored last, after FillNodes
        /// has released its lock, so focusing the row reports it to the map as selected.
        /// </summary>
        internal void UpdateNodes() {
            treeList.Nodes.Clear();
            TreeListNode focusedNode = FillNodes(mapControl.Layers);
            treeList.ExpandAll();
            UpdateTreeListHeight();
            treeList.FocusedNode = focusedNode;
        }
        /// <summary>
        /// Calls a non-public instance method of the tree list by name through reflection, and
        /// throws MemberAccessException carrying that name when no such method exists.
        /// </summary>
        internal object InvokeTreeListMethod(string methodName, object[] parameters) {
            MethodInfo methodInfo = treeList.GetType().GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance);
            if(methodInfo == null)
                throw new MemberAccessException(methodName);
            return methodInfo.Invoke(treeList, parameters);
        }
        /// <summary>
        /// Clears focus under the lock, so the change is not reported to the map as a selection.
        /// </summary>
        internal void ResetFocusedNode() {
            lockFocusedNodeChanged = true;
            treeList.FocusedNode = null;
            lockFocusedNodeChanged = false;
        }
        /// <summary>
        /// Disabling the list also hides the layer menu if one has been created.
        /// </summary>
        public void UpdateState(bool enabled) {
            treeList.Enabled = enabled;
            if (!enabled && layerMenu != null)
                layerMenu.HidePopup();
        }
    }
}
