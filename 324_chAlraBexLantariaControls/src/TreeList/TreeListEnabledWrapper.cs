using System;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Controls.TreeList
{
    /// <summary>
    /// Enables/Disables all nodes of a NTreeViewEx control automatically when its Enabled property is changed. Useful in
    /// scenarios where usually the parent of an NTreeViewEx is disabled/enabled.
    /// </summary>
    public class TreeListEnabledWrapper : Control
    {
        private readonly NTreeViewEx m_treeView;

        public TreeListEnabledWrapper(NTreeViewEx treeView)
        {
            m_treeView = treeView;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Copies this control's Enabled value to each node in Nodes, so the nodes follow the
            // wrapper when it or its parent changes state.
            m_treeView.Nodes.Cast<NTreeNode>().ForEach(n => n.Enabled = Enabled);
            base.OnEnabledChanged(e);
        }
    }
}
