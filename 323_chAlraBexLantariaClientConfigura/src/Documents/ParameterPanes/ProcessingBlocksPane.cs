/*
 * Shows a card's processing blocks in a two-column tree list and lets a click on a cell open the
 * matching configuration node. BindParameters clears the list and adds one row through AddPoint
 * for each block that has a main tree node. AddPoint binds each cell's text to the Name of a block
 * or input channel through Binder and stores the matching tree node in the cell's Tag.
 * UnbindParameters walks the same cells to release those bindings before the rows are cleared.
 * OnItemNotify reads the Tag of the clicked cell to activate its node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using Nevron.UI.WinForm.Controls;
namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
    [ToolboxItem(false)]
    public class ProcessingBlocksPane : ParameterBasePane
    {
        #region Constructor
        public ProcessingBlocksPane()
        {
            InitializeComponent();

            // Each column gets a comparer built with its own index, so the ascending sort in
            // BindParameters compares the values of the column being sorted.
            for (int i = 0; i < m_tblCard.Columns.Count; i++)
            {
                m_tblCard.Columns[i].Comparer = new TreeListItemComparer(new StandardSortComparer(), i);
            }
        }

        #endregion

        #region Public Methods
        public void GroupByInputChannels()
        {
            // Any earlier grouping is removed before grouping again, and ExpandAll then opens the
            // new groups.
            m_tblCard.UngroupAll();
            NTreeListColumn column = m_tblCard.Columns[0];
            m_tblCard.GroupBy(column);
            m_tblCard.ExpandAll();
        }

        public void GroupByProcessingsBlocks()
        {
            m_tblCard.UngroupAll();
            NTreeListColumn column = m_tblCard.Columns[1];
            m_tblCard.GroupBy(column);
            m_tblCard.ExpandAll();
        }

        public void UngroupAll()
        {
            m_tblCard.UngroupAll();
        }

        #endregion

        #region ParameterBasePane' Methods
        /// <summary>
        /// The list is rebuilt from scratch on every bind. A block for which the factory returns no
        /// main node is skipped and gets no row. The rows are then sorted ascending by the first
        /// column.
        /// </summary>
        protected override void BindParameters()
        {
            XmcCard card = GetObject<XmcCard>();
            m_tblCard.Nodes.Clear();

            foreach (XmcProcessingBlock block in card.ProcessingBlocks)
            {
                IHierarchicalTreeNode pointNode = ConfiguratorTreeFactory.GetMainHierarchicalNode(block, Node.View);

                if (pointNode != null)
                {
                    AddPoint(pointNode);
                }
            }

            m_tblCard.SortColumn(m_tblCard.Columns[0], TreeListSortMode.Ascending);
        }

        protected override void UnbindParameters()
        {
            // Grouping is removed before the rows in Nodes are walked.
            m_tblCard.UngroupAll();

            foreach (NTreeListNode node in m_tblCard.Nodes)
            {
                foreach (NTreeListNodeSubItem subItem in node.SubItems)
                {
                    // The Tag holds the node that AddPoint stored. An input cell for a block
                    // without a channel has a null Tag, so it is skipped here.
                    IHierarchicalTreeNode treeNode = subItem.Tag as IHierarchicalTreeNode;

                    if (subItem.Column == m_tblCard.Columns["Block"])
                    {
                        if (treeNode != null)
                        {
                            XmcProcessingBlock block = treeNode.Object as XmcProcessingBlock;

                            if (block != null)
                            {
                                // The cast holds because AddPoint creates every cell as a
                                // LantariaTreeListNodeStringSubItem. Releasing the binding matches
                                // the Bind call in AddPoint.
                                Binder.Unbind(block, nameof(IConfigurationNode.Name), (LantariaTreeListNodeStringSubItem)subItem);
                            }
                        }
                    }
                    else if (subItem.Column == m_tblCard.Columns["Input"])
                    {
                        if (treeNode != null)
                        {
                            XmcInputChannel channel = treeNode.Object as XmcInputChannel;

                            if (channel != null)
                            {
                                Binder.Unbind(channel, nameof(IConfigurationNode.Name), (LantariaTreeListNodeStringSubItem)subItem);
                            }
                        }
                    }
                    else if (subItem.Column == m_tblCard.Columns["Facility"])
                    {
                        if (treeNode != null)
                        {
                            Lantaria.Common.Configuration.Machinery.Facility channel = treeNode.Object as Lantaria.Common.Configuration.Machinery.Facility;

                            if (channel != null)
                            {
                                Binder.Unbind(channel, nameof(IConfigurationNode.Name), (LantariaTreeListNodeStringSubItem)subItem);
                            }
                        }
                    }
                }
            }
            // Rows are removed only after every cell's Name binding has been released.
            m_tblCard.ClearAllNodes();
        }

        protected override void RegisterControls()
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Create a tree list row with the block and its input channel
        /// </summary>
        private void AddPoint(IHierarchicalTreeNode pointNode)
        {
            // The cast assumes the node wraps an XmcProcessingBlock, which holds for the nodes
            // that BindParameters builds from card.ProcessingBlocks.
            XmcProcessingBlock block = (XmcProcessingBlock)pointNode.Object;

            // Only tacho and dynamic blocks carry an input channel. Any other kind of block leaves
            // the input cell empty, with no Tag and no binding.
            XmcInputChannel channel = null;
            if (block is XmcTachoProcessingBlock)
            {
                channel = ((XmcTachoProcessingBlock)block).InputChannel;
            }
            else if (block is XmcDynamicProcessingBlock)
            {
                channel = ((XmcDynamicProcessingBlock)block).InputChannel;
            }

            NTreeListNode row = new NTreeListNode();

            LantariaTreeListNodeStringSubItem blockItem = new LantariaTreeListNodeStringSubItem();
            blockItem.Column = m_tblCard.Columns["Block"];
            blockItem.Tag = pointNode;

            Binder.Bind(block, nameof(IConfigurationNode.Name), blockItem);

            // ActivationState is tested as a bit flag. A state that includes the NotActive bit is
            // greyed out even when other bits are also set.
            if ((block.ActivationState & ActivationState.NotActive) == ActivationState.NotActive)
            {
                blockItem.TextFillInfo = CardPane.NotActiveFillInfo;
            }
            LantariaTreeListNodeStringSubItem channelItem = new LantariaTreeListNodeStringSubItem();
            channelItem.Column = m_tblCard.Columns["Input"];
            if (channel != null)
            {

                // The channel's node is built with the block node's View, so clicking the input
                // cell activates the channel in that same view.
                channelItem.Tag = ConfiguratorTreeFactory.GetMainHierarchicalNode(channel, pointNode.View);

                Binder.Bind(channel, nameof(IConfigurationNode.Name), channelItem);
                if ((channel.ActivationState & ActivationState.NotActive) == ActivationState.NotActive)
                {
                    channelItem.TextFillInfo = CardPane.NotActiveFillInfo;
                }
            }
            // Cells are added in column order, block first and then input.
            row.SubItems.AddRange(new NTreeListNodeSubItem[] { blockItem, channelItem });

            m_tblCard.Nodes.Add(row);
        }

        private bool IsSubItemSelected(NTreeListNodeSubItem subItem)
        {
            // The screen cursor position is converted into the tree list's client coordinates and
            // tested against the cell's ViewBounds. The current mouse position is used, not any
            // position carried by the event.
            Point curPos = m_tblCard.PointToClient(MousePosition);
            return subItem.ViewBounds.Contains(curPos.X, curPos.Y);
        }
        private void OnItemNotify(object sender, NLightUIItemNotifyData data)
        {
            // Only mouse-down notifications are handled. The first cell of the row whose bounds
            // contain the cursor is chosen, and a cell without a Tag does nothing.
            if (data.NotifyCode == NTVNotifyCode.ItemMouseDown)
            {
                NTreeListNode row = data.Sender as NTreeListNode;

                NTreeListNodeSubItem subItem = null;
                foreach (NTreeListNodeSubItem item in row.SubItems)
                {
                    if (IsSubItemSelected(item))
                    {
                        subItem = item;
                        break;
                    }
                }

                if (subItem != null && subItem.Tag != null)
                {
                    ((IHierarchicalTreeNode)subItem.Tag).ActivateNode();
                }
            }
        }

        #endregion

        #region Dispose, InitializeComponent

        /// <summary>
        /// Releasing resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components, which are disposed only when disposing
            // explicitly.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private NUIPanel nuiPanel1;
        /// <summary>
        /// The tree list's columns are named "Block" and "Input", and AddPoint and UnbindParameters
        /// look them up by those names.
        /// </summary>
        private NTreeList m_tblCard;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            NTreeListColumn nTreeListColumn1 = new NTreeListColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessingBlocksPane));
            NTreeListColumn nTreeListColumn2 = new NTreeListColumn();
            nuiPanel1 = new NUIPanel();
            m_tblCard = new NTreeList();
            ((System.Windows.Forms.Control)(object)nuiPanel1).SuspendLayout();
            SuspendLayout();
            // 
            // nuiPanel1
            // 
            nuiPanel1.Controls.Add(m_tblCard);
            resources.ApplyResources(nuiPanel1, "nuiPanel1");
            ((System.Windows.Forms.Control)(object)nuiPanel1).Name = "nuiPanel1";
            // 
            // nTreeListColumn1
            // 
            nTreeListColumn1.Header.Name = null;
            nTreeListColumn1.Header.Text = resources.GetString("nTreeListColumn1.Header.Text");
            nTreeListColumn1.Name = "Block";
            // 
            // nTreeListColumn2
            // 
            nTreeListColumn2.Header.Name = null;
            nTreeListColumn2.Header.Text = resources.GetString("nTreeListColumn2.Header.Text");
            nTreeListColumn2.Name = "Input";
            nTreeListColumn2.Width = 80;
            // 
            // m_tblCard
            // 
            m_tblCard.Columns.AddRange(new NTreeListColumn[] { nTreeListColumn1, nTreeListColumn2 });
            resources.ApplyResources(m_tblCard, "tblCard");
            ((System.Windows.Forms.Control)(object)m_tblCard).Name = "tblCard";
            // 
            // ProcessingBlocksPane
            // 
            m_tblCard.ItemNotify += OnItemNotify;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(nuiPanel1);
            MinimumSize = new System.Drawing.Size(210, 0);
            Name = "NProcessingBlocks";
            ((System.Windows.Forms.Control)(object)nuiPanel1).ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
