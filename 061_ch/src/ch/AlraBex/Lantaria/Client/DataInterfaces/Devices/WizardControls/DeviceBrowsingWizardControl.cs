/*
 * A wizard page that lets the user choose devices either from a grid filled by network discovery
 * or by typing IP addresses by hand. On first load it asks the device type provider for network
 * node providers, subscribes to their found and lost events and starts discovery. Found nodes with
 * a main network service are added once to a binding list bound to the grid, and lost nodes are
 * removed. Validation writes the chosen devices or addresses into the shared selection context,
 * and every selection or mode change runs validation again to set Next and Finish. Dispose stops
 * and releases the providers.
 */
using System;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms.Wizard;
using ch.AlraBex.Lantaria.Configuration.Utils;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.WizardControls
{
    using Resources = ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties.Resources;
    public partial class DeviceBrowsingWizardControl : WizardContentPaneBase
    {
        #region members
        /// <summary>
        /// Null until OnFirstLoad runs InitializeProviders, and null again after DisposeProviders,
        /// which returns early when it is null.
        /// </summary>
        List<INetworkNodeProvider<INetworkNode>> _networkNodeProviders;
        /// <summary>
        /// The grid's data source; every read and change happens under _lock, and DisposeProviders
        /// sets it to null.
        /// </summary>
        BindingList<DiscoveredDeviceIdentifier> _foundDevices;
        readonly DeviceTypeInformationProvider _deviceTypeInformationProvider;
        readonly DeviceSelectionContext _context;
        /// <summary>
        /// Maps each found node identifier to the provider that reported it, so a later service
        /// availability change can be checked against the right provider; guarded by
        /// _networkNodeProvidersByIdentifierLock.
        /// </summary>
        readonly Dictionary<INetworkNodeIdentifier, INetworkNodeProvider<INetworkNode>> _networkNodeProvidersByIdentifier;
        readonly object _lock = new object();
        readonly object _networkNodeProvidersByIdentifierLock = new object();
        #endregion

        #region constructors
        public DeviceBrowsingWizardControl(DeviceTypeInformationProvider deviceTypeInformationProvider, DeviceSelectionContext context)
            : base(Resources.DeviceBrowsingStep_TitleShort, Resources.DeviceBrowsingStep_TitleLong)
        {
            _context = context;
            _networkNodeProvidersByIdentifier = new Dictionary<INetworkNodeIdentifier, INetworkNodeProvider<INetworkNode>>();
            InitializeComponent();
            // The prompt and the parser in OnValidated both use the current culture's list
            // separator, so the hint shows the same separator the user must type.
            m_txtIpAddress.Properties.NullValuePrompt = String.Format(Resources.DeviceBrowsing_IpDefaultText, System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator);
            _foundDevices = new BindingList<DiscoveredDeviceIdentifier>();
            m_gridDevices.DataSource = _foundDevices;
            _deviceTypeInformationProvider = deviceTypeInformationProvider;
        }
        #endregion

        #region WizardContentPaneBase
        /// <summary>
        /// Discovery starts only here, not in the constructor, so no provider runs until the page
        /// is first shown.
        /// </summary>
        protected override void OnFirstLoad()
        {
            base.OnFirstLoad();
            InitializeProviders();
            UpdateControlState(this);
        }

        /// <summary>
        /// Besides returning validity, this writes the result into _context and may set an error on
        /// the IP box, so every call from UpdateControlState has these side effects. In discovery
        /// mode it is valid only with at least one selected device; otherwise the whole text must
        /// parse as addresses split on the first character of the list separator.
        /// </summary>
        public override bool OnValidated()
        {
            ClearErrors();
            if (IsUsingDiscovery)
            {
                _context.DiscoveredDevices = SelectedNetworkNodes;
                return SelectedNetworkNodes.Any();
            }
            if (System.Net.IPAddressExtension.ParseAddresses(m_txtIpAddress.Text, out var addresses, System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator[0]))
            {
                _context.ManuallySpecifiedDevices = addresses.Select(a => new ManualDeviceIdentifier(a)).ToArray();
                return true;
            }
            SetError(m_txtIpAddress, String.Format(Resources.DeviceBrowsing_InvalidIp, System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator));
            return false;
        }

        /// <summary>
        /// Runs on first load, on grid selection changes and when the user switches mode, so the
        /// buttons follow the current input.
        /// </summary>
        protected override void UpdateControlState(object sender)
        {
            // Slightly annoying special case: Finish and Next might be allowed at the same time, e.g. when simply navigating
            // a wizard via Next. But in our case, there's also cases when only Finish or Next is allowed. Since the former is
            // mutually exclusive with the latter, we set Next and Finish in a single statement.
            AllowFinish = AllowNext = OnValidated();
        }

        #endregion
        #region events
        public event EventHandler<DeviceBrowsingWizardControl, EventArgs<bool>> IsUsingDiscoveryChanged;

        /// <summary>
        /// Both check edits share RadioGroupIndex 0 in the designer, so checking the manual IP
        /// option clears this one and the value is false.
        /// </summary>
        public bool IsUsingDiscovery => m_checkEditAvailable.Checked;

        /// <summary>
        /// The grid read is passed to InvokeIfRequired and nodes is returned right after, so the
        /// value is set only if the action has already run when the call returns.
        /// </summary>
        public IEnumerable<DiscoveredDeviceIdentifier> SelectedNetworkNodes
        {
            get
            {
                IEnumerable<DiscoveredDeviceIdentifier> nodes = null;
                Action a = () =>
                {
                    lock (_lock)
                    {
                        var view = (ColumnView) m_gridDevices.MainView;
                        int[] d = view.GetSelectedRows();
                        // The type test drops selected handles whose row is not a
                        // DiscoveredDeviceIdentifier, and Distinct removes repeated rows before
                        // the array snapshot is taken inside the lock.
                        nodes = d.Where(h => view.GetRow(h) is DiscoveredDeviceIdentifier)
                            .Select(h => (DiscoveredDeviceIdentifier) view.GetRow(h)).Distinct().ToArray();
                    }
                };
                this.InvokeIfRequired(a);
                return nodes;
            }
        }

        protected virtual void InvokeIsUsingDiscoveryChanged()
        {
            IsUsingDiscoveryChanged?.Invoke(this, new EventArgs<bool>(IsUsingDiscovery));
        }

        /// <summary>
        /// Wired to the discovery check edit only, but through the shared radio group it also fires
        /// when the manual IP option is chosen.
        /// </summary>
        private void OnDiscoveryCheckedChanged(object sender, EventArgs e)
        {
            _context.IsUsingDiscovery = IsUsingDiscovery;
            InvokeIsUsingDiscoveryChanged();
        }
        #endregion

        #region service discovery
        void InitializeProviders()
        {
            var providers = _deviceTypeInformationProvider.GetNetworkNodeProviders();
            _networkNodeProviders = providers.ToList();
            // Handlers are attached before StartDiscovery so that nodes reported as soon as
            // discovery starts are not missed.
            foreach (var provider in _networkNodeProviders.ToList())
            {
                provider.NetworkNodeFound += OnNetworkNodeFound;
                provider.NetworkNodeLost += OnNetworkNodeLost;
                provider.StartDiscovery();
            }
        }

        /// <summary>
        /// Called from Dispose after base.Dispose. Because both fields are set to null, a second
        /// call does nothing.
        /// </summary>
        void DisposeProviders()
        {
            if (_foundDevices != null)
            {
                lock (_lock)
                {
                    _foundDevices.Clear();
                    _foundDevices = null;
                }
            }
            if (_networkNodeProviders == null)
            {
                return;
            }
            foreach (var provider in _networkNodeProviders)
            {
                // Discovery is stopped before the handlers are detached, then each provider is
                // disposed.
                provider.StopDiscovery();
                provider.NetworkNodeFound -= OnNetworkNodeFound;
                provider.NetworkNodeLost -= OnNetworkNodeLost;
                provider.Dispose();
            }
            _networkNodeProviders = null;
        }

        private void OnNetworkNodeLost(object o, EventArgs<INetworkNode> networkNodeEventArgs)
        {
            Action removeNode = () =>
            {
                lock (_lock)
                {
                    // The match uses the node object itself, whereas adding compares identifiers,
                    // so a lost node is removed only if it is the same instance that was added.
                    var deviceId = _foundDevices.FirstOrDefault(d => d.NetworkNode == networkNodeEventArgs.Data);
                    if (deviceId != null)
                    {
                        networkNodeEventArgs.Data.ServiceAvailabilityChanged -= OnNetworkNodeServiceAvailabilityChanged;
                        _foundDevices.Remove(deviceId);
                    }
                }
            };
            this.InvokeIfRequired(removeNode);
        }

        /// <summary>
        /// Each found node is recorded in _networkNodeProvidersByIdentifier by its identifier,
        /// replacing any earlier entry, so a provider that reports the same identifier twice keeps
        /// the latest provider. Entries are never removed on loss, so a node that comes back later
        /// overwrites its old entry.
        /// </summary>
        private void OnNetworkNodeFound(object o, EventArgs<INetworkNode> networkNodeEventArgs)
        {
            // The sender must be the provider; any other sender makes this cast throw.
            var provider = (INetworkNodeProvider<INetworkNode>)o;

            lock (_networkNodeProvidersByIdentifierLock)
            {
                _networkNodeProvidersByIdentifier[networkNodeEventArgs.Data.Identifier] = provider;
            }

            // Subscribing even when the node is not yet supported lets it be checked again when
            // its services change.
            networkNodeEventArgs.Data.ServiceAvailabilityChanged += OnNetworkNodeServiceAvailabilityChanged;
            AddDeviceIfNeeded(provider, networkNodeEventArgs.Data);
        }
        /// <summary>
        /// Only nodes whose identifier was recorded in OnNetworkNodeFound are checked again; others
        /// are ignored.
        /// </summary>
        void OnNetworkNodeServiceAvailabilityChanged(object sender, EventArgs e)
        {
            if (sender is INetworkNode networkNode)
            {
                var available = false;
                INetworkNodeProvider<INetworkNode> provider;
                lock (_networkNodeProvidersByIdentifierLock)
                {
                    available = _networkNodeProvidersByIdentifier.TryGetValue(networkNode.Identifier, out provider);
                }
                if (available)
                {
                    AddDeviceIfNeeded(provider, networkNode);
                }
            }
        }
        void AddDeviceIfNeeded(INetworkNodeProvider<INetworkNode> provider, INetworkNode networkNode)
        {
            Action addDevice = () =>
            {
                lock (_lock)
                {
                    // A node counts as supported if any service of any of its node services is an
                    // IMainNetworkService. For example, a node with two node services, none main,
                    // is skipped; after an availability change adds a main service it is added
                    // once, and later changes find its identifier already in the list.
                    var supported = networkNode.NetworkNodeServices.SelectMany(x => x.NetworkServices).OfType<IMainNetworkService>().Any();
                    if (supported && !_foundDevices.Any(id => id.NetworkNode.Identifier.Equals(networkNode.Identifier)))
                    {
                        // If the device type provider cannot describe the node, it stays out of
                        // the grid.
                        if (_deviceTypeInformationProvider.TryGetDeviceTypeInformation(provider, networkNode, out var typeInformation))
                        {
                            _foundDevices.Add(new DiscoveredDeviceIdentifier(networkNode, typeInformation));
                            // New rows land in a group, so groups are expanded again and columns
                            // refitted after each add.
                            m_viewMain.ExpandAllGroups();
                            m_viewMain.BestFitColumns();
                        }
                    }
                }
            };
            // Invoked through the grid control, the same control whose list and view the action
            // changes.
            m_viewMain.GridControl.InvokeIfRequired(addDevice);
        }

        #endregion
        #region event callbacks
        void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdateControlState(sender);
        }

        void OnSearchBoxSearchTextChanged(string searchedText)
        {
            // The grid hides its filter panel and column filters, so this search box is the only
            // filter the user has.
            m_viewMain.FilterOnAllColumns(searchedText);
        }

        /// <summary>
        /// Entering the grid switches to discovery mode, so a device can be picked without first
        /// ticking the option.
        /// </summary>
        private void OnDeviceBrowserEnter(object sender, EventArgs e)
        {
            m_checkEditAvailable.Checked = true;
            UpdateControlState(sender);
        }

        /// <summary>
        /// Clicking the IP box switches to manual mode, which clears discovery through the shared
        /// radio group.
        /// </summary>
        private void OnManualIpClick(object sender, EventArgs e)
        {
            m_checkEditIpAddress.Checked = true;
            UpdateControlState(sender);
        }
        #endregion
    }
}
