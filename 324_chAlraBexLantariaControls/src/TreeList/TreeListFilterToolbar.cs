/*
 * Puts a TreeListFilter on a docking toolbar by wrapping it in a control-host command, whose
 * preferred size is copied from the filter's size when the toolbar is built. The TreeList property
 * stores the tree list and forwards it to the hosted filter, which hands it on to its string and
 * numeric editors.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Controls.TreeList
{
    public class TreeListFilterToolbar : NDockingToolbar
    {
        private readonly TreeListFilter m_filter;
        private NTreeList m_treeList;
        private IContainer components;

        public TreeListFilterToolbar()
        {
            InitializeComponent();
            m_filter = new TreeListFilter();
            var hostCommand = new NControlHostCommand();
            hostCommand.SetControl(m_filter);
            // The size is read only here, so later changes to the filter's size do not update the
            // command.
            hostCommand.PrefferedWidth = m_filter.Width;
            hostCommand.PrefferedHeight = m_filter.Height;
            Commands.Add(hostCommand);
            HasPendantCommand = false;
        }

        /// <summary>
        /// Sets and gets the tree list associated with this toolbar.
        /// </summary>
        public NTreeList TreeList
        {
            get
            {
                return m_treeList;
            }
            set
            {
                m_treeList = value;
                m_filter.TreeList = m_treeList;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
