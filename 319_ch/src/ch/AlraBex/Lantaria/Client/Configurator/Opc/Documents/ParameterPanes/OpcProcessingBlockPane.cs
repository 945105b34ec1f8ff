/*
 * Parameter pane for an OPC processing block, showing its name, state, description, synchronous
 * update rate and read mode. It also lists the block's data entities in a one-column tree list.
 * Binding rebuilds that list with one row per entity, each name cell bound to the entity's Name
 * and tagged with the entity's configurator tree node. Unbinding releases those bindings and
 * empties the list. A handled notification on a row activates the tagged node of the cell
 * currently under the mouse cursor.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration.Opc;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using Nevron.UI.WinForm.Controls;
using static ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement.BindingType;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;

namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.Documents.ParameterPanes
{
    public partial class OpcProcessingBlockPane : ParameterBasePane
    {
        #region Constructor

        public OpcProcessingBlockPane()
        {
            InitializeComponent();
            InitializeComponentsProperties();

            // Fills the read-mode combo with the OpcReadMode values, each shown through its
            // localized string.
            m_cbxReadMode.Populate<OpcReadMode>(m => m.ToLocalizedString());
        }

        #endregion

        #region Overrides

        protected override void BindParameters()
        {
            OpcProcessingBlock opcProcBlock = GetObject<OpcProcessingBlock>();

            //reload node
            m_tblDataEntities.ClearAllNodes();

            foreach (OpcDataEntity deh in opcProcBlock.Entities)
            {
                // Entities for which the factory returns no node in the current view get no row,
                // so the list can be shorter than Entities.
                IHierarchicalTreeNode opcdeNode = ConfiguratorTreeFactory.GetMainHierarchicalNode(deh, Node.View);
                if (opcdeNode != null)
                {
                    AddDataEntity(opcdeNode);
                }
            }

            base.BindParameters();
        }

        protected override void UnbindParameters()
        {
            // Each row's Name binding is released using the same entity, property name and subitem
            // that AddDataEntity bound, before the rows are cleared.
            base.UnbindParameters();

            foreach (NTreeListNode subNode in m_tblDataEntities.Nodes)
            {
                foreach (NTreeListNodeSubItem subItem in subNode.SubItems)
                {
                    // The tag set in AddDataEntity leads back to the entity whose binding must be
                    // released.
                    if (subItem.Tag is IHierarchicalTreeNode node)
                    {
                        if (node.Object is OpcDataEntity opcDe)
                        {
                            Binder.Unbind(opcDe, "Name", (LantariaTreeListNodeStringSubItem)subItem);
                        }
                    }
                }
            }
            m_tblDataEntities.ClearAllNodes();
        }

        protected override void RegisterControls()
        {
            Type t = typeof(OpcProcessingBlock);
            // Each control is registered against the named OpcProcessingBlock property with the
            // ReadOnly binding type and the roles listed for it.
            ControlsManager.RegisterControl(m_txtName, "Name", t, ReadOnly, new LantariaAccessRightsDefinitions.LantariaRole[] { LantariaAccessRightsDefinitions.LantariaRole.Any });
            ControlsManager.RegisterControl(m_edbState, "IsDisabled", t, ReadOnly, new LantariaAccessRightsDefinitions.LantariaRole[] { LantariaAccessRightsDefinitions.LantariaRole.Any, LantariaAccessRightsDefinitions.LantariaRole.Any });
            ControlsManager.RegisterControl(m_txtDescription, "Description", t, ReadOnly, new LantariaAccessRightsDefinitions.LantariaRole[] { LantariaAccessRightsDefinitions.LantariaRole.Any });
            ControlsManager.RegisterControl(m_tmsSyncUpdateRate, "SynchronousUpdateRate", t, ReadOnly, new LantariaAccessRightsDefinitions.LantariaRole[] { LantariaAccessRightsDefinitions.LantariaRole.Any });
            ControlsManager.RegisterControl(m_cbxReadMode, "ReadMode", t, ReadOnly, new LantariaAccessRightsDefinitions.LantariaRole[] { LantariaAccessRightsDefinitions.LantariaRole.Any });
        }

        #endregion

        #region Private

        private void InitializeComponentsProperties()
        {
            m_tblDataEntities.ItemNotify += OnDataEntitiesTreeListItemNotify;
        }

        /// <summary>
        /// Builds one row whose only subitem sits in the Name column. The tree node kept in Tag is
        /// what UnbindParameters and the notify handler read back.
        /// </summary>
        private void AddDataEntity(IHierarchicalTreeNode node)
        {
            var opcDe = (OpcDataEntity)node.Object;
            var enN = new NTreeListNode();
            var enableItem = new LantariaTreeListNodeStringSubItem { Column = m_tblDataEntities.Columns["Name"], Tag = node };

            var name = enableItem;
            Binder.Bind(opcDe, "Name", name);

            enN.SubItems.AddRange(new NTreeListNodeSubItem[] { name });

            m_tblDataEntities.Nodes.Add(enN);
        }

        private void OnDataEntitiesTreeListItemNotify(object sender, NLightUIItemNotifyData data)
        {

            // Only this notification code is handled, and all others are ignored.
            if (data.NotifyCode == 15)
            {
                var node = data.Sender as NTreeListNode;
                NTreeListNodeSubItem subItemSelected = null;

                if (node is not null)
                {
                    // The first subitem under the cursor is taken. If none is under it, nothing is
                    // activated.
                    foreach (NTreeListNodeSubItem subItem in node.SubItems)
                    {
                        if (IsSubItemSelected(subItem))
                        {
                            subItemSelected = subItem;
                            break;
                        }
                    }
                }

                if (subItemSelected is not null && subItemSelected.Tag is not null)
                {
                    var node2 = (IHierarchicalTreeNode)subItemSelected.Tag;
                    if (node2 is not null && (OpcDataEntity)node2.Object is not null)
                    {
                        // Activates the data entity's node in the configurator tree.
                        node2.ActivateNode();
                    }

                }

            }
        }

        private bool IsSubItemSelected(NTreeListNodeSubItem subItem)
        {
            // Control.MousePosition is in screen coordinates. Converting it to the tree list's
            // client coordinates makes it comparable with ViewBounds, so a cell counts as selected
            // when the cursor is over it at the moment the notification arrives.
            var mousePosition = m_tblDataEntities.PointToClient(Control.MousePosition);
            return subItem.ViewBounds.Contains(mousePosition.X, mousePosition.Y);
        }

        #endregion
    }
}
