/*
 * Provides the editing pane for one OPC device. It ties the name, enabled state, description, host
 * settings and OPC server settings to the device's properties through ControlsManager. It also
 * lists the device's active processing blocks, each row bound to its block's Name. The browse and
 * test buttons share _browser and _hostRights. UpdateHostRightsAndBrowser rebuilds both from the
 * current text boxes before each use, so network calls use what is typed, not what was last saved.
 * BindParameters fills the list before the base binding, and UnbindParameters removes the row
 * bindings after the base unbinding, then empties the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;

using Nevron.UI;
using Nevron.UI.WinForm.Controls;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.RadioButton;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Opc.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Opc.Utils.Browser;

using NLog;

namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.Documents.ParameterPanes
{
    /// <summary>
    /// A settings pane for one OpcDevice, read from the pane's bound object through GetObject, with
    /// an editable list of its processing blocks.
    /// </summary>
    public class OpcDevicePane : ParameterBasePane
    {
        #region Field(s)
        private static readonly Logger _logger = LoggerProvider.GetLogger( nameof( OpcDevicePane ) );

        /// <summary>
        /// Null until the first browse or test click. It is replaced on every such click rather
        /// than reused.
        /// </summary>
        private OpcBrowser _browser;
        /// <summary>
        /// Assigned together with _browser and holds the host credentials that the browser was last
        /// built with.
        /// </summary>
        private OpcBrowserSecurityInformationConfiguration _hostRights;

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components;
        private NUIPanel _panTop;
        private NUIPanel _panBottom;
        private NSplitter _splMain;
        private TableLayoutPanel _tlpTop;
        private TableLayoutPanel _tlpBottom;
        private LantariaMemoBox _txtDescription;
        private Label _lblProcessingBlocks;
        private Label _lblDescription;
        private NTreeList _tblProcessingBlocks;
        private NGroupBox _gbOpcServer;
        private TableLayoutPanel _tlpOpcServer;
        private LantariaTextBox _txtOpcServerUserDomain;
        private LantariaTextBox _txtOpcServerUserPassword;
        private LantariaTextBox _txtOpcServerUserName;
        private Label _lblOpcServerUserDomain;
        private Label _lblOpcServerUserPassword;
        private Label _lblOpcServerUserName;
        private Label _lblOpcServerName;
        private Label _lblName;
        private LantariaTextBox _txtName;
        private NGroupBox _gbHost;
        private TableLayoutPanel _tlpHost;
        private Label _lblDomainName;
        private LantariaTextBox _txtUserDomain;
        private Label _lblUserPassword;
        private Label _lblUserName;
        private LantariaTextBox _txtUserPassword;
        private LantariaTextBox _txtUserName;
        private LantariaTextBox _txtHostNameOrAddress;
        private Label _lblHostNameOrAddress;
        private NButton _btnHostNameOrAddress;
        private FlowLayoutPanel _flpTestHostConnection;
        private NButton _btnTestHostConnection;
        private FlowLayoutPanel flpTestOpcServerConnection;
        private NButton _btnTestOpcServerConnection;
        private LantariaTextBox _txtOpcServerName;
        private NButton _btnOpcServerName;
        private FlowLayoutPanel _flpHostAuthentication;
        private LantariaRadioButton _rbnUseDefaultAuthentication;
        private LantariaRadioButton _rbnUseCustomAuthentication;
        private FlowLayoutPanel flpOpcServerAuthentication;
        private LantariaRadioButton _rbnUseOpcServerDefaultAuthentication;
        private LantariaRadioButton _rbnUseOpcServerCustomAuthentication;
        private Label _lblState;
        private LantariaEnabledDisabledBox _edbState;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// InitializeComponent must run first, because InitializeComponentsProperties dereferences
        /// the controls it creates.
        /// </summary>
        public OpcDevicePane()
        {
            this.InitializeComponent();
            this.InitializeComponentsProperties();
        }
        #endregion

        #region Override(s)
        /// <summary>
        /// Lists one row per active processing block, then lets the base class do the control
        /// bindings. A block for which the tree factory returns null gets no row.
        /// </summary>
        protected override void BindParameters()
        {
            OpcDevice opcDevice = this.GetObject<OpcDevice>();
            // Clearing first keeps a second bind from adding the same blocks twice.
            _tblProcessingBlocks.ClearAllNodes();
            foreach ( OpcProcessingBlock processingBlock in opcDevice.ProcessingBlocks.ActiveElements )
            {
                IHierarchicalTreeNode node = ConfiguratorTreeFactory.GetMainHierarchicalNode( processingBlock, this.Node.View );
                if ( node != null )
                {
                    this.AddProcessingBlock( node );
                }
            }
            base.BindParameters();
        }

        /// <summary>
        /// Undoes BindParameters in reverse order: base bindings first, then each row's Name
        /// binding, then the rows themselves.
        /// </summary>
        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            foreach ( NTreeListNode node in _tblProcessingBlocks.Nodes )
            {
                foreach ( NTreeListNodeSubItem subItem in node.SubItems )
                {
                    // The null-conditional and as-casts give null when Tag is not a hierarchical
                    // node or its object is not a processing block. Such subitems are skipped.
                    OpcProcessingBlock processingBlock = ( subItem.Tag as IHierarchicalTreeNode )?.Object as OpcProcessingBlock;
                    if ( processingBlock != null )
                    {
                        // The cast holds because AddProcessingBlock only ever adds
                        // LantariaTreeListNodeStringSubItem instances.
                        Binder.Unbind( processingBlock, nameof( OpcProcessingBlock.Name ), (LantariaTreeListNodeStringSubItem)subItem );
                    }
                }
            }

            // Rows are removed only after their bindings are released, so no cleared row stays
            // bound to a block.
            _tblProcessingBlocks.ClearAllNodes();
        }

        /// <summary>
        /// Maps each editor to the OpcDevice property it edits.
        /// </summary>
        protected override void RegisterControls()
        {
            this.ControlsManager.RegisterControl( _txtName, nameof( OpcDevice.Name ) );
            this.ControlsManager.RegisterControl( _edbState, nameof( OpcDevice.IsDisabled ) );
            this.ControlsManager.RegisterControl( _txtDescription, nameof( OpcDevice.Description ) );

            // Host
            this.ControlsManager.RegisterControl( _txtHostNameOrAddress, nameof( OpcDevice.HostNameOrAddress ) );
            // Both radio buttons of a pair are registered against the same boolean property. They
            // differ only in Tag, set in InitializeComponent: "True" on the default button and
            // "False" on the custom one.
            this.ControlsManager.RegisterControl( _rbnUseDefaultAuthentication, nameof( OpcDevice.UseDefaultAuthentication ) );
            this.ControlsManager.RegisterControl( _rbnUseCustomAuthentication, nameof( OpcDevice.UseDefaultAuthentication ) );
            this.ControlsManager.RegisterControl( _txtUserName, nameof( OpcDevice.UserName ) );
            this.ControlsManager.RegisterControl( _txtUserPassword, nameof( OpcDevice.UserPassword ) );
            this.ControlsManager.RegisterControl( _txtUserDomain, nameof( OpcDevice.UserDomain ) );

            // OpcServer
            this.ControlsManager.RegisterControl( _txtOpcServerName, nameof( OpcDevice.OpcServerName ) );
            // Same pairing as the host group: "True" tag on the default button, "False" on the
            // custom one.
            this.ControlsManager.RegisterControl( _rbnUseOpcServerDefaultAuthentication, nameof( OpcDevice.UseOpcServerDefaultAuthentication ) );
            this.ControlsManager.RegisterControl( _rbnUseOpcServerCustomAuthentication, nameof( OpcDevice.UseOpcServerDefaultAuthentication ) );
            this.ControlsManager.RegisterControl( _txtOpcServerUserName, nameof( OpcDevice.OpcServerUserName ) );
            this.ControlsManager.RegisterControl( _txtOpcServerUserPassword, nameof( OpcDevice.OpcServerUserPassword ) );
            this.ControlsManager.RegisterControl( _txtOpcServerUserDomain, nameof( OpcDevice.OpcServerUserDomain ) );
        }

        /// <summary>
        /// Managed components are released only on an explicit dispose. The base class is always
        /// called.
        /// </summary>
        protected override void Dispose( Boolean disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Method(s)
        /// <summary>
        /// Initialize all control properties and events handler
        /// </summary>
        private void InitializeComponentsProperties()
        {
            // Initialize parameters
            _rbnUseDefaultAuthentication.Initialize( true );
            // The default button of each pair starts with true and the custom one with false,
            // matching their Tag values.
            _rbnUseCustomAuthentication.Initialize( false );

            _rbnUseOpcServerDefaultAuthentication.Initialize( true );
            _rbnUseOpcServerCustomAuthentication.Initialize( false );

            // Both password boxes mask their input with '*'.
            _txtUserPassword.Properties.PasswordChar = '*';
            _txtOpcServerUserPassword.Properties.PasswordChar = '*';

            // Register events
            _tblProcessingBlocks.ItemNotify += this.OnProcessingBlocksTreeListItemNotify;

            // Handlers are wired here, not in the designer code, so InitializeComponent stays free
            // of behaviour.
            _btnHostNameOrAddress.Click += this.OnHostNameOrAddressButtonClicked;
            _rbnUseDefaultAuthentication.CheckedChanged += this.OnUseDefaultAuthenticationRadioButtonCheckedChanged;
            _rbnUseOpcServerDefaultAuthentication.CheckedChanged += this.OnUseOpcServerDefaultAuthenticationRadioButtonCheckedChanged;
            _btnTestHostConnection.Click += this.OnTestHostConnectionButtonClick;
            _btnTestOpcServerConnection.Click += this.OnTestOpcServerConnectionButtonClick;
            _btnOpcServerName.Click += this.OnOpcServerNameButtonClick;
        }

        /// <summary>
        /// Rebuilds the browser from the current host fields, lists the OPC servers found there
        /// and, on OK, stores the chosen server name. Any failure, including one while building the
        /// browser, is logged and shown, and nothing is changed.
        /// </summary>
        private void OnOpcServerNameButtonClick( object sender,
                                                 EventArgs e )
        {
            try
            {
                this.UpdateHostRightsAndBrowser();

                // The server list comes from the host typed in the pane, even if that value has
                // not yet been applied to the device.
                OpcServerListDialog opcServerListDialog = new OpcServerListDialog( _browser.GetOpcServers() );
                // The choice is written into the graph node's OpcServerName value, not into the
                // text box, so it goes through the same path as a bound edit.
                if ( opcServerListDialog.ShowDialog() == DialogResult.OK )
                {
                    // Update the connexion string binding
                    this.Node.GraphNode[nameof( OpcDevice.OpcServerName )].Value = opcServerListDialog.SelectedServer.Name;
                }
            }
            catch ( Exception exception )
            {
                _logger.Error( exception,
                               "Unable to browse the network in order to find an Opc server." );

                // Unable to browse network
                LantariaMessageBox.ShowUnhandledError( this, Properties.Resources.ListLantariaServer_MessageBox_Message_UnknownError, exception );
            }
        }

        /// <summary>
        /// Update the host rights and browser according to the UI selection
        /// </summary>
        private void UpdateHostRightsAndBrowser()
        {
            // Build the security information
            OpcBrowserSecurityInformationConfiguration defaultSecurityInformationConfiguration = new OpcBrowserSecurityInformationConfiguration();
            // With default authentication checked, the host rights are the parameterless
            // configuration. Otherwise they are built from the three text boxes as typed, so user
            // "op" with an empty domain passes "op", the password and "".
            _hostRights = _rbnUseDefaultAuthentication.Checked
                              ? defaultSecurityInformationConfiguration
                              : new OpcBrowserSecurityInformationConfiguration( _txtUserName.Text, _txtUserPassword.Text, _txtUserDomain.Text );

            // The default configuration is also passed as the second security argument. With
            // default authentication checked, the same instance is passed twice.
            _browser = new OpcBrowser( _txtHostNameOrAddress.Text, _hostRights, defaultSecurityInformationConfiguration );
        }

        /// <summary>
        /// Tests whether the host can be reached with the credentials currently typed. The button
        /// caption shows a testing text while the check runs. A false result and a thrown exception
        /// lead to different messages.
        /// </summary>
        private void OnTestHostConnectionButtonClick( Object sender,
                                                       EventArgs e )
        {
            // The caption is saved before the try block so the finally block can restore it on
            // every path.
            String previousText = _btnTestHostConnection.Text;
            try
            {
                _btnTestHostConnection.Text = Properties.Resources.TestHostConection_Testing;

                // Update the host rights and browser according to the UI selection
                this.UpdateHostRightsAndBrowser();

                LantariaMessageBox.ShowInformation( _browser.IsMachineToBrowseAccessible()
                                                   ? Properties.Resources.TestHostConnection_MessageBox_Message_Succeeded
                                                   : Properties.Resources.TestHostConnection_MessageBox_Message_Failed );
            }
            catch ( Exception exception )
            {
                _logger.Error( exception,
                               "Unable to test the host connection." );

                // Unknow error
                LantariaMessageBox.ShowUnhandledError( this, Properties.Resources.TestHostConnection_MessageBox_Message_UnknowError, exception );
            }
            finally
            {
                _btnTestHostConnection.Text = previousText;
            }
        }

        /// <summary>
        /// Tests whether the named OPC server answers. The server credentials come from the OPC
        /// server radio group and the host credentials from the host group, so the two can differ.
        /// Both sets and the server name are read from the controls at click time.
        /// </summary>
        private void OnTestOpcServerConnectionButtonClick( Object sender,
                                                           EventArgs e )
        {
            String previousText = _btnTestOpcServerConnection.Text;
            try
            {
                _btnTestOpcServerConnection.Text = Properties.Resources.TestOpcServerConnection_Testing;

                // A fresh default configuration is built each time the default option is checked,
                // and custom values are read straight from the text boxes.
                OpcBrowserSecurityInformationConfiguration serverRights = _rbnUseOpcServerDefaultAuthentication.Checked
                                                                              ? new OpcBrowserSecurityInformationConfiguration()
                                                                              : new OpcBrowserSecurityInformationConfiguration( _txtOpcServerUserName.Text,
                                                                                  _txtOpcServerUserPassword.Text,
                                                                                  _txtOpcServerUserDomain.Text );

                // Update the host rights and browser according to the UI selection
                this.UpdateHostRightsAndBrowser();

                LantariaMessageBox.ShowInformation( _browser.IsOpcServerAccessible( _txtOpcServerName.Text,
                                                                               serverRights )
                                                   ? Properties.Resources.TestOpcServerConnection_MessageBox_Message_Succeeded
                                                   : Properties.Resources.TestOpcServerConnection_MessageBox_Message_Failed );
            }
            catch ( Exception exception )
            {
                // Unlike the host test, this shows an error message without the exception details,
                // then logs the exception.
                LantariaMessageBox.ShowError( this, Properties.Resources.TestOpcServerConnection_MessageBox_Message_UnknowError );
                _logger.Error( exception, "Unable to test the host connection." );
            }
            finally
            {
                _btnTestOpcServerConnection.Text = previousText;
            }
        }

        /// <summary>
        /// Enables the host credential labels and boxes only when custom authentication is chosen.
        /// Disabled boxes keep their text.
        /// </summary>
        private void OnUseDefaultAuthenticationRadioButtonCheckedChanged( Object sender,
                                                                          EventArgs e )
        {
            // Only the default button's event is wired. The handler reads that button's Checked
            // state, so both directions are handled as long as that button's state changes.
            if ( _rbnUseDefaultAuthentication.Checked )
            {
                _lblUserName.Enabled = false;
                _lblUserPassword.Enabled = false;
                _lblDomainName.Enabled = false;

                _txtUserName.Enabled = false;
                _txtUserPassword.Enabled = false;
                _txtUserDomain.Enabled = false;
            }
            else
            {
                _lblUserName.Enabled = true;
                _lblUserPassword.Enabled = true;
                _lblDomainName.Enabled = true;

                _txtUserName.Enabled = true;
                _txtUserPassword.Enabled = true;
                _txtUserDomain.Enabled = true;
            }
        }

        /// <summary>
        /// Same enable and disable logic as the host group, applied to the OPC server credential
        /// controls.
        /// </summary>
        private void OnUseOpcServerDefaultAuthenticationRadioButtonCheckedChanged( Object sender,
                                                                                   EventArgs e )
        {
            if ( _rbnUseOpcServerDefaultAuthentication.Checked )
            {
                _lblOpcServerUserName.Enabled = false;
                _lblOpcServerUserPassword.Enabled = false;
                _lblOpcServerUserDomain.Enabled = false;

                _txtOpcServerUserName.Enabled = false;
                _txtOpcServerUserPassword.Enabled = false;
                _txtOpcServerUserDomain.Enabled = false;
            }
            else
            {
                _lblOpcServerUserName.Enabled = true;
                _lblOpcServerUserPassword.Enabled = true;
                _lblOpcServerUserDomain.Enabled = true;

                _txtOpcServerUserName.Enabled = true;
                _txtOpcServerUserPassword.Enabled = true;
                _txtOpcServerUserDomain.Enabled = true;
            }
        }

        /// <summary>
        /// Lets the user pick a computer from a network browse dialog. The dialog is disposed by
        /// the using block whatever the result.
        /// </summary>
        private void OnHostNameOrAddressButtonClicked( Object sender,
                                                       EventArgs e )
        {
            try
            {
                using ( NetworkBrowserDialog dialog = new NetworkBrowserDialog() )
                {
                    // Only OK changes anything. The chosen name goes into the graph node's
                    // HostNameOrAddress value rather than the text box.
                    if ( dialog.ShowDialog() == DialogResult.OK )
                    {
                        // Update the computer name binding
                        this.Node.GraphNode[nameof( OpcDevice.HostNameOrAddress )].Value = dialog.SelectedComputer.Name;
                    }
                }
            }
            catch ( Exception exception )
            {
                // Unable to browse the network
                LantariaMessageBox.ShowError( this, Properties.Resources.TestHostConnection_MessageBox_Message_UnableToBrowseNetwork );

                _logger.Error( exception,
                               "Unable to browse the network." );
            }
        }

        /// <summary>
        /// Adds one row for a processing block, with its only subitem showing the block's Name
        /// through a binding. The node's Object is cast directly, so a node whose object is not an
        /// OpcProcessingBlock throws InvalidCastException. Each binding made here must be released
        /// by UnbindParameters.
        /// </summary>
        private void AddProcessingBlock( IHierarchicalTreeNode node )
        {
            OpcProcessingBlock opcProcessingBlock = (OpcProcessingBlock)node.Object;

            NTreeListNode treeListNode = new NTreeListNode();

            // The column key "Column" matches the name given to the list's only column in
            // InitializeComponent. Tag keeps the tree node so UnbindParameters and the click
            // handler can get the block back.
            LantariaTreeListNodeStringSubItem subItem =
                new LantariaTreeListNodeStringSubItem
                {
                    Column = _tblProcessingBlocks.Columns["Column"],
                    Tag = node
                };
            Binder.Bind( opcProcessingBlock, nameof( OpcProcessingBlock.Name ), subItem );
            treeListNode.SubItems.AddRange( new NTreeListNodeSubItem[] { subItem } );

            _tblProcessingBlocks.Nodes.Add( treeListNode );
        }

        /// <summary>
        /// On a value change, finds which subitem of the notifying row is under the mouse and
        /// activates its node when it wraps a processing block. Other notify codes are ignored.
        /// </summary>
        private void OnProcessingBlocksTreeListItemNotify( Object sender,
                                                           NLightUIItemNotifyData data )
        {
            switch ( data.NotifyCode )
            {
                case ( ENLightUINotifyCode.ID_VALUE_CHANGE ):
                    NTreeListNode treeListNode = data.Sender as NTreeListNode;
                    NTreeListNodeSubItem subItem = null;
                    if ( treeListNode != null )
                    {
                        foreach ( NTreeListNodeSubItem item in treeListNode.SubItems )
                        {
                            // The subitem is chosen by where the mouse is when the notification
                            // arrives, not by data carried in the event.
                            if ( this.IsSubItemSelected( item ) )
                            {
                                subItem = item;
                                break;
                            }
                        }
                    }

                    // If no subitem is under the mouse, or the row is not an NTreeListNode, node
                    // is null and nothing is activated.
                    IHierarchicalTreeNode node = ( subItem )?.Tag as IHierarchicalTreeNode;
                    if ( node?.Object is OpcProcessingBlock )
                    {
                        node.ActivateNode();
                    }
                    break;
            }
        }

        /// <summary>
        /// Converts the screen mouse position to the tree list's client coordinates and tests it
        /// against the subitem's ViewBounds. For example, a mouse at screen point (500,300) over a
        /// list whose client origin is at (400,250) gives (100,50), and the result is true if the
        /// bounds contain that point.
        /// </summary>
        private Boolean IsSubItemSelected( NTreeListNodeSubItem subItem )
        {
            Point clientPosition = _tblProcessingBlocks.PointToClient( MousePosition );
            return subItem.ViewBounds.Contains( clientPosition.X, clientPosition.Y );
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Builds the pane's layout. All controls are created first, layout is suspended and each
        /// editor's properties are put in init mode, then resources and table cells are applied,
        /// and finally layout is resumed in reverse. The pane holds the top panel, the splitter and
        /// the bottom panel, in that order. The radio button Tags and the list's only column, named
        /// "Column", are set here, and other code relies on both.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( OpcDevicePane ) );
            NTreeListColumn column = new NTreeListColumn();
            _panTop = new NUIPanel();
            _tlpTop = new TableLayoutPanel();
            _edbState = new LantariaEnabledDisabledBox();
            _lblState = new Label();
            _tblProcessingBlocks = new NTreeList();
            _lblProcessingBlocks = new Label();
            _lblName = new Label();
            _txtName = new LantariaTextBox();
            _gbOpcServer = new NGroupBox();
            _tlpOpcServer = new TableLayoutPanel();
            flpOpcServerAuthentication = new FlowLayoutPanel();
            _rbnUseOpcServerDefaultAuthentication = new LantariaRadioButton();
            _rbnUseOpcServerCustomAuthentication = new LantariaRadioButton();
            _txtOpcServerName = new LantariaTextBox();
            _btnOpcServerName = new NButton();
            flpTestOpcServerConnection = new FlowLayoutPanel();
            _btnTestOpcServerConnection = new NButton();
            _lblOpcServerName = new Label();
            _txtOpcServerUserDomain = new LantariaTextBox();
            _txtOpcServerUserPassword = new LantariaTextBox();
            _txtOpcServerUserName = new LantariaTextBox();
            _lblOpcServerUserDomain = new Label();
            _lblOpcServerUserPassword = new Label();
            _lblOpcServerUserName = new Label();
            _gbHost = new NGroupBox();
            _tlpHost = new TableLayoutPanel();
            _lblDomainName = new Label();
            _txtUserDomain = new LantariaTextBox();
            _lblUserPassword = new Label();
            _lblUserName = new Label();
            _txtUserPassword = new LantariaTextBox();
            _txtUserName = new LantariaTextBox();
            _txtHostNameOrAddress = new LantariaTextBox();
            _lblHostNameOrAddress = new Label();
            _btnHostNameOrAddress = new NButton();
            _flpTestHostConnection = new FlowLayoutPanel();
            _btnTestHostConnection = new NButton();
            _flpHostAuthentication = new FlowLayoutPanel();
            _rbnUseDefaultAuthentication = new LantariaRadioButton();
            _rbnUseCustomAuthentication = new LantariaRadioButton();
            _splMain = new NSplitter();
            _panBottom = new NUIPanel();
            _tlpBottom = new TableLayoutPanel();
            _lblDescription = new Label();
            _txtDescription = new LantariaMemoBox();
            _panTop.SuspendLayout();
            _tlpTop.SuspendLayout();
            ( (ISupportInitialize)_edbState.Properties ).BeginInit();
            ( (ISupportInitialize)_txtName.Properties ).BeginInit();
            _gbOpcServer.SuspendLayout();
            _tlpOpcServer.SuspendLayout();
            flpOpcServerAuthentication.SuspendLayout();
            ( (ISupportInitialize)_rbnUseOpcServerDefaultAuthentication.Properties ).BeginInit();
            ( (ISupportInitialize)_rbnUseOpcServerCustomAuthentication.Properties ).BeginInit();
            ( (ISupportInitialize)_txtOpcServerName.Properties ).BeginInit();
            flpTestOpcServerConnection.SuspendLayout();
            ( (ISupportInitialize)_txtOpcServerUserDomain.Properties ).BeginInit();
            ( (ISupportInitialize)_txtOpcServerUserPassword.Properties ).BeginInit();
            ( (ISupportInitialize)_txtOpcServerUserName.Properties ).BeginInit();
            _gbHost.SuspendLayout();
            _tlpHost.SuspendLayout();
            ( (ISupportInitialize)_txtUserDomain.Properties ).BeginInit();
            ( (ISupportInitialize)_txtUserPassword.Properties ).BeginInit();
            ( (ISupportInitialize)_txtUserName.Properties ).BeginInit();
            ( (ISupportInitialize)_txtHostNameOrAddress.Properties ).BeginInit();
            _flpTestHostConnection.SuspendLayout();
            _flpHostAuthentication.SuspendLayout();
            ( (ISupportInitialize)_rbnUseDefaultAuthentication.Properties ).BeginInit();
            ( (ISupportInitialize)_rbnUseCustomAuthentication.Properties ).BeginInit();
            _panBottom.SuspendLayout();
            _tlpBottom.SuspendLayout();
            ( (ISupportInitialize)_txtDescription.Properties ).BeginInit();
            this.SuspendLayout();
            //
            // _panTop
            //
            _panTop.Border.Style = BorderStyle3D.Flat;
            _panTop.Controls.Add( _tlpTop );
            resources.ApplyResources( _panTop, "_panTop" );
            _panTop.Name = "_panTop";
            _panTop.UseCustomScrollBars = true;
            //
            // _tlpTop
            //
            resources.ApplyResources( _tlpTop, "_tlpTop" );
            _tlpTop.Controls.Add( _edbState, 4, 0 );
            _tlpTop.Controls.Add( _lblState, 3, 0 );
            _tlpTop.Controls.Add( _tblProcessingBlocks, 0, 4 );
            _tlpTop.Controls.Add( _lblProcessingBlocks, 0, 3 );
            _tlpTop.Controls.Add( _lblName, 0, 0 );
            _tlpTop.Controls.Add( _txtName, 1, 0 );
            _tlpTop.Controls.Add( _gbOpcServer, 0, 2 );
            _tlpTop.Controls.Add( _gbHost, 0, 1 );
            _tlpTop.Name = "_tlpTop";
            //
            // _edbState
            //
            _edbState.BindingPropertyName = null;
            resources.ApplyResources( _edbState, "_edbState" );
            _edbState.Name = "_edbState";
            _edbState.Properties.Buttons.AddRange( new EditorButton[] { new EditorButton( (ButtonPredefines)resources.GetObject( "_edbState.Properties.Buttons" ) ) } );
            _edbState.SelectedValue = false;
            //
            // _lblState
            //
            resources.ApplyResources( _lblState, "_lblState" );
            _lblState.Name = "_lblState";
            //
            // _tblProcessingBlocks
            //
            column.Header.Name = resources.GetString( "Column.Header.Name" );
            column.Header.Text = resources.GetString( "Column.Header.Text" );
            column.Name = "Column";
            _tblProcessingBlocks.Columns.AddRange( new NTreeListColumn[] { column } );
            _tlpTop.SetColumnSpan( _tblProcessingBlocks, 5 );
            resources.ApplyResources( _tblProcessingBlocks, "_tblProcessingBlocks" );
            _tblProcessingBlocks.Name = "_tblProcessingBlocks";
            //
            // _lblProcessingBlocks
            //
            resources.ApplyResources( _lblProcessingBlocks, "_lblProcessingBlocks" );
            _tlpTop.SetColumnSpan( _lblProcessingBlocks, 5 );
            _lblProcessingBlocks.Name = "_lblProcessingBlocks";
            //
            // _lblName
            //
            resources.ApplyResources( _lblName, "_lblName" );
            _lblName.Name = "_lblName";
            //
            // _txtName
            //
            _txtName.BindingPropertyName = null;
            resources.ApplyResources( _txtName, "_txtName" );
            _txtName.Name = "_txtName";
            //
            // _gbOpcServer
            //
            resources.ApplyResources( _gbOpcServer, "_gbOpcServer" );
            _tlpTop.SetColumnSpan( _gbOpcServer, 5 );
            _gbOpcServer.Controls.Add( _tlpOpcServer );
            _gbOpcServer.Name = "_gbOpcServer";
            _gbOpcServer.TabStop = false;
            //
            // _tlpOpcServer
            //
            resources.ApplyResources( _tlpOpcServer, "_tlpOpcServer" );
            _tlpOpcServer.Controls.Add( flpOpcServerAuthentication, 0, 1 );
            _tlpOpcServer.Controls.Add( _txtOpcServerName, 1, 0 );
            _tlpOpcServer.Controls.Add( _btnOpcServerName, 2, 0 );
            _tlpOpcServer.Controls.Add( flpTestOpcServerConnection, 0, 5 );
            _tlpOpcServer.Controls.Add( _lblOpcServerName, 0, 0 );
            _tlpOpcServer.Controls.Add( _txtOpcServerUserDomain, 1, 4 );
            _tlpOpcServer.Controls.Add( _txtOpcServerUserPassword, 1, 3 );
            _tlpOpcServer.Controls.Add( _txtOpcServerUserName, 1, 2 );
            _tlpOpcServer.Controls.Add( _lblOpcServerUserDomain, 0, 4 );
            _tlpOpcServer.Controls.Add( _lblOpcServerUserPassword, 0, 3 );
            _tlpOpcServer.Controls.Add( _lblOpcServerUserName, 0, 2 );
            _tlpOpcServer.Name = "_tlpOpcServer";
            //
            // flpOpcServerAuthentication
            //
            _tlpOpcServer.SetColumnSpan( flpOpcServerAuthentication, 3 );
            flpOpcServerAuthentication.Controls.Add( _rbnUseOpcServerDefaultAuthentication );
            flpOpcServerAuthentication.Controls.Add( _rbnUseOpcServerCustomAuthentication );
            resources.ApplyResources( flpOpcServerAuthentication, "flpOpcServerAuthentication" );
            flpOpcServerAuthentication.Name = "flpOpcServerAuthentication";
            //
            // _rbnUseOpcServerDefaultAuthentication
            //
            _rbnUseOpcServerDefaultAuthentication.BindingPropertyName = null;
            resources.ApplyResources( _rbnUseOpcServerDefaultAuthentication, "_rbnUseOpcServerDefaultAuthentication" );
            _rbnUseOpcServerDefaultAuthentication.Name = "_rbnUseOpcServerDefaultAuthentication";
            _rbnUseOpcServerDefaultAuthentication.Properties.Caption = resources.GetString( "_rbnUseOpcServerDefaultAuthentication.Properties.Caption" );
            _rbnUseOpcServerDefaultAuthentication.Properties.CheckStyle = CheckStyles.Radio;
            _rbnUseOpcServerDefaultAuthentication.Tag = "True";
            //
            // _rbnUseOpcServerCustomAuthentication
            //
            _rbnUseOpcServerCustomAuthentication.BindingPropertyName = null;
            resources.ApplyResources( _rbnUseOpcServerCustomAuthentication, "_rbnUseOpcServerCustomAuthentication" );
            _rbnUseOpcServerCustomAuthentication.Name = "_rbnUseOpcServerCustomAuthentication";
            _rbnUseOpcServerCustomAuthentication.Properties.Caption = resources.GetString( "_rbnUseOpcServerCustomAuthentication.Properties.Caption" );
            _rbnUseOpcServerCustomAuthentication.Properties.CheckStyle = CheckStyles.Radio;
            _rbnUseOpcServerCustomAuthentication.Tag = "False";
            //
            // _txtOpcServerName
            //
            _txtOpcServerName.BindingPropertyName = null;
            resources.ApplyResources( _txtOpcServerName, "_txtOpcServerName" );
            _txtOpcServerName.Name = "_txtOpcServerName";
            //
            // _btnOpcServerName
            //
            resources.ApplyResources( _btnOpcServerName, "_btnOpcServerName" );
            _btnOpcServerName.Name = "_btnOpcServerName";
            _btnOpcServerName.UseVisualStyleBackColor = false;
            //
            // flpTestOpcServerConnection
            //
            _tlpOpcServer.SetColumnSpan( flpTestOpcServerConnection, 3 );
            flpTestOpcServerConnection.Controls.Add( _btnTestOpcServerConnection );
            resources.ApplyResources( flpTestOpcServerConnection, "flpTestOpcServerConnection" );
            flpTestOpcServerConnection.Name = "flpTestOpcServerConnection";
            //
            // _btnTestOpcServerConnection
            //
            resources.ApplyResources( _btnTestOpcServerConnection, "_btnTestOpcServerConnection" );
            _btnTestOpcServerConnection.Name = "_btnTestOpcServerConnection";
            _btnTestOpcServerConnection.UseVisualStyleBackColor = false;
            //
            // _lblOpcServerName
            //
            resources.ApplyResources( _lblOpcServerName, "_lblOpcServerName" );
            _lblOpcServerName.Name = "_lblOpcServerName";
            //
            // _txtOpcServerUserDomain
            //
            _txtOpcServerUserDomain.BindingPropertyName = null;
            _tlpOpcServer.SetColumnSpan( _txtOpcServerUserDomain, 2 );
            resources.ApplyResources( _txtOpcServerUserDomain, "_txtOpcServerUserDomain" );
            _txtOpcServerUserDomain.Name = "_txtOpcServerUserDomain";
            //
            // _txtOpcServerUserPassword
            //
            _txtOpcServerUserPassword.BindingPropertyName = null;
            _tlpOpcServer.SetColumnSpan( _txtOpcServerUserPassword, 2 );
            resources.ApplyResources( _txtOpcServerUserPassword, "_txtOpcServerUserPassword" );
            _txtOpcServerUserPassword.Name = "_txtOpcServerUserPassword";
            //
            // _txtOpcServerUserName
            //
            _txtOpcServerUserName.BindingPropertyName = null;
            _tlpOpcServer.SetColumnSpan( _txtOpcServerUserName, 2 );
            resources.ApplyResources( _txtOpcServerUserName, "_txtOpcServerUserName" );
            _txtOpcServerUserName.Name = "_txtOpcServerUserName";
            //
            // _lblOpcServerUserDomain
            //
            resources.ApplyResources( _lblOpcServerUserDomain, "_lblOpcServerUserDomain" );
            _lblOpcServerUserDomain.Name = "_lblOpcServerUserDomain";
            //
            // _lblOpcServerUserPassword
            //
            resources.ApplyResources( _lblOpcServerUserPassword, "_lblOpcServerUserPassword" );
            _lblOpcServerUserPassword.Name = "_lblOpcServerUserPassword";
            //
            // _lblOpcServerUserName
            //
            resources.ApplyResources( _lblOpcServerUserName, "_lblOpcServerUserName" );
            _lblOpcServerUserName.Name = "_lblOpcServerUserName";
            //
            // _gbHost
            //
            _tlpTop.SetColumnSpan( _gbHost, 5 );
            _gbHost.Controls.Add( _tlpHost );
            resources.ApplyResources( _gbHost, "_gbHost" );
            _gbHost.Name = "_gbHost";
            _gbHost.TabStop = false;
            //
            // _tlpHost
            //
            resources.ApplyResources( _tlpHost, "_tlpHost" );
            _tlpHost.Controls.Add( _lblDomainName, 0, 4 );
            _tlpHost.Controls.Add( _txtUserDomain, 1, 4 );
            _tlpHost.Controls.Add( _lblUserPassword, 0, 3 );
            _tlpHost.Controls.Add( _lblUserName, 0, 2 );
            _tlpHost.Controls.Add( _txtUserPassword, 1, 3 );
            _tlpHost.Controls.Add( _txtUserName, 1, 2 );
            _tlpHost.Controls.Add( _txtHostNameOrAddress, 1, 0 );
            _tlpHost.Controls.Add( _lblHostNameOrAddress, 0, 0 );
            _tlpHost.Controls.Add( _btnHostNameOrAddress, 2, 0 );
            _tlpHost.Controls.Add( _flpTestHostConnection, 0, 5 );
            _tlpHost.Controls.Add( _flpHostAuthentication, 0, 1 );
            _tlpHost.Name = "_tlpHost";
            //
            // _lblDomainName
            //
            resources.ApplyResources( _lblDomainName, "_lblDomainName" );
            _lblDomainName.Name = "_lblDomainName";
            //
            // _txtUserDomain
            //
            _txtUserDomain.BindingPropertyName = null;
            _tlpHost.SetColumnSpan( _txtUserDomain, 2 );
            resources.ApplyResources( _txtUserDomain, "_txtUserDomain" );
            _txtUserDomain.Name = "_txtUserDomain";
            //
            // _lblUserPassword
            //
            resources.ApplyResources( _lblUserPassword, "_lblUserPassword" );
            _lblUserPassword.Name = "_lblUserPassword";
            //
            // _lblUserName
            //
            resources.ApplyResources( _lblUserName, "_lblUserName" );
            _lblUserName.Name = "_lblUserName";
            //
            // _txtUserPassword
            //
            _txtUserPassword.BindingPropertyName = null;
            _tlpHost.SetColumnSpan( _txtUserPassword, 2 );
            resources.ApplyResources( _txtUserPassword, "_txtUserPassword" );
            _txtUserPassword.Name = "_txtUserPassword";
            //
            // _txtUserName
            //
            _txtUserName.BindingPropertyName = null;
            _tlpHost.SetColumnSpan( _txtUserName, 2 );
            resources.ApplyResources( _txtUserName, "_txtUserName" );
            _txtUserName.Name = "_txtUserName";
            //
            // _txtHostNameOrAddress
            //
            _txtHostNameOrAddress.BindingPropertyName = null;
            resources.ApplyResources( _txtHostNameOrAddress, "_txtHostNameOrAddress" );
            _txtHostNameOrAddress.Name = "_txtHostNameOrAddress";
            //
            // _lblHostNameOrAddress
            //
            resources.ApplyResources( _lblHostNameOrAddress, "_lblHostNameOrAddress" );
            _lblHostNameOrAddress.Name = "_lblHostNameOrAddress";
            //
            // _btnHostNameOrAddress
            //
            resources.ApplyResources( _btnHostNameOrAddress, "_btnHostNameOrAddress" );
            _btnHostNameOrAddress.Name = "_btnHostNameOrAddress";
            _btnHostNameOrAddress.UseVisualStyleBackColor = false;
            //
            // _flpTestHostConnection
            //
            _tlpHost.SetColumnSpan( _flpTestHostConnection, 3 );
            _flpTestHostConnection.Controls.Add( _btnTestHostConnection );
            resources.ApplyResources( _flpTestHostConnection, "_flpTestHostConnection" );
            _flpTestHostConnection.Name = "_flpTestHostConnection";
            //
            // _btnTestHostConnection
            //
            resources.ApplyResources( _btnTestHostConnection, "_btnTestHostConnection" );
            _btnTestHostConnection.Name = "_btnTestHostConnection";
            _btnTestHostConnection.UseVisualStyleBackColor = false;
            //
            // _flpHostAuthentication
            //
            _tlpHost.SetColumnSpan( _flpHostAuthentication, 3 );
            _flpHostAuthentication.Controls.Add( _rbnUseDefaultAuthentication );
            _flpHostAuthentication.Controls.Add( _rbnUseCustomAuthentication );
            resources.ApplyResources( _flpHostAuthentication, "_flpHostAuthentication" );
            _flpHostAuthentication.Name = "_flpHostAuthentication";
            //
            // _rbnUseDefaultAuthentication
            //
            _rbnUseDefaultAuthentication.BindingPropertyName = null;
            resources.ApplyResources( _rbnUseDefaultAuthentication, "_rbnUseDefaultAuthentication" );
            _rbnUseDefaultAuthentication.Name = "_rbnUseDefaultAuthentication";
            _rbnUseDefaultAuthentication.Properties.Caption = resources.GetString( "_rbnUseDefaultAuthentication.Properties.Caption" );
            _rbnUseDefaultAuthentication.Properties.CheckStyle = CheckStyles.Radio;
            _rbnUseDefaultAuthentication.Tag = "True";
            //
            // _rbnUseCustomAuthentication
            //
            _rbnUseCustomAuthentication.BindingPropertyName = null;
            resources.ApplyResources( _rbnUseCustomAuthentication, "_rbnUseCustomAuthentication" );
            _rbnUseCustomAuthentication.Name = "_rbnUseCustomAuthentication";
            _rbnUseCustomAuthentication.Properties.Caption = resources.GetString( "_rbnUseCustomAuthentication.Properties.Caption" );
            _rbnUseCustomAuthentication.Properties.CheckStyle = CheckStyles.Radio;
            _rbnUseCustomAuthentication.Tag = "False";
            //
            // _splMain
            //
            resources.ApplyResources( _splMain, "_splMain" );
            _splMain.Name = "_splMain";
            _splMain.TabStop = false;
            //
            // _panBottom
            //
            _panBottom.Border.Style = BorderStyle3D.Flat;
            _panBottom.Controls.Add( _tlpBottom );
            resources.ApplyResources( _panBottom, "_panBottom" );
            _panBottom.Name = "_panBottom";
            _panBottom.UseCustomScrollBars = true;
            //
            // _tlpBottom
            //
            resources.ApplyResources( _tlpBottom, "_tlpBottom" );
            _tlpBottom.Controls.Add( _lblDescription, 0, 0 );
            _tlpBottom.Controls.Add( _txtDescription, 0, 1 );
            _tlpBottom.Name = "_tlpBottom";
            //
            // _lblDescription
            //
            resources.ApplyResources( _lblDescription, "_lblDescription" );
            _lblDescription.Name = "_lblDescription";
            //
            // _txtDescription
            //
            _txtDescription.BindingPropertyName = null;
            resources.ApplyResources( _txtDescription, "_txtDescription" );
            _txtDescription.Name = "_txtDescription";
            _txtDescription.UseOptimizedRendering = true;
            //
            // OpcDevicePane
            //
            resources.ApplyResources( this, "$this" );
            this.Controls.Add( _panTop );
            this.Controls.Add( _splMain );
            this.Controls.Add( _panBottom );
            this.Name = "OpcDevicePane";
            _panTop.ResumeLayout( false );
            _tlpTop.ResumeLayout( false );
            _tlpTop.PerformLayout();
            ( (ISupportInitialize)_edbState.Properties ).EndInit();
            ( (ISupportInitialize)_txtName.Properties ).EndInit();
            _gbOpcServer.ResumeLayout( false );
            _tlpOpcServer.ResumeLayout( false );
            _tlpOpcServer.PerformLayout();
            flpOpcServerAuthentication.ResumeLayout( false );
            ( (ISupportInitialize)_rbnUseOpcServerDefaultAuthentication.Properties ).EndInit();
            ( (ISupportInitialize)_rbnUseOpcServerCustomAuthentication.Properties ).EndInit();
            ( (ISupportInitialize)_txtOpcServerName.Properties ).EndInit();
            flpTestOpcServerConnection.ResumeLayout( false );
            ( (ISupportInitialize)_txtOpcServerUserDomain.Properties ).EndInit();
            ( (ISupportInitialize)_txtOpcServerUserPassword.Properties ).EndInit();
            ( (ISupportInitialize)_txtOpcServerUserName.Properties ).EndInit();
            _gbHost.ResumeLayout( false );
            _tlpHost.ResumeLayout( false );
            _tlpHost.PerformLayout();
            ( (ISupportInitialize)_txtUserDomain.Properties ).EndInit();
            ( (ISupportInitialize)_txtUserPassword.Properties ).EndInit();
            ( (ISupportInitialize)_txtUserName.Properties ).EndInit();
            ( (ISupportInitialize)_txtHostNameOrAddress.Properties ).EndInit();
            _flpTestHostConnection.ResumeLayout( false );
            _flpHostAuthentication.ResumeLayout( false );
            ( (ISupportInitialize)_rbnUseDefaultAuthentication.Properties ).EndInit();
            ( (ISupportInitialize)_rbnUseCustomAuthentication.Properties ).EndInit();
            _panBottom.ResumeLayout( false );
            _tlpBottom.ResumeLayout( false );
            _tlpBottom.PerformLayout();
            ( (ISupportInitialize)_txtDescription.Properties ).EndInit();
            this.ResumeLayout( false );
        }
        #endregion
    }
}
