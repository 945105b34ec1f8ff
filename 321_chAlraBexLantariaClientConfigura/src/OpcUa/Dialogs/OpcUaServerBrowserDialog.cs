/*
 * Lets the user pick one OPC UA server from a tree with a local group and a network group, and
 * stores the choice in the view model's SelectedServerInfo. On load the two group nodes are
 * created first. Two tasks started through MonitoredTask then fill them from GetLocalServers and
 * GetRemoteServers, and each group shows a placeholder child until its results arrive. Editing the
 * discovery URL enables Refresh, which writes the URL back to the view model and reloads only the
 * local group.
 */
using ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Properties;
using ch.AlraBex.Lantaria.OpcUa.Utils;
using ch.AlraBex.Lantaria.Threading;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Dialogs;

public class OpcUaServerBrowserDialog : LantariaDialogFormBase
{
    private const int SERVER_NAME_COLUMN_INDEX = 0;

    private readonly OpcUaServerBrowserViewModel _viewModel;

    private NTreeListNode _localTreeListNode;
    private NTreeListNode _networkTreeListNode;
    /// <summary>
    /// Counts local list loads. Each load takes the incremented value so that results from an older
    /// load can be recognised and dropped.
    /// </summary>
    private int _localLoadGeneration;
    private IContainer components;
    private TableLayoutPanel _tableLayoutPanelMain;
    private NTreeList _treeListOpcUaServers;
    private FlowLayoutPanel _flowLayoutPanelButtons;
    private NButton _buttonCancel;
    private NButton _buttonOk;
    private Label _labelLocalDiscoveryUrl;
    private NButton _buttonRefresh;
    private TextBox _textBoxLocalDiscoveryUrl;

    public OpcUaServerBrowserDialog
    (
        OpcUaServerBrowserViewModel viewModel
    )
    {
        _viewModel = viewModel;
        InitializeComponent();

        _buttonOk.Enabled = false;
        _buttonRefresh.Enabled = false;
    }

    private void InitializeGroupNodes()
    {
        this.InvokeIfRequired(() =>
        {
            _localTreeListNode = CreateTreeListNode(Properties.Resources.Local);
            _treeListOpcUaServers.Nodes.Add(_localTreeListNode);

            _networkTreeListNode = CreateTreeListNode(Properties.Resources.Network);
            _treeListOpcUaServers.Nodes.Add(_networkTreeListNode);
        });
    }

    private void InitializeLocalOpcServerList()
    {
        // Example: a first load takes 1, then Refresh starts a second load that takes 2. When the
        // first finishes, 1 != 2 and its servers are not shown.
        var generation = System.Threading.Interlocked.Increment(ref _localLoadGeneration);

        this.InvokeIfRequired(() =>
        {
            _localTreeListNode.Nodes.Clear();
            _localTreeListNode.Nodes.Add(CreateTreeListNode("Loading..."));
            _localTreeListNode.Expand();
        });

        // Called outside InvokeIfRequired, so discovery itself is not marshalled. On failure the
        // view model logs and returns an empty sequence, leaving the group empty.
        var localServers = _viewModel.GetLocalServers();

        this.InvokeIfRequired(() =>
        {
            if (generation != System.Threading.Volatile.Read(ref _localLoadGeneration))
            {
                return;
            }

            _localTreeListNode.Nodes.Clear();
            foreach (var localServer in localServers)
            {
                var node = CreateTreeListNode(localServer.Description);
                // Selection handling reads this Tag back, and an untagged node counts as no
                // server.
                node.Tag = localServer;
                _localTreeListNode.Nodes.Add(node);
            }
        });
    }

    private void InitializeNetworkOpcServerList()
    {
        this.InvokeIfRequired(() =>
        {
            _networkTreeListNode.Nodes.Clear();
            _networkTreeListNode.Nodes.Add(CreateTreeListNode(Properties.Resources.Loading));
            _networkTreeListNode.Expand();
        });

        var remoteServers = _viewModel.GetRemoteServers();

        this.InvokeIfRequired(() =>
        {
            _networkTreeListNode.Nodes.Clear();
            foreach (var remoteServer in remoteServers)
            {
                var node = CreateTreeListNode(remoteServer.Url);
                node.Tag = remoteServer;
                _networkTreeListNode.Nodes.Add(node);
            }
        });
    }

