/*
 * Edits one card of a rack in a configuration editor: its name, description, serial number, slot,
 * connection mode, addresses, state, update rate and management mode. The pane also lists the
 * card's processing blocks with their input channels. Registered controls and binding watchers
 * keep the fields in step with the bound card. UnbindParameters tears all of this down when the
 * pane is released. A background thread locates the physical card over TCP and shows a front LED
 * icon while it waits, and an export button writes the card's device configuration to XML files.
 * The _isAddressBound flag is shared by the connection-mode handler and the resolver callback: it
 * decides whether typed addresses or discovered addresses fill the two address boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Nevron.UI.WinForm.Controls;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Configuration.Xmc.V2;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using System.IO;
using System.Text;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
    [ToolboxItem(false)]
    public class CardPane : ParameterBasePane
    {
        /// <summary>
        /// Serializes locate operations. The lock is held for the whole LocateCard call, including
        /// its sleep, so a second LED press starts a thread that waits until the first locate is
        /// finished.
        /// </summary>
        private readonly object _ledLocker = new object();
        /// <summary>
        /// Inserted before the extension of the chosen export file name to form the second export
        /// file, which is written without readback data.
        /// </summary>
        private const string NO_READBACK_STR = ".noReadback";
        /// <summary>
        /// Solid dark grey text fill applied to tree list cells whose processing block or input
        /// channel has the lowest ActivationState bit set.
        /// </summary>
        public static readonly NFillInfo NotActiveFillInfo = new NFillInfo { FillStyle = FillStyle.Solid, Color = Color.DarkGray };
        /// <summary>
        /// True while the connection mode is HostNameOrIpAddress. In that mode the address boxes
        /// hold user input and resolver updates are ignored. When false, discovered addresses may
        /// overwrite the boxes.
        /// </summary>
        private bool _isAddressBound = false;
        /// <summary>
        /// Used only on the serial-number locate path, to resolve the card's main network service
        /// from its identifier.
        /// </summary>
        private NetworkNodeProvider<XmxDeviceNetworkNode> _provider;
        /// <summary>
        /// Released in UnbindParameters, which first detaches OnResolverIpAddressUpdated.
        /// StartIpDiscovery passes serial number changes to it when it is set.
        /// </summary>
        private DiscoveryIpAddressResolver<string, XmxDeviceNetworkNodeService> _resolver;
        /// <summary>
        /// Created with 2000 and StartIpDiscovery; OnSerialNumberChanged hands each new trimmed
        /// serial number to it instead of calling discovery directly.
        /// </summary>
        private readonly DelayedAction _delayedIpDiscoveryCall;
        /// <summary>
        /// Raises ValueChangedPulsed for the card's StandardUpdateRate. UnbindParameters detaches
        /// OnStandardUpdateRateChanged from it.
        /// </summary>
        private readonly BindingListener _standardUpdateRateBindingListener;
        /// <summary>
        /// Raises ValueChangedPulsed for the card's ManagedByMode, which drives the visibility of
        /// the managed-by-card row.
        /// </summary>
        private readonly BindingListener _managedByModeBindingListener;

        /// <summary>
        /// Locate duration: 15 seconds. It is sent to the card as a whole number of seconds, and
        /// the worker thread also sleeps for this long while the LED icon shows on.
        /// </summary>
        private static readonly TimeSpan _locatingTime = TimeSpan.FromSeconds(15);
        /// <summary>
        /// Timeout for resolving the service by identifier, and also the lifetime of the token used
        /// when resolving its endpoints.
        /// </summary>
        private static readonly TimeSpan _resolvingTime = TimeSpan.FromSeconds(5);
        private static readonly Logger _logger = LoggerProvider.GetLogger("CardPaneFamos");

        private IContainer components;
        private TableLayoutPanel m_tlpMain;
        private NTreeList m_tblCard;
        private NUIPanel nuiPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private Label m_lblDescription;
        private LantariaRichTextBox m_txtDescription;
        private NSplitter nSplitter1;
        private NUIPanel nuiPanel1;
        private ImageList m_imageList;
        private LantariaTextBox m_textBoxHostNameOrIpAddress1;
        private Label m_lblSlot;
        private Label m_lblName;
        private LantariaTextBox m_txtName;
        private Label m_labelIpAddress1;
        private Label m_lblSerialNumber;
        private LantariaTextBox m_txtSerialNumber;
        private LantariaComboBox m_cbxSlot;
        private TableLayoutPanel m_pnlXmcInformation;
        private Label m_lblPartNumber;
        private NUIPanel m_pnlPictureBox;
        private PictureBox m_xmcPictureBox;
        private TableLayoutPanel tableLayoutPanel6;
        private NButton m_btnLedSwitch;
        private Label m_lblLed;
        private Label m_txtPartNumber;
        private NTooltip m_toolTip;
        private LantariaEnabledDisabledBox m_edbState;
        private Label m_lblState;
        /// <summary>
        /// Binding watchers whose ValueChanged events are wired in InitializeComponent to the rack
        /// type, slot, connection mode and address handlers.
        /// </summary>
        private BindingWatcher m_bwRackType;
        private TableLayoutPanel m_tlpTop;
        private TableLayoutPanel m_tlpTopLeft;
        private TableLayoutPanel m_tlpTopRight;
        private Label m_lblCardId;
        private LantariaTextBox m_txtCardId;
        private BindingWatcher m_bwSlot;
        private Label m_labelConnectionMode;
        private LantariaComboBox m_cbxConnectionMode;
        private BindingWatcher m_bwConnectionMode;
        private BindingWatcher m_bwHostNameOrAddress;
        private Label _labelManagedByMode;
        private NButton m_nButtonExportConfiguration;
        private LantariaComboBox _comboBoxManagedByMode;
        private LabelControl m_labelUpdateRate;
        private LantariaComboBox m_cbxUpdateRate;
        private LabelControl m_labelControlHelpImage;
        private Label m_labelIpAddress2;
        private LantariaTextBox m_textBoxHostNameOrIpAddress2;
        private Label _labelManagedByCard;
        private LantariaComboBox _comboBoxManagedByCard;

        #region Construction and Initialization
        /// <summary>
        /// Builds the designer layout, then attaches the serial number tooltip recursively and
        /// gives every tree list column a sort comparer bound to its own column index. It then
        /// sizes the information panel once by calling the resize handler with null arguments, and
        /// fills the update rate and managed-by-mode combos with localized display texts.
        /// </summary>
        public CardPane()
        {
            InitializeComponent();

            SetToolTip(m_toolTip, m_txtSerialNumber);

            for (int i = 0; i < m_tblCard.Columns.Count; i++)
            {
                m_tblCard.Columns[i].Comparer = new TreeListItemComparer(new StandardSortComparer(), i);
            }

            _delayedIpDiscoveryCall = new DelayedAction(2000, StartIpDiscovery);
            OnPanelXmcInformationResize(m_pnlXmcInformation, null);

            // Populate update rate
            m_cbxUpdateRate.Populate(XmcCard.SupportedUpdateRates, timeSpan => timeSpan.ToLocalizedString());
            _standardUpdateRateBindingListener = new BindingListener();
            _managedByModeBindingListener = new BindingListener();

            _comboBoxManagedByMode.Populate<Vm600ManagedByMode>(t => t.ConvertEnumValueToDisplayName());
        }

        /// <summary>
        /// Column 0 is InputChannels, because InitializeComponent adds it first. Grouping by it
        /// collects the processing blocks under their input channel, and ExpandAll opens every
        /// group afterwards.
        /// </summary>
        public void GroupByInputChannels()
        {
            m_tblCard.UngroupAll();
            var column = m_tblCard.Columns[0];
            m_tblCard.GroupBy(column);
            m_tblCard.ExpandAll();
        }

        /// <summary>
        /// Column 1 is Description, the processing block name. Any existing grouping is removed
        /// before regrouping, so only one grouping is active at a time.
        /// </summary>
        public void GroupByProcessings()
        {
            m_tblCard.UngroupAll();
            var column = m_tblCard.Columns[1];
            m_tblCard.GroupBy(column);
            m_tblCard.ExpandAll();
        }

        public void UngroupAll()
        {
            m_tblCard.UngroupAll();
        }

        /// <summary>
        /// Reverses the bindings in order. The managed-by-mode and update-rate listeners lose their
        /// handlers before their bindings are removed, and the base unbinding runs before the rack
        /// type watcher is unbound. The address flag is reset and the resolver detached and
        /// disposed. Slot and connection combos and the address boxes are cleared. Each row's Name
        /// bindings made by AddProcessingBlock are then removed before the nodes are cleared, so
        /// discarded cells stop following the model objects.
        /// </summary>
        protected override void UnbindParameters()
        {
            var card = GetObject<XmcCard>();
            var cardType = typeof(XmcCard);

            _managedByModeBindingListener.ValueChangedPulsed -= OnManagedByModeBindingListenerValueChangedPulsed;
            Binder.Unbind(card, nameof(XmcCard.ManagedByMode), _managedByModeBindingListener);
            // A null card only clears the managed-by-card list.
            PopulateManagedByCardComboBox(null);
            Binder.Unbind(card, nameof(XmcCard.SlotNumber), cardType, m_bwSlot);
            Binder.Unbind(card, nameof(XmcCard.ConnectionMode), cardType, m_bwConnectionMode);
            Binder.Unbind(card, nameof(XmcCard.HostNameOrAddress), cardType, m_bwHostNameOrAddress);
            _standardUpdateRateBindingListener.ValueChangedPulsed -= OnStandardUpdateRateChanged;
            Binder.Unbind(card, nameof(XmcCard.StandardUpdateRate), _standardUpdateRateBindingListener);
            base.UnbindParameters();
            Binder.Unbind(card, nameof(XmcCard.Rack) + "." + nameof(Vm600Rack.RackType), cardType, m_bwRackType);

            // Resetting through BindHostNameOrIpAddress(false) also blanks both address boxes.
            if (_isAddressBound)
            {
                BindHostNameOrIpAddress(false);
            }

            if (_resolver != null)
            {
                _resolver.IpAddressUpdated -= OnResolverIpAddressUpdated;
                _resolver.Dispose();
                _resolver = null;
            }

            m_cbxSlot.ListBoxItems.Clear();
            m_cbxConnectionMode.ListBoxItems.Clear();
            SetIpAddresses(string.Empty, string.Empty);

            foreach (NTreeListNode node in m_tblCard.Nodes)
            {
                foreach (NTreeListNodeSubItem item in node.SubItems)
                {
                    // Description cells carry the processing block's tree node in Tag;
                    // InputChannels cells carry the input channel's main node, or no Tag when the
                    // block has no channel.
                    if (item.Column == m_tblCard.Columns["Description"])
                    {
                        if (item.Tag is IHierarchicalTreeNode treeNode)
                        {
                            var pb = treeNode.Object as XmcProcessingBlock;
                            if (pb != null)
                            {
                                Binder.Unbind(pb, nameof(XmcProcessingBlock.Name), item as LantariaTreeListNodeStringSubItem);
                            }
                        }
                    }
                    else if (item.Column == m_tblCard.Columns["InputChannels"])
                    {
                        if (item.Tag is IHierarchicalTreeNode treeNode)
                        {
                            var ic = (treeNode.Object as XmcInputChannel);
                            if (ic != null)
                            {
                                Binder.Unbind(ic, nameof(XmcInputChannel.Name), item as LantariaTreeListNodeStringSubItem);
                            }
                        }
                    }
                }
            }

            m_tblCard.ClearAllNodes();
        }

        /// <summary>
        /// Every field is registered read-write for the Configurator role. State and update rate
        /// are also writable for the Service role. The slot combo is registered under the
        /// Rack.RackType path rather than SlotNumber, and both managed-by combos share the
        /// ManagedByMode property.
        /// </summary>
        protected override void RegisterControls()
        {
            var cardType = typeof(XmcCard);

            ControlsManager.RegisterControl(m_txtName, nameof(XmcCard.Name), cardType, BindingType.ReadWrite, LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_txtDescription, nameof(XmcCard.Description), cardType, BindingType.ReadWrite, LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_txtSerialNumber, nameof(XmcCard.SerialNumber), cardType, BindingType.ReadWrite, LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_cbxSlot, nameof(XmcCard.Rack) + "." + nameof(Vm600Rack.RackType), cardType, BindingType.ReadWrite, LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_cbxConnectionMode, nameof(XmcCard.ConnectionMode), cardType, BindingType.ReadWrite, LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_textBoxHostNameOrIpAddress1, nameof(XmcCard.HostNameOrAddress), cardType, BindingType.ReadWrite, LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_textBoxHostNameOrIpAddress2, nameof(XmcCard.HostNameOrAddress2), cardType, BindingType.ReadWrite, LantariaRole.Configurator);
            ControlsManager.RegisterControl(_comboBoxManagedByMode, nameof(XmcCard.ManagedByMode), cardType, BindingType.ReadWrite, LantariaRole.Configurator);
            ControlsManager.RegisterControl(_comboBoxManagedByCard, nameof(XmcCard.ManagedByMode), cardType, BindingType.ReadWrite, LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_edbState, nameof(XmcCard.IsDisabled), cardType, BindingType.ReadWrite, LantariaRole.Configurator, LantariaRole.Service);
            ControlsManager.RegisterControl(m_cbxUpdateRate, nameof(XmcCard.StandardUpdateRate), cardType, BindingType.ReadWrite, LantariaRole.Configurator, LantariaRole.Service);
        }
        #endregion

        #region Bind/Unbind
        /// <summary>
        /// Only toggles the flag that OnResolverIpAddressUpdated checks; switching it off also
        /// empties both address boxes so stale values don't remain.
        /// </summary>
        private void BindHostNameOrIpAddress(bool bind)
        {
            if (bind)
            {
                _isAddressBound = true;
            }
            else
            {
                _isAddressBound = false;
                SetIpAddresses(string.Empty, string.Empty);
            }
        }
        /// <summary>
        /// Adds one row per processing block. The Description cell is bound to the block's Name and
        /// tagged with its node so a click can activate it. The InputChannels cell is bound and
        /// tagged only when the block is a tacho or dynamic block with a matching channel type. In
        /// any other case that cell stays empty and untagged.
        /// </summary>
        private void AddProcessingBlock(IHierarchicalTreeNode node)
        {
            var pb = (XmcProcessingBlock)node.Object;
            var newNode = new NTreeListNode();

            LantariaTreeListNodeStringSubItem subItemDescription = new LantariaTreeListNodeStringSubItem { Column = m_tblCard.Columns["Description"], Tag = node };
            Binder.Bind(pb, nameof(XmcProcessingBlock.Name), subItemDescription);

            // Only the lowest bit of ActivationState is tested; other bits don't affect the
            // greying.
            if (((int)pb.ActivationState & 1) == 1) // Greyed out the text of processing block that cannot be activated
            {
                subItemDescription.TextFillInfo = NotActiveFillInfo;
            }

            LantariaTreeListNodeStringSubItem subItemInputChannel = new LantariaTreeListNodeStringSubItem { Column = m_tblCard.Columns["InputChannels"] };

            if ((pb as XmcTachoProcessingBlock)?.InputChannel is XmcTachoInputChannel ic)
            {
                subItemInputChannel.Tag = ConfiguratorTreeFactory.GetMainHierarchicalNode(ic, node.View);
                Binder.Bind(ic, nameof(XmcInputChannel.Name), subItemInputChannel);

                if (((int)ic.ActivationState & 1) == 1) // Greyed out the text of processing block which cannot be activated
                {
                    subItemInputChannel.TextFillInfo = NotActiveFillInfo;
                }
            }
            else if ((pb as XmcDynamicProcessingBlock)?.InputChannel is XmcDynamicInputChannel dic)
            {
                subItemInputChannel.Tag = ConfiguratorTreeFactory.GetMainHierarchicalNode(dic, node.View);
                Binder.Bind(dic, nameof(XmcInputChannel.Name), subItemInputChannel);

                if (((int)dic.ActivationState & 1) == 1) // Greyed out the text of processing block which cannot be activated
                {
                    subItemInputChannel.TextFillInfo = NotActiveFillInfo;
                }
            }

            // Sub-item order must match the column order, input channel first and description
            // second, for the cells to line up.
            newNode.SubItems.AddRange(new NTreeListNodeSubItem[] { subItemInputChannel, subItemDescription });
            m_tblCard.Nodes.Add(newNode);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Hit-tests by the current mouse position rather than event data: the screen position is
        /// converted to tree list client coordinates and checked against the sub-item's view
        /// bounds.
        /// </summary>
        private bool IsSubItemSelected(NTreeListNodeSubItem subItem)
        {
            Point rectPoint = m_tblCard.PointToClient(MousePosition);
            return subItem.ViewBounds.Contains(rectPoint.X, rectPoint.Y);
        }

        /// <summary>
        /// Attaches show and hide handlers to the control and recursively to all its child
        /// controls, so hovering any part of a composite editor triggers the tooltip. Showing is
        /// skipped while a tooltip is already visible.
        /// </summary>
        private static void SetToolTip(NTooltip tooltip, Control control)
        {
            control.MouseEnter += (sender, e) =>
            {
                if (sender is Control control && (!tooltip.Visible))
                {
                    tooltip.SetTooltip(control);
                }
            };
            control.MouseLeave += async (sender, args) =>
            {
                if (sender is not Control control || (!tooltip.Visible))
                {
                    return;
                }

                // Hiding waits the tooltip's HideDelay (100 ms as set in InitializeComponent),
                // then removes it through Invoke on the control's thread.
                await Task.Delay(tooltip.HideDelay);
                control.Invoke(tooltip.RemoveTooltip);
            };

            foreach (Control subControl in control.Controls)
            {
                SetToolTip(tooltip, subControl);
            }
        }

        /// <summary>
        /// Marshals to the UI thread when needed, because the resolver callback may deliver
        /// addresses from another thread.
        /// </summary>
        private void SetIpAddresses(string ipAddress1, string ipAddress2)
        {
            this.InvokeIfRequired(() =>
            {
                this.m_textBoxHostNameOrIpAddress1.Text = ipAddress1;
                this.m_textBoxHostNameOrIpAddress2.Text = ipAddress2;
            });
        }

        /// <summary>
        /// Runs on the LED worker thread. In HostNameOrIpAddress mode the endpoints come from the
        /// address boxes. The first address must be a valid IP address, and the second is added
        /// only when it is also valid. Otherwise the card's subtype selects the identifier type
        /// built from its serial number, and the endpoints are resolved over the network. Whatever
        /// happens, the finally block switches the LED icon back off.
        /// </summary>
        private void SwitchOnFrontLedDuringLocateTime()
        {
            try
            {
                var card = GetObject<XmcCard>();
                if (card.ConnectionMode == ConnectionMode.HostNameOrIpAddress)
                {
                    // Via IP
                    if (m_textBoxHostNameOrIpAddress1.Text.IsValidIpAddress())
                    {
                        // Both typed addresses use the fixed port 30740.
                        var endPoints = new List<IPEndPoint>() { new IPEndPoint(IPAddress.Parse(m_textBoxHostNameOrIpAddress1.Text), 30740) };
                        if (!string.IsNullOrEmpty(m_textBoxHostNameOrIpAddress2.Text) && m_textBoxHostNameOrIpAddress2.Text.IsValidIpAddress())
                        {
                            endPoints.Add(new IPEndPoint(IPAddress.Parse(m_textBoxHostNameOrIpAddress2.Text), 30740));
                        }

                        lock (_ledLocker)
                        {
                            LocateCard(endPoints);
                        }
                    }
                    else
                    {
                        _logger.Error("The IP address entered for the XMC card is malformed.");
                        DisplayMessage(Properties.Resources.CardPane_InvalidIpAddress, Properties.Resources.CardPane_Title_Error_While_Locating_Card);
                    }
                }
                else
                {
                    // Via Id
                    XmxDeviceNetworkNodeIdentifier id;
                    // Only the three card subtypes checked here can be located by serial number;
                    // any other subtype gets the not-supported message and stops before the lock
                    // is taken.
                    if (card is XmccCard)
                    {
                        id = new XmcDeviceNetworkNodeIdentifier(card.SerialNumber);
                    }
                    else if (card is XmcvsCard)
                    {
                        id = new XmvsDeviceNetworkNodeIdentifier(card.SerialNumber);
                    }
                    else if (card is XmcvCard)
                    {
                        id = new XmvDeviceNetworkNodeIdentifier(card.SerialNumber);
                    }
                    else
                    {
                        DisplayMessage(Properties.Resources.CardPane_Msg_Configuration_Not_Supported, Properties.Resources.CardPane_Title_Error_While_Locating_Card);
                        return;
                    }

                    lock (_ledLocker)
                    {
                        // Two separate waits of up to 5 seconds each: one for the service lookup
                        // and one, through the cancellation token, for endpoint resolution.
                        if (_provider.TryResolveService(id, XmxDeviceNetworkNode.MainServiceType, _resolvingTime, out XmxDeviceNetworkNodeService service))
                        {
                            using (var cts = new CancellationTokenSource(_resolvingTime))
                            {
                                if (service.TryResolveEndPoints(cts.Token, out IEnumerable<IPEndPoint> endPoints))
                                {
                                    LocateCard(endPoints);
                                }
                            }
                        }
                        else
                        {
                            DisplayMessage(Properties.Resources.CardPane_Msg_Card_Not_Resolved, Properties.Resources.CardPane_Title_Error_While_Locating_Card);
                        }
                    }
                }
            }
            catch (FormatException ex)
            {
                _logger.Error(ex);
                DisplayMessage(ex.Message, Properties.Resources.CardPane_Title_Error_While_Locating_Card);
            }
            catch (XnpException ex)
            {
                // Can occur when the card version does not support locate
                _logger.Error(ex);
                DisplayMessage(Properties.Resources.CardPane_Msg_Card_Version_Not_Supported, Properties.Resources.CardPane_Title_Error_While_Locating_Card);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Unknown error while locating the card.");
                LantariaMessageBox.ShowUnhandledError(this, Properties.Resources.CardPane_Msg_Unknown_Error, ex);
            }
            finally
            {
                SetFrontLedState(false);
            }
        }

        /// <summary>
        /// Connects to the first endpoint that answers; if none answers, the not-supported message
        /// is shown and no socket connection is attempted. After a successful request the LED icon
        /// turns on and the thread blocks for the full locate time. The socket is always
        /// disconnected in finally once a connection was attempted.
        /// </summary>
        private void LocateCard(IEnumerable<IPEndPoint> endPoints)
        {
            var socket = new XnpTcpSocket(Xmc16MessageFactory.Xmc16ResponseFactory);
            var endPoint = endPoints.GetFirstRespondingEndPoint();
            if (endPoint != null)
            {
                socket.Connect(endPoint);
            }
            else
            {
                DisplayMessage(Properties.Resources.CardPane_Msg_Configuration_Not_Supported, Properties.Resources.CardPane_Title_Error_While_Locating_Card);
                return;
            }
            
            try
            {
                if (socket.Connected)
                {
                    // Request locate
                    var response = socket.ExecuteRequest<LocateResponseXmc16Message>(
                        new LocateRequestXmc16Message((uint)_locatingTime.TotalSeconds));

                    // Only status 1 counts as an accepted locate; any other status shows the
                    // unexpected-answer message without lighting the icon.
                    if (response.StatusId == 1)
                    {
                        SetFrontLedState(true);
                        Thread.Sleep(_locatingTime);
                    }
                    else
                    {
                        DisplayMessage(Properties.Resources.CardPane_Msg_Unexpected_Answer_From_Card, Properties.Resources.CardPane_Title_Error_While_Locating_Card);
                    }
                }
                else
                {
                    DisplayMessage(Properties.Resources.CardPane_Msg_Card_Connection_Error, Properties.Resources.CardPane_Title_Error_While_Locating_Card);
                }
            }
            finally
            {
                socket.Disconnect(false);
            }
        }

        /// <summary>
        /// Posts itself to the UI thread with BeginInvoke when called from the worker. The worker
        /// therefore continues without waiting for the message box to close.
        /// </summary>
        private void DisplayMessage(string text, string caption)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, string>(DisplayMessage), text, caption);
                return;
            }

            LantariaMessageBox.ShowInformation(this, caption, text);
        }

        /// <summary>
        /// Image index 0 is LedOff and 1 is LedOn, matching the key names set on m_imageList in
        /// InitializeComponent.
        /// </summary>
        private void SetFrontLedState(bool switchedOn)
        {
            m_btnLedSwitch.ImageIndex = switchedOn ? 1 : 0;
        }

        /// <summary>
        /// Lists every card in the same rack that implements IVm600CardManager, sorted by name and
        /// shown as "TypeName - Name" with the manager in Tag. A null card only clears the list.
        /// </summary>
        private void PopulateManagedByCardComboBox(XmcCard card)
        {
            _comboBoxManagedByCard.ListBoxItems.Clear();

            if (card is not null)
            {
                foreach (var cm in card.Rack.Cards.OfType<IVm600CardManager>().OrderBy(m => m.Name))
                {
                    _comboBoxManagedByCard.ListBoxItems.Add(new NListBoxItem() { Text = cm.Type.Name + " - " + cm.Name, Tag = cm });
                }
            }
        }
        /// <summary>
        /// The managed-by-card row is shown only for OtherCardInRack. Hiding it also clears its
        /// selection, so no card stays selected for another mode.
        /// </summary>
        private void UpdateMangedByCardVisibility(XmcCard card)
        {
            var visible = card is not null && card.ManagedByMode == Vm600ManagedByMode.OtherCardInRack;

            _labelManagedByCard.Visible = visible;
            _comboBoxManagedByCard.Visible = visible;

            if (!visible)
            {
                _comboBoxManagedByCard.SelectedItem = null;
            }
        }
        #endregion

        #region Events
        #region Xmc level
        /// <summary>
        /// Locating blocks for seconds, so it runs on a separate monitored thread named "LED
        /// Thread" instead of the UI thread.
        /// </summary>
        private void OnLedSwitchPush(object sender, EventArgs e)
        {
            var thread = new MonitoredThread(SwitchOnFrontLedDuringLocateTime, "LED Thread", false);

            thread.Thread.Start();
        }

        /// <summary>
        /// Keeps 80 pixels for the rows below the picture and caps row 0 at 332. For example, a
        /// height of 300 gives row 0 a height of 220, and 500 gives 332. At 80 or less nothing
        /// changes.
        /// </summary>
        private void OnPanelXmcInformationResize(object sender, EventArgs e)
        {
            if (m_pnlXmcInformation.Height <= 80) return;
            if (m_pnlXmcInformation.Height - 80 > 332)
            {
                ((TableLayoutPanel)sender).RowStyles[0].Height = 332;
            }
            else
            {
                ((TableLayoutPanel)sender).RowStyles[0].Height = ((TableLayoutPanel)sender).Height - 80;
            }
        }

        /// <summary>
        /// Only notify code 15 is handled. The sub-item under the mouse is found in the notifying
        /// row, and its tagged tree node is activated; untagged cells are ignored.
        /// </summary>
        private void OnItemNotify(object sender, NLightUIItemNotifyData data)
        {
            if (data.NotifyCode != 15)
            {
                return;
            }

            if (data.Sender is not NTreeListNode node)
            {
                return;
            }

            NTreeListNodeSubItem selectedItem = null;
            foreach (NTreeListNodeSubItem subitem in node.SubItems)
            {
                if (IsSubItemSelected(subitem))
                {
                    selectedItem = subitem;
                    break;
                }
            }

            if (selectedItem?.Tag != null)
            {
                ((IHierarchicalTreeNode)selectedItem.Tag).ActivateNode();
            }
        }
        #endregion

        #region Binding card level events
        /// <summary>
        /// Refills the slot list with the slot numbers usable in the card's current rack whenever
        /// the rack type changes, or clears it without a card.
        /// </summary>
        private void OnRackTypeChanged(IBindable sender, BindableValueChangedArgs args)
        {
            var card = GetObject<XmcCard>();

            if (card is not null)
            {
                m_cbxSlot.Populate(card.GetUsableSlotNumbers(), i => i.ToString());
            }
            else
            {
                m_cbxSlot.ListBoxItems.Clear();
            }
        }

        /// <summary>
        /// Null text becomes an empty string, and surrounding spaces are trimmed before the value
        /// reaches discovery.
        /// </summary>
        private void OnSerialNumberChanged(object sender, EventArgs e)
        {
            _delayedIpDiscoveryCall.Start(m_txtSerialNumber.Text?.Trim() ?? string.Empty);
        }

        private void StartIpDiscovery(object serialNumber)
        {
            // The argument arrives as object from the delayed action and is cast back to string;
            // without a resolver nothing happens.
            _resolver?.NotifySerialNumberChanged((string)serialNumber);
        }

        private void OnSlotChanged(IBindable sender, BindableValueChangedArgs args)
        {
            var card = GetObject<XmcCard>();
            // The card id is the slot number padded to two digits, e.g. slot 3 shows "03"; empty
            // without a card.
            m_txtCardId.Text = card?.SlotNumber.ToString("00") ?? string.Empty;
        }

        /// <summary>
        /// HostNameOrIpAddress makes both address boxes editable and sets the address flag. Serial
        /// makes them read-only, clears the flag (which blanks them) and starts discovery at once
        /// with the current serial number text. Other modes change nothing.
        /// </summary>
        private void OnConnectionModeChanged(IBindable sender, BindableValueChangedArgs args)
        {
            switch ((ConnectionMode)args.Value)
            {
                case ConnectionMode.HostNameOrIpAddress:
                    m_textBoxHostNameOrIpAddress1.ReadOnly = false;
                    m_textBoxHostNameOrIpAddress2.ReadOnly = false;

                    if (!_isAddressBound)
                    {
                        BindHostNameOrIpAddress(true);
                    }
                    break;
                case ConnectionMode.Serial:
                    m_textBoxHostNameOrIpAddress1.ReadOnly = true;
                    m_textBoxHostNameOrIpAddress2.ReadOnly = true;

                    // Unbind host name from slot
                    if (_isAddressBound)
                    {
                        BindHostNameOrIpAddress(false);
                    }
                    StartIpDiscovery(m_txtSerialNumber.Text);
                    break;
            }
        }

        private void OnIpAddressChanged(IBindable sender, BindableValueChangedArgs args)
        {
        }

        /// <summary>
        /// Ignored while addresses are user-entered. Otherwise the first discovered entry fills box
        /// 1 and the second fills box 2. A missing entry becomes an empty string, so a single
        /// result clears box 2.
        /// </summary>
        private void OnResolverIpAddressUpdated(object sender, EventArgs<IEnumerable<string>> args)
        {
            if (_isAddressBound)
            {
                return;
            }
            // Lock UI from outside Configurator
            lock (Node)
            {
                string first = args.Data.Any() ? args.Data.First() : string.Empty;
                string second = args.Data.Count() > 1 ? args.Data.ElementAt(1) : string.Empty;
                SetIpAddresses(first, second);
            }
        }
        #endregion

        /// <summary>
        /// Refuses to export when validation reports errors that block activation. Otherwise it
        /// writes the chosen file with readback data and then a second file without it. For
        /// example, "card.xml" also yields "card.noReadback.xml", and a name without a dot past the
        /// first character gets the suffix appended. The success message appears only after both
        /// files are written.
        /// </summary>
        private void OnButtonExportConfigurationClick(object sender, EventArgs e)
        {
            Helper.Execute(this, () =>
            {

                var card = GetObject<XmcCard>();
                ValidationResultCollection validationResult = card.Validate();
                if (validationResult.ContainsBlockingErrorForActivation())
                {
                    LantariaMessageBox.ShowError(this, Properties.Resources.ExportDeviceConfiguration_MessageBoxTitle, Properties.Resources.ExportDeviceConfiguration_ConsistencyError);
                    return;
                }

                SaveFileDialog fileDialog = new SaveFileDialog
                {
                    Filter = Properties.Resources.ExportDeviceConfiguration_Filter + @"|*.xml",
                    FileName = card.Name + ".xml"
                };

                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // A true result means validation of the generated XML failed and an error was
                    // already shown, so the export stops.
                    if (CreateExportedConfigurationFile(card, fileDialog.FileName, true))
                    {
                        return;
                    }

                    string altFileName;
                    int index = fileDialog.FileName.LastIndexOf('.');
                    if (index > 0)
                    {
                        altFileName = fileDialog.FileName.Insert(index, NO_READBACK_STR);
                    }
                    else
                    {
                        altFileName = fileDialog.FileName + NO_READBACK_STR;
                    }

                    if (CreateExportedConfigurationFile(card, altFileName, false))
                    {
                        return;
                    }

                    LantariaMessageBox.ShowInformation(this, Properties.Resources.ExportDeviceConfiguration_MessageBoxTitle, Properties.Resources.ExportDeviceConfiguration_ConfigurationExportedSuccessfully);
                }
            }, _logger);
        }

        /// <summary>
        /// Writes the device configuration to memory and validates it as XML before anything
        /// touches the disk. It returns true after showing an error when validation fails, and
        /// false once the file is written. A trailing 0x00 byte is appended, and the leading bytes
        /// of UTF-8 preamble length are dropped. For example, 200 bytes plus the null give 201, and
        /// after dropping 3 preamble bytes 198 bytes are decoded.
        /// </summary>
        private bool CreateExportedConfigurationFile(XmcCard card, string fileName, bool writeReadback)
        {
            string configDataAsString;

            using (var tempMemoryStream = new MemoryStream())
            {
                XmcV2DeviceConfiguration.WriteForDevice(card, tempMemoryStream, writeReadback);

                // Rewinds so the validating reader starts at the beginning of the generated XML.
                tempMemoryStream.Seek(0, SeekOrigin.Begin);
                if (!XmcV2DeviceConfiguration.Validate(XmlReader.Create(tempMemoryStream), out var _))
                {
                    LantariaMessageBox.ShowError(this, Properties.Resources.ExportDeviceConfiguration_MessageBoxTitle, Properties.Resources.ExportDeviceConfiguration_ValidationError);
                    return true;
                }

                // Moves back to the end so the null byte is appended after the content rather than
                // overwriting it.
                tempMemoryStream.Seek(0, SeekOrigin.End);
                tempMemoryStream.WriteByte(0x00); // Add trailing null character

                // Skip the BOM marker at the beginning, only take the rest.
                int preambleLength = Encoding.UTF8.GetPreamble().Length;
                byte[] byteData = tempMemoryStream.ToArray();
                byte[] newBytes = new byte[byteData.Length - Encoding.UTF8.GetPreamble().Length];
                Array.Copy(byteData, Encoding.UTF8.GetPreamble().Length, newBytes, 0, byteData.Length - preambleLength);

                configDataAsString = Encoding.UTF8.GetString(newBytes);
            }

            // The decoded string, including its trailing null character, replaces any existing
            // file of that name.
            using (StreamWriter writer = new StreamWriter(fileName, false))
            {
                writer.Write(configDataAsString);
            }

            return false;
        }

        /// <summary>
        /// Asks before resetting buffers: a rate below one second, e.g. 500 ms, shows the
        /// high-data-rate question, and one second or more shows the reset question. On Yes, both
        /// branches restore the card's static buffer lengths and the default dynamic buffer lengths
        /// of dynamic and dual-shaft absolute blocks.
        /// </summary>
        private void OnStandardUpdateRateChanged(object sender, EventArgs args)
        {
            var card = GetObject<XmcCard>();
            if (card != null)
            {
                string message = card.StandardUpdateRate < TimeSpan.FromSeconds(1)
                    ? Properties.Resources.CardPane_ApplyHighDataRateBuffers
                    : Properties.Resources.CardPane_ResetBuffers;
                if (LantariaMessageBox.ShowQuestionYesNo(this, message) != DialogResult.Yes)
                {
                    return;
                }

                card.StaticData100MsBufferLength = XmcCard.STATIC_DATA_100MS_BUFFER_LENGTH;
                card.StaticData1SBufferLength = XmcCard.STATIC_DATA_1S_BUFFER_LENGTH;

                card.ProcessingBlocks.OfType<XmcDynamicProcessingBlock>().ForEach(pb => pb.SetDefaultDynamicBuffersLength());
                card.ProcessingBlocks.OfType<XmcDualShaftAbsoluteProcessingBlock>().ForEach(pb => pb.SetDefaultDynamicBuffersLength());
            }
        }

        /// <summary>
        /// Re-reads the bound card on every pulse and recomputes whether the managed-by-card row is
        /// visible.
        /// </summary>
        private void OnManagedByModeBindingListenerValueChangedPulsed(object sender, EventArgs e)
        {
            var card = GetObject<XmcCard>();

            UpdateMangedByCardVisibility(card);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Disposes the designer component container, which owns the image list, before the base
        /// pane disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources and wires the events this pane depends on. These are
        /// the information panel resize, LED button click, serial number text change, tree list
        /// item notify, export click, and the four binding watcher ValueChanged handlers.
        /// InputChannels is added as column 0 and Description as column 1, which the grouping
        /// methods rely on. Both address boxes start read-only until a connection mode is applied.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(CardPane));
            var columnInputChannels = new NTreeListColumn();
            var columnDescription = new NTreeListColumn();
            m_tlpMain = new TableLayoutPanel();
            m_pnlXmcInformation = new TableLayoutPanel();
            m_lblPartNumber = new Label();
            m_pnlPictureBox = new NUIPanel();
            m_xmcPictureBox = new PictureBox();
            tableLayoutPanel6 = new TableLayoutPanel();
            m_btnLedSwitch = new NButton();
            m_imageList = new ImageList(components);
            m_lblLed = new Label();
            m_txtPartNumber = new Label();
            m_tblCard = new NTreeList();
            m_tlpTop = new TableLayoutPanel();
            m_tlpTopLeft = new TableLayoutPanel();
            _labelManagedByMode = new Label();
            m_cbxConnectionMode = new LantariaComboBox();
            m_labelConnectionMode = new Label();
            m_cbxSlot = new LantariaComboBox();
            m_lblName = new Label();
            m_lblSerialNumber = new Label();
            m_lblSlot = new Label();
            m_txtName = new LantariaTextBox();
            m_txtSerialNumber = new LantariaTextBox();
            _comboBoxManagedByMode = new LantariaComboBox();
            m_tlpTopRight = new TableLayoutPanel();
            m_textBoxHostNameOrIpAddress2 = new LantariaTextBox();
            m_labelIpAddress2 = new Label();
            m_cbxUpdateRate = new LantariaComboBox();
            m_nButtonExportConfiguration = new NButton();
            m_txtCardId = new LantariaTextBox();
            m_lblCardId = new Label();
            m_labelIpAddress1 = new Label();
            m_textBoxHostNameOrIpAddress1 = new LantariaTextBox();
            m_edbState = new LantariaEnabledDisabledBox();
            m_lblState = new Label();
            m_labelUpdateRate = new LabelControl();
            m_labelControlHelpImage = new LabelControl();
            nuiPanel2 = new NUIPanel();
            tableLayoutPanel3 = new TableLayoutPanel();
            m_lblDescription = new Label();
            m_txtDescription = new LantariaRichTextBox();
            nSplitter1 = new NSplitter();
            nuiPanel1 = new NUIPanel();
            m_toolTip = new NTooltip();
            m_bwRackType = new BindingWatcher();
            m_bwSlot = new BindingWatcher();
            m_bwConnectionMode = new BindingWatcher();
            m_bwHostNameOrAddress = new BindingWatcher();
            _labelManagedByCard = new Label();
            _comboBoxManagedByCard = new LantariaComboBox();
            m_tlpMain.SuspendLayout();
            m_pnlXmcInformation.SuspendLayout();
            m_pnlPictureBox.SuspendLayout();
            ((ISupportInitialize)m_xmcPictureBox).BeginInit();
            tableLayoutPanel6.SuspendLayout();
            m_tlpTop.SuspendLayout();
            m_tlpTopLeft.SuspendLayout();
            m_tlpTopRight.SuspendLayout();
            nuiPanel2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            nuiPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // m_tlpMain
            // 
            resources.ApplyResources(m_tlpMain, "m_tlpMain");
            m_tlpMain.Controls.Add(m_pnlXmcInformation, 0, 1);
            m_tlpMain.Controls.Add(m_tblCard, 1, 1);
            m_tlpMain.Controls.Add(m_tlpTop, 0, 0);
            m_tlpMain.Name = "m_tlpMain";
            // 
            // m_pnlXmcInformation
            // 
            resources.ApplyResources(m_pnlXmcInformation, "m_pnlXmcInformation");
            m_pnlXmcInformation.Controls.Add(m_lblPartNumber, 0, 2);
            m_pnlXmcInformation.Controls.Add(m_pnlPictureBox, 0, 0);
            m_pnlXmcInformation.Controls.Add(tableLayoutPanel6, 0, 5);
            m_pnlXmcInformation.Controls.Add(m_txtPartNumber, 0, 3);
            m_pnlXmcInformation.Name = "m_pnlXmcInformation";
            m_pnlXmcInformation.Resize += OnPanelXmcInformationResize;
            // 
            // m_lblPartNumber
            // 
            resources.ApplyResources(m_lblPartNumber, "m_lblPartNumber");
            m_lblPartNumber.Name = "m_lblPartNumber";
            // 
            // m_pnlPictureBox
            // 
            m_pnlPictureBox.Controls.Add(m_xmcPictureBox);
            resources.ApplyResources(m_pnlPictureBox, "m_pnlPictureBox");
            m_pnlPictureBox.Name = "m_pnlPictureBox";
            m_pnlPictureBox.TabStop = false;
            m_pnlPictureBox.UseCustomScrollBars = true;
            // 
            // m_xmcPictureBox
            // 
            m_xmcPictureBox.BackColor = Color.White;
            m_xmcPictureBox.BackgroundImage = Properties.Resources.Xmc16Picture;
            resources.ApplyResources(m_xmcPictureBox, "m_xmcPictureBox");
            m_xmcPictureBox.Name = "m_xmcPictureBox";
            m_xmcPictureBox.TabStop = false;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(tableLayoutPanel6, "tableLayoutPanel6");
            tableLayoutPanel6.Controls.Add(m_btnLedSwitch, 0, 0);
            tableLayoutPanel6.Controls.Add(m_lblLed, 0, 0);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // m_btnLedSwitch
            // 
            m_btnLedSwitch.ButtonProperties.BorderOffset = 2;
            resources.ApplyResources(m_btnLedSwitch, "m_btnLedSwitch");
            m_btnLedSwitch.ImageList = m_imageList;
            m_btnLedSwitch.Name = "m_btnLedSwitch";
            m_btnLedSwitch.TabStop = false;
            m_btnLedSwitch.UseVisualStyleBackColor = false;
            m_btnLedSwitch.Click += OnLedSwitchPush;
            // 
            // m_imageList
            // 
            m_imageList.ImageStream = (ImageListStreamer)resources.GetObject("m_imageList.ImageStream");
            m_imageList.TransparentColor = Color.Transparent;
            m_imageList.Images.SetKeyName(0, "LedOff");
            m_imageList.Images.SetKeyName(1, "LedOn");
            // 
            // m_lblLed
            // 
            resources.ApplyResources(m_lblLed, "m_lblLed");
            m_lblLed.Name = "m_lblLed";
            // 
            // m_txtPartNumber
            // 
            resources.ApplyResources(m_txtPartNumber, "m_txtPartNumber");
            m_txtPartNumber.Name = "m_txtPartNumber";
            // 
            // m_tblCard
            // 
            columnInputChannels.Header.Name = resources.GetString("columnInputChannels.Header.Name");
            columnInputChannels.Header.Text = resources.GetString("columnInputChannels.Header.Text");
            columnInputChannels.Name = "InputChannels";
            columnInputChannels.Width = 80;
            columnDescription.Header.Name = resources.GetString("columnDescription.Header.Name");
            columnDescription.Header.Text = resources.GetString("columnDescription.Header.Text");
            columnDescription.Name = "Description";
            m_tblCard.Columns.AddRange(new NTreeListColumn[] { columnInputChannels, columnDescription });
            resources.ApplyResources(m_tblCard, "m_tblCard");
            m_tblCard.Name = "m_tblCard";
            m_tblCard.ItemNotify += OnItemNotify;
            // 
            // m_tlpTop
            // 
            resources.ApplyResources(m_tlpTop, "m_tlpTop");
            m_tlpMain.SetColumnSpan(m_tlpTop, 2);
            m_tlpTop.Controls.Add(m_tlpTopLeft, 0, 0);
            m_tlpTop.Controls.Add(m_tlpTopRight, 2, 0);
            m_tlpTop.Name = "m_tlpTop";
            // 
            // m_tlpTopLeft
            // 
            resources.ApplyResources(m_tlpTopLeft, "m_tlpTopLeft");
            m_tlpTopLeft.Controls.Add(_comboBoxManagedByCard, 1, 5);
            m_tlpTopLeft.Controls.Add(_labelManagedByCard, 0, 5);
            m_tlpTopLeft.Controls.Add(_labelManagedByMode, 0, 4);
            m_tlpTopLeft.Controls.Add(m_cbxConnectionMode, 1, 3);
            m_tlpTopLeft.Controls.Add(m_labelConnectionMode, 0, 3);
            m_tlpTopLeft.Controls.Add(m_cbxSlot, 1, 1);
            m_tlpTopLeft.Controls.Add(m_lblName, 0, 0);
            m_tlpTopLeft.Controls.Add(m_lblSerialNumber, 0, 2);
            m_tlpTopLeft.Controls.Add(m_lblSlot, 0, 1);
            m_tlpTopLeft.Controls.Add(m_txtName, 1, 0);
            m_tlpTopLeft.Controls.Add(m_txtSerialNumber, 1, 2);
            m_tlpTopLeft.Controls.Add(_comboBoxManagedByMode, 1, 4);
            m_tlpTopLeft.Name = "m_tlpTopLeft";
            // 
            // _labelManagedByMode
            // 
            resources.ApplyResources(_labelManagedByMode, "_labelManagedByMode");
            _labelManagedByMode.Name = "_labelManagedByMode";
            // 
            // m_cbxConnectionMode
            // 
            resources.ApplyResources(m_cbxConnectionMode, "m_cbxConnectionMode");
            m_cbxConnectionMode.DropDownWidth = 0;
            m_cbxConnectionMode.Editable = false;
            m_cbxConnectionMode.FieldReadOnly = false;
            m_cbxConnectionMode.ImageList = null;
            m_cbxConnectionMode.Name = "m_cbxConnectionMode";
            m_cbxConnectionMode.SelectedIndex = -1;
            m_cbxConnectionMode.SelectedItem = null;
            m_cbxConnectionMode.SelectedValue = null;
            m_cbxConnectionMode.Sorted = false;
            m_cbxConnectionMode.UseAutoDropDownWidth = true;
            m_cbxConnectionMode.UseAutoFill = true;
            // 
            // m_labelConnectionMode
            // 
            resources.ApplyResources(m_labelConnectionMode, "m_labelConnectionMode");
            m_labelConnectionMode.Name = "m_labelConnectionMode";
            // 
            // m_cbxSlot
            // 
            resources.ApplyResources(m_cbxSlot, "m_cbxSlot");
            m_cbxSlot.DropDownWidth = 0;
            m_cbxSlot.Editable = false;
            m_cbxSlot.FieldReadOnly = false;
            m_cbxSlot.ImageList = null;
            m_cbxSlot.Name = "m_cbxSlot";
            m_cbxSlot.SelectedIndex = -1;
            m_cbxSlot.SelectedItem = null;
            m_cbxSlot.SelectedValue = null;
            m_cbxSlot.Sorted = false;
            m_cbxSlot.UseAutoDropDownWidth = true;
            m_cbxSlot.UseAutoFill = true;
            // 
            // m_lblName
            // 
            resources.ApplyResources(m_lblName, "m_lblName");
            m_lblName.Name = "m_lblName";
            // 
            // m_lblSerialNumber
            // 
            resources.ApplyResources(m_lblSerialNumber, "m_lblSerialNumber");
            m_lblSerialNumber.Name = "m_lblSerialNumber";
            // 
            // m_lblSlot
            // 
            resources.ApplyResources(m_lblSlot, "m_lblSlot");
            m_lblSlot.Name = "m_lblSlot";
            // 
            // m_txtName
            // 
            resources.ApplyResources(m_txtName, "m_txtName");
            m_txtName.FieldReadOnly = false;
            m_txtName.InformationMessage = "";
            m_txtName.IsForwardNavigation = false;
            m_txtName.Name = "m_txtName";
            m_txtName.NavigationName = null;
            m_txtName.ReadOnly = false;
            m_txtName.ShowNavigation = false;
            m_txtName.UseDefaultLookAndFeel = true;
            m_txtName.UseSystemPasswordChar = false;
            // 
            // m_txtSerialNumber
            // 
            resources.ApplyResources(m_txtSerialNumber, "m_txtSerialNumber");
            m_txtSerialNumber.FieldReadOnly = false;
            m_txtSerialNumber.InformationMessage = "";
            m_txtSerialNumber.IsForwardNavigation = false;
            m_txtSerialNumber.Name = "m_txtSerialNumber";
            m_txtSerialNumber.NavigationName = null;
            m_txtSerialNumber.ReadOnly = false;
            m_txtSerialNumber.ShowNavigation = false;
            m_txtSerialNumber.UseDefaultLookAndFeel = true;
            m_txtSerialNumber.UseSystemPasswordChar = false;
            m_txtSerialNumber.TextChanged += OnSerialNumberChanged;
            // 
            // _comboBoxManagedByMode
            // 
            resources.ApplyResources(_comboBoxManagedByMode, "_comboBoxManagedByMode");
            _comboBoxManagedByMode.ListProperties.CheckBoxDataMember = "";
            _comboBoxManagedByMode.ListProperties.DataSource = null;
            _comboBoxManagedByMode.ListProperties.DisplayMember = "";
            _comboBoxManagedByMode.Name = "_comboBoxManagedByMode";
            // 
            // m_tlpTopRight
            // 
            resources.ApplyResources(m_tlpTopRight, "m_tlpTopRight");
            m_tlpTopRight.Controls.Add(m_textBoxHostNameOrIpAddress2, 2, 4);
            m_tlpTopRight.Controls.Add(m_labelIpAddress2, 0, 4);
            m_tlpTopRight.Controls.Add(m_cbxUpdateRate, 2, 2);
            m_tlpTopRight.Controls.Add(m_nButtonExportConfiguration, 0, 5);
            m_tlpTopRight.Controls.Add(m_txtCardId, 2, 1);
            m_tlpTopRight.Controls.Add(m_lblCardId, 0, 1);
            m_tlpTopRight.Controls.Add(m_labelIpAddress1, 0, 3);
            m_tlpTopRight.Controls.Add(m_textBoxHostNameOrIpAddress1, 2, 3);
            m_tlpTopRight.Controls.Add(m_edbState, 2, 0);
            m_tlpTopRight.Controls.Add(m_lblState, 0, 0);
            m_tlpTopRight.Controls.Add(m_labelUpdateRate, 0, 2);
            m_tlpTopRight.Controls.Add(m_labelControlHelpImage, 1, 2);
            m_tlpTopRight.Name = "m_tlpTopRight";
            // 
            // m_textBoxHostNameOrIpAddress2
            // 
            resources.ApplyResources(m_textBoxHostNameOrIpAddress2, "m_textBoxHostNameOrIpAddress2");
            m_textBoxHostNameOrIpAddress2.BackColor = Color.Transparent;
            m_textBoxHostNameOrIpAddress2.FieldReadOnly = false;
            m_textBoxHostNameOrIpAddress2.InformationMessage = "";
            m_textBoxHostNameOrIpAddress2.IsForwardNavigation = false;
            m_textBoxHostNameOrIpAddress2.Name = "m_textBoxHostNameOrIpAddress2";
            m_textBoxHostNameOrIpAddress2.NavigationName = null;
            m_textBoxHostNameOrIpAddress2.ReadOnly = true;
            m_textBoxHostNameOrIpAddress2.ShowNavigation = false;
            m_textBoxHostNameOrIpAddress2.TabStop = false;
            m_textBoxHostNameOrIpAddress2.UseDefaultLookAndFeel = true;
            m_textBoxHostNameOrIpAddress2.UseSystemPasswordChar = false;
            // 
            // m_labelIpAddress2
            // 
            resources.ApplyResources(m_labelIpAddress2, "m_labelIpAddress2");
            m_labelIpAddress2.Name = "m_labelIpAddress2";
            // 
            // m_cbxUpdateRate
            // 
            resources.ApplyResources(m_cbxUpdateRate, "m_cbxUpdateRate");
            m_cbxUpdateRate.DropDownWidth = 0;
            m_cbxUpdateRate.Editable = false;
            m_cbxUpdateRate.FieldReadOnly = false;
            m_cbxUpdateRate.ImageList = null;
            m_cbxUpdateRate.Name = "m_cbxUpdateRate";
            m_cbxUpdateRate.SelectedIndex = -1;
            m_cbxUpdateRate.SelectedItem = null;
            m_cbxUpdateRate.SelectedValue = null;
            m_cbxUpdateRate.Sorted = false;
            m_cbxUpdateRate.UseAutoDropDownWidth = true;
            m_cbxUpdateRate.UseAutoFill = true;
            // 
            // m_nButtonExportConfiguration
            // 
            resources.ApplyResources(m_nButtonExportConfiguration, "m_nButtonExportConfiguration");
            m_tlpTopRight.SetColumnSpan(m_nButtonExportConfiguration, 3);
            m_nButtonExportConfiguration.Name = "m_nButtonExportConfiguration";
            m_nButtonExportConfiguration.UseVisualStyleBackColor = false;
            m_nButtonExportConfiguration.Click += OnButtonExportConfigurationClick;
            // 
            // m_txtCardId
            // 
            resources.ApplyResources(m_txtCardId, "m_txtCardId");
            m_txtCardId.BackColor = Color.Transparent;
            m_txtCardId.FieldReadOnly = false;
            m_txtCardId.InformationMessage = "";
            m_txtCardId.IsForwardNavigation = false;
            m_txtCardId.Name = "m_txtCardId";
            m_txtCardId.NavigationName = null;
            m_txtCardId.ReadOnly = true;
            m_txtCardId.ShowNavigation = false;
            m_txtCardId.TabStop = false;
            m_txtCardId.UseDefaultLookAndFeel = true;
            m_txtCardId.UseSystemPasswordChar = false;
            // 
            // m_lblCardId
            // 
            resources.ApplyResources(m_lblCardId, "m_lblCardId");
            m_lblCardId.Name = "m_lblCardId";
            // 
            // m_labelIpAddress1
            // 
            resources.ApplyResources(m_labelIpAddress1, "m_labelIpAddress1");
            m_labelIpAddress1.Name = "m_labelIpAddress1";
            // 
            // m_textBoxHostNameOrIpAddress1
            // 
            resources.ApplyResources(m_textBoxHostNameOrIpAddress1, "m_textBoxHostNameOrIpAddress1");
            m_textBoxHostNameOrIpAddress1.BackColor = Color.Transparent;
            m_textBoxHostNameOrIpAddress1.FieldReadOnly = false;
            m_textBoxHostNameOrIpAddress1.InformationMessage = "";
            m_textBoxHostNameOrIpAddress1.IsForwardNavigation = false;
            m_textBoxHostNameOrIpAddress1.Name = "m_textBoxHostNameOrIpAddress1";
            m_textBoxHostNameOrIpAddress1.NavigationName = null;
            m_textBoxHostNameOrIpAddress1.ReadOnly = true;
            m_textBoxHostNameOrIpAddress1.ShowNavigation = false;
            m_textBoxHostNameOrIpAddress1.TabStop = false;
            m_textBoxHostNameOrIpAddress1.UseDefaultLookAndFeel = true;
            m_textBoxHostNameOrIpAddress1.UseSystemPasswordChar = false;
            // 
            // m_edbState
            // 
            resources.ApplyResources(m_edbState, "m_edbState");
            m_edbState.Name = "m_edbState";
            m_edbState.Value = false;
            // 
            // m_lblState
            // 
            resources.ApplyResources(m_lblState, "m_lblState");
            m_lblState.Name = "m_lblState";
            // 
            // m_labelUpdateRate
            // 
            resources.ApplyResources(m_labelUpdateRate, "m_labelUpdateRate");
            m_labelUpdateRate.Name = "m_labelUpdateRate";
            // 
            // m_labelControlHelpImage
            // 
            m_labelControlHelpImage.Appearance.Image = Properties.Resources.img_help;
            m_labelControlHelpImage.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
            m_labelControlHelpImage.Appearance.Options.UseImage = true;
            m_labelControlHelpImage.Appearance.Options.UseImageAlign = true;
            resources.ApplyResources(m_labelControlHelpImage, "m_labelControlHelpImage");
            m_labelControlHelpImage.Name = "m_labelControlHelpImage";
            // 
            // nuiPanel2
            // 
            nuiPanel2.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            nuiPanel2.Controls.Add(tableLayoutPanel3);
            resources.ApplyResources(nuiPanel2, "nuiPanel2");
            nuiPanel2.Name = "nuiPanel2";
            nuiPanel2.UseCustomScrollBars = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.Controls.Add(m_lblDescription, 0, 0);
            tableLayoutPanel3.Controls.Add(m_txtDescription, 0, 1);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(m_lblDescription, "m_lblDescription");
            m_lblDescription.Name = "m_lblDescription";
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(m_txtDescription, "m_txtDescription");
            m_txtDescription.HiglightColor = RtfColor.White;
            m_txtDescription.IsCut = false;
            m_txtDescription.Name = "m_txtDescription";
            m_txtDescription.SelectionNumbered = false;
            m_txtDescription.TextColor = RtfColor.Black;
            m_txtDescription.Value = "";
            // 
            // nSplitter1
            // 
            resources.ApplyResources(nSplitter1, "nSplitter1");
            nSplitter1.Name = "nSplitter1";
            nSplitter1.TabStop = false;
            // 
            // nuiPanel1
            // 
            nuiPanel1.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            nuiPanel1.Controls.Add(m_tlpMain);
            resources.ApplyResources(nuiPanel1, "nuiPanel1");
            nuiPanel1.Name = "nuiPanel1";
            nuiPanel1.UseCustomScrollBars = true;
            // 
            // m_toolTip
            // 
            m_toolTip.Content.AutoSizeMask = Nevron.UI.AutoSizeMask.Width | Nevron.UI.AutoSizeMask.Height;
            m_toolTip.Content.ImageAlign = ContentAlignment.TopLeft;
            m_toolTip.Content.Text = resources.GetString("m_toolTip.Content.Text");
            m_toolTip.Content.TextAlign = ContentAlignment.TopLeft;
            m_toolTip.Content.TreatAsOneEntity = false;
            m_toolTip.Heading.AutoSizeMask = Nevron.UI.AutoSizeMask.Width | Nevron.UI.AutoSizeMask.Height;
            m_toolTip.Heading.ImageAlign = ContentAlignment.TopLeft;
            m_toolTip.Heading.TextAlign = ContentAlignment.TopLeft;
            m_toolTip.Heading.TreatAsOneEntity = false;
            m_toolTip.HideDelay = 100;
            m_toolTip.ShowDelay = 700;
            // 
            // binding watchers
            // 
            m_bwRackType.ValueChanged += OnRackTypeChanged;
            m_bwSlot.ValueChanged += OnSlotChanged;
            m_bwConnectionMode.ValueChanged += OnConnectionModeChanged;
            m_bwHostNameOrAddress.ValueChanged += OnIpAddressChanged;
            // 
            // _labelManagedByCard
            // 
            resources.ApplyResources(_labelManagedByCard, "_labelManagedByCard");
            _labelManagedByCard.Name = "_labelManagedByCard";
            // 
            // _comboBoxManagedByCard
            // 
            resources.ApplyResources(_comboBoxManagedByCard, "_comboBoxManagedByCard");
            _comboBoxManagedByCard.ListProperties.CheckBoxDataMember = "";
            _comboBoxManagedByCard.ListProperties.DataSource = null;
            _comboBoxManagedByCard.ListProperties.DisplayMember = "";
            _comboBoxManagedByCard.Name = "_comboBoxManagedByCard";
            // 
            // CardPane
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(nuiPanel1);
            Controls.Add(nSplitter1);
            Controls.Add(nuiPanel2);
            Name = "CardPane";
            m_tlpMain.ResumeLayout(false);
            m_tlpMain.PerformLayout();
            m_pnlXmcInformation.ResumeLayout(false);
            m_pnlXmcInformation.PerformLayout();
            m_pnlPictureBox.ResumeLayout(false);
            ((ISupportInitialize)m_xmcPictureBox).EndInit();
            tableLayoutPanel6.ResumeLayout(false);
            tableLayoutPanel6.PerformLayout();
            m_tlpTop.ResumeLayout(false);
            m_tlpTop.PerformLayout();
            m_tlpTopLeft.ResumeLayout(false);
            m_tlpTopLeft.PerformLayout();
            m_tlpTopRight.ResumeLayout(false);
            m_tlpTopRight.PerformLayout();
            nuiPanel2.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            nuiPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
