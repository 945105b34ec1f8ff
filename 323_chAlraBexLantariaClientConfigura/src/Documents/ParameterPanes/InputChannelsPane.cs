/*
 * Lists an XMC card's input channels in a one-column sortable tree list, with one row per channel
 * whose cell is bound to the channel's Position. BindParameters rebuilds the rows from the card
 * and sorts them ascending. UnbindParameters walks the rows to release each Position binding
 * before clearing them. Each cell's Tag holds the channel's hierarchical tree node, which
 * unbinding reads back and which a double-click on the cell activates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
    [ToolboxItem(false)]
    public class InputChannelsPane : ParameterBasePane
    {
        /// <summary>
        /// Notify code that OnItemNotify handles as a mouse double click; all other codes are
        /// ignored.
        /// </summary>
        private const int MouseDoubleClickNotifyCode = 15;

        private IContainer components = null;
        private NUIPanel nuiPanel1;
        private NTreeList m_tblChannels;

        #region constructor

        public InputChannelsPane()
        {
            this.InitializeComponent();

            // The column only exists after InitializeComponent, so the comparer is attached here;
            // SortColumn in BindParameters relies on it to order rows by the cell values.
            this.m_tblChannels.Columns[0].Comparer = new TreeListItemComparer(new StandardSortComparer(), 0);
        }
        #endregion

        #region ParameterBasePane Members

        protected override void BindParameters()
        {
            XmcCard xmcCard = this.GetObject<XmcCard>();

            // Clearing first keeps a repeated bind from adding the channels a second time.
            this.m_tblChannels.Nodes.Clear();

            foreach (XmcInputChannel inputChannel in xmcCard.InputChannels)
            {
                // Channels with no main hierarchical node are skipped, so the table can have fewer
                // rows than the card has channels.
                IHierarchicalTreeNode channelNode = ConfiguratorTreeFactory.GetMainHierarchicalNode(inputChannel, this.Node.View);

                // check if the collected node type is associated to a tree node type
                if (channelNode != null)
                {
                    this.AddChannel(channelNode);
                }
            }

            // Sort channels according to their position
            this.m_tblChannels.SortColumn(this.m_tblChannels.Columns[0], TreeListSortMode.Ascending);
        }

        protected override void UnbindParameters()
        {
            foreach (NTreeListNode node in this.m_tblChannels)
            {
                // The casts expect every row to come from AddChannel, with its first sub-item
                // tagged with the channel's tree node.
                LantariaTreeListNodeStringSubItem subItem = (LantariaTreeListNodeStringSubItem)node.SubItems[0];
                XmcInputChannel inputChannel = (XmcInputChannel)(subItem.Tag as IHierarchicalTreeNode).Object;
      
                // Releases the Position binding made in AddChannel before the rows are discarded.
                Binder.Unbind(inputChannel, "Position", subItem);
            }

            this.m_tblChannels.Nodes.Clear();

            this.m_tblChannels.ClearSelection();
        }

        protected override void RegisterControls()
        {
            Type objType = typeof(XmcCard);

            // Registers the table for the card's Position property as read-only, with the Service
            // role passed as the role list.
            this.ControlsManager.RegisterControl(this.m_tblChannels, "Position", objType, BindingType.ReadOnly, new LantariaAccessRightsDefinitions.LantariaRole[] { LantariaAccessRightsDefinitions.LantariaRole.Service });
        }
        #endregion

        #region private methods

        private void AddChannel(IHierarchicalTreeNode channelNode)
        {
            XmcInputChannel inputChannel = (XmcInputChannel)channelNode.Object;

            // create the new tree list node with the channel number
            NTreeListNode tableNode = new NTreeListNode();

            LantariaTreeListNodeStringSubItem subItem = new LantariaTreeListNodeStringSubItem();
            subItem.Column = this.m_tblChannels.Columns[0];
            subItem.Tag = channelNode;

            LantariaTreeListNodeStringSubItem noActiveErrorSubItem = subItem;

            Binder.Bind(inputChannel, "Position", noActiveErrorSubItem);
            // This is a bit test, so a channel whose state includes NotActive alongside other
            // flags still gets the not-active text fill.
            if ((inputChannel.ActivationState & ActivationState.NotActive) == ActivationState.NotActive)
            {
                noActiveErrorSubItem.TextFillInfo = CardPane.NotActiveFillInfo;
            }
            tableNode.SubItems.Add(noActiveErrorSubItem);

            // add the new node to the table
            this.m_tblChannels.Nodes.Add(tableNode);
        }

        private bool IsSubItemSelected(NTreeListNodeSubItem subItem)
        {
            // The hit test uses the mouse position at the time of the notification, converted to
            // table client coordinates, not coordinates carried by the event data.
            Point p = this.m_tblChannels.PointToClient(Control.MousePosition);

            return subItem.ViewBounds.Contains(p.X, p.Y);
        }

        private void OnItemNotify(object sender, NLightUIItemNotifyData data)
        {
            switch (data.NotifyCode)
            {
                case MouseDoubleClickNotifyCode:
                    NTreeListNode node = data.Sender as NTreeListNode;
                    NTreeListNodeSubItem selectedSubItem = null;

                    // The first sub-item whose bounds contain the mouse wins; in this one-column
                    // table that is the only cell.
                    foreach (NTreeListNodeSubItem subItem in node.SubItems)
                    {
                        if (this.IsSubItemSelected(subItem))
                        {
                            selectedSubItem = subItem;
                            break;
                        }
                    }

                    // A double-click outside every cell, or on a cell without a tag, does nothing.
                    if (selectedSubItem != null && selectedSubItem.Tag != null)
                    {
                        ((IHierarchicalTreeNode)selectedSubItem.Tag).ActivateNode();
                    }
                    break;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is never assigned beyond null here, so the null-conditional call is
                // what keeps this from throwing.
                this.components?.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds one column with a localized header, places the table in a panel, wires ItemNotify
        /// to OnItemNotify and sets a minimum width of 140.
        /// </summary>
        private void InitializeComponent()
        {
            NTreeListColumn nTreeListColumn1 = new NTreeListColumn();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InputChannelsPane));
            this.nuiPanel1 = new NUIPanel();
            this.m_tblChannels = new NTreeList();
            this.nuiPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nuiPanel1
            // 
            this.nuiPanel1.Controls.Add(this.m_tblChannels);
            resources.ApplyResources(this.nuiPanel1, "nuiPanel1");
            this.nuiPanel1.Name = "nuiPanel1";
            // 
            // m_tblChannels
            // 
            nTreeListColumn1.Header.Name = null;
            nTreeListColumn1.Header.Text = resources.GetString("nTreeListColumn1.Header.Text");
            this.m_tblChannels.Columns.AddRange(new NTreeListColumn[] { nTreeListColumn1 });
            resources.ApplyResources(this.m_tblChannels, "m_tblChannels");
            this.m_tblChannels.Name = "m_tblChannels";
            this.m_tblChannels.ItemNotify += new NLightUIItemNotifyEventHandler(this.OnItemNotify);
            // 
            // InputChannelsPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.nuiPanel1);
            this.MinimumSize = new Size(140, 0);
            this.Name = "InputChannelsPane";
            this.nuiPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