    /// <summary>
    /// Builds a node with one string subitem bound to the single Server column. It is used for
    /// group headers, placeholders and server entries alike.
    /// </summary>
    private NTreeListNode CreateTreeListNode(string text)
    {
        NTreeListNode treeListNode = new NTreeListNode();
        NTreeListNodeSubItemCollection subItems = treeListNode.SubItems;
        NTreeListNodeStringSubItem treeListNodeStringSubItem = new NTreeListNodeStringSubItem(text);
        treeListNodeStringSubItem.Column = _treeListOpcUaServers.Columns[SERVER_NAME_COLUMN_INDEX];
        subItems.Add(treeListNodeStringSubItem);

        return treeListNode;
    }

    private void OnTreeListOpcUaServersItemNotify(object sender, NLightUIItemNotifyData data)
    {
        // Only notify code 11 is handled; any other code leaves the selection and OK unchanged.
        if (data.NotifyCode == 11)
        {
            // Group and placeholder nodes have no Tag, so selecting one of them, or several nodes,
            // sets the selection to null and disables OK.
            _viewModel.SelectedServerInfo = _treeListOpcUaServers.SelectedNodes.Length == 1
                ? _treeListOpcUaServers.SelectedNodes[0].Tag as OpcUaServerInfo
                : null;

            _buttonOk.Enabled = _viewModel.SelectedServerInfo != null;
        }
    }

    private void OnLoad(object sender, EventArgs e)
    {
        _textBoxLocalDiscoveryUrl.Text = _viewModel.LocalServerDiscoveryUrl;

        // Must run before the two loads below, which clear and fill the group nodes created here.
        InitializeGroupNodes();

        MonitoredTask.ExecuteTask(
            InitializeLocalOpcServerList,
            nameof(InitializeLocalOpcServerList));

        MonitoredTask.ExecuteTask(
            InitializeNetworkOpcServerList,
            nameof(InitializeNetworkOpcServerList));
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }

    private void OnRefreshClick(object sender, EventArgs e)
    {
        _buttonRefresh.Enabled = false;

        // Storing the text first makes the load use it, and later edits are compared against it.
        _viewModel.LocalServerDiscoveryUrl = _textBoxLocalDiscoveryUrl.Text;

        MonitoredTask.ExecuteTask(
            InitializeLocalOpcServerList,
            nameof(InitializeLocalOpcServerList));
    }

