/*
 * Edits an OPC UA processing block in a parameter pane. The constructor builds the controls and
 * fills the timestamping list. RegisterControls links the name, state, description,
 * publishing-interval and timestamping editors to their properties through ControlsManager.
 * BindParameters rebuilds the data-entity tree list from the block's Entities and binds each row's
 * name cell to its entity's DisplayName. UnbindParameters removes those same bindings and empties
 * the list.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Documents.ParameterPanes
{
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
    using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
    using ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox;
    using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
    using ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Properties;
    using ch.AlraBex.Lantaria.Configuration.OpcUa;
    using ch.AlraBex.Lantaria.Controls.Binding;
    using ch.AlraBex.Lantaria.Controls.TreeList;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using Nevron.UI;
    using Nevron.UI.WinForm.Controls;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    public partial class OpcUaProcessingBlockPane
        : ParameterBasePane
    {
        private IContainer components;

        private NSplitter _splitterMain;

        private Label _labelDescription;

        private LantariaEnabledDisabledBox _enabledDisabledBoxState;

        private Label _labelState;

        private TableLayoutPanel _tableLayoutPanelBottom;

        private LantariaMemoBox _memoBoxDescription;

        private NUIPanel _panelBottom;

        private Label _labelDataEntities;

        private TableLayoutPanel _tableLayoutPanelTop;

        private NTreeList _treeListDataEntities;

        private LantariaTextBox _textBoxName;

        private Label _labelName;

        private NUIPanel _panelTop;

        private Label _labelPublishingInterval;

        private LantariaDurationBox _durationBoxPublishingInterval;

        private LantariaComboBox _comboBoxTimestamping;

        private Label _labelTimestamping;
        private LabelControl _labelControlTimestampingHelpImage;

        public OpcUaProcessingBlockPane()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because the combo box does not exist before it.
            PopulateTimestampingComboBox();
        }

        /// <summary>
        /// Binds all parameters.
        /// </summary>
        protected override void BindParameters()
        {
            OpcUaProcessingBlock opcUaProcessingBlock = this.GetObject<OpcUaProcessingBlock>();

            // Clearing first means that binding again rebuilds the list instead of adding
            // duplicate rows.
            _treeListDataEntities.ClearAllNodes();

            foreach (var dataEntity in opcUaProcessingBlock.Entities)
            {
                // An entity with no main hierarchical node in this view is skipped and gets no
                // row.
                IHierarchicalTreeNode? node = ConfiguratorTreeFactory.GetMainHierarchicalNode(dataEntity, Node.View);

                if (node != null)
                {
                    AddDataEntity(node);
                }
            }

            // The base binding runs only after the tree rows have been built.
            base.BindParameters();
        }

        /// <summary>
        /// Unbinds all parameters.
        /// </summary>
        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            // Only sub-items whose Tag is a node wrapping an OpcUaDataEntity are unbound. These
            // are the cells that AddDataEntity bound.
            foreach (var item in _treeListDataEntities.Nodes)
            {
                foreach (NTreeListNodeSubItem o in ((NTreeListNode)item).SubItems)
                {
                    if (o.Tag is IHierarchicalTreeNode node)
                    {
                        if (node.Object is OpcUaDataEntity dataEntity)
                        {
                            Binder.Unbind(dataEntity, "DisplayName", (IBindable)o);
                        }
                    }
                }
            }

            // The list is cleared after unbinding, because the cells must still be reachable to
            // release their bindings.
            _treeListDataEntities.ClearAllNodes();
        }

        /// <summary>
        /// Registers controls.
        /// </summary>
        protected override void RegisterControls()
        {
            // Each string is the property name the control is registered under.
            this.ControlsManager.RegisterControl(_textBoxName, "Name");
            this.ControlsManager.RegisterControl(_enabledDisabledBoxState, "State");
            this.ControlsManager.RegisterControl(_memoBoxDescription, "Description");
            this.ControlsManager.RegisterControl(_durationBoxPublishingInterval, "PublishingInterval");
            this.ControlsManager.RegisterControl(_comboBoxTimestamping, "Timestamping");
        }

        private void AddDataEntity(IHierarchicalTreeNode node)
        {
            // The cast assumes node.Object is an OpcUaDataEntity. Any other object throws
            // InvalidCastException.
            var controller = (OpcUaDataEntity)node.Object;
            var nodeElement = new NTreeListNode();
            // The single cell goes in the "m_name" column. Its Tag keeps the node, so
            // UnbindParameters can find the entity again.
            LantariaTreeListNodeStringSubItem nameCell = new()
            {
                Column = _treeListDataEntities.Columns["m_name"],
                Tag = node
            };

            // Keeps the cell's text following the entity's DisplayName until UnbindParameters
            // releases the binding.
            Binder.Bind(controller, "DisplayName", nameCell);

            nodeElement.SubItems.AddRange([nameCell]);

            _treeListDataEntities.Nodes.Add(nodeElement);
        }

        private void PopulateTimestampingComboBox()
        {
            // Adds one item for each enum value, in the order Enum.GetValues returns them. Each
            // item shows the localized text and carries the enum value itself.
            foreach (OpcUaTimestamping item in Enum.GetValues(typeof(OpcUaTimestamping)).Cast<OpcUaTimestamping>())
            {
                _comboBoxTimestamping.Properties.Items.Add(new ImageComboBoxItem(
                    item.ToLocalizedString(),
                    item));
            }
        }
    }
}
