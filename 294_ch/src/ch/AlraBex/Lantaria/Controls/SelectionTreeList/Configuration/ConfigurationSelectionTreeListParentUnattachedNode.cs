using System.Drawing;

using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Winform.Properties;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
    /// <summary>
    /// Group node for machinery points that have no parent. It has no configuration node, so it
    /// supplies its own text and icon.
    /// </summary>
    public class ConfigurationSelectionTreeListParentUnattachedNode : ConfigurationSelectionTreeListParentNode
    {
        private static readonly object m_iconKey = new object();

        public override string Text => Resources.ConfigurationSelectionTreeListUnattachedParentNode_UnattachedPoints_Text;

        public override Image Icon => Resources.ConfigurationSelectionTreeListUnattachedParentNode_UnattachedPoints_Icon;

        public override object IconKey => m_iconKey;

        /// <summary>
        /// Any two unattached group nodes are the same node; base.IsSameNode is not used, because it
        /// would read the Id of the null configuration node.
        /// </summary>
        public override bool IsSameNode(ISelectionTreeListNode node)
        {
            // We can only compare with items of same type
            if (node is not ConfigurationSelectionTreeListParentUnattachedNode)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null configuration node is what marks this group. BuildTree groups these hierarchies
        /// under a null key.
        /// </summary>
        public ConfigurationSelectionTreeListParentUnattachedNode(ConfigurationSelectionTreeListParentNode parentNode)
            : base(null, parentNode)
        {
        }
    }
}
