/*
 * Lists the static data entities of an extraction in a four-column tree list (name, type,
 * description, output numbers) and opens the matching configurator tree node when the list raises
 * a notification. Bind stores the extraction. For each entity that the configurator tree factory
 * maps to a node in the hardware view, Bind adds a row whose Tag holds that node. Bind appends
 * rows without clearing the list, so rows from an earlier Bind stay until Unbind clears them and
 * drops the extraction.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    /// <summary>
    /// A control to display the list of outputs.
    /// </summary>
    public partial class DmsOutputsList : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Extraction set by Bind and reset to null by Unbind.
        /// </summary>
        private DmsXtranExtraction m_extraction;

        #endregion Private Fields

        #region Constructors

        public DmsOutputsList()
        {
            InitializeComponent();
            // Events are hooked after InitializeComponent because m_ntlOutputs is created there.
            InitializeEvents();
        }

        #endregion Constructors

        #region Public Methods

        public void Bind(DmsXtranExtraction extraction)
        {
            if (extraction == null)
            {
                throw new ArgumentNullException(nameof(extraction));
            }

            m_extraction = extraction;

            // The typed foreach casts each element of DataEntities, so an element of another type
            // throws InvalidCastException.
            foreach (DmsXtranStaticDataEntity staticDataEntity in extraction.DataEntities)
            {
                var node =
                    ConfiguratorTreeFactory.GetMainHierarchicalNode(staticDataEntity, ConfigurationView.Hardware);

                // Entities without a node in the hardware view get no row.
                if (node != null)
                {
                    AddDataEntity(node);
                }
            }
        }

        public void Unbind(DmsXtranExtraction extraction)
        {
            m_ntlOutputs.ClearAllNodes();
            m_extraction = null;
        }

        #endregion Public Methods

        #region Private Methods

        private void InitializeEvents()
        {
            m_ntlOutputs.ItemNotify += OnItemNotify;
        }

        private void AddDataEntity(IHierarchicalTreeNode node)
        {
            // Hard cast of the node's object back to the entity; a node wrapping another type
            // throws here.
            var dmsXtranStaticDataEntity = (DmsXtranStaticDataEntity)node.Object;
            // The Tag keeps the tree node so that OnItemNotify can activate it later.
            var nTreeListNode = new NTreeListNode { Tag = node };

            var dmsCell_DataEntityCol = new LantariaTreeListNodeStringSubItem
            {
                Column = this.m_ntlOutputs.Columns[0]
            };
            // Name and description cells go through Binder, while the type and output cells get
            // text computed once in this method that this control does not refresh.
            Binder.Bind(dmsXtranStaticDataEntity, nameof(DmsXtranStaticDataEntity.Name), dmsCell_DataEntityCol);

            var dmsXtranStaticDataEntityType = new LantariaTreeListNodeStringSubItem
            {
                Column = this.m_ntlOutputs.Columns[1],
                Text = dmsXtranStaticDataEntity.DataType.ToLocalizedString()
            };

            var dmsCell_DescriptionCol = new LantariaTreeListNodeStringSubItem
            {
                Column = this.m_ntlOutputs.Columns[2]
            };
            Binder.Bind(dmsXtranStaticDataEntity, nameof(DmsXtranStaticDataEntity.Description), dmsCell_DescriptionCol);

            // Each used output number is turned into text by the entity's owner and joined with ";
            // ". For example, two numbers rendered as "3" and "7" give "3; 7", and no numbers give
            // an empty cell.
            var outputNumbers = dmsXtranStaticDataEntity.UsedOutputNumbers.Select(
                o => dmsXtranStaticDataEntity.EntityOwner.GetOutputNumberText(o)).ToArray();
            var dmsCell_DiscretOutputsCol = new LantariaTreeListNodeStringSubItem
            {
                Column = this.m_ntlOutputs.Columns[3],
                Text = string.Join("; ", outputNumbers)
            };

            // The sub-item order matches columns 0 to 3 set up in InitializeComponent.
            nTreeListNode.SubItems.AddRange(new NTreeListNodeSubItem[]
            {
                dmsCell_DataEntityCol, dmsXtranStaticDataEntityType, dmsCell_DescriptionCol, dmsCell_DiscretOutputsCol
            });
            m_ntlOutputs.Nodes.Add(nTreeListNode);
        }

        private static void OnItemNotify(object sender, NLightUIItemNotifyData data)
        {
            // Only notify code 15 is handled and every other code is ignored.
            if (data.NotifyCode == 15)
            {
                // Senders that are not tree list nodes, and nodes whose Tag is not a hierarchical
                // tree node, are ignored.
                var node = data.Sender as NTreeListNode;

                if (node != null)
                {
                    var treeViewNode = node.Tag as IHierarchicalTreeNode;

                    treeViewNode?.ActivateNode();
                }
            }
        }

        private bool IsSubItemSelected(NTreeListNodeSubItem subItem)
        {
            Point nodeClientPosition = m_ntlOutputs.PointToClient(MousePosition);
            return subItem.ViewBounds.Contains(nodeClientPosition.X, nodeClientPosition.Y);
        }

        #endregion Private Methods
    }
}