    private void OnLocalDiscoveryUrlTextChanged(object sender, EventArgs e)
    {
        // Enabled only while the text differs from the URL last applied; typing the same value
        // back disables it again.
        _buttonRefresh.Enabled = _textBoxLocalDiscoveryUrl.Text != _viewModel.LocalServerDiscoveryUrl;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        NTreeListColumn nTreeListColumn = new NTreeListColumn();
        _tableLayoutPanelMain = new TableLayoutPanel();
        _textBoxLocalDiscoveryUrl = new TextBox();
        _buttonRefresh = new NButton();
        _flowLayoutPanelButtons = new FlowLayoutPanel();
        _buttonCancel = new NButton();
        _buttonOk = new NButton();
        _treeListOpcUaServers = new NTreeList();
        _labelLocalDiscoveryUrl = new Label();
        _tableLayoutPanelMain.SuspendLayout();
        _flowLayoutPanelButtons.SuspendLayout();
        SuspendLayout();
        _tableLayoutPanelMain.ColumnCount = 2;
        _tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        _tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 75F));
        _tableLayoutPanelMain.Controls.Add(_textBoxLocalDiscoveryUrl, 0, 1);
        _tableLayoutPanelMain.Controls.Add(_buttonRefresh, 1, 1);
        _tableLayoutPanelMain.Controls.Add(_flowLayoutPanelButtons, 0, 4);
        _tableLayoutPanelMain.Controls.Add(_treeListOpcUaServers, 0, 3);
        _tableLayoutPanelMain.Controls.Add(_labelLocalDiscoveryUrl, 0, 0);
        _tableLayoutPanelMain.Dock = DockStyle.Fill;
        _tableLayoutPanelMain.Location = new Point(5, 5);
        _tableLayoutPanelMain.Name = "_tableLayoutPanelMain";
        _tableLayoutPanelMain.Padding = new Padding(3);
        _tableLayoutPanelMain.RowCount = 5;
        _tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        _tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
        _tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        _tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        _tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
        _tableLayoutPanelMain.Size = new Size(424, 401);
        _tableLayoutPanelMain.TabIndex = 0;
        _textBoxLocalDiscoveryUrl.Dock = DockStyle.Fill;
        _textBoxLocalDiscoveryUrl.Location = new Point(5, 32);
        _textBoxLocalDiscoveryUrl.Margin = new Padding(2, 5, 2, 2);
        _textBoxLocalDiscoveryUrl.Name = "_textBoxLocalDiscoveryUrl";
        _textBoxLocalDiscoveryUrl.Size = new Size(339, 20);
        _textBoxLocalDiscoveryUrl.TabIndex = 70;
        _textBoxLocalDiscoveryUrl.TextChanged += OnLocalDiscoveryUrlTextChanged;
        _buttonRefresh.ImeMode = ImeMode.NoControl;
        _buttonRefresh.Location = new Point(349, 30);
        _buttonRefresh.Name = "_buttonRefresh";
        _buttonRefresh.Palette.CheckedDark = Color.FromArgb(208, 221, 242);
        _buttonRefresh.Palette.CheckedLight = Color.FromArgb(208, 221, 242);
        _buttonRefresh.Palette.ControlBorder = Color.FromArgb(127, 157, 185);
        _buttonRefresh.Palette.ControlDark = Color.FromArgb(214, 211, 205);
        _buttonRefresh.Palette.ControlLight = Color.FromArgb(248, 247, 240);
        _buttonRefresh.Palette.HighlightDark = Color.FromArgb(174, 196, 232);
        _buttonRefresh.Palette.HighlightLight = Color.FromArgb(174, 196, 232);
        _buttonRefresh.Palette.Menu = Color.FromArgb(255, 255, 255);
        _buttonRefresh.Palette.PressedLight = Color.FromArgb(193, 210, 238);
        _buttonRefresh.Palette.SecondaryBorder = Color.FromArgb(250, 250, 250);
        _buttonRefresh.Palette.SelectedBorder = Color.FromArgb(17, 35, 66);
        m_hlpProvider.SetShowHelp(_buttonRefresh, true);
        _buttonRefresh.Size = new Size(69, 23);
        _buttonRefresh.TabIndex = 6;
        _buttonRefresh.Text = "Refresh";
        _buttonRefresh.UseVisualStyleBackColor = false;
        _buttonRefresh.Click += OnRefreshClick;
        _tableLayoutPanelMain.SetColumnSpan(_flowLayoutPanelButtons, 2);
        _flowLayoutPanelButtons.Controls.Add(_buttonCancel);
        _flowLayoutPanelButtons.Controls.Add(_buttonOk);
        _flowLayoutPanelButtons.Dock = DockStyle.Fill;
        _flowLayoutPanelButtons.FlowDirection = FlowDirection.RightToLeft;
        _flowLayoutPanelButtons.Location = new Point(3, 369);
        _flowLayoutPanelButtons.Margin = new Padding(0);
        _flowLayoutPanelButtons.Name = "_flowLayoutPanelButtons";
        m_hlpProvider.SetShowHelp(_flowLayoutPanelButtons, true);
        _flowLayoutPanelButtons.Size = new Size(418, 29);
        _flowLayoutPanelButtons.TabIndex = 3;
        _buttonCancel.ImeMode = ImeMode.NoControl;
        _buttonCancel.Location = new Point(340, 3);
        _buttonCancel.Name = "_buttonCancel";
        _buttonCancel.Palette.CheckedDark = Color.FromArgb(208, 221, 242);
        _buttonCancel.Palette.CheckedLight = Color.FromArgb(208, 221, 242);
        _buttonCancel.Palette.ControlBorder = Color.FromArgb(127, 157, 185);
        _buttonCancel.Palette.ControlDark = Color.FromArgb(214, 211, 205);
        _buttonCancel.Palette.ControlLight = Color.FromArgb(248, 247, 240);
        _buttonCancel.Palette.HighlightDark = Color.FromArgb(174, 196, 232);
        _buttonCancel.Palette.HighlightLight = Color.FromArgb(174, 196, 232);
        _buttonCancel.Palette.Menu = Color.FromArgb(255, 255, 255);
        _buttonCancel.Palette.PressedLight = Color.FromArgb(193, 210, 238);
        _buttonCancel.Palette.SecondaryBorder = Color.FromArgb(250, 250, 250);
        _buttonCancel.Palette.SelectedBorder = Color.FromArgb(17, 35, 66);
        m_hlpProvider.SetShowHelp(_buttonCancel, true);
        _buttonCancel.Size = new Size(75, 23);
        _buttonCancel.TabIndex = 1;
        _buttonCancel.Text = "&Cancel";
        _buttonCancel.UseVisualStyleBackColor = false;
        _buttonCancel.Click += OnCancelClick;
        _buttonOk.DialogResult = DialogResult.OK;
        _buttonOk.ImeMode = ImeMode.NoControl;
        _buttonOk.Location = new Point(259, 3);
        _buttonOk.Name = "_buttonOk";
        _buttonOk.Palette.CheckedDark = Color.FromArgb(208, 221, 242);
        _buttonOk.Palette.CheckedLight = Color.FromArgb(208, 221, 242);
        _buttonOk.Palette.ControlBorder = Color.FromArgb(127, 157, 185);
        _buttonOk.Palette.ControlDark = Color.FromArgb(214, 211, 205);
        _buttonOk.Palette.ControlLight = Color.FromArgb(248, 247, 240);
        _buttonOk.Palette.HighlightDark = Color.FromArgb(174, 196, 232);
        _buttonOk.Palette.HighlightLight = Color.FromArgb(174, 196, 232);
        _buttonOk.Palette.Menu = Color.FromArgb(255, 255, 255);
        _buttonOk.Palette.PressedLight = Color.FromArgb(193, 210, 238);
        _buttonOk.Palette.SecondaryBorder = Color.FromArgb(250, 250, 250);
        _buttonOk.Palette.SelectedBorder = Color.FromArgb(17, 35, 66);
        m_hlpProvider.SetShowHelp(_buttonOk, true);
        _buttonOk.Size = new Size(75, 23);
        _buttonOk.TabIndex = 0;
        _buttonOk.Text = "&OK";
        _buttonOk.UseVisualStyleBackColor = false;
        _buttonOk.Click += OnOkClick;
        nTreeListColumn.Header.Name = null;
        nTreeListColumn.Header.Text = "Server";
        nTreeListColumn.Name = "ColumnServers";
        _treeListOpcUaServers.Columns.AddRange(new NTreeListColumn[] { nTreeListColumn });
        _tableLayoutPanelMain.SetColumnSpan(_treeListOpcUaServers, 2);
        _treeListOpcUaServers.Dock = DockStyle.Fill;
        _treeListOpcUaServers.Location = new Point(6, 83);
        _treeListOpcUaServers.Name = "_treeListOpcUaServers";
        _treeListOpcUaServers.Palette.CheckedDark = Color.FromArgb(208, 221, 242);
        _treeListOpcUaServers.Palette.CheckedLight = Color.FromArgb(208, 221, 242);
        _treeListOpcUaServers.Palette.ControlBorder = Color.FromArgb(127, 157, 185);
        _treeListOpcUaServers.Palette.ControlDark = Color.FromArgb(214, 211, 205);
        _treeListOpcUaServers.Palette.ControlLight = Color.FromArgb(248, 247, 240);
        _treeListOpcUaServers.Palette.HighlightDark = Color.FromArgb(174, 196, 232);
        _treeListOpcUaServers.Palette.HighlightLight = Color.FromArgb(174, 196, 232);
        _treeListOpcUaServers.Palette.Menu = Color.FromArgb(255, 255, 255);
        _treeListOpcUaServers.Palette.PressedLight = Color.FromArgb(193, 210, 238);
        _treeListOpcUaServers.Palette.SecondaryBorder = Color.FromArgb(250, 250, 250);
        _treeListOpcUaServers.Palette.SelectedBorder = Color.FromArgb(17, 35, 66);
        m_hlpProvider.SetShowHelp(_treeListOpcUaServers, true);
        _treeListOpcUaServers.Size = new Size(412, 283);
        _treeListOpcUaServers.TabIndex = 2;
        _treeListOpcUaServers.Text = "nTreeList";
        _treeListOpcUaServers.ItemNotify += OnTreeListOpcUaServersItemNotify;
        _labelLocalDiscoveryUrl.AutoSize = true;
        _labelLocalDiscoveryUrl.Dock = DockStyle.Fill;
        _labelLocalDiscoveryUrl.Location = new Point(6, 3);
        _labelLocalDiscoveryUrl.Name = "_labelLocalDiscoveryUrl";
        _labelLocalDiscoveryUrl.Size = new Size(337, 24);
        _labelLocalDiscoveryUrl.TabIndex = 4;
        _labelLocalDiscoveryUrl.Text = "Configuration Computer Connection Endpoint (Obsolete: only use if communication inment)";
        _labelLocalDiscoveryUrl.TextAlign = ContentAlignment.MiddleLeft;
        base.AutoScaleDimensions = new SizeF(6F, 13F);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(434, 411);
        base.Controls.Add(_tableLayoutPanelMain);
        base.Name = "Callerless";
        Text = "OPC-UA Servers";
        Load += OnLoad;
        _tableLayoutPanelMain.ResumeLayout(false);
        _tableLayoutPanelMain.PerformLayout();
        _flowLayoutPanelButtons.ResumeLayout(false);
        ResumeLayout(false);
    }
}
