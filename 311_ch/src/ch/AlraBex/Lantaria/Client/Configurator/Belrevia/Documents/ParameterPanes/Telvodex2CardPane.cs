/*
 * Edits one Telvodex2 card. The constructor fills the slot and connection-mode lists and binds the
 * grid to m_managedCardInfos, RegisterControls ties the editors to graph node properties, and
 * UnbindParameters undoes the extra state. The connection mode decides whether the host-name box
 * is bound to the node or shows addresses from the resolver's IpAddressUpdated event, which is
 * honoured only while unbound. Serial-number edits reach StartIpDiscovery through
 * m_delayedIpDiscoveryCall, and grid edits are checked by
 * OnGridViewManageableCardsValidatingEditor.
 */
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Belrevia;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia.Documents.ParameterPanes
{
    public partial class Telvodex2CardPane : ParameterBasePane
    {
        private const string IP_ADDRESS_PATTERN = @"^(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])\.(\d{1,2}|1\d\d|2[0-4]\d|25[0-5])$";

        /// <summary>
        /// Rows of the manageable-cards grid; the grid is bound to this list in the constructor,
        /// and the list is emptied on unbind.
        /// </summary>
        private readonly BindingList<ManagedCardInfo> m_managedCardInfos;
        /// <summary>
        /// True while the host-name box is bound to HOST_NAME_OR_ADDRESS; discovery results are
        /// written to the box only while this is false.
        /// </summary>
        private bool m_isAddressBound;
        private NetworkNodeProvider<Telvodex2CardNetworkNode> m_provider;
        private DiscoveryIpAddressResolver<string, Telvodex2CardNetworkNodeService> m_resolver;
        /// <summary>
        /// Built with a delay value of 2000 around StartIpDiscovery and started from
        /// OnSerialNumberChanged.
        /// </summary>
        private readonly DelayedAction m_delayedIpDiscoveryCall;

        public Telvodex2CardPane()
        {
            // Failures while building the pane are shown in a message box rather than thrown out
            // of the constructor.
            try
            {
                InitializeComponent();

                m_lantariaComboBoxSlot.Initialize<int>(s => s.ToString());
                m_lantariaComboBoxSlot.SetItems(Telvodex2Card.AllowedSlots);

                m_lantariaComboBoxConnectionMode.Initialize<ConnectionMode>(m => m.ToLocalizedString());
                m_lantariaComboBoxConnectionMode.SetItems(Enum.GetValues(typeof(ConnectionMode)).Cast<ConnectionMode>());

                m_managedCardInfos = new BindingList<ManagedCardInfo>();
                m_gridControlManageableCards.DataSource = m_managedCardInfos;

                m_delayedIpDiscoveryCall = new DelayedAction(2000, StartIpDiscovery);
            }
            catch (Exception e)
            {
                LantariaMessageBox.ShowUnhandledError(e);
            }
        }

        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_lantariaTextBoxName,                   Common.Nodes.GraphNodes.ConfigurationNodeGraphNode.NAME);
            ControlsManager.RegisterControl(m_lantariaMemoBoxDescription,            Common.Nodes.GraphNodes.ConfigurationNodeGraphNode.DESCRIPTION);
            ControlsManager.RegisterControl(m_lantariaEnabledDisabledBoxState,       Graphs.Telvodex2CardGraphNode.IS_DISABLED,        new[] { LantariaAccessRightsDefinitions.LantariaRole.Admin, LantariaAccessRightsDefinitions.LantariaRole.Configurator });
            ControlsManager.RegisterControl(m_lantariaTextBoxSerialNumber,           Graphs.Telvodex2CardGraphNode.SERIAL_NUMBER);
            ControlsManager.RegisterControl(m_lantariaComboBoxSlot,                  Graphs.Telvodex2CardGraphNode.SLOT);
            ControlsManager.RegisterControl(m_lantariaComboBoxConnectionMode,        Graphs.Telvodex2CardGraphNode.CONNECTION_MODE);
            // Registered without a property name, because BindHostNameOrIpAddress sets and clears
            // its binding according to the connection mode.
            ControlsManager.RegisterControl(m_lantariaTextBoxHostNameOrIpAddress);
            ControlsManager.RegisterControl(m_allowDirectConnectionToManagedCards, Graphs.Telvodex2CardGraphNode.ALLOW_DIRECT_CONNECTION_TO_MANAGED_CARDS);

            // Every CONNECTION_MODE value of the node is passed to OnConnectionModeChanged.
            ControlsManager.RegisterBindingConsumer(new BindingListener<ConnectionMode>(OnConnectionModeChanged), Graphs.Telvodex2CardGraphNode.CONNECTION_MODE);
        }

        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            if (m_isAddressBound)
            {
                BindHostNameOrIpAddress(false);
            }

            // The handler is removed before Dispose so the resolver no longer writes into the box.
            // The field is then nulled, which turns StartIpDiscovery into a no-op.
            if (m_resolver != null)
            {
                m_resolver.IpAddressUpdated -= OnResolverIpAddressUpdated;
                m_resolver.Dispose();
                m_resolver = null;
            }

            m_managedCardInfos.Clear();
        }

        private void BindHostNameOrIpAddress(bool bind)
        {
            if (bind)
            {
                m_lantariaTextBoxHostNameOrIpAddress.BindingPropertyName = Graphs.Telvodex2CardGraphNode.HOST_NAME_OR_ADDRESS;
                m_lantariaTextBoxHostNameOrIpAddress.BindingSource = Node.GraphNode;
                m_isAddressBound = true;
            }
            else
            {
                // Once the source is cleared the text is emptied, so the box stops showing the
                // node's address.
                m_lantariaTextBoxHostNameOrIpAddress.BindingSource = null;
                m_lantariaTextBoxHostNameOrIpAddress.Text = string.Empty;
                m_isAddressBound = false;
            }
        }

        private void OnConnectionModeChanged(ConnectionMode connectionMode)
        {
            try
            {
                switch (connectionMode)
                {
                    case ConnectionMode.HostNameOrIpAddress:
                        m_lantariaTextBoxHostNameOrIpAddress.Enabled = true;

                        if (!m_isAddressBound)
                        {
                            BindHostNameOrIpAddress(true);
                        }

                        // Row 1 of the main layout holds the discovery label; a height of 0
                        // collapses it.
                        m_tableLayoutPanelMain.RowStyles[1].Height = 0.0f;
                        m_labelControlAutomaticDiscovery.Visible = false;
                        break;

                    case ConnectionMode.BonjourDiscovery:
                        m_lantariaTextBoxHostNameOrIpAddress.Enabled = false;

                        if (m_isAddressBound)
                        {
                            // Unbinding first means addresses later written into the box by
                            // OnResolverIpAddressUpdated are not tied to the node.
                            BindHostNameOrIpAddress(false);
                        }

                        m_tableLayoutPanelMain.RowStyles[1].Height = 24.0f;
                        m_labelControlAutomaticDiscovery.Visible = true;
                        // Discovery starts from the serial number stored on the card, not from the
                        // text box.
                        StartIpDiscovery(GetObject<Telvodex2Card>().SerialNumber);
                        break;

                    default:
                        // Any other mode is caught below and reported through the message box.
                        throw new NotSupportedException();
                }
            }
            catch (Exception e)
            {
                LantariaMessageBox.ShowUnhandledError(e);
            }
        }

        private void OnSerialNumberChanged(object sender, EventArgs e)
        {
            // A null text becomes empty and surrounding spaces are dropped before the value is
            // handed to the delayed call.
            m_delayedIpDiscoveryCall.Start(m_lantariaTextBoxSerialNumber.Text?.Trim() ?? string.Empty);
        }

        private void StartIpDiscovery(object serialNumber)
        {
            // Takes object to fit the delayed-action callback; nothing happens while no resolver
            // exists.
            m_resolver?.NotifySerialNumberChanged((string)serialNumber);
        }

        private void OnResolverIpAddressUpdated(object sender, EventArgs<IEnumerable<string>> args)
        {
            // Results are ignored while the box is bound, which is the case in HostNameOrIpAddress
            // mode.
            if (!m_isAddressBound)
            {
                lock (Node)
                {
                    // All reported addresses become one string, for example two results joined by
                    // MULTI_IP_ADDRESS_SEPARATOR.
                    string ipAddresses = string.Join(LantariaConfiguratorSpecificConstants.MULTI_IP_ADDRESS_SEPARATOR, args.Data);

                    m_lantariaTextBoxHostNameOrIpAddress.InvokeIfRequired(() => m_lantariaTextBoxHostNameOrIpAddress.Text = ipAddresses);
                }
            }
        }

        private void OnGridViewManageableCardsValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (sender is DevExpress.XtraGrid.Views.Grid.GridView gridView)
            {
                // A null value is rejected in every column before the IP check runs.
                if (e.Value == null)
                {
                    e.ErrorText = Properties.Resources.CardConfigurationPane_ValueCannotBeNull;
                    e.Valid = false;
                }
                else if (gridView.FocusedColumn.Name == m_gridColumnIpAddress.Name && !Regex.IsMatch(e.Value.ToString().Trim(), IP_ADDRESS_PATTERN))
                {
                    e.ErrorText = Properties.Resources.CardConfigurationPane_InvalidIpAddress;
                    e.Valid = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed before the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
