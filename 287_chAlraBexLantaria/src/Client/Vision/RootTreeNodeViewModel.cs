/*
 * Serves as the top node of the explorer tree and holds at most one ProjectTreeNodeViewModel as
 * its only child. Setting ProjectTreeNode rebuilds that one-item child list, on the UI thread when
 * the invoker requires it. The list's ItemAdded events are forwarded as child-node-added
 * notifications. The root has no parent, an empty name, Guid.Empty as its id and sort index 0, and
 * it can never move.
 */
namespace ch.AlraBex.Lantaria.Client.Vision
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;

    using DevExpress.XtraTreeList;

    public class RootTreeNodeViewModel : TreeNodeViewModel
    {
        private ProjectTreeNodeViewModel m_projectTreeNode;

        private readonly BindingList<ProjectTreeNodeViewModel> m_children;

        public override Guid Id => Guid.Empty;

        public override string Name => string.Empty;

        public override int SortIndex
        {
            get
            {
                return 0;
            }

            // The value is discarded, so SortIndex always reads 0.
            set
            {
            }
        }

        public ProjectTreeNodeViewModel ProjectTreeNode
        {
            get
            {
                return m_projectTreeNode;
            }

            set
            {
                m_projectTreeNode = value;
                // The list is cleared before adding, so it never holds more than one project.
                // Setting null leaves it empty.
                Action action = () =>
                {
                    // The lambda reads the field when it runs, not the value that was assigned, so
                    // it uses whatever project is current at that moment.
                    m_children.Clear();
                    if (m_projectTreeNode != null)
                    {
                        m_children.Add(m_projectTreeNode);
                    }
                };

                // List changes raise ListChanged, which reaches the tree, so the rebuild is run on
                // the UI thread through Invoke whenever the caller is on another thread.
                if (UIThreadInvoker != null && UIThreadInvoker.InvokeRequired)
                {
                    UIThreadInvoker.Invoke(action, null);
                }
                else
                {
                    action();
                }
            }
        }

        public override TreeNodeViewModel ParentNode => null;

        public override IEnumerable<TreeNodeViewModel> Children => m_children;

        public RootTreeNodeViewModel(ISynchronizeInvoke uiThreadInvoker = null)
            : base(uiThreadInvoker)
        {
            m_children = new BindingList<ProjectTreeNodeViewModel>();

            m_children.ListChanged += ProjectListChanged;
        }

        private void ProjectListChanged(object sender, ListChangedEventArgs e)
        {
            // Only additions are forwarded. Clear raises a Reset change, which produces no
            // notification here.
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                NotifyChildNodeAdded(m_children[e.NewIndex]);
            }
        }

        public override bool GetCanMoveUp(TreeNodeViewModel projectExplorerTreeNode)
        {
            return false;
        }

        public override bool GetCanMoveDown(TreeNodeViewModel projectExplorerTreeNode)
        {
            return false;
        }

        public override void Dispose()
        {
            base.Dispose();
            m_children.ListChanged -= ProjectListChanged;
        }

        /// <summary>
        /// The virtual tree receives the live binding list itself, so later project changes appear
        /// in the same list.
        /// </summary>
        public override void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            info.Children = m_children;
        }
    }
}
