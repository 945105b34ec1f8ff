/*
 * Shows system-manager nodes in a multi-select tree with a toolbar for expanding, collapsing and
 * asking for a refresh. Root node providers are added through the Providers collection. Adding a
 * provider subscribes to its ChildAdded and ChildRemoved events and puts one top-level tree node
 * in for each node it currently yields; removing a provider unsubscribes and takes those tree
 * nodes out again. Each SystemManagerTreeNode wraps one ISystemManagerNode, builds its subtree
 * recursively and then follows the node's child, update and tooltip events. Root-level changes
 * lock on the provider list, child changes lock on the wrapped node, and tree work runs through
 * Execute with the shared logger.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager.Providers;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Controls
{
    public class SystemManagerTreeView : UserControl
    {
        /// <summary>
        /// Compared against NotifyCode in OnTreeNodeNotify: the first raises SelectionChanged, the
        /// second records the item the context menu opened on.
        /// </summary>
        private const int NotifyCodeSelectedChanged = 11;
        private const int NotifyCodeContextMenu = 17;

        private static readonly Logger _logger = LoggerProvider.GetLogger("SystemManager.Controls.SystemManagerTreeView");
        /// <summary>
        /// Besides holding the providers, this instance is the lock object for every root-level
        /// tree change in this control.
        /// </summary>
        private readonly ProviderCollection m_providers;
        private IContainer components;
        private ImageList m_imageList;
        private NToolbar m_toolbar;
        private NCommand m_cmdExpand;
        private NCommand m_cmdCollapse;
        private NTreeViewEx m_treeView;
        private NContextMenu m_contextMenu;
        private NCommand m_mnuConnect;
        private NCommand m_mnuDisconnect;
        private NCommand m_cmdRefresh;

        public SystemManagerTreeView()
        {
            this.InitializeComponent();

            m_providers = new ProviderCollection(this);

            this.NotifySelectionChanged();
        }

        public void ClearSelection()
        {
            m_treeView.ClearSelection();
        }

        public event EventHandler SelectionChanged;
        public event EventHandler RefreshAsked;

        public ProviderCollection Providers
        {
            get { return m_providers; }
        }

        public ISystemManagerNode[] SelectedNodes
        {
            get
            {
                ISystemManagerNode[] nodes = null;
                // Keeps only the Tags of selected tree nodes that are ISystemManagerNode
                // instances; nodes stays null unless the lambda is run.
                this.Execute(() => nodes = m_treeView.SelectedNodes.Select(n => n.Tag).OfType<ISystemManagerNode>().Where(t => t != null).ToArray(), _logger);
                return nodes;
            }
        }

        #region Notification

        /// <summary>
        /// Subscribes first, then appends one top-level node per node the provider yields, in
        /// enumeration order, with no sorting and no duplicate check, unlike OnNodeAdded.
        /// </summary>
        private void NotifyProviderAdded(ISystemManagerRootNodeProvider provider)
        {
            lock (m_providers)
            {
                provider.ChildAdded += this.OnNodeAdded;
                provider.ChildRemoved += this.OnNodeRemoved;
            }

            Action act = () =>
            {
                foreach (ISystemManagerNode node in provider)
                {
                    m_treeView.Nodes.Add(new SystemManagerTreeNode(node, this.HandleSubNodeDeleted));
                }
            };
            this.Execute(act, _logger);
        }

        private void NotifyProviderRemoved(ISystemManagerRootNodeProvider provider)
        {
            // Unsubscribing before removal means later events from this provider no longer reach
            // this control. Only nodes the provider still yields are looked up; each match is
            // found by Equals on the Tag, removed and disposed, which also unhooks its subtree.
            Action act = () =>
            {
                lock (m_providers)
                {
                    provider.ChildRemoved -= this.OnNodeRemoved;
                    provider.ChildAdded -= this.OnNodeAdded;
                    foreach (ISystemManagerNode node in provider)
                    {
                        NTreeNode treeNode = m_treeView.Nodes.Cast<NTreeNode>().FirstOrDefault(n => node.Equals(n.Tag));
                        if (treeNode != null)
                        {
                            m_treeView.Nodes.Remove(treeNode);
                            treeNode.Dispose();
                        }
                    }
                }
            };
            this.Execute(act, _logger);
        }

        private void NotifySelectionChanged()
        {
            if (this.SelectionChanged != null)
            {
                this.SelectionChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Event handler

        /// <summary>
        /// Handles a root node appearing after its provider was added. The wrapper, with its whole
        /// subtree and event subscriptions, is built before the duplicate check, so a rejected
        /// wrapper must be disposed to drop those subscriptions.
        /// </summary>
        private void OnNodeAdded(object sender, EventArgs<ISystemManagerNode> e)
        {
            Action act = () =>
            {
                lock (m_providers)
                {
                    var newNode = new SystemManagerTreeNode(e.Data, this.HandleSubNodeDeleted);
                    // Duplicates are judged by display text, which includes the bold markup for
                    // highlighted nodes, so the same name with and without highlighting counts as
                    // two different nodes.
                    if (!m_treeView.Nodes.Cast<SystemManagerTreeNode>().Any(node => Equals(node.Text, newNode.Text)))
                    {
                        // Nodes whose text already exists are skipped. We search for the index to insert the nodes
                        // by ascending order.
                        var newNodeText = newNode.Text;
                        int j;
                        // Example: with existing texts "Alpha" and "Gamma" and a new "Beta",
                        // CompareOrdinal against "Alpha" is positive and against "Gamma" negative,
                        // so it is inserted at index 1. Ordinal order puts every uppercase letter
                        // before every lowercase one.
                        for (j = 0; j < m_treeView.Nodes.Count; j++)
                        {
                            // Search for first node that is greater than our inserted one
                            if (string.CompareOrdinal(newNodeText, m_treeView.Nodes[j].Text) < 0)
                            {
                                m_treeView.Nodes.Insert(j, newNode);
                                break;
                            }
                        }

                        // After an insert Count has grown by one, so j is below Count. j equals
                        // Count only when no larger text was found, for example "Zeta" after
                        // "Gamma", or an empty tree with j and Count both 0.
                        if (j == m_treeView.Nodes.Count)
                        {
                            m_treeView.Nodes.Add(newNode);
                        }
                    }
                    else
                    {
                        newNode.Dispose();
                    }
                }
            };
            this.Execute(act, _logger);
        }

        private void OnNodeRemoved(object sender, EventArgs<ISystemManagerNode> e)
        {
            Action act = () =>
            {
                lock (m_providers)
                {
                    NTreeNode treeNode = m_treeView.Nodes.Cast<NTreeNode>().FirstOrDefault(n => e.Data.Equals(n.Tag));
                    if (treeNode != null)
                    {
                        // The node is deselected before it is removed, so the selection never
                        // refers to a disposed node.
                        m_treeView.InvokeIfRequired(() =>
                        {
                            treeNode.Selected = false;
                            m_treeView.Nodes.Remove(treeNode);
                            treeNode.Dispose();
                        });
                    }
                }
            };
            this.Execute(act, _logger);
        }

        /// <summary>
        /// Passed to every SystemManagerTreeNode and called before a child is removed. It matches
        /// by reference equality on the Tag and only clears the selected flag.
        /// </summary>
        private void HandleSubNodeDeleted(ISystemManagerNode node)
        {
            var nodeSelected = m_treeView.SelectedNodes.FirstOrDefault(t => t.Tag as ISystemManagerNode == node);
            if (nodeSelected != null)
            {
                nodeSelected.Selected = false;
            }
        }

        private void OnTreeNodeNotify(object sender, NLightUIItemNotifyData data)
        {
            switch (data.NotifyCode)
            {
                case NotifyCodeSelectedChanged:
                    this.NotifySelectionChanged();
                    break;

                case NotifyCodeContextMenu:
                    // Stores the item the menu was opened on in the menu window's Tag, so menu
                    // commands can tell which item they apply to.
                    m_contextMenu.MenuWindow.Tag = data.Sender;
                    break;
            }
        }
        
        private void OnExpandClick(object sender, CommandEventArgs e)
        {
            Action act = () =>
            {
                // Expands the whole subtree of each selected node; with no selection nothing
                // changes.
                foreach (var node in m_treeView.SelectedNodes)
                {
                    node.ExpandAll();
                }
            };
            this.Execute(act, _logger);
        }

        private void OnCollapseClick(object sender, CommandEventArgs e)
        {
            Action act = () =>
            {
                foreach (var node in m_treeView.SelectedNodes)
                {
                    node.CollapseAll();
                }
            };
            this.Execute(act, _logger);
        }

        private void OnRefreshClick(object sender, CommandEventArgs e)
        {
            // Nothing is reloaded here; the owner of the control handles RefreshAsked.
            if (RefreshAsked != null)
            {
                RefreshAsked(this, EventArgs.Empty);
            }
        }

        #endregion

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Image indexes used by the commands follow the key order set here: 0 connect, 1 collapse,
        /// 2 expand, 3 refresh. Markup text mode is what makes the &lt;b&gt; tags added by
        /// SystemManagerTreeNode render as bold.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemManagerTreeView));
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.m_treeView = new Nevron.UI.WinForm.Controls.NTreeViewEx();
            this.m_toolbar = new Nevron.UI.WinForm.Controls.NToolbar();
            this.m_cmdExpand = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdCollapse = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_cmdRefresh = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_contextMenu = new Nevron.UI.WinForm.Controls.NContextMenu();
            this.m_mnuConnect = new Nevron.UI.WinForm.Controls.NCommand();
            this.m_mnuDisconnect = new Nevron.UI.WinForm.Controls.NCommand();
            this.SuspendLayout();
            // 
            // m_imageList
            // 
            this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imageList.Images.SetKeyName(0, "connect");
            this.m_imageList.Images.SetKeyName(1, "collapse");
            this.m_imageList.Images.SetKeyName(2, "expand");
            this.m_imageList.Images.SetKeyName(3, "Refresh-icon.png");
            // 
            // m_treeView
            // 
            resources.ApplyResources(this.m_treeView, "m_treeView");
            this.m_treeView.ItemTextProcessMode = Nevron.UI.WinForm.Controls.ItemTextProcessMode.Markup;
            this.m_treeView.LineColor = System.Drawing.Color.FromArgb(((byte)(127)), ((byte)(127)), ((byte)(127)));
            this.m_treeView.Name = "m_treeView";
            this.m_treeView.SelectionMode = Nevron.UI.WinForm.Controls.ItemSelectionMode.Multiple;
            this.m_treeView.ItemNotify += new Nevron.UI.WinForm.Controls.NLightUIItemNotifyEventHandler(this.OnTreeNodeNotify);
            this.m_treeView.EnsureFocusedItemVisible = false;
            // 
            // m_toolbar
            // 
            this.m_toolbar.BackgroundType = Nevron.UI.WinForm.Controls.BackgroundType.Opaque;
            this.m_toolbar.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.m_cmdExpand,
            this.m_cmdCollapse,
            this.m_cmdRefresh});
            resources.ApplyResources(this.m_toolbar, "m_toolbar");
            this.m_toolbar.Name = "m_toolbar";
            // 
            // m_cmdExpand
            // 
            this.m_cmdExpand.Properties.ImageIndex = 2;
            this.m_cmdExpand.Properties.ImageList = this.m_imageList;
            this.m_cmdExpand.Properties.TooltipText = resources.GetString("resource.TooltipText");
            this.m_cmdExpand.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnExpandClick);
            // 
            // m_cmdCollapse
            // 
            this.m_cmdCollapse.Properties.ImageIndex = 1;
            this.m_cmdCollapse.Properties.ImageList = this.m_imageList;
            this.m_cmdCollapse.Properties.TooltipText = resources.GetString("resource.TooltipText1");
            this.m_cmdCollapse.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnCollapseClick);
            // 
            // m_cmdRefresh
            // 
            this.m_cmdRefresh.Properties.ImageIndex = 3;
            this.m_cmdRefresh.Properties.ImageList = this.m_imageList;
            this.m_cmdRefresh.Properties.TooltipText = resources.GetString("resource.TooltipText2");
            this.m_cmdRefresh.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OnRefreshClick);
            // 
            // m_contextMenu
            // 
            this.m_contextMenu.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.m_mnuConnect,
            this.m_mnuDisconnect});
            // 
            // m_mnuConnect
            // 
            this.m_mnuConnect.Properties.ImageIndex = 0;
            this.m_mnuConnect.Properties.ImageList = this.m_imageList;
            this.m_mnuConnect.Properties.Text = resources.GetString("resource.Text");
            // 
            // m_mnuDisconnect
            // 
            this.m_mnuDisconnect.Properties.Text = resources.GetString("resource.Text1");
            // 
            // SystemManagerTreeView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_treeView);
            this.Controls.Add(this.m_toolbar);
            this.Name = "SystemManagerTreeView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region SystemManagerTreeNode
        
        /// <summary>
        /// Ties one tree node to one ISystemManagerNode through Tag, which is how the control and
        /// the parent nodes find it again. Building one wraps every current descendant recursively,
        /// and each wrapper keeps itself up to date through the node's events until it is disposed.
        /// </summary>
        private sealed class SystemManagerTreeNode : NTreeNode
        {
            private readonly ISystemManagerNode m_node;
            private readonly Action<ISystemManagerNode> m_deletionNotification;

            public SystemManagerTreeNode(ISystemManagerNode node, Action<ISystemManagerNode> deletionNotification)
            {
                if (node == null)
                {
                    throw new ArgumentNullException("node");
                }

                m_node = node;
                m_deletionNotification = deletionNotification;
                // Highlighted nodes are wrapped in <b> markup; OnUpdated applies the same rule, so
                // both places must be changed together.
                this.Text = m_node.IsHighlighted ? string.Format("<b>{0}</b>", m_node.Text) : m_node.Text;
                this.Image = m_node.Icon;
                this.Tag = m_node;

                m_node.ChildAdded += OnChildAdded;
                m_node.ChildRemoved += OnChildRemoved;
                m_node.Updated += OnUpdated;
                m_node.TooltipTextChanged += OnNodeTooltipTextChanged;

                this.TooltipInfo.ContentText = m_node.ToolTip;

                // Same lock that OnChildAdded and OnChildRemoved take, so children are not added
                // or removed by those handlers while they are being enumerated here.
                lock (m_node)
                {
                    foreach (ISystemManagerNode child in node.Children)
                    {
                        this.Nodes.Add(new SystemManagerTreeNode(child, m_deletionNotification));
                    }
                }
            }

            protected override void Dispose( bool disposing )
            {
                if ( disposing )
                {
                    try
                    {
                        // Iterates a copy made with ToArray, so the loop does not enumerate the
                        // live collection while children are disposed. An
                        // InvalidOperationException is only logged as a warning, and the
                        // unsubscribing below still runs.
                        foreach (NTreeNode child in this.Nodes.Cast<NTreeNode>().ToArray())
                        {
                            child.Dispose();
                        }
                    }
                    catch (InvalidOperationException ex)
                    {
                        _logger.Warning("Unclean dispose because of threading issue", ex);
                    }

                    m_node.TooltipTextChanged -= OnNodeTooltipTextChanged;

                    m_node.Updated -= OnUpdated;
                    m_node.ChildRemoved -= OnChildRemoved;
                    m_node.ChildAdded -= OnChildAdded;
                }

                base.Dispose( disposing );
            }

            /// <summary>
            /// Appends the new child and then sorts all children again. Each step has its own
            /// handler, so a failed add is logged and the sort is still attempted.
            /// </summary>
            private void OnChildAdded( object sender, EventArgs<ISystemManagerNode> e )
            {
                Action act = () =>
                {
                    lock (m_node)
                    {
                        try
                        {
                            this.Nodes.Add(new SystemManagerTreeNode(e.Data, m_deletionNotification));
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                        try
                        {
                            this.Nodes.Sort(true, true);
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }
                };
                this.TreeView.Execute(act, _logger);
            }

            private void OnChildRemoved( object sender, EventArgs<ISystemManagerNode> e )
            {
                Action act = () =>
                {
                    lock (m_node)
                    {
                        try
                        {
                            // Children are matched with Equals on their Tag, the same way the
                            // control matches root nodes.
                            NTreeNode treeNode = this.Nodes.Cast<NTreeNode>().FirstOrDefault(n => e.Data.Equals(n.Tag));
                            if (treeNode != null)
                            {
                                // The control is told first, so the node is deselected while it is
                                // still in the tree, and only then removed and disposed.
                                m_deletionNotification(e.Data);
                                this.Nodes.Remove(treeNode);
                                treeNode.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex);
                        }
                    }
                };
                this.TreeView.Execute(act, _logger);
            }

            private void OnUpdated( object sender, EventArgs<ISystemManagerNode> e )
            {
                Action act = delegate
                {
                    // Reads the current values from the wrapped node rather than from the event
                    // data.
                    this.Text = m_node.IsHighlighted ? string.Format("<b>{0}</b>", m_node.Text) : m_node.Text;
                    this.Image = m_node.Icon;
                    this.TooltipInfo.ContentText = m_node.ToolTip;
                };
                this.TreeView.Execute(act, _logger);
            }

            private void OnNodeTooltipTextChanged(object sender, EventArgs<string> eventArgs)
            {
                // Uses the text carried by the event instead of reading m_node.ToolTip again.
                this.TreeView.Execute(() => this.TooltipInfo.ContentText = eventArgs.Data, _logger);
            }
        }

        #endregion

        #region ProviderCollection

        /// <summary>
        /// Holds the root node providers and forwards every change to the owning control, which
        /// keeps the tree and the event subscriptions in step with the list.
        /// </summary>
        public class ProviderCollection : ICollection<ISystemManagerRootNodeProvider>
        {
            private readonly List<ISystemManagerRootNodeProvider> m_providers;
            private readonly SystemManagerTreeView m_treeView;

            internal ProviderCollection(SystemManagerTreeView treeView)
            {
                if (treeView == null)
                    throw new ArgumentNullException("treeView");

                m_treeView = treeView;
                m_providers = new List<ISystemManagerRootNodeProvider>();
            }

            public int Count
            {
                get { return m_providers.Count; }
            }

            bool ICollection<ISystemManagerRootNodeProvider>.IsReadOnly
            {
                get { return false; }
            }

            public void Add(ISystemManagerRootNodeProvider item)
            {
                if (item == null)
                {
                    throw new ArgumentNullException("item");
                }

                // Adding a provider that is already present does nothing, so it is never
                // subscribed or shown twice.
                if (!m_providers.Contains(item))
                {
                    m_providers.Add(item);
                    m_treeView.NotifyProviderAdded(item);
                }
            }

            public void Clear()
            {
                // Each provider is notified while it is still in the list; the list is emptied
                // only after every one of them has been removed from the tree.
                foreach (ISystemManagerRootNodeProvider node in m_providers)
                {
                    m_treeView.NotifyProviderRemoved(node);
                }

                m_providers.Clear();
            }

            public bool Contains(ISystemManagerRootNodeProvider item)
            {
                return m_providers.Contains(item);
            }

            public bool Remove(ISystemManagerRootNodeProvider item)
            {
                // An item that is not in the list returns false and the tree is left unchanged.
                if (m_providers.Remove(item))
                {
                    m_treeView.NotifyProviderRemoved(item);
                    return true;
                }

                return false;
            }

            public IEnumerator<ISystemManagerRootNodeProvider> GetEnumerator()
            {
                return m_providers.GetEnumerator();
            }

            void ICollection<ISystemManagerRootNodeProvider>.CopyTo(ISystemManagerRootNodeProvider[] array, int arrayIndex)
            {
                m_providers.CopyTo(array, arrayIndex);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return m_providers.GetEnumerator();
            }
        }

        #endregion
    }
}
