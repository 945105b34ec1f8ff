/*
 * Lets the user pick one node from a tree of OPC UA nodes whose children are loaded only when
 * needed. On load a single root item is added, and its children are fetched through
 * MonitoredTask.ExecuteTask. Each selection stores the node in the view model, enables OK only
 * when the selection filter accepts it, and fetches that node's children the same way. Children
 * come from the view model, and the tree items are added through InvokeIfRequired.
 */
using ch.AlraBex.Lantaria.OpcUa.Utils;
using ch.AlraBex.Lantaria.Threading;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Dialogs
{
    public class OpcUaNodesBrowserDialog : Form
    {
        #region fields

        /// <summary>
        /// Supplies child nodes and receives the current selection, which callers can read after
        /// the dialog closes.
        /// </summary>
        private readonly OpcUaNodesBrowserViewModel _viewModel;
        private readonly Func<OpcUaNodeInfo, bool> _selectionFilter;
        private TreeNode _rootTreeNode;
        private IContainer components;
        private readonly object _addChildNodeLock = new object();

        #endregion fields

        #region constructors

        public OpcUaNodesBrowserDialog(OpcUaNodesBrowserViewModel viewModel,
            Func<OpcUaNodeInfo, bool> selectionFilter)
        {
            InitializeComponent();
            _viewModel = viewModel;
            _selectionFilter = selectionFilter;
            // OK stays disabled until a node accepted by the filter is selected.
            _buttonOk.Enabled = false;
        }

        #endregion constructors

        #region private methods

        private void InitializeRootNode()
        {
            this.InvokeIfRequired(() =>
            {
                // The root has no Tag, so the first child fetch passes null to GetChildrenNodes.
                _rootTreeNode = new TreeNode(Properties.Resources.Root);
                _treeViewOpcUaNodes.Nodes.Add(_rootTreeNode);
            });
        }

        private void OnLoad(object sender, EventArgs e)
        {
            InitializeRootNode();
            MonitoredTask.ExecuteTask(() => AddChildrenNodes(_rootTreeNode), nameof(OnLoad));
        }

        private void OnTreeViewOpcUaNodeAfterSelect(object sender, TreeViewEventArgs e)
        {
            OpcUaNodeInfo selectedNodeInfo = e.Node.Tag as OpcUaNodeInfo;
            // Selecting the root, or any item without node info, disables OK and sets
            // SelectedNodeInfo to null.
            bool isValidNodeSelection = selectedNodeInfo != null && _selectionFilter(selectedNodeInfo);
            _viewModel.SelectedNodeInfo = selectedNodeInfo;
            _buttonOk.Enabled = isValidNodeSelection;
            MonitoredTask.ExecuteTask(() => AddChildrenNodes(e.Node), nameof(OnTreeViewOpcUaNodeAfterSelect));
        }

        private void AddChildrenNodes(TreeNode treeNode)
        {
            lock (_addChildNodeLock)
            {
                // This check runs inside the lock, so a node whose children are already present is
                // not fetched twice. A node that got no children stays empty and is fetched again
                // on its next selection.
                if (treeNode.Nodes.Count > 0)
                {
                    return;
                }

                OpcUaNodeInfo opcUaNodeInfo = treeNode.Tag as OpcUaNodeInfo;
                var opcUaChildrenNodeInfoList = _viewModel.GetChildrenNodes(opcUaNodeInfo);

                // Tree items are created and added through InvokeIfRequired, because this method
                // is handed to MonitoredTask.ExecuteTask.
                this.InvokeIfRequired(() =>
                {
                    foreach (var opcUaChildNodeInfo in opcUaChildrenNodeInfoList)
                    {
                        TreeNode newTreeNode = new TreeNode(opcUaChildNodeInfo.ReferenceDescription.DisplayName.Text)
                        {
                            Tag = opcUaChildNodeInfo
                        };
                        treeNode.Nodes.Add(newTreeNode);
                    }
                });
            }
        }

        #region IDisposable Support

        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion IDisposable Support

        #endregion private methods

        #region Windows Form Designer generated

        /// <summary>
        /// Wires Load and AfterSelect, and gives the buttons DialogResult values so a click closes
        /// the dialog with OK or Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            _tableLayoutPanelMain = new TableLayoutPanel();
            _treeViewOpcUaNodes = new NTreeView();
            _flowLayoutPanelButtons = new FlowLayoutPanel();
            _buttonCancel = new NButton();
            _buttonOk = new NButton();
            _tableLayoutPanelMain.SuspendLayout();
            _flowLayoutPanelButtons.SuspendLayout();
            SuspendLayout();
            // 
            // _tableLayoutPanelMain
            // 
            _tableLayoutPanelMain.ColumnCount = 1;
            _tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelMain.Controls.Add(_treeViewOpcUaNodes, 0, 0);
            _tableLayoutPanelMain.Controls.Add(_flowLayoutPanelButtons, 0, 1);
            _tableLayoutPanelMain.Dock = DockStyle.Fill;
            _tableLayoutPanelMain.Location = new Point(5, 5);
            _tableLayoutPanelMain.Name = "_tableLayoutPanelMain";
            _tableLayoutPanelMain.RowCount = 2;
            _tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            _tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tableLayoutPanelMain.Size = new Size(324, 401);
            _tableLayoutPanelMain.TabIndex = 0;
            // 
            // _treeViewOpcUaNodes
            // 
            _treeViewOpcUaNodes.BorderStyle = BorderStyle.None;
            _tableLayoutPanelMain.SetColumnSpan(_treeViewOpcUaNodes, 2);
            _treeViewOpcUaNodes.Dock = DockStyle.Fill;
            _treeViewOpcUaNodes.LineColor = Color.FromArgb(127, 127, 127);
            _treeViewOpcUaNodes.Location = new Point(3, 3);
            _treeViewOpcUaNodes.Name = "_treeViewOpcUaNodes";
            _treeViewOpcUaNodes.Palette.CheckedDark = Color.FromArgb(208, 221, 242);
            _treeViewOpcUaNodes.Palette.CheckedLight = Color.FromArgb(208, 221, 242);
            _treeViewOpcUaNodes.Palette.ControlBorder = Color.FromArgb(127, 157, 185);
            _treeViewOpcUaNodes.Palette.ControlDark = Color.FromArgb(214, 211, 205);
            _treeViewOpcUaNodes.Palette.ControlLight = Color.FromArgb(248, 247, 240);
            _treeViewOpcUaNodes.Palette.HighlightDark = Color.FromArgb(174, 196, 232);
            _treeViewOpcUaNodes.Palette.HighlightLight = Color.FromArgb(174, 196, 232);
            _treeViewOpcUaNodes.Palette.PressedLight = Color.FromArgb(193, 210, 238);
            _treeViewOpcUaNodes.Palette.SelectedBorder = Color.FromArgb(17, 35, 66);
            _treeViewOpcUaNodes.Size = new Size(318, 366);
            _treeViewOpcUaNodes.TabIndex = 3;
            _treeViewOpcUaNodes.Text = "nTreeView1";
            _treeViewOpcUaNodes.AfterSelect += OnTreeViewOpcUaNodeAfterSelect;
            // 
            // _flowLayoutPanelButtons
            // 
            _flowLayoutPanelButtons.Controls.Add(_buttonCancel);
            _flowLayoutPanelButtons.Controls.Add(_buttonOk);
            _flowLayoutPanelButtons.Dock = DockStyle.Fill;
            _flowLayoutPanelButtons.FlowDirection = FlowDirection.RightToLeft;
            _flowLayoutPanelButtons.Location = new Point(0, 372);
            _flowLayoutPanelButtons.Margin = new Padding(0);
            _flowLayoutPanelButtons.Name = "_flowLayoutPanelButtons";
            _flowLayoutPanelButtons.Size = new Size(324, 29);
            _flowLayoutPanelButtons.TabIndex = 2;
            // 
            // _buttonCancel
            // 
            _buttonCancel.DialogResult = DialogResult.Cancel;
            _buttonCancel.ImeMode = ImeMode.NoControl;
            _buttonCancel.Location = new Point(246, 3);
            _buttonCancel.Name = "_buttonCancel";
            _buttonCancel.Palette.CheckedDark = Color.FromArgb(255, 192, 69);
            _buttonCancel.Palette.CheckedLight = Color.FromArgb(255, 235, 198);
            _buttonCancel.Palette.PressedLight = Color.FromArgb(255, 192, 69);
            _buttonCancel.Size = new Size(75, 23);
            _buttonCancel.TabIndex = 1;
            _buttonCancel.Text = "Cancel";
            _buttonCancel.UseVisualStyleBackColor = false;
            // 
            // _buttonOk
            // 
            _buttonOk.DialogResult = DialogResult.OK;
            _buttonOk.ImeMode = ImeMode.NoControl;
            _buttonOk.Location = new Point(165, 3);
            _buttonOk.Name = "_buttonOk";
            _buttonOk.Palette.CheckedDark = Color.FromArgb(255, 192, 69);
            _buttonOk.Palette.CheckedLight = Color.FromArgb(255, 235, 198);
            _buttonOk.Palette.PressedLight = Color.FromArgb(255, 192, 69);
            _buttonOk.Size = new Size(75, 23);
            _buttonOk.TabIndex = 0;
            _buttonOk.Text = "OK";
            _buttonOk.UseVisualStyleBackColor = false;
            // 
            // OpcUaNodesBrowserDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(334, 411);
            Controls.Add(_tableLayoutPanelMain);
            Name = "OpcUaNodesBrowserDialog";
            Padding = new Padding(5);
            ShowIcon = false;
            Text = "Opc-Ua Nodes";
            Load += OnLoad;
            _tableLayoutPanelMain.ResumeLayout(false);
            _flowLayoutPanelButtons.ResumeLayout(false);
            ResumeLayout(false);
        }

        private TableLayoutPanel _tableLayoutPanelMain;
        private FlowLayoutPanel _flowLayoutPanelButtons;
        private NButton _buttonCancel;
        private NButton _buttonOk;
        private NTreeView _treeViewOpcUaNodes;

        #endregion Windows Form Designer generated
    }
}
