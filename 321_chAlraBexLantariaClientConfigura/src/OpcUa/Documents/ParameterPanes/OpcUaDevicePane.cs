/*
 * Provides the parameter pane that edits an OpcUaDevice. The constructor fills the security-policy
 * and message-security-mode combo boxes once from their enum values. BindParameters builds one
 * tree-list row per active processing block, binds each row's text to that block's Name, and syncs
 * the authentication radio buttons and field states before the base binding runs. UnbindParameters
 * undoes those row bindings and empties the list. Checking an authentication radio button replaces
 * the device's Authentication object with one of the matching type, and the Browse button writes
 * the URL picked in a server-browser dialog back to the device.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Dialogs;
using ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Properties;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Documents.ParameterPanes
{
    public partial class OpcUaDevicePane : ParameterBasePane
    {
        #region Fields

        OpcUaServerBrowserViewModel _opcUaServerBrowserViewModel;

        #endregion Fields

        #region Private Properties

        /// <summary>
        /// Created on first access and then reused, so each Browse click opens a dialog over the
        /// same view model instance.
        /// </summary>
        OpcUaServerBrowserViewModel OpcUaServerBrowserViewModel => _opcUaServerBrowserViewModel ?? (_opcUaServerBrowserViewModel = new OpcUaServerBrowserViewModel());

        #endregion Private Properties

        #region Constructors

        public OpcUaDevicePane()
        {
            InitializeComponent();
            // Items are added only here, not on each bind, so rebinding the pane never duplicates
            // combo entries.
            PopulateSecurityPolicyComboBox();
            PopulateMessageSecurityModeComboBox();
        }

        #endregion Constructors

        #region Protected Methods

        protected override void BindParameters()
        {
            var opcUaDevice = GetObject<OpcUaDevice>();
            _treeListProcessingBlocks.ClearAllNodes();
            // Only ActiveElements are listed, and a block for which the factory returns no tree
            // node gets no row.
            foreach (var block in opcUaDevice.ProcessingBlocks.ActiveElements)
            {
                var treeNode = ConfiguratorTreeFactory.GetMainHierarchicalNode(block, Node.View);
                if (treeNode != null)
                {
                    AddProcessingBlock(treeNode);
                }
            }

            // Setting the radio buttons raises CheckedChanged. The handler replaces Authentication
            // only when its type differs from the checked button, so syncing to the current type
            // leaves the device's existing settings untouched.
            UpdateAuthenticationRadioButtons();
            UpdateControlStates();

            base.BindParameters();
        }

        protected override void UnbindParameters()
        {
            // The processing-block rows were bound by hand in AddProcessingBlock rather than
            // registered with ControlsManager, so they are unbound here separately.
            base.UnbindParameters();

            foreach (NTreeListNode rootNode in _treeListProcessingBlocks.Nodes)
            {
                foreach (NTreeListNodeSubItem subItem in rootNode.SubItems)
                {
                    // Tag holds the hierarchical node stored in AddProcessingBlock; any sub-item
                    // whose node does not wrap an OpcUaProcessingBlock is skipped.
                    if ((subItem.Tag as IHierarchicalTreeNode)?.Object is OpcUaProcessingBlock block)
                    {
                        Binder.Unbind(block, nameof(OpcUaProcessingBlock.Name), (LantariaTreeListNodeStringSubItem)subItem);
                    }
                }
            }

            _treeListProcessingBlocks.ClearAllNodes();
        }


        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(_textBoxName, nameof(Name));
            ControlsManager.RegisterControl(_enabledDisabledBoxState, "State");
            ControlsManager.RegisterControl(_memoBoxDescription, "Description");
            ControlsManager.RegisterControl(_textBoxOpcUaServerUrl, nameof(OpcUaDevice.OpcUaServerUrl));
            ControlsManager.RegisterControl(_comboBoxSecurityPolicy, nameof(OpcUaDevice.SecurityPolicy));
            ControlsManager.RegisterControl(_comboBoxMessageSecurityMode, nameof(OpcUaDevice.MessageSecurityMode));
            // These four controls are keyed by property names of the authentication types rather
            // than of OpcUaDevice.
            ControlsManager.RegisterControl(_textBoxUserName, nameof(OpcUaUserAuthentication.UserName));
            ControlsManager.RegisterControl(_textBoxPassword, nameof(OpcUaUserAuthentication.Password));
            ControlsManager.RegisterControl(_fileBrowserButtonEditCertificate, nameof(OpcUaCertificateAuthentication.CertificateFile));
            ControlsManager.RegisterControl(_textBoxCertificatePassword, nameof(OpcUaCertificateAuthentication.CertificatePassword));
        }

        #endregion Protected Methods

        #region Private Methods

        private void AddProcessingBlock(IHierarchicalTreeNode node)
        {
            var processingBlock = (OpcUaProcessingBlock)node.Object;
            var newNode = new NTreeListNode();
            // nameof(Configurator) yields "Configurator", which matches the Name given to the
            // designer's only tree-list column, so the lookup finds that column.
            var subItemName = new LantariaTreeListNodeStringSubItem { Column = _treeListProcessingBlocks.Columns[nameof(Configurator)], Tag = node };
            // Keeps the row text in step with the block's Name until UnbindParameters removes the
            // binding.
            Binder.Bind(processingBlock, nameof(OpcUaProcessingBlock.Name), subItemName);
            newNode.SubItems.AddRange(new NTreeListNodeSubItem[]
            {
                subItemName,
            });

            _treeListProcessingBlocks.Nodes.Add(newNode);
        }

        private void PopulateSecurityPolicyComboBox()
        {
            // Adds one item per enum member in Enum.GetValues order, that is, sorted by underlying
            // value. Each item stores the enum value itself, so the selection compares directly
            // with the bound property.
            foreach (var securityPolicy in Enum.GetValues(typeof(OpcUaSecurityPolicy)).Cast<OpcUaSecurityPolicy>())
            {
                _comboBoxSecurityPolicy.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(securityPolicy.ToLocalizedString(), securityPolicy));
            }
        }

        private void PopulateMessageSecurityModeComboBox()
        {
            foreach (var messageSecurityMode in Enum.GetValues(typeof(OpcUaMessageSecurityMode)).Cast<OpcUaMessageSecurityMode>())
            {
                _comboBoxMessageSecurityMode.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(messageSecurityMode.ToLocalizedString(), messageSecurityMode));
            }
        }

        private void UpdateControlStates()
        {
            var device = GetObject<OpcUaDevice>();
            // With no device, the null-conditional makes every check false, so all four fields are
            // disabled.
            _textBoxUserName.Enabled = device?.Authentication is OpcUaUserAuthentication;
            _textBoxPassword.Enabled = device?.Authentication is OpcUaUserAuthentication;
            _fileBrowserButtonEditCertificate.Enabled = device?.Authentication is OpcUaCertificateAuthentication;
            _textBoxCertificatePassword.Enabled = device?.Authentication is OpcUaCertificateAuthentication;
        }

        private void UpdateAuthenticationRadioButtons()
        {
            var device = GetObject<OpcUaDevice>();
            _radioButtonAnonymous.Checked = device.Authentication is OpcUaAnonymousAuthentication;
            _radioButtonUserAuthentication.Checked = device.Authentication is OpcUaUserAuthentication;
            _radioButtonCertificate.Checked = device.Authentication is OpcUaCertificateAuthentication;
        }

        void OnRadioButtonAuthenticationCheckedChanged(object sender, EventArgs e)
        {
            // One switch raises CheckedChanged on both the button being cleared and the button
            // being set; only the newly checked one proceeds.
            if (sender is Controls.RadioButton.LantariaRadioButton radioButton && radioButton.Checked)
            {
                var device = GetObject<OpcUaDevice>();
                // If the device already holds the matching type, it is left unchanged and keeps
                // its values.
                if (_radioButtonAnonymous.Checked && !(device.Authentication is OpcUaAnonymousAuthentication))
                {
                    device.Authentication = new OpcUaAnonymousAuthentication();
                }
                else if (_radioButtonUserAuthentication.Checked && !(device.Authentication is OpcUaUserAuthentication))
                {
                    // The new object is seeded from the text currently in the user name and
                    // password boxes. For example, switching from Anonymous while the user name
                    // box still shows earlier text carries that text into the new authentication.
                    device.Authentication = new OpcUaUserAuthentication { UserName = _textBoxUserName.Text, Password = _textBoxPassword.Text };
                }
                else if (_radioButtonCertificate.Checked && !(device.Authentication is OpcUaCertificateAuthentication))
                {
                    device.Authentication =
                        new OpcUaCertificateAuthentication { CertificateFile = _fileBrowserButtonEditCertificate.Text, CertificatePassword = _textBoxCertificatePassword.Text };
                }

                // Runs even when Authentication was not replaced, so the field states always
                // follow the current type.
                UpdateControlStates();
            }
        }

        void OnBrowseClick(object sender, EventArgs e)
        {
            var opcUaServerBrowserDialog = new OpcUaServerBrowserDialog(OpcUaServerBrowserViewModel);

            if (opcUaServerBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // The URL is written only on OK, and it goes through the graph node's
                // OpcUaServerUrl entry rather than straight to the device object.
                Node.GraphNode[nameof(OpcUaDevice.OpcUaServerUrl)].Value = OpcUaServerBrowserViewModel.SelectedServerInfo.Url;
            }
        }

        #endregion Private Methods
    }
}
