/*
 * Extends the Nevron tree node so that setting its check state, tag, image index, context menu,
 * context-menu handler or text raises a matching event, but only when the value actually changes.
 * A context menu is built on first use by a handler passed in at construction. Check-box clicks
 * are routed through LantariaTreeView, which can block them or pick the resulting state. The node
 * also supports hiding and showing subtrees, deleting emptied ancestors, copying a node together
 * with its ancestor path, marking a node as cut, and moving its Tag through the clipboard. The
 * file also holds a node whose text is bracketed when disabled, a node that carries a data entity
 * with its icon, and several event-argument classes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Properties;
using ch.AlraBex.Lantaria.Controls.Interfaces;
using ch.AlraBex.Lantaria.Controls.Utils;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
    using Resources = ch.AlraBex.Lantaria.Client.DalneTorsCommon.Properties.Resources;

    public class LantariaTreeNode : NTreeNode, IPastable, ISelectable, IClipboardEditable
    {
        /// <summary>
        /// Each of these events is raised by its property setter only when the new value differs
        /// from the current one, so assigning the same value again stays silent.
        /// </summary>
        public event EventHandler OnCheckStateChanged;
        public event EventHandler OnTagChanged;
        public event EventHandler OnImageIndexChanged;
        public event EventHandler OnContextMenuChanged;
        public event EventHandler OnSetContextMenuHandlerChanged;
        public event EventHandler OnTextChanged;

        bool m_expandCollapseOnDoubleClick = true; 
        /// <summary>
        /// Filled by Hide on the child being hidden. Hidden nodes stay in Nodes with Visible set to
        /// false, and Dispose disposes every node in this list.
        /// </summary>
        readonly List<LantariaTreeNode> m_hiddenChildren = new List<LantariaTreeNode>();
        bool m_hideText = true;
        /// <summary>
        /// Label text without the cut parentheses. The constructor captures it, Cut refreshes it,
        /// and IsCut rebuilds Text from it.
        /// </summary>
        string m_unformattedText = string.Empty;
        private static readonly Logger _logger = LoggerProvider.GetLogger();

        /// <summary>
        /// Nothing is subscribed yet when Text is assigned here, so construction raises no
        /// OnTextChanged.
        /// </summary>
        public LantariaTreeNode(string key, string text, Action<LantariaTreeNode> setContextMenuHandler)
        {
            Text = text;
            m_unformattedText = text;
            Key = key;
            m_setContextMenuHandler = setContextMenuHandler;
        }

        public LantariaTreeNode(string key, string text) : this(key, text, null)
        {
        }

        public LantariaTreeNode(string text) : this(string.Empty, text)
        {
        }

        /// <summary>
        /// Leaves Key null and the unformatted text empty, so setting IsCut before any Cut gives a
        /// label of "()" or "".
        /// </summary>
        public LantariaTreeNode()
        {
        }

        public new ItemCheckState CheckState
        {
            get { return base.CheckState; }
            set
            {
                if (base.CheckState != value)
                {
                    base.CheckState = value;
                    if (OnCheckStateChanged != null)
                    {
                        OnCheckStateChanged(this, new EventArgs());
                    }
                }
            }
        }

        public new object Tag
        {
            get { return base.Tag; }
            set
            {
                // Values are compared with reference equality on object, so assigning a second
                // boxed copy of an equal value still raises OnTagChanged.
                if (base.Tag != value)
                {
                    base.Tag = value;
                    if (OnTagChanged != null)
                        OnTagChanged(this, new EventArgs());
                }
            }
        }

        public new int ImageIndex
        {
            get { return base.ImageIndex; }
            set
            {
                if (base.ImageIndex != value)
                {
                    base.ImageIndex = value;
                    if (OnImageIndexChanged != null)
                        OnImageIndexChanged(this, new EventArgs());
                }
            }
        }

        public new NContextMenu ContextMenu
        {
            // Reading the menu first gives the lazy handler a chance to build it, so callers never
            // see null just because the menu was not built yet.
            get
            {
                CheckContextMenu();
                return base.ContextMenu;
            }
            set
            {
                if (base.ContextMenu != value)
                {
                    base.ContextMenu = value;
                    if (OnContextMenuChanged != null)
                        OnContextMenuChanged(this, new EventArgs());
                }
            }
        }

        Action<LantariaTreeNode> m_setContextMenuHandler;
        public Action<LantariaTreeNode> SetContextMenuHandler
        {
            get
            {
                return m_setContextMenuHandler;
            }
            set
            {
                if (m_setContextMenuHandler != value)
                {
                    m_setContextMenuHandler = value;
                    if (OnSetContextMenuHandlerChanged != null)
                        OnSetContextMenuHandlerChanged(this, new EventArgs());
                }
            }
        }

        public sealed override string Text
        {
            get { return base.Text; }
            set
            {
                if (base.Text != value)
                {
                    base.Text = value;
                    if (OnTextChanged != null)
                        OnTextChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Depth-first, pre-order list of all descendants, excluding this node. Every child must be
        /// an LantariaTreeNode or the cast fails.
        /// </summary>
        public List<LantariaTreeNode> AllChildNodes
        {
            get
            {
                List<LantariaTreeNode> allChildNodes = new List<LantariaTreeNode>();

                foreach (LantariaTreeNode node in Nodes)
                {
                    allChildNodes.Add(node);

                    if (node.Nodes.Count > 0)
                    {
                        allChildNodes.AddRange(node.AllChildNodes);
                    }
                }

                return allChildNodes;
            }
        }

        /// <summary>
        /// Returns the live list and not a copy. Hide on a child adds to it through this property.
        /// </summary>
        public List<LantariaTreeNode> HiddenChilden { get { return m_hiddenChildren; } }

        string m_key;
        public string Key
        {
            get { return m_key; }
            set { m_key = value; }
        }

        NRectangle m_bounds;
        public NRectangle Bounds
        {
            get { return m_bounds; }
            set { m_bounds = value; }
        }

        /// <summary>
        /// Returns (-1,-1,0,0) when the node has not been laid out yet or is not in a tree view.
        /// Otherwise it converts the bounds from the last SetBounds call into screen coordinates.
        /// </summary>
        public Rectangle BoundToSreen
        {
            get
            {
                if (m_bounds.IsEmpty || TreeView == null)
                    return new Rectangle(-1, -1, 0, 0);
                return TreeView.RectangleToScreen(m_bounds.ToRectangle());
            }
        }

        /// <summary>
        /// Write-only. Null is ignored. The new menu is assigned through ContextMenu, which raises
        /// OnContextMenuChanged. Any command whose text starts with the localized conditional
        /// prefix makes its parent menu window draw text in bold.
        /// </summary>
        public List<NCommand> CustomContextMenuItems
        {
            set
            { 
                if (value != null)
                {
                    var contextMenu = new NContextMenu();
                    foreach(var item in value)
                    {
                        contextMenu.Commands.Add(item);
                    }
                    ContextMenu = contextMenu;
                    // The menu was just assigned and is not null, so reading ContextMenu here does
                    // not call the lazy handler.
                    foreach (NCommand command in ContextMenu.Commands)
                    {
                        if (command.Properties.Text.StartsWith(LocalizationHelper.GetString(Strings.ProjectTree_ConditionalCommandPrefix)))
                        {
                            command.Parent.Renderer = new BoldTextCommandRenderer(command.Parent as NMenuWindow);
                        }
                    }
                } 
            }
        }

        bool m_canEditLabel = false;
        public bool Editable
        {
            get { return m_canEditLabel; }
            set { m_canEditLabel = value; }
        }

        public bool ExpandOrCollapseOnDoubleClick
        {
            get { return m_expandCollapseOnDoubleClick; }
            set { m_expandCollapseOnDoubleClick = value; }
        }

        public bool HideText
        {
            get { return m_hideText; }
            set { m_hideText = value; }
        }

        public void SetNodeMouseState(MouseState state)
        {
            SetMouseState(state);
        }

        /// <summary>
        /// Selects this node only, using ItemSelectionAction.SelectOnly.
        /// </summary>
        public void RequestSelect(bool select)
        {
            RequestSelection(select, ItemSelectionAction.SelectOnly);
        } 

        public void Refresh()
        {
            if (TreeView != null)    
                TreeView.RefreshItem(this);
        }
 
        /// <summary>
        /// Keeps a copy of the layout rectangle so that BoundToSreen can map it to the screen
        /// later.
        /// </summary>
        protected override void SetBounds(NLightUIPaintContext context, NRectangle bounds)
        {
            base.SetBounds(context, bounds);
            m_bounds = new NRectangle(bounds.Location, bounds.Size);
        }
         
        /// <summary>
        /// Searches direct children only and returns the first whose Key matches exactly, or null
        /// if none does. Cast throws if any child is not a LantariaTreeNode.
        /// </summary>
        public LantariaTreeNode this[string key]
        {
            get
            {
                return Nodes.Cast<LantariaTreeNode>().FirstOrDefault(node => node.Key == key);
            }
        }

        /// <summary>
        /// Walks the tree with an explicit stack instead of recursion. A node with no children
        /// returns itself. Children are pushed in order and popped in reverse, so for children A
        /// and B the leaves of B come first.
        /// </summary>
        public List<LantariaTreeNode> GetLeaves()
        {
            var leaves = new List<LantariaTreeNode>();

            Stack<LantariaTreeNode> stack = new Stack<LantariaTreeNode>();
            stack.Push(this);

            while (stack.Count > 0)
            {
                LantariaTreeNode node = stack.Pop();
                if (node.Nodes.Count == 0)
                {
                    leaves.Add(node);
                    continue;
                }

                foreach (LantariaTreeNode child in node.Nodes)
                {
                    stack.Push(child);
                }
            }
            return leaves;
        }

        /// <summary>
        /// Pre-order search that compares Tag by reference and returns the first match. Passing
        /// null matches the first node in the subtree whose Tag is null.
        /// </summary>
        public LantariaTreeNode Find(object relatedObject)
        {
            LantariaTreeNode result = null;
            if (Tag == relatedObject)
            {
                result = this;
            }
            else
            {
                foreach (var child in Nodes)
                {
                    result = ((LantariaTreeNode) child).Find(relatedObject);
                    if (result != null)
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a standalone chain: a deep copy of this subtree under fresh copies of each
        /// LantariaTreeNode ancestor, holding only key, text and tag. For R &gt; P &gt; N, the list
        /// is [P', R']; the loop adds P' under R', the copy of N goes under P', and R' is returned.
        /// </summary>
        public virtual LantariaTreeNode ClonePath()
        {
            LantariaTreeNode result = CopyNode();
            List<LantariaTreeNode> newVirtualParents = new List<LantariaTreeNode>();
            for (LantariaTreeNode parent = Parent as LantariaTreeNode; parent != null; parent = parent.Parent as LantariaTreeNode)
            {
                var newParent = new LantariaTreeNode(parent.Key, parent.Text) { Tag = parent.Tag };
                newVirtualParents.Add(newParent);
            }
            if (newVirtualParents.Count > 0)
            {
                for (int i = 1; i < newVirtualParents.Count; i++)
                {
                    newVirtualParents[i].Nodes.Add(newVirtualParents[i-1]);
                }

                newVirtualParents[0].Nodes.Add(result);
                return newVirtualParents[newVirtualParents.Count-1];
            }

            return result;
        }

        /// <summary>
        /// Copies only Key, the current Text and Tag, recursively. A node shown as cut is therefore
        /// copied with its parentheses. Check state, image and context-menu handler are not copied.
        /// </summary>
        LantariaTreeNode CopyNode()
        {
            LantariaTreeNode copy = new LantariaTreeNode(Key, this.Text) { Tag=Tag};
            foreach (var child in Nodes)
            {
                var childCopy = ((LantariaTreeNode) child).CopyNode();
                copy.Nodes.Add(childCopy);
            }

            return copy;
        }

        /// <summary>
        /// Makes this node and every LantariaTreeNode ancestor visible, so the node can be reached
        /// in the tree. It does not remove entries from any HiddenChilden list.
        /// </summary>
        public void ShowUp()
        {
            if (!Visible)
            {
                Visible = true;
            }

            var parentNode = Parent as LantariaTreeNode;
            if (parentNode != null)
            {
                parentNode.ShowUp();
            }
        }

        /// <summary>
        /// Does nothing when Depth is negative or when any child is still visible. With cascade,
        /// the parent is asked to hide as well, and it succeeds once all of its children are
        /// invisible.
        /// </summary>
        public void Hide(bool cascade)
        {
            if (Depth < 0)
                return;

            var count = (from LantariaTreeNode child in Nodes where child.Visible select child).Count();
            if (count > 0)
                return;

            Visible = false;
            var parent = Parent as LantariaTreeNode;
            if (parent != null)
            {
                parent.HiddenChilden.Add(this);
                if (cascade)
                    parent.Hide(true);
            }
        }

        public override object Clone()
        {
            var clone = new LantariaTreeNode(Key, Text);
            clone.CopyFrom(this);
            return clone;
        }

        /// <summary>
        /// Removes this node only if it has no children. It then repeats on the parent, so
        /// ancestors left empty are removed as well, stopping at the first ancestor that still has
        /// children. An empty top-level node is removed from the tree view's own collection.
        /// </summary>
        internal void CascadeDelete()
        {
            if (Depth < 0)
                return;

            if (Parent is LantariaTreeNode)
            {
                var parent = Parent as LantariaTreeNode;
                if (Nodes.Count == 0)
                {
                    parent.Nodes.Remove(this);
                    parent.CascadeDelete();
                    return;
                }
            }
            else if (TreeView != null && TreeView.Nodes.Contains(this) && Nodes.Count == 0)
            {
                TreeView.Nodes.Remove(this);
            }
        }

        /// <summary>
        /// Hidden children are disposed first. Clearing Tag raises OnTagChanged if Tag was set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_hiddenChildren != null)
            {
                foreach (LantariaTreeNode node in m_hiddenChildren)
                {
                    node.Dispose();
                }
            }

            Tag = null;

            if (Nodes != null)
            {
                Nodes.DisposeChildren();
                Nodes.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Event handling
        /// <summary>
        /// Builds the menu before the base shows it. Selecting the node first means the menu's
        /// commands act on the node that was right-clicked.
        /// </summary>
        protected override void OnContextMenuRequested(NPoint pt)
        {
            CheckContextMenu();

            if (Selectable)
            {
                Selected = true;
            }

            base.OnContextMenuRequested(pt);
        }

        /// <summary>
        /// Reads base.ContextMenu directly, because the overriding getter calls this method. If the
        /// handler throws, the error is logged, the menu stays null, and the handler is tried again
        /// on the next request.
        /// </summary>
        private void CheckContextMenu()
        {
            if (base.ContextMenu == null)
            {
                if (m_setContextMenuHandler != null)
                {
                    try
                    {
                        m_setContextMenuHandler.Invoke(this);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// A click on an indeterminate box is routed through the tree first: a read-only
        /// LantariaTreeView cancels it, otherwise listeners may cancel it or choose the resulting state
        /// via SelectedCheckState, which defaults to Checked.
        /// </summary>
        protected override void OnCheckBoxClick()
        {
            // Cancel starts as true for an indeterminate box and false otherwise, so a listener
            // must clear it before an indeterminate box can change. Outside a LantariaTreeView,
            // clicking an indeterminate box therefore does nothing.
            var e = new CheckCancelEventArgs(CheckState == ItemCheckState.Indeterminate, this, true);
            var tv = TreeView as LantariaTreeView;
            if (tv != null)
            {
                if (tv.ReadOnly)
                    e.Cancel = true;
                else
                    tv.NotifyCheckStateIsAboutToChange(e);
            }
            // Cancellation is reported back to the LantariaTreeView so it can react to the refused
            // change.
            if (e.Cancel)
            {
                if (TreeView is LantariaTreeView)
                    (TreeView as LantariaTreeView).NotifyCheckStateChangeCanceled();
            }
            else 
            {
                // An indeterminate box takes the state chosen by the listener, which is Checked
                // unless changed. Choosing Indeterminate leaves it as it is. Other states use the
                // base toggle.
                if (CheckState == ItemCheckState.Indeterminate)
                {
                    if (e.SelectedCheckState != ItemCheckState.Indeterminate)
                    {
                        CheckState = e.SelectedCheckState;
                    }
                }
                else
                {
                    base.OnCheckBoxClick();
                }
            }
        }

        /// <summary>
        /// A double-click on a node with visible children toggles it only when the flag allows, and
        /// the base handler is not called in that case. A double-click on a node without visible
        /// children, and any single click, go to the base handler.
        /// </summary>
        protected override void OnLabelMouseDown(MouseEventArgs e)
        {
            if (e.Clicks == 2 && Nodes.FirstVisible != null)
            {
                if (ExpandOrCollapseOnDoubleClick)
                {
                    ToggleState();
                }
            }
            else
            {
                base.OnLabelMouseDown(e);
            }
        }
        #endregion
        
        #region IPastable Members

        /// <summary>
        /// Refuses every source by default. Subclasses override this to accept pastes.
        /// </summary>
        public virtual bool CanPaste(ISelectable sourceObject)
        {
            return false;         
        }

        /// <summary>
        /// Moves a source LantariaTreeNode under this node; the cut marker is cleared for any source,
        /// even one that is not a node.
        /// </summary>
        public virtual void PerformPaste(ISelectable sourceObject)
        {
            if (sourceObject is LantariaTreeNode)
            {
                Nodes.Add(sourceObject as LantariaTreeNode);
            }
            sourceObject.IsCut = false;
        }

        #endregion

        #region ISelectable Members

        /// <summary>
        /// The node itself is the object that selection acts on.
        /// </summary>
        public virtual object SelectionTarget
        {
            get { return this; }
        }

        #endregion

        #region IDeletable Members

        /// <summary>
        /// Deletion is allowed by default. Subclasses can override this.
        /// </summary>
        public virtual bool CanDelete
        {
            get 
            {
                return true;
            }
        }

        #endregion

        #region IClipable Members

        public virtual bool CanCut { get { return false; } }
        public virtual bool CanCopy { get { return true; } }

        private bool m_isCut;
        /// <summary>
        /// The label is rebuilt on every assignment, even if the value did not change. True wraps
        /// the unformatted text, so "Pump" becomes "(Pump)". False restores "Pump".
        /// </summary>
        public bool IsCut
        {
            get { return m_isCut; }
            set 
            {
                if (m_isCut != value)
                {
                    m_isCut = value;
                }
                if (m_isCut)
                    Text = "(" + m_unformattedText + ")";
                else
                    Text = m_unformattedText;
            }
        }

        /// <summary>
        /// Clears the tree's pending cut and returns a deep copy wrapped for editing, leaving this
        /// node unchanged.
        /// </summary>
        public virtual ISelectable Copy()
        {
            var tree = TreeView as LantariaTreeView;
            if (tree != null)
                tree.CutNode = null;
            return new SelectedObjectForEditing(CopyNode());
        }

        /// <summary>
        /// Registers this node as the tree's cut node. The current text is captured only on the
        /// first cut, so cutting "(Pump)" again does not turn it into "((Pump))".
        /// </summary>
        public virtual ISelectable Cut()
        {
            var tree = TreeView as LantariaTreeView;
            if (tree != null)
                tree.CutNode = this;
            if (!m_isCut)
            {
                m_unformattedText = Text;
                IsCut = true;
            }

            return this;
        }

        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        public string GetRepresentationText()
        {
            return string.Empty;
        }

        #endregion

        #region IClipboardEditorable Members


        public virtual bool CanCopyToClipboard
        {
            get { return true; }
        }

        public virtual bool CanPasteFromClipboard
        {
            get { return true; }
        }

        /// <summary>
        /// The clipboard format is named after the full type name of Tag at runtime. A null Tag
        /// copies nothing. Passing true to SetDataObject asks WinForms to keep the data on the
        /// clipboard after the application exits.
        /// </summary>
        public virtual void CopyToClipboard()
        {
            if (!CanCopyToClipboard)
            {
                throw new NotSupportedException(Resources.TreeViewNodeEdit_CopyPasteErrorMessage);
            }

            if (Tag != null)
            {
                DataFormats.Format format = DataFormats.GetFormat(Tag.GetType().FullName);
                DataObject dataObject = new DataObject();
                dataObject.SetData(format.Name, Tag);
                Clipboard.SetDataObject(dataObject, true);
            }
        }

        /// <summary>
        /// Accepts only data in the format of this node's own Tag type, and adds it as a new child
        /// labelled "DataFromClipboard". Returns false when Tag is null, the clipboard is empty, or
        /// the format does not match.
        /// </summary>
        public virtual bool PasteFromCliboard()
        {
            if (!CanPasteFromClipboard)
            {
                throw new NotSupportedException(Resources.TreeViewNodeEdit_CopyPasteErrorMessage);
            }

            if (Tag != null)
            {
                IDataObject dataObject = Clipboard.GetDataObject();
                DataFormats.Format format = DataFormats.GetFormat(Tag.GetType().FullName);
                if (dataObject != null)
                {
                    if (dataObject.GetDataPresent(format.Name))
                    {
                        var dataFromClipboard = dataObject.GetData(format.Name);
                        var newNode = new LantariaTreeNode("DataFromClipboard") { Tag = dataFromClipboard };

                        Nodes.Add(newNode);
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
    }

    #region LantariaColorTreeNode

    /// <summary>
    /// Tree node whose text is trimmed and uppercased by the base text processing, and whose label
    /// shows a disabled state with brackets.
    /// </summary>
    public class LantariaColorTreeNode : NTreeNode
    {        
        public LantariaColorTreeNode()
        {
            TextProcessMode = ItemTextProcessMode.Trim | ItemTextProcessMode.Uppercase;
        }

        public LantariaColorTreeNode(string text) : this()
        {
            m_pureText = text;
            Text = text;
        }

        /// <summary>
        /// Label text without brackets. SetEnable rebuilds Text from it.
        /// </summary>
        private string m_pureText;
        public string PureText
        {
            get { return m_pureText; }
            set 
            { 
                m_pureText = value;
                Text = value;
            }
        }

        /// <summary>
        /// Disabling "Pump" shows "[Pump]" and enabling shows "Pump" again. With the parameterless
        /// constructor this text is null, so disabling shows "[]".
        /// </summary>
        public void SetEnable(bool enabled)
        {
            Enabled = enabled;
            if (Enabled)
            {
                Text = m_pureText; 
            }
            else
            {
                Text = "[" + m_pureText + "]"; 
            }
        }
        
        /// <summary>
        /// Enabling or disabling propagates to all LantariaColorTreeNode descendants; children of other
        /// types are skipped together with their subtrees.
        /// </summary>
        public bool CustomEnabled
        {
            get { return Enabled; }
            set
            {
                SetEnable(value);
                foreach (NTreeNode child in Nodes)
                {
                    var node = child as LantariaColorTreeNode;
                    if (node != null)
                    {
                        node.CustomEnabled = value;
                    }
                }
            }
        }
    }
    #endregion

    #region LantariaDataItemTreeNode

    /// <summary>
    /// A treenode which holds a data entity.
    /// </summary>
    public class LantariaDataItemTreeNode : LantariaTreeNode
    {
        /// <summary>
        /// DataType reads from this entity, so it throws while the entity is null.
        /// </summary>
        private IDataEntity m_dataEntity;
        public DataType DataType
        {
            get { return m_dataEntity.DataType; }
        }

        public IDataEntity DataEntity 
        { 
            get { return m_dataEntity; }        
            set { m_dataEntity = value; }
        }

        /// <summary>
        /// dataItemConfig must not be null. The icon is copied into a new bitmap, so making it
        /// transparent does not change the shared type icon.
        /// </summary>
        public LantariaDataItemTreeNode(string key, string text, IDataEntity dataItemConfig) : base(key, text)
        {
            m_dataEntity = dataItemConfig;
            if (dataItemConfig.Type.Icon != null)
            {
                var bitmap = new Bitmap(dataItemConfig.Type.Icon);
                bitmap.MakeTransparent();
                Image = bitmap;
            }
        }

        /// <summary>
        /// The clone shares the same DataEntity instance and does not copy it.
        /// </summary>
        public override object Clone()
        {
            var clone = new LantariaDataItemTreeNode(Key, Text, DataEntity);
            clone.CopyFrom(this);
            return clone;
        }

    }
    #endregion

    #region Event args

    /// <summary>
    /// Wraps one node or a sequence of nodes in a new NTreeNodeCollection for handlers.
    /// </summary>
    public class LantariaTreeListNodeEventArgs : EventArgs
    {
        private readonly NTreeNodeCollection m_nodes;

        public LantariaTreeListNodeEventArgs(NTreeNode node)
        {
            m_nodes = new NTreeNodeCollection();
            m_nodes.Add(node);
        }
        public LantariaTreeListNodeEventArgs(IEnumerable<NTreeNode> nodes)
        {
            m_nodes = new NTreeNodeCollection();
            foreach (NTreeNode node in nodes)
            {
                m_nodes.Add(node);
            }
        }
        public NTreeNodeCollection Nodes
        {
            get { return m_nodes; }
        }
    }

    public class LantariaTreeListNodeEditEventArgs : EventArgs
    {
        private readonly LantariaTreeNode m_node;

        public LantariaTreeListNodeEditEventArgs(LantariaTreeNode node)
        {
            m_node = node;
        }
        public LantariaTreeNode Node
        {
            get { return m_node; }
        }
    }

    /// <summary>
    /// Used by LantariaTreeNode.OnCheckBoxClick. SelectedCheckState defaults to Checked, which is
    /// the state an indeterminate box gets unless a listener chooses another.
    /// IsTreeNodeDirectlyClicked defaults to true.
    /// </summary>
    public class CheckCancelEventArgs : CancelEventArgs
    {
        private readonly LantariaTreeNode m_node;
        private readonly bool m_isTreeNodeDirectlyClicked = true;
        private ItemCheckState m_selectedCheckState = ItemCheckState.Checked;

        public LantariaTreeNode Node { get { return m_node; } }

        public bool IsTreeNodeDirectlyClicked { get { return m_isTreeNodeDirectlyClicked; } }

        public ItemCheckState SelectedCheckState { get { return m_selectedCheckState; } set { m_selectedCheckState = value; } }

        public CheckCancelEventArgs(LantariaTreeNode node, bool isNodeDirectlyClicked)
        {
            m_node = node;
            m_isTreeNodeDirectlyClicked = isNodeDirectlyClicked;
        }

        public CheckCancelEventArgs(bool cancel, LantariaTreeNode node, bool isNodeDirectlyClicked) : base(cancel)
        {
            m_node = node;
            m_isTreeNodeDirectlyClicked = isNodeDirectlyClicked;
        }
    }

    /// <summary>
    /// Carries the node being dragged, the node under the pointer and the pointer position.
    /// Handlers can cancel the drop through Cancel.
    /// </summary>
    public class LantariaTreeViewCommitDragEventArgs : CancelEventArgs
    {
        private readonly LantariaTreeNode m_node;
        private readonly LantariaTreeNode m_draggedOverNode;
        private readonly NPoint m_mousePos = NPoint.Empty;

        public LantariaTreeNode Node
        {
            get { return m_node; }
        }

        public LantariaTreeNode DraggedOverNode
        {
            get { return m_draggedOverNode; }
        }

        public NPoint MousePosition
        {
            get { return m_mousePos; }
        }

        public LantariaTreeViewCommitDragEventArgs(LantariaTreeNode target, 
                                              LantariaTreeNode draggedOverNode,
                                              NPoint mousePos)
        {
            m_node = target;
            m_draggedOverNode = draggedOverNode;
            m_mousePos = mousePos;
        }
    }

    #endregion Event args
} 
