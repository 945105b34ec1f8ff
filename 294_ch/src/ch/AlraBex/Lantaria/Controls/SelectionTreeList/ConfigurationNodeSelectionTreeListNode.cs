/*
 * Wraps one configuration node for the selection tree list, deriving its text, icon and icon key
 * from the node and its type, and storing its check state in a SelectionTreeListItemWrapper. The
 * view that builds the tree assigns the child nodes. IsSameNode lets wrappers in different views
 * be treated as one node.
 */
using CheckState = System.Windows.Forms.CheckState;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList
{
    public class ConfigurationNodeSelectionTreeListNode : ISelectionTreeListNode, ISelectionTreeListNodesParent
    {
        private readonly SelectionTreeListItemWrapper<IConfigurationNode> m_wrapper;

        #region public properties

        public string Text { get { return m_wrapper.Item.Name; } }

        public Image Icon { get { return m_wrapper.Item.Type.Icon; } }

        public SelectionTreeListItemWrapper ItemWrapper { get { return m_wrapper; } }

        /// <summary>
        /// The node type itself serves as the key, so nodes of the same type give equal keys.
        /// </summary>
        public object IconKey { get { return m_wrapper.Item.Type; } }

        /// <summary>
        /// Only Checked and Unchecked are stored. Assigning Indeterminate leaves the current value
        /// unchanged, and the getter never reports Indeterminate.
        /// </summary>
        public CheckState CheckState
        {
            get
            {
                return m_wrapper.Checked ? CheckState.Checked : CheckState.Unchecked;
            }

            set
            {
                switch (value)
                {
                    case CheckState.Unchecked:
                        m_wrapper.Checked = false;
                        break;
                    case CheckState.Checked:
                        m_wrapper.Checked = true;
                        break;
                }
            }
        }

        public bool Expanded { get; set; }

        /// <summary>
        /// Equal Id and equal Revision count as the same node even when the wrappers are different
        /// objects; this is how check state is matched across views. A node of any other type is
        /// never the same.
        /// </summary>
        public bool IsSameNode(ISelectionTreeListNode node)
        {
            if (!(node is ConfigurationNodeSelectionTreeListNode))
            {
                return false;
            }
            var item1 = m_wrapper.Item;
            var item2 = (node as ConfigurationNodeSelectionTreeListNode).m_wrapper.Item;
            return item1.Id.Equals(item2.Id) && item1.Revision == item2.Revision;
        }

        #endregion

        #region ISelectionTreeListNode methods

        /// <summary>
        /// Starts empty so leaf nodes and the recursive walks need no null check; the view replaces
        /// it through the internal setter while building.
        /// </summary>
        private ISelectionTreeListNode[] m_nodes = new ISelectionTreeListNode[0];
        public ConfigurationNodeSelectionTreeListNode(IConfigurationNode configurationNode)
        {
            if (configurationNode == null)
            {
                throw new System.ArgumentNullException(global::StringTable.Get(13976));
            }
            m_wrapper = new SelectionTreeListItemWrapper<IConfigurationNode>(configurationNode);
        }

        public ISelectionTreeListNode[] Nodes { get { return m_nodes; } internal set { m_nodes = value; } } 

        #endregion
    }
}
