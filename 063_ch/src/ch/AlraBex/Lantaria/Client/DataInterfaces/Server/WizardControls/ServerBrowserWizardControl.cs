/*
 * Shows a wizard page where the user picks a data interface server, either from a live browser
 * list or by typing an IPv4 address and port. Browser events, radio toggles and edits to the
 * address or port all call UpdateSelectedServer. That method rebuilds SelectedServer, enables Next
 * only when a server exists, and raises ServerSelectionChanged through MonitoredTask. On finish or
 * double-click, ValidateServer probes the port, connects and checks the version. If that fails,
 * the user is asked whether to continue anyway.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Controls;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Forms.Wizard;
using Environment = System.Environment;
using DialogResult = System.Windows.Forms.DialogResult;
using System.Windows.Forms;
using EventArgs = System.EventArgs;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.WizardControls
{
	using Resources = ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Properties.Resources;
	/// <summary>
	/// Wizard control to browser for data interface servers.
	/// </summary>
	public class ServerBrowserWizardControl : WizardUserControl
	{
		#region Fields

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Browser list; the constructor subscribes to its events, and it is started on activation
		/// and stopped on cancel.
		/// </summary>
		private ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Controls.ServerBrowserControl _browserControl;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		/// <summary>
		/// Radio pair with _checkEditIpAddress in radio group 0, so checking one unchecks the
		/// other; only this one's CheckedChanged is wired, which covers toggles in either
		/// direction.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit _checkEditAvailable;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelIp;
		private DevExpress.XtraEditors.CheckEdit _checkEditIpAddress;
		private DevExpress.XtraEditors.LabelControl _labelPort;
		/// <summary>
		/// Both text edits buffer EditValueChanged by 500 ms, so typing triggers one update after a
		/// pause rather than one per keystroke.
		/// </summary>
		private DevExpress.XtraEditors.TextEdit _txtIpAddress;
		private DevExpress.XtraEditors.LabelControl _labelControlHelp;
		private ch.AlraBex.Lantaria.Controls.SearchControl _searchControlServers;
		private DevExpress.XtraEditors.TextEdit _textEditPort;

		#endregion

		#region Events

		/// <summary>
		/// Gets triggered when the selected server has changed.
		/// </summary>
		[Category("Behavior")]
		public event EventHandler ServerSelectionChanged;

		/// <summary>
		/// Gets triggered when the selected server was double-clicked.
		/// </summary>
		[Category("Behavior")]
		public event EventHandler<ServerBrowserWizardControl, EventArgs<IServerDataInterface>> ServerDoubleClick;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the selected server.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public IServerDataInterface SelectedServer { get; private set; }

		/// <summary>
		/// Gets or sets the used data interface identifiers.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public IEnumerable<IDataInterfaceIdentifier> UsedDataInterfaceIdentifiers { get; set; }

		/// <summary>
		/// A null text becomes an empty string; otherwise the raw text is returned unchanged.
		/// </summary>
		private string IpAddress => string.IsNullOrEmpty(_txtIpAddress.Text) ? string.Empty : _txtIpAddress.Text;

		private string Port => string.IsNullOrEmpty(_textEditPort.Text) ? string.Empty : _textEditPort.Text;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ServerBrowserWizardControl"/> class.
		/// </summary>
		public ServerBrowserWizardControl()
		{
			// InitializeComponent must run first because the subscriptions below attach to
			// controls it creates. The help image set afterwards replaces the one the designer
			// assigns.
			InitializeComponent();

			// register events
			_browserControl.ServerSelectionChanged += OnBrowserServerSelectionChanged;
			_browserControl.ServerClick += OnBrowserServerClick;
			_browserControl.ServerDoubleClick += OnBrowserServerDoubleClick;
			_browserControl.ServerRowClicked += OnBrowserServerRowClicked;

			// set image
			_labelControlHelp.Appearance.Image = SystemIcons.Question.ToBitmap().Resize(16, 16);
		}

		#endregion

		#region WizardControl methods

		/// <summary>
		/// Hands the used identifiers to the browser before browsing starts. It then recomputes
		/// SelectedServer so Next reflects the current radio choice as soon as the page shows.
		/// </summary>
		public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
		{
			_browserControl.UsedDataInterfaceIdentifiers = UsedDataInterfaceIdentifiers;
			_browserControl.StartBrowsing();
			UpdateServerDataInterface();
		}

		public override void OnDeactivated(WizardUserControlChangingEventArgs e)
		{
			// do nothing here
		}

		public override void OnWizardFinished(WizardUserControlChangingEventArgs e)
		{
			// Setting e.Cancel keeps the wizard from finishing when validation fails or the user
			// declines to continue.
			HandleServerValidation(e);
		}
		
		public override void OnWizardCanceled(CancelEventArgs e)
		{
			// Browsing is stopped before the base cancel logic runs.
			_browserControl.StopBrowsing(true);

			base.OnWizardCanceled(e);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Handles Accessible and server compatibility validation.
		/// </summary>
		/// <param name="e">Instance of <see cref="WizardUserControlChangingEventArgs"/> containing event data.</param>
		private void HandleServerValidation(WizardUserControlChangingEventArgs e)
		{
			// cancel if server was not validated either by "Finish" or "Next"
			var wizard = this.GetParent<WizardDialog>();
			// Validation runs only when the wizard's NextButton reports IsAccessible as false;
			// otherwise finishing proceeds without probing the server.
			if (!wizard.NextButton.IsAccessible)
			{
				e.Cancel = !ValidateServer();
			}
		}

		private void OnSearchControlSearchTextChanged(string searchedText)
		{
			// The typed text is passed straight to the browser's Filter.
			_browserControl.Filter(searchedText);
		}

		private bool TryGetHostInformation(IServerDataInterface serverDataInterface, out string hostOrIpAddress, out ushort port)
		{
			var firstRespondingEndPoint = serverDataInterface.EndPoints.GetFirstRespondingEndPoint();
			switch (firstRespondingEndPoint)
			{
				case IPEndPoint ipEndPoint:
					hostOrIpAddress = ipEndPoint.Address.ToString();
					port = (ushort)ipEndPoint.Port;
					return true;
				case DnsEndPoint dnsEndPoint:
					hostOrIpAddress = dnsEndPoint.Host;
					port = (ushort)dnsEndPoint.Port;
					return true;
			}

			hostOrIpAddress = null;
			port = 0;
			return false;
		}

		/// <summary>
		/// Test if the server is accessible.
		/// </summary>
		/// <param name="serverDataInterface">Data interface of the server to test.</param>
		/// <param name="hostOrIpAddress">The host or ip address to use for the test.</param>
		/// <param name="port">The port to use for the test.</param>
		/// <param name="message">Error message in case an error occurs.</param>
		/// <returns><see langword="True"/> if the server is accessible, otherwise <see langword="false"/>.</returns>
		private bool IsServerAccessible(IServerDataInterface serverDataInterface, string hostOrIpAddress, ushort port, out string message)
		{
			message = string.Empty;

			// Maps each accessibility result to a resource message for the dialog; only Accessible
			// returns true.
			switch (GetServerAccessibility(serverDataInterface, hostOrIpAddress, port))
			{
				case ServerAccessibility.Accessible:
					return true;
				case ServerAccessibility.HostNotAvailable:
					message = Resources.IpAddress_HostNotAvailable;
					break;
				case ServerAccessibility.ServerNotAvailable:
					message = Resources.IpAddress_ServerNotAvailable;
					break;
				case ServerAccessibility.IncompatibleVersion:
					message = Resources.IncompatibleVersion;
					break;
				case ServerAccessibility.ConfigurationTooRecent:
					message = Resources.ConfigurationTooRecent;
					break;
			}
			
			return false;
		}

		/// <summary>
		/// Validates the server.
		/// </summary>
		/// <returns><see langword="True"/> if user wants to continue</returns>
		private bool ValidateServer()
		{
			// When the browser option is active and host information cannot be read, these
			// defaults stay: the typed address text and port 0.
			var ipAddress = IpAddress;
			ushort port = 0;

			if (!_checkEditIpAddress.Checked)
			{
				// get ip information
				string hostOrIpAddress;
				// The address comes from the browsed server's first responding endpoint, not from
				// the text boxes, which may hold a different IP endpoint copied earlier.
				if (SelectedServer != null && TryGetHostInformation(SelectedServer, out hostOrIpAddress, out port))
				{
					ipAddress = hostOrIpAddress;
				}
			}
			else
			{
				// return immediately if port could not be validated
				if (!ushort.TryParse(_textEditPort.Text, out port))
				{
					// An unparsable port, such as "70000" (beyond ushort range) or empty text,
					// fails at once without asking the user.
					return false;
				}

				// refresh the server data interface
				var identifier = new SpecifiedServerIdentifier(IpAddress, port);
				// A fresh data interface is built from the typed values, so validation checks
				// exactly what the user entered, and listeners are told the selection changed.
				SelectedServer = CreateDataInterface(identifier);

				// use thread to not block the current thread
				MonitoredTask.ExecuteTask(() => { ServerSelectionChanged?.Invoke(this, System.EventArgs.Empty); }, global::StringTable.Get(36666));
			}

			string message;
			if (IsServerAccessible(SelectedServer, ipAddress, port, out message))
			{
				return true;
			}

			// ask the user if he really wants to continue
			message += Environment.NewLine + Environment.NewLine + Resources.IpAddress_MessageBoxContinue;
			// The failure reason is followed by the continue question, so the user sees why before
			// choosing.
			var result = Lantaria.Forms.LantariaMessageBox.ShowQuestionYesNo(this, Resources.IpAddress_MessageBoxCaption, message);
			// Any answer other than No counts as continuing.
			return result != DialogResult.No;
		}

		private static IServerDataInterface CreateDataInterface(SpecifiedServerIdentifier identifier)
		{
			// Resolve is attempted only on a non-null interface; a null result is returned as is.
			var dataInterface = SpecifiedServer.DataInterface(identifier);
			if (identifier != null && dataInterface != null)
			{
				// try to resolve the server information, so the SiteList has the required information
				dataInterface.Resolve();
			}

			return dataInterface;
		}

		/// <summary>
		/// Checks run in order: a port probe, then Connect, then the version flag. A failure at one
		/// step returns without running the later ones.
		/// </summary>
		private static ServerAccessibility GetServerAccessibility(IServerDataInterface server, string ipAddress, ushort port)
		{
			try
			{
				if (!ipAddress.IsAccessible(port))
				{
					return ServerAccessibility.ServerNotAvailable;
				}

				// make the connection
				server.Connect();
				if (!server.IsConnected)
				{
					return ServerAccessibility.ServerNotAvailable;
				}

				return server.IsVersionCompatible ? ServerAccessibility.Accessible : ServerAccessibility.IncompatibleVersion;
			}
			catch (InvalidVersionException ex)
			{
				// A version exception reporting TooRecent means the configuration is newer than
				// the server supports; any other compatibility result counts as an incompatible
				// version.
				return CompatibilityResult.TooRecent.Equals(ex.CompatibilityResult) ? ServerAccessibility.ConfigurationTooRecent : ServerAccessibility.IncompatibleVersion;
			}
			catch
			{
				// Any other exception, such as a failing connection, is reported as the server not
				// being available.
				return ServerAccessibility.ServerNotAvailable;
			}
		}

		/// <summary>
		/// Sets both radios explicitly so the pair stays mutually exclusive even when called from
		/// click handlers.
		/// </summary>
		private void SelectBrowserOption(bool isBrowserSelected)
		{
			_checkEditAvailable.Checked = isBrowserSelected;
			_checkEditIpAddress.Checked = !isBrowserSelected;
		}

		private void UpdateServerDataInterface()
		{
			// Cleared first so a failed parse or a browser with no selection leaves SelectedServer
			// null and Next disabled.
			SelectedServer = null;

			// "Available Servers" option was chosen
			if (_checkEditAvailable.Checked)
			{
				SelectedServer = _browserControl.SelectedServer;
			}
			// "IP Address" option was chosen
			else
			{
				// check IP Address (and Subnet mask)
				ushort port;
				if (TcpUtil.IsValidIpv4Address(_txtIpAddress.Text)
					&& ushort.TryParse(Port, out port))
				{
					// create a new data interface
					var identifier = new SpecifiedServerIdentifier(_txtIpAddress.Text, port);
					SelectedServer = CreateDataInterface(identifier);
				}
			}

			// configure next button
			base.AllowNext = SelectedServer != null;
		}

		private void UpdateSelectedServer()
		{
			UpdateServerDataInterface();

			if (_checkEditAvailable.Checked)
			{
				// Handlers are detached while the boxes are filled; otherwise setting Text would
				// fire OnIpAddressChanged. That would switch the radio to the IP option and
				// re-enter this method.
				_txtIpAddress.EditValueChanged -= OnIpAddressChanged;
				_textEditPort.EditValueChanged -= OnPortChanged;

				var firstIpEndPoint = SelectedServer?.EndPoints?.OfType<IPEndPoint>().FirstOrDefault();
				if (firstIpEndPoint != null)
				{
					_txtIpAddress.Text = firstIpEndPoint.Address.ToString();
					_textEditPort.Text = firstIpEndPoint.Port.ToString();
				}
				else
				{
					_txtIpAddress.Text = string.Empty;
					// Without an IP endpoint, the address is cleared and the port falls back to
					// 55000.
					_textEditPort.Text = 55000.ToString();
				}

				_textEditPort.EditValueChanged += OnPortChanged;
				_txtIpAddress.EditValueChanged += OnIpAddressChanged;
			}

			// The task is scheduled only when someone is subscribed; the lambda checks again in
			// case the subscription goes away meanwhile.
			if (ServerSelectionChanged != null)
			{
				// use thread to not block the current thread
				MonitoredTask.ExecuteTask(() => { ServerSelectionChanged?.Invoke(this, System.EventArgs.Empty); }, global::StringTable.Get(36433));
			}
		}

		#endregion

		#region Events handling

		/// <summary>
		/// Any selection change in the browser rebuilds SelectedServer and resyncs the address
		/// fields.
		/// </summary>
		private void OnBrowserServerSelectionChanged(object sender, System.EventArgs e)
		{
			// update selected server
			UpdateSelectedServer();
		}

		/// <summary>
		/// Row and server clicks in the browser switch the radio back to the browser option, which
		/// through CheckedChanged also refreshes the selection.
		/// </summary>
		private void OnBrowserServerRowClicked(object sender, System.EventArgs e)
		{
			// select the browser option
			SelectBrowserOption(true);
		}

		private void OnBrowserServerClick(object sender, System.EventArgs e)
		{
			// select the browser option
			SelectBrowserOption(true);
		}

		/// <summary>
		/// The double-click is forwarded with the browser's own args only if validation passes or
		/// the user chooses to continue.
		/// </summary>
		private void OnBrowserServerDoubleClick(ServerBrowserControl sender, EventArgs<IServerDataInterface> args)
		{
			if (ValidateServer())
			{
				// forward
				ServerDoubleClick?.Invoke(this, args);
			}
		}

		/// <summary>
		/// Wired to CheckedChanged of the browser radio, so it fires when either radio is chosen.
		/// </summary>
		private void OnFromWhereChanged(object sender, System.EventArgs e)
		{
			// update selected server
			UpdateSelectedServer();
		}

		/// <summary>
		/// Editing the address implies the manual option, so the radio is switched before the
		/// selection is rebuilt.
		/// </summary>
		private void OnIpAddressChanged(object sender, System.EventArgs e)
		{
			// select the "IP address" option
			SelectBrowserOption(false);

			// update selected server
			UpdateSelectedServer();
		}

		private void OnPortChanged(object sender, System.EventArgs e)
		{
			// update selected server
			UpdateSelectedServer();
		}

		/// <summary>
		/// Clicking the address or port box only switches the radio; the selection is rebuilt by
		/// the CheckedChanged that this triggers.
		/// </summary>
		private void OnIpAddressClicked(object sender, System.EventArgs e)
		{
			// select the IP address option
			SelectBrowserOption(false);
		}

		private void OnPortNumberClicked(object sender, System.EventArgs e)
		{
			// select the IP address option
			SelectBrowserOption(false);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			this._browserControl.Dispose();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: the browser radio and search box on the top row, the browser list in
		/// the middle row that takes the remaining height, and the IP radio with the address, port
		/// and help icon on the bottom row. It also wires the radio, text edit and search handlers;
		/// the browser's events are wired in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._checkEditAvailable = new DevExpress.XtraEditors.CheckEdit();
			this._browserControl = new ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Controls.ServerBrowserControl();
			this._checkEditIpAddress = new DevExpress.XtraEditors.CheckEdit();
			this._tableLayoutPanelIp = new System.Windows.Forms.TableLayoutPanel();
			this._labelPort = new DevExpress.XtraEditors.LabelControl();
			this._txtIpAddress = new DevExpress.XtraEditors.TextEdit();
			this._labelControlHelp = new DevExpress.XtraEditors.LabelControl();
			this._textEditPort = new DevExpress.XtraEditors.TextEdit();
			this._searchControlServers = new ch.AlraBex.Lantaria.Controls.SearchControl();
			this._tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkEditAvailable.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkEditIpAddress.Properties)).BeginInit();
			this._tableLayoutPanelIp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._txtIpAddress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textEditPort.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			this._tableLayoutPanel.ColumnCount = 4;
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 138F));
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 66.66666F));
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this._tableLayoutPanel.Controls.Add(this._checkEditAvailable, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._browserControl, 1, 1);
			this._tableLayoutPanel.Controls.Add(this._checkEditIpAddress, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._tableLayoutPanelIp, 2, 2);
			this._tableLayoutPanel.Controls.Add(this._searchControlServers, 3, 0);
			this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this._tableLayoutPanel.Name = global::StringTable.Get(36033);
			this._tableLayoutPanel.RowCount = 3;
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
			this._tableLayoutPanel.Size = new System.Drawing.Size(600, 300);
			this._tableLayoutPanel.TabIndex = 1;
			// 
			// _checkEditAvailable
			// 
			this._checkEditAvailable.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this._tableLayoutPanel.SetColumnSpan(this._checkEditAvailable, 3);
			this._checkEditAvailable.EditValue = true;
			this._checkEditAvailable.Location = new System.Drawing.Point(3, 4);
			this._checkEditAvailable.Name = global::StringTable.Get(36067);
			this._checkEditAvailable.Properties.Caption = global::StringTable.Get(35942);
			this._checkEditAvailable.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._checkEditAvailable.Properties.RadioGroupIndex = 0;
			this._checkEditAvailable.Size = new System.Drawing.Size(448, 20);
			this._checkEditAvailable.TabIndex = 1;
			this._checkEditAvailable.CheckedChanged += new System.EventHandler(this.OnFromWhereChanged);
			// 
			// _browserControl
			// 
			this._browserControl.AutoSize = true;
			this._tableLayoutPanel.SetColumnSpan(this._browserControl, 3);
			this._browserControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._browserControl.Location = new System.Drawing.Point(29, 31);
			this._browserControl.Name = global::StringTable.Get(35801);
			this._browserControl.Size = new System.Drawing.Size(568, 214);
			this._browserControl.TabIndex = 0;
			// 
			// _checkEditIpAddress
			// 
			this._checkEditIpAddress.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this._tableLayoutPanel.SetColumnSpan(this._checkEditIpAddress, 2);
			this._checkEditIpAddress.Location = new System.Drawing.Point(3, 251);
			this._checkEditIpAddress.Name = global::StringTable.Get(35757);
			this._checkEditIpAddress.Properties.Caption = global::StringTable.Get(35769);
			this._checkEditIpAddress.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._checkEditIpAddress.Properties.RadioGroupIndex = 0;
			this._checkEditIpAddress.Size = new System.Drawing.Size(158, 20);
			this._checkEditIpAddress.TabIndex = 2;
			this._checkEditIpAddress.TabStop = false;
			// 
			// _tableLayoutPanelIp
			// 
			this._tableLayoutPanelIp.ColumnCount = 5;
			this._tableLayoutPanel.SetColumnSpan(this._tableLayoutPanelIp, 2);
			this._tableLayoutPanelIp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelIp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelIp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelIp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelIp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanelIp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this._tableLayoutPanelIp.Controls.Add(this._labelPort, 1, 0);
			this._tableLayoutPanelIp.Controls.Add(this._txtIpAddress, 0, 0);
			this._tableLayoutPanelIp.Controls.Add(this._labelControlHelp, 3, 0);
			this._tableLayoutPanelIp.Controls.Add(this._textEditPort, 2, 0);
			this._tableLayoutPanelIp.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelIp.Location = new System.Drawing.Point(164, 248);
			this._tableLayoutPanelIp.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanelIp.Name = global::StringTable.Get(35669);
			this._tableLayoutPanelIp.RowCount = 2;
			this._tableLayoutPanelIp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._tableLayoutPanelIp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._tableLayoutPanelIp.Size = new System.Drawing.Size(436, 52);
			this._tableLayoutPanelIp.TabIndex = 2;
			// 
			// _labelPort
			// 
			this._labelPort.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this._labelPort.Location = new System.Drawing.Point(130, 6);
			this._labelPort.Name = global::StringTable.Get(35360);
			this._labelPort.Size = new System.Drawing.Size(35, 13);
			this._labelPort.TabIndex = 3;
			this._labelPort.Text = global::StringTable.Get(35387);
			// 
			// _txtIpAddress
			// 
			this._txtIpAddress.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this._txtIpAddress.Location = new System.Drawing.Point(3, 3);
			this._txtIpAddress.Name = global::StringTable.Get(35379);
			this._txtIpAddress.Properties.EditValueChangedDelay = 500;
			this._txtIpAddress.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this._txtIpAddress.Properties.Mask.EditMask = global::StringTable.Get(35265);
			this._txtIpAddress.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this._txtIpAddress.Properties.Mask.UseMaskAsDisplayFormat = true;
			this._txtIpAddress.Size = new System.Drawing.Size(121, 20);
			this._txtIpAddress.TabIndex = 20;
			this._txtIpAddress.EditValueChanged += new System.EventHandler(this.OnIpAddressChanged);
			this._txtIpAddress.Click += new System.EventHandler(this.OnIpAddressClicked);
			// 
			// _labelControlHelp
			// 
			this._labelControlHelp.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this._labelControlHelp.Appearance.Image = ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Properties.Resources.help;
			this._labelControlHelp.Appearance.Options.UseImage = true;
			this._labelControlHelp.Location = new System.Drawing.Point(298, 3);
			this._labelControlHelp.MinimumSize = new System.Drawing.Size(20, 20);
			this._labelControlHelp.Name = global::StringTable.Get(35096);
			this._labelControlHelp.Size = new System.Drawing.Size(20, 20);
			this._labelControlHelp.TabIndex = 25;
			this._labelControlHelp.ToolTip = global::StringTable.Get(35114);
			// 
			// _textEditPort
			// 
			this._textEditPort.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this._textEditPort.EditValue = global::StringTable.Get(34997);
			this._textEditPort.Location = new System.Drawing.Point(171, 3);
			this._textEditPort.Name = global::StringTable.Get(34995);
			this._textEditPort.Properties.BeepOnError = false;
			this._textEditPort.Properties.EditValueChangedDelay = 500;
			this._textEditPort.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this._textEditPort.Properties.Mask.UseMaskAsDisplayFormat = true;
			this._textEditPort.Properties.MaskSettings.Set(global::StringTable.Get(34881), typeof(DevExpress.Data.Mask.RegExpMaskManager));
			this._textEditPort.Properties.MaskSettings.Set(global::StringTable.Get(34897), global::StringTable.Get(34926));
			this._textEditPort.Properties.MaskSettings.Set(global::StringTable.Get(34812), global::StringTable.Get(34697));
			this._textEditPort.Properties.MaskSettings.Set(global::StringTable.Get(34708), '0');
			this._textEditPort.Size = new System.Drawing.Size(121, 20);
			this._textEditPort.TabIndex = 26;
			this._textEditPort.EditValueChanged += new System.EventHandler(this.OnPortChanged);
			this._textEditPort.Click += new System.EventHandler(this.OnPortNumberClicked);
			// 
			// _searchControlServers
			// 
			this._searchControlServers.AutoSize = true;
			this._searchControlServers.Dock = System.Windows.Forms.DockStyle.Fill;
			this._searchControlServers.EmptyValueText = global::StringTable.Get(34728);
			this._searchControlServers.Location = new System.Drawing.Point(457, 3);
			this._searchControlServers.Name = global::StringTable.Get(34727);
			this._searchControlServers.Size = new System.Drawing.Size(140, 22);
			this._searchControlServers.TabIndex = 3;
			this._searchControlServers.SearchEditValueChanged += new System.Action<string>(this.OnSearchControlSearchTextChanged);
			// 
			// ServerBrowserWizardControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._tableLayoutPanel);
			this.DescriptionText = global::StringTable.Get(34637);
			this.LongDescriptionText = global::StringTable.Get(34637);
			this.Name = global::StringTable.Get(34666);
			this.ShortDescriptionText = global::StringTable.Get(34573);
			this.Size = new System.Drawing.Size(600, 300);
			this.Title = global::StringTable.Get(34573);
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkEditAvailable.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkEditIpAddress.Properties)).EndInit();
			this._tableLayoutPanelIp.ResumeLayout(false);
			this._tableLayoutPanelIp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._txtIpAddress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textEditPort.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Result of GetServerAccessibility, which IsServerAccessible maps to a message.
		/// </summary>
		private enum ServerAccessibility
		{
			Accessible,
			HostNotAvailable,
			ServerNotAvailable,
			IncompatibleVersion,
			ConfigurationTooRecent
		}
	}
}
