/*
 * Shows one Server in a pane with a read-only name box and a one-column tree list. The list has
 * one row for each active processing block that has a main hierarchical node in the current view.
 * BindParameters builds the rows through AddProcessingBlock. Each row's name cell is bound to the
 * block's Name and tagged with the block's tree node. UnbindParameters walks the same cells,
 * releases those Name bindings and then removes every row. OnItemNotify handles notifications from
 * the list: for the matching code, it finds the cell under the mouse and activates the tree node
 * stored in that cell's Tag.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Nevron.UI.WinForm.Controls;

using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using ch.AlraBex.Lantaria.Controls;

#endregion using

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
    public class LantariaServerPane : ParameterBasePane
    {
        #region private constants

        /// <summary>
        /// OnItemNotify compares each notification's code with this value and ignores every other
        /// code.
        /// </summary>
        private const int ItemMouseMoveNotifyCode = 15;

        #endregion private constants

        #region public methods

        /// <summary>
        /// The constructor
        /// </summary>
        public LantariaServerPane()
        {
            InitializeComponent();
        }

        #endregion public methods

        #region protected methods

        /// <summary>
        /// Binds the parameter of a ParameterPane to the GUI widgets.
        /// The GUI is initialized with the parameter
        /// </summary>
        protected override void BindParameters()
        {
            base.BindParameters();
            ch.AlraBex.Lantaria.Common.Configuration.Hardware.Server lantariaServer = GetObject<ch.AlraBex.Lantaria.Common.Configuration.Hardware.Server>();
            // Only ActiveElements are listed. A block for which the factory returns no node in
            // this pane's view gets no row.
            foreach (ServerProcessingBlock block in lantariaServer.ProcessingBlocks.ActiveElements)
            {
                var node = ConfiguratorTreeFactory.GetMainHierarchicalNode(block, Node.View);
                if (null != node)
                {
                    AddProcessingBlock(node);
                }
            }
        }

        /// <summary>
        /// Release Data Bindings to the ParameterPane's Parameter
        /// </summary>
        protected override void UnbindParameters()
        {
            base.UnbindParameters();
            // Each row's cell Tag holds the tree node set in AddProcessingBlock. From that node,
            // the block and its "Name" binding are reached again and released.
            foreach (NTreeListNode root in m_tblProcessingBlocks.Nodes)
            {
                foreach (NTreeListNodeSubItem subItem in root.SubItems)
                {
                    var treeNode = subItem.Tag as IHierarchicalTreeNode;
                    if (null != treeNode)
                    {
                        // Every cell whose Tag is a tree node was created in AddProcessingBlock as
                        // a LantariaTreeListNodeStringSubItem, so this cast holds for rows built
                        // there.
                        Binder.Unbind((ProcessingBlock)treeNode.Object, "Name", (LantariaTreeListNodeStringSubItem)subItem);
                    }
                }
            }
            // The rows are removed only after their bindings are released, so the next Bind starts
            // with an empty list.
            m_tblProcessingBlocks.ClearAllNodes();
        }

        /// <summary>
        /// Registers the different controls into the ControlsManager
        /// </summary>
        protected override void RegisterControls()
        {
            Type lantariaServerType = typeof(ch.AlraBex.Lantaria.Common.Configuration.Hardware.Server);
            // Bound with BindingType.ReadOnly and no role argument. The designer also sets the box
            // to ReadOnly.
            ControlsManager.RegisterControl(m_txtName, "Name", lantariaServerType, BindingType.ReadOnly);
        }

        #endregion protected methods

        #region private methods

        /// <summary>
        /// Add the processing blocs done
        /// </summary>
        /// <param name="node"></param>
        private void AddProcessingBlock(IHierarchicalTreeNode node)
        {
            // Builds one row with a single cell in column 0. The cell's Tag keeps the tree node so
            // that UnbindParameters and OnItemNotify can get back to the block.
            var processingBlock = (ProcessingBlock)node.Object;
            var nodelist = new NTreeListNode();
            var nameSubItem = new LantariaTreeListNodeStringSubItem();
            nameSubItem.Column = m_tblProcessingBlocks.Columns[0];
            nameSubItem.Tag = node;
            // The cell is bound to the block's Name before the row is added to the list.
            Binder.Bind(processingBlock, "Name", nameSubItem);
            nodelist.SubItems.AddRange(new[] { nameSubItem });
            m_tblProcessingBlocks.Nodes.Add(nodelist);
        }

        /// <summary>
        /// Test if a TreeListNodeSubItem is selected
        /// </summary>
        /// <param name="subItem"></param>
        /// <returns></returns>
        private bool IsSubItemSelected(NTreeListNodeSubItem subItem)
        {
            // Control.MousePosition is in screen coordinates, so it is converted to the tree
            // list's client coordinates before it is tested against the cell's ViewBounds. For
            // example, if the list's client origin is at screen (100,50) and the mouse is at
            // (130,60), the point tested is (30,10).
            var point = m_tblProcessingBlocks.PointToClient(Control.MousePosition);
            return subItem.ViewBounds.Contains(point.X, point.Y);
        }

        /// <summary>
        /// Attached to the tree list's ItemNotify event in InitializeComponent.
        /// </summary>
        private void OnItemNotify(object sender, NLightUIItemNotifyData data)
        {
            if (data.NotifyCode == ItemMouseMoveNotifyCode)
            {
                var item = data.Sender as NTreeListNode;
                NTreeListNodeSubItem subItem = null;
                if (null != item)
                {
                    // The first cell whose bounds contain the mouse is taken. With the single
                    // column, a row has at most one cell to check.
                    foreach (NTreeListNodeSubItem sub in item.SubItems)
                    {
                        if (IsSubItemSelected(sub))
                        {
                            subItem = sub;
                            break;
                        }
                    }
                }
                // Cells without a Tag are skipped, so nothing is activated for them.
                if ((null != subItem) && (null != subItem.Tag))
                {
                    var node = (IHierarchicalTreeNode)subItem.Tag;
                    if (null != node && null != (ProcessingBlock)node.Object)
                    {
                        // Activates the block's tree node from the configurator hierarchy.
                        node.ActivateNode();
                    }
                }
            }
        }

        #endregion private methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(LantariaServerPane));
            NTreeListColumn nameHeader = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this.m_lblProcessingBlocks = new System.Windows.Forms.Label();
            this.m_tblProcessingBlocks = new Nevron.UI.WinForm.Controls.NTreeList();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_lblState = new System.Windows.Forms.Label();
            this.nuiPanel1 = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.nuiPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_edbState, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_lblProcessingBlocks, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_tblProcessingBlocks, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_lblName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_txtName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_lblState, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_edbState
            // 
            resources.ApplyResources(this.m_edbState, "m_edbState");
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Value = false;
            // 
            // m_lblProcessingBlocks
            // 
            resources.ApplyResources(this.m_lblProcessingBlocks, "m_lblProcessingBlocks");
            this.m_lblProcessingBlocks.Name = "m_lblProcessingBlocks";
            // 
            // m_tblProcessingBlocks
            // 
            nameHeader.Header.Name = resources.GetString("NAME");
            nameHeader.Header.Text = resources.GetString("NAME.Text");
            nameHeader.Name = "name";
            this.m_tblProcessingBlocks.Columns.AddRange(new Nevron.UI.WinForm.Controls.NTreeListColumn[] {
            nameHeader});
            this.tableLayoutPanel1.SetColumnSpan(this.m_tblProcessingBlocks, 8);
            resources.ApplyResources(this.m_tblProcessingBlocks, "m_tblProcessingBlocks");
            this.m_tblProcessingBlocks.Name = "m_tblProcessingBlocks";
            this.tableLayoutPanel1.SetRowSpan(this.m_tblProcessingBlocks, 2);
            this.m_tblProcessingBlocks.ItemNotify += new Nevron.UI.WinForm.Controls.NLightUIItemNotifyEventHandler(this.OnItemNotify);
            // 
            // m_lblName
            // 
            resources.ApplyResources(this.m_lblName, "m_lblName");
            this.m_lblName.Name = "m_lblName";
            // 
            // m_txtName
            // 
            resources.ApplyResources(this.m_txtName, "m_txtName");
            this.m_txtName.FieldReadOnly = false;
            this.m_txtName.InformationMessage = "";
            this.m_txtName.IsForwardNavigation = false;
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.NavigationName = null;
            this.m_txtName.ReadOnly = true;
            this.m_txtName.ShowNavigation = false;
            this.m_txtName.TabStop = false;
            this.m_txtName.UseSystemPasswordChar = false;
            // 
            // m_lblState
            // 
            resources.ApplyResources(this.m_lblState, "m_lblState");
            this.m_lblState.Name = "m_lblState";
            // 
            // nuiPanel1
            // 
            this.nuiPanel1.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.nuiPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.nuiPanel1, "nuiPanel1");
            this.nuiPanel1.Name = "nuiPanel1";
            // 
            // LantariaServerPane
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.nuiPanel1);
            this.MinimumSize = new System.Drawing.Size(500, 200);
            this.Name = "LantariaServerPane";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.nuiPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region private fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private NUIPanel nuiPanel1;
        private System.Windows.Forms.Label m_lblName;
        private LantariaTextBox m_txtName;
        private System.Windows.Forms.Label m_lblProcessingBlocks;
        /// <summary>
        /// Rows are added by AddProcessingBlock and cleared in UnbindParameters.
        /// </summary>
        private NTreeList m_tblProcessingBlocks;
        private System.Windows.Forms.Label m_lblState;
        private LantariaEnabledDisabledBox m_edbState;

        #endregion private fields
    }
}
