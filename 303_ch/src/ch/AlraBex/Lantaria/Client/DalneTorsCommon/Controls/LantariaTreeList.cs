/*
 * Extends the Nevron tree list with leaf lookup, bulk selection, bottom-up recomputation of group
 * check states, and management of the editing controls that sub items place over cells as real
 * child controls. Scrolling, column width changes, resuming updates and node location or
 * visibility changes all lead to those controls being repositioned, shown or hidden. Painting
 * removes checkboxes that fall outside the view. Removing a node either destroys or only detaches
 * its editing controls, depending on DisposeNodeWhenRemove. Check changes from sub items reach
 * listeners through NotifyCheckStateChange and the CheckStateAboutToChange event, where a handler
 * can cancel them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Interfaces;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Properties;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
    using Resources = ch.AlraBex.Lantaria.Client.DalneTorsCommon.Properties.Resources;

    public class LantariaTreeList : NTreeList
    {
        /// <summary>
        /// Used only to log the exceptions swallowed in ProcessColumnNotify.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LantariaTreeList));

        /// <summary>
        /// Raised by NotifyCheckStateChange; handlers may set Cancel on the arguments to stop the
        /// pending change.
        /// </summary>
        public event EventHandler<TreeNodeCheckCancelEventArgs> CheckStateAboutToChange;

        /// <summary>
        /// When true (the default), removing a node destroys its sub items' editing controls; when
        /// false, they are only detached from their parent.
        /// </summary>
        public bool DisposeNodeWhenRemove { get; set; } = true;

        public LantariaTreeList()
        {
            // Any vertical scroll repaints the list so that OnPaint can drop checkboxes that
            // scrolled out of view; Dispose removes this handler again.
            VScroll.ValueChanged += OnVScrollValueChanged;
        }

        /// <summary>
        /// Invoke mouse move
        /// </summary>
        /// <param name="e"></param>
        public void ProcessMouseMove(MouseEventArgs e)
        {
            // Lets other code feed a mouse move into the list's own OnMouseMove handling.
            OnMouseMove(e);
        }

        /// <summary>
        /// Notify check state changed
        /// </summary>
        /// <param name="eventArgs"></param>
        public void NotifyCheckStateChange(TreeNodeCheckCancelEventArgs eventArgs)
        {
            CheckStateAboutToChange?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Get all the nodes that have no subnodes
        /// </summary>
        /// <returns></returns>
        public IList<NTreeNode> GetAllLeaves()
        {
            // Collects the leaves of every top-level node in tree order; a list with no nodes
            // yields an empty result.
            var result = new List<NTreeNode>();
            foreach (NTreeNode node in Nodes)
            {
                result.AddRange(GetLeaves(node));
            }

            return result;
        }

        /// <summary>
        /// Selects specified nodes by setting their <see cref="NLightUIItem.Selected"/> property true.
        /// </summary>
        /// <param name="nodes"></param>
        public void SelectNodes(IList<NTreeNode> nodes)
        {
            // A null or empty list returns early and leaves the current selection untouched rather
            // than clearing it.
            if (nodes == null || nodes.Count == 0)
            {
                return;
            }

            ClearSelection();

            // Multi mode is forced while selecting so that several nodes can be selected together.
            // The caller's mode is restored afterwards, and subclasses are told once through
            // ProcessSelectionChanged.
            var prevSelectionMode = SelectionMode;
            SelectionMode = ItemSelectionMode.Multi;

            foreach (var node in nodes)
            {
                node.Selected = true;
            }

            SelectionMode = prevSelectionMode;
            ProcessSelectionChanged();
        }

        /// <summary>
        /// Recursively returns the leaves below a node: the node itself if it has no children, and
        /// an empty list for null. Example: A with children B (no children) and C (children D and
        /// E) gives B, D, E.
        /// </summary>
        public static IList<NTreeNode> GetLeaves(NTreeNode node)
        {
            var result = new List<NTreeNode>();
            if (node == null)
            {
                return result;
            }

            if (node.Nodes.Count == 0)
            {
                result.Add(node);
                return result;
            }

            foreach (NTreeNode curNode in node.Nodes)
            {
                result.AddRange(GetLeaves(curNode));
            }

            return result;
        }

        /// <summary>
        /// Update check state for all the group nodes
        /// </summary>
        public void UpdateGroupNodesCheckState()
        {
            // Automatic check state updating is switched off while the group states are written,
            // and the finally block restores the previous setting even if an update throws.
            var isAutoUpdate = AutoUpdateCheckState;
            AutoUpdateCheckState = false;
            try
            {
                foreach (NTreeNode node in Nodes)
                {
                    UpdateGroupNodeCheckState(node);
                }
            }
            finally
            {
                AutoUpdateCheckState = isAutoUpdate;
            }
        }

        protected override void ProcessItemNotify(NLightUIItemNotifyData data)
        {
            base.ProcessItemNotify(data);
            // Both selection changes and pending check state changes funnel into the single
            // ProcessSelectionChanged hook for subclasses.
            if (data.NotifyCode == UINotifyCode.SelectedChanged || data.NotifyCode == UINotifyCode.CheckStateChanging)
            {
                ProcessSelectionChanged();
            }

            // ReSharper disable once MergeCastWithTypeCheck
            if (data.Sender is NTreeNode node && (data.NotifyCode == UINotifyCode.LocationChanged ||
                                                  data.NotifyCode == UINotifyCode.VisibleChanged))
            {
                // When a node moves or changes visibility, every editing control under its leaves
                // has its visibility recomputed.
                foreach (NTreeNode leaf in GetLeaves(node))
                {
                    // ReSharper disable once MergeCastWithTypeCheck
                    if (leaf is NTreeListNode item)
                    {
                        foreach (NTreeListNodeSubItem subItem in item.SubItems)
                        {
                            if (subItem is LantariaTreeListSubItem lantariaSubItem)
                            {
                                if (lantariaSubItem.EditingControl != null)
                                {
                                    // A control whose location hits the column header or the
                                    // enclosing group-by row is hidden. When there is no header
                                    // and no group-by parent, this check passes.
                                    var headerIsNotHit = true;
                                    if (subItem.Column?.Header != null)
                                    {
                                        headerIsNotHit = !subItem.Column.Header.HitTest(new NPoint(
                                            lantariaSubItem.EditingControl.Location));
                                    }

                                    if (subItem.Owner?.Parent is NTreeListGroupByNode groupByNode)
                                    {
                                        headerIsNotHit = headerIsNotHit &&
                                                         !groupByNode.HitTest(
                                                             new NPoint(lantariaSubItem.EditingControl.Location));
                                    }

                                    //should not be visible while scrolling
                                    lantariaSubItem.EditingControl.Visible = lantariaSubItem.Owner != null &&
                                                                        lantariaSubItem.Owner.IsVisible &&
                                                                        lantariaSubItem.Column != null &&
                                                                        lantariaSubItem.Column.IsVisible &&
                                                                        headerIsNotHit;
                                }
                            }
                        }
                    }
                }
            }
        }

        protected override void UpdateAfterResume()
        {
            base.UpdateAfterResume();
            // After updating resumes, every editing control is refreshed against the current
            // layout.
            UpdateEditingControls();
        }

        protected override void ProcessColumnNotify(NTreeListColumnNotifyData data)
        {
            // Exceptions from the base handling or from repositioning are logged as warnings and
            // swallowed, so a column notification never passes an error to its caller.
            try
            {
                base.ProcessColumnNotify(data);
                if (data.NotifyCode == UINotifyCode.WidthChanged)
                {
                    UpdateEditingControls();
                }
            }
            catch (Exception ex)
            {
                _logger.Warning(ex);
            }
        }

        /// <summary>
        /// Computes group states bottom-up, updating children first. Any Indeterminate child makes
        /// the node Indeterminate; Checked children mixed with Unchecked ones also give
        /// Indeterminate; Checked with no Unchecked gives Checked; otherwise the node is Unchecked.
        /// Leaves are returned unchanged. Example: children Checked, Checked, Unchecked yield
        /// Indeterminate.
        /// </summary>
        private static void UpdateGroupNodeCheckState(NTreeNode treeNode)
        {
            if (treeNode.Nodes.Count == 0)
            {
                return;
            }

            foreach (NTreeNode subNode in treeNode.Nodes)
            {
                UpdateGroupNodeCheckState(subNode);
            }

            if (treeNode.Nodes.GetItemsByCheckState(ItemCheckState.Indeterminate).Any())
            {
                treeNode.CheckState = ItemCheckState.Indeterminate;
            }
            else if (treeNode.Nodes.GetItemsByCheckState(ItemCheckState.Checked).Any())
            {
                treeNode.CheckState = treeNode.Nodes.GetItemsByCheckState(ItemCheckState.Unchecked).Any()
                    ? ItemCheckState.Indeterminate
                    : ItemCheckState.Checked;
            }
            else
            {
                treeNode.CheckState = ItemCheckState.Unchecked;
            }
        }

        /// <summary>
        /// Asks every LantariaTreeListSubItem on every leaf to update its editing control, then
        /// refreshes the list once at the end.
        /// </summary>
        private void UpdateEditingControls()
        {
            foreach (NTreeNode treeNode in GetAllLeaves())
            {
                // ReSharper disable once MergeCastWithTypeCheck
                if (treeNode is NTreeListNode item)
                {
                    foreach (NTreeListNodeSubItem subItem in item.SubItems)
                    {
                        if (subItem is LantariaTreeListSubItem lantariaSubItem)
                        {
                            lantariaSubItem.UpdateEditingControl();
                        }
                    }
                }
            }

            Refresh();
        }

        protected void ClearNodes()
        {
            // Selection is cleared before the nodes are disposed and removed.
            ClearSelection();
            Nodes.DisposeChildren();
            ClearAllNodes();
        }

        protected virtual void ProcessSelectionChanged()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes from the scroll bar and disposes all nodes before the base control is
            // disposed.
            VScroll.ValueChanged -= OnVScrollValueChanged;
            ClearNodes();
            base.Dispose(disposing);
        }

        protected override void ProcessItemRemoved(NLightUIItem item)
        {
            // ReSharper disable once MergeCastWithTypeCheck
            if (item is NTreeListNode node)
            {
                foreach (var subItem in node.SubItems.OfType<ITreeListNodeEditingSubItem>())
                {
                    // In LantariaTreeListNodeButtonCheckboxSubItem, destroying disposes the
                    // checkbox and clears it, while removing only takes it out of its parent.
                    if (DisposeNodeWhenRemove)
                    {
                        subItem.DestroyEditingControl();
                    }
                    else
                    {
                        subItem.RemoveEditingControl();
                    }
                }
            }
            Tag = null;
            //Note: We do not call Dispose on the item as it creatse problems with the ClearAllNodes marco which should be avoided
            base.ProcessItemRemoved(item);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right && e.Clicks == 1)
            {
                //the context menu command for all the columns is used when there are no visible columns (as right click on empty colums does not reveal the LantariaTreelist context menu)
                if (Columns.Cast<NTreeListColumn>().Count(col => col.Visible) == 0 && Columns.Count > 0)
                {
                    // The command and menu exist only for this click: after Show returns, the
                    // handler is detached and the command disposed, and the using block disposes
                    // the menu.
                    var chooseColumnCommand = new NCommand
                        { Properties = { Text = Resources.LantariaTreeList_OnMouseDown_Choose__Columns___ } };
                    chooseColumnCommand.Click += OnChooseColumn;
                    using (var contextMenu = new NContextMenu())
                    {
                        contextMenu.Commands.Add(chooseColumnCommand);
                        contextMenu.Show(Control.MousePosition);
                    }

                    chooseColumnCommand.Click -= OnChooseColumn;
                    chooseColumnCommand.Dispose();
                }
            }
        }

        private void OnVScrollValueChanged(object sender, ScrollBarEventArgs e)
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            //removed those editing controls which are not shown
            for (var i = 0; i < Nodes.Count; i++)
            {
                // Only top-level LantariaListNode rows are scanned. A button checkbox sub item
                // whose view bounds are not contained in the view rectangle has its checkbox taken
                // out of the list's Controls, without disposing it.
                if (Nodes[i] is LantariaListNode node)
                {
                    for (var j = 0; j < node.SubItems.Count; j++)
                    {
                        if (node.SubItems[j] is LantariaTreeListNodeButtonCheckboxSubItem lantariaItem &&
                            !ViewRectangle.Contains(lantariaItem.ViewBounds))
                        {
                            if (Controls.Contains(lantariaItem.Checkbox))
                            {
                                Controls.Remove(lantariaItem.Checkbox);
                            }
                        }
                    }
                }
            }
        }

        protected override void OnScroll(ScrollBarEventArgs e)
        {
            base.OnScroll(e);
            // Scrolling moves the cells, so every editing control is updated to follow them.
            UpdateEditingControls();
        }

        private void OnChooseColumn(object sender, CommandEventArgs e)
        {
            // Opens the column chooser from the temporary context menu built in OnMouseDown.
            ChooseColumns();
        }
    }
}
