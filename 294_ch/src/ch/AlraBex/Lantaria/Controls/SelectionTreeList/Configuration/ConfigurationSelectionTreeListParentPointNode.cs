/*
 * Groups nodes under a point in the Machinery view, showing the point's PointName instead of the
 * node Name and taking its icon and icon key from the point's Type. It matches only other point
 * nodes; after that, the base comparison of Id and Revision decides.
 */
using System.Drawing;

using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration
{
    public class ConfigurationSelectionTreeListParentPointNode : ConfigurationSelectionTreeListParentNode
    {
        private readonly IPoint m_point;

        public override string Text
        {
            get { return m_point.PointName; }
        }

        public override Image Icon
        {
            get { return m_point.Type.Icon; }
        }

        public override object IconKey
        {
            get { return m_point.Type; }
        }

        public override bool IsSameNode(ISelectionTreeListNode node)
        {
            // We can only compare with items of same type
            if (node is not ConfigurationSelectionTreeListParentPointNode)
            {
                return false;
            }

            return base.IsSameNode(node);
        }

        public ConfigurationSelectionTreeListParentPointNode(IPoint point,
            ConfigurationSelectionTreeListParentNode parentNode)
            : base(point, parentNode)
        {
            // Kept beside the base field, which holds the same object as IConfigurationNode, so
            // point members such as PointName can be read without a cast.
            m_point = point;
        }
    }
}
