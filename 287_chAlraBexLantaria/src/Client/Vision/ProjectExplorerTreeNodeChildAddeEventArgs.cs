/*
 * Event data that carries a project explorer tree node view model and rejects a null node.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    public class ProjectExplorerTreeNodeChildAddeEventArgs : EventArgs
    {
        private readonly TreeNodeViewModel m_projectExplorerTreeNode;

        public TreeNodeViewModel ProjectExplorerTreeNode
        {
            get { return m_projectExplorerTreeNode; }
        }

        /// <summary>
        /// A null node throws ArgumentNullException, so handlers can read ProjectExplorerTreeNode
        /// without checking it for null.
        /// </summary>
        public ProjectExplorerTreeNodeChildAddeEventArgs(TreeNodeViewModel projectExplorerTreeNode)
        {
            if (projectExplorerTreeNode == null)
            {
                throw new ArgumentNullException("projectExplorerTreeNode");
            }
            m_projectExplorerTreeNode = projectExplorerTreeNode;
        }
    }
}
