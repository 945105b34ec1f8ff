/*
 * Edits a CSV gateway processing block in a WinForms parameter pane. The block's name, disabled
 * state and description are registered with the controls manager as read-write bindings. Its data
 * entities are listed in a one-column tree list, and each row is bound to that entity's Name.
 * BindParameters rebuilds the list from the block's Entities before calling the base binding, and
 * UnbindParameters reverses this after the base unbinding. When a row is selected, the
 * hierarchical node stored in the Tag of the sub-item under the mouse is activated.
 */
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ch.AlraBex.Lantaria.AccessRights;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;


namespace ch.AlraBex.Lantaria.Client.Configurator.CsvGateway.Documents.ParameterPanes
{
    public class CsvGatewayProcessingBlockPane : ParameterBasePane
    {
        /// <summary>
        /// Compared against NLightUIItemNotifyData.NotifyCode in OnDataEntitiesTreeListItemNotify;
        /// notifications with any other code are ignored.
        /// </summary>
        private const int ItemSelectedNotifyCode = 15;

        private IContainer components;
        private NSplitter _splMain;
        private Label _labelDescription;
        private LantariaEnabledDisabledBox _enabledDisabledBoxState;
        private Label _labelState;
        private TableLayoutPanel _tableLayoutPanelBottom;
        private LantariaRichTextBox _richTextBoxDescription;
        private NUIPanel _panelBottom;
        private Label _labelDataEntities;
        private TableLayoutPanel _tableLayoutPanelTop;
        private NTreeList _treeListDataEntities;
        private LantariaTextBox _textBoxName;
        private Label _labelName;
        private NUIPanel _panelTop;

        public CsvGatewayProcessingBlockPane()
        {
            InitializeComponent();
            // This call needs the tree list that InitializeComponent creates, so the two calls
            // must stay in this order.
            InitializeComponentsProperties();
        }


        protected override void BindParameters()
        {
            var csvGatewayProcessingBlock = GetObject<CsvGatewayProcessingBlock>();

            // Clearing first keeps repeated binds from duplicating rows. Entities for which the
            // factory returns no main node get no row.
            _treeListDataEntities.ClearAllNodes();
            foreach (CsvGatewayDataEntity dataEntity in csvGatewayProcessingBlock.Entities)
            {
                IHierarchicalTreeNode processingBlockNode = ConfiguratorTreeFactory.GetMainHierarchicalNode(dataEntity, Node.View);
                if (processingBlockNode != null)
                {
                    AddDataEntity(processingBlockNode);
                }
            }

            base.BindParameters();
        }


        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            // Each sub-item's Tag holds the node passed to AddDataEntity. Only sub-items whose
            // node object is a CsvGatewayDataEntity are unbound, matching the Bind in
            // AddDataEntity, and the rows are cleared afterwards.
            foreach (NTreeListNode treeNode in _treeListDataEntities.Nodes)
            {
                foreach (NTreeListNodeSubItem subItem in treeNode.SubItems)
                {
                    if (subItem.Tag is IHierarchicalTreeNode hierarchicalTreeNode &&
                        hierarchicalTreeNode.Object is CsvGatewayDataEntity dataEntity)
                    {
                        Binder.Unbind(dataEntity, nameof(CsvGatewayDataEntity.Name), (LantariaTreeListNodeStringSubItem)subItem);
                    }
                }
            }

            _treeListDataEntities.ClearAllNodes();
        }

        protected override void RegisterControls()
        {
            Type csvGatewayProcessingBlock = typeof(CsvGatewayProcessingBlock);

            // Name and Description are registered for LantariaRole.Any only, while IsDisabled
            // lists both Admin and Any.
            ControlsManager.RegisterControl(_textBoxName, nameof(CsvGatewayProcessingBlock.Name),
                csvGatewayProcessingBlock, BindingType.ReadWrite,
                new[] { LantariaRole.Any });

            ControlsManager.RegisterControl(_enabledDisabledBoxState, nameof(CsvGatewayProcessingBlock.IsDisabled),
                csvGatewayProcessingBlock, BindingType.ReadWrite,
                new[] { LantariaRole.Admin, LantariaRole.Any });

            ControlsManager.RegisterControl(_richTextBoxDescription, nameof(CsvGatewayProcessingBlock.Description),
                csvGatewayProcessingBlock, BindingType.ReadWrite,
                new[] { LantariaRole.Any });
        }


        protected override void Dispose(bool disposing)
        {
            // Detaches the handler attached in InitializeComponentsProperties whether or not
            // disposing is true, before base disposal runs.
            _treeListDataEntities.ItemNotify -= OnDataEntitiesTreeListItemNotify;
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponentsProperties()
        {
            _treeListDataEntities.ItemNotify += OnDataEntitiesTreeListItemNotify;
        }


        private void AddDataEntity(IHierarchicalTreeNode node)
        {
            // The cast assumes the node's Object is a CsvGatewayDataEntity and throws
            // InvalidCastException otherwise.
            CsvGatewayDataEntity dataEntity = (CsvGatewayDataEntity)node.Object;
            
            var treeListNode = new NTreeListNode();

            // The "Name" key matches the column Name set in InitializeComponent. The Tag links the
            // cell back to its node so that selection and unbinding can find it.
            var subItemName = new LantariaTreeListNodeStringSubItem
            {
                Column = _treeListDataEntities.Columns["Name"],
                Tag = node
            };

            // The same sub-item serves as both name cell and description cell, so each tree row
            // holds exactly one sub-item, shown in the "Name" column and bound to the entity's
            // Name.
            var subItemDescription = subItemName;
            Binder.Bind(dataEntity, nameof(CsvGatewayDataEntity.Name), subItemDescription);

            treeListNode.SubItems.AddRange(new NTreeListNodeSubItem[] { subItemDescription });

            _treeListDataEntities.Nodes.Add(treeListNode);
        }


        private void OnDataEntitiesTreeListItemNotify(object sender, NLightUIItemNotifyData data)
        {
            if (data.NotifyCode == ItemSelectedNotifyCode)
            {
                // If Sender is not a tree node, or no sub-item contains the pointer,
                // selectedSubItem stays null and the null-conditional chain below skips
                // activation.
                var treeListNode = data.Sender as NTreeListNode;
                NTreeListNodeSubItem selectedSubItem = null;
                
                if (treeListNode != null)
                {
                    foreach (NTreeListNodeSubItem subItem in treeListNode.SubItems)
                    {
                        if (IsSubItemSelected(subItem))
                        {
                            selectedSubItem = subItem;
                            break;
                        }
                    }
                }

                var hierarchicalTreeNode = selectedSubItem?.Tag as IHierarchicalTreeNode;
                if (hierarchicalTreeNode?.Object is CsvGatewayDataEntity)
                {
                    hierarchicalTreeNode.ActivateNode();
                }
            }
        }


        /// <summary>
        /// The hit test uses the current mouse position, not data from the notification. For
        /// example, a pointer at screen (500,300) over a list whose client origin is at screen
        /// (400,200) gives (100,100), which is then checked against the sub-item's ViewBounds.
        /// </summary>
        private bool IsSubItemSelected(NTreeListNodeSubItem subItem)
        {
            Point point = _treeListDataEntities.PointToClient(MousePosition);
            return subItem.ViewBounds.Contains(point.X, point.Y);
        }


        /// <summary>
        /// Builds the layout. The top table has the name and state controls in row 0, the entity
        /// label in row 1 and the tree list spanning all five columns in row 2. The bottom table
        /// holds the description label and editor, and the splitter is docked at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            var columnName = new NTreeListColumn();
            _splMain = new NSplitter();
            _labelDescription = new Label();
            _enabledDisabledBoxState = new LantariaEnabledDisabledBox();
            _labelState = new Label();
            _tableLayoutPanelBottom = new TableLayoutPanel();
            _richTextBoxDescription = new LantariaRichTextBox();
            _panelBottom = new NUIPanel();
            _labelDataEntities = new Label();
            _treeListDataEntities = new NTreeList();
            _labelName = new Label();
            _tableLayoutPanelTop = new TableLayoutPanel();
            _textBoxName = new LantariaTextBox();
            _panelTop = new NUIPanel();
            _tableLayoutPanelBottom.SuspendLayout();
            _panelBottom.SuspendLayout();
            _tableLayoutPanelTop.SuspendLayout();
            _panelTop.SuspendLayout();
            SuspendLayout();
            // 
            // _splMain
            // 
            _splMain.Dock = DockStyle.Bottom;
            _splMain.ImeMode = ImeMode.NoControl;
            _splMain.Location = new Point(0, 252);
            _splMain.MinExtra = 170;
            _splMain.MinimumSize = new Size(34, 5);
            _splMain.Name = "_splMain";
            _splMain.Size = new Size(497, 5);
            _splMain.TabIndex = 4;
            _splMain.TabStop = false;
            // 
            // _labelDescription
            // 
            _labelDescription.AutoSize = true;
            _labelDescription.Dock = DockStyle.Fill;
            _labelDescription.ImeMode = ImeMode.NoControl;
            _labelDescription.Location = new Point(13, 10);
            _labelDescription.Name = "_labelDescription";
            _labelDescription.Size = new Size(466, 24);
            _labelDescription.TabIndex = 27;
            _labelDescription.Text = "Description:";
            _labelDescription.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _enabledDisabledBoxState
            // 
            _enabledDisabledBoxState.Dock = DockStyle.Fill;
            _enabledDisabledBoxState.Location = new Point(300, 13);
            _enabledDisabledBoxState.Margin = new Padding(2, 3, 3, 1);
            _enabledDisabledBoxState.Name = "_enabledDisabledBoxState";
            _enabledDisabledBoxState.Size = new Size(179, 20);
            _enabledDisabledBoxState.TabIndex = 34;
            _enabledDisabledBoxState.Value = false;
            // 
            // _labelState
            // 
            _labelState.AutoSize = true;
            _labelState.Dock = DockStyle.Fill;
            _labelState.ImeMode = ImeMode.NoControl;
            _labelState.Location = new Point(260, 10);
            _labelState.Name = "_labelState";
            _labelState.Size = new Size(35, 24);
            _labelState.TabIndex = 33;
            _labelState.Text = "State:";
            _labelState.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _tableLayoutPanelBottom
            // 
            _tableLayoutPanelBottom.ColumnCount = 1;
            _tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            _tableLayoutPanelBottom.Controls.Add(_labelDescription, 0, 0);
            _tableLayoutPanelBottom.Controls.Add(_richTextBoxDescription, 0, 1);
            _tableLayoutPanelBottom.Dock = DockStyle.Fill;
            _tableLayoutPanelBottom.Location = new Point(0, 0);
            _tableLayoutPanelBottom.Name = "_tableLayoutPanelBottom";
            _tableLayoutPanelBottom.Padding = new Padding(10, 10, 15, 10);
            _tableLayoutPanelBottom.RowCount = 2;
            _tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tableLayoutPanelBottom.RowStyles.Add(new RowStyle());
            _tableLayoutPanelBottom.Size = new Size(497, 120);
            _tableLayoutPanelBottom.TabIndex = 0;
            // 
            // _richTextBoxDescription
            // 
            _richTextBoxDescription.Dock = DockStyle.Fill;
            _richTextBoxDescription.HiglightColor = RtfColor.White;
            _richTextBoxDescription.IsCut = false;
            _richTextBoxDescription.Location = new Point(13, 37);
            _richTextBoxDescription.Name = "_richTextBoxDescription";
            _richTextBoxDescription.SelectionNumbered = false;
            _richTextBoxDescription.Size = new Size(466, 70);
            _richTextBoxDescription.TabIndex = 30;
            _richTextBoxDescription.TextColor = RtfColor.Black;
            _richTextBoxDescription.Value = "";
            // 
            // _panelBottom
            // 
            _panelBottom.Border.Style = BorderStyle3D.Flat;
            _panelBottom.Controls.Add(_tableLayoutPanelBottom);
            _panelBottom.Dock = DockStyle.Bottom;
            _panelBottom.Location = new Point(0, 257);
            _panelBottom.Name = "_panelBottom";
            _panelBottom.Size = new Size(497, 120);
            _panelBottom.TabIndex = 5;
            _panelBottom.Text = "";
            _panelBottom.UseCustomScrollBars = true;
            // 
            // _labelDataEntities
            // 
            _labelDataEntities.AutoSize = true;
            _tableLayoutPanelTop.SetColumnSpan(_labelDataEntities, 5);
            _labelDataEntities.Dock = DockStyle.Fill;
            _labelDataEntities.ImeMode = ImeMode.NoControl;
            _labelDataEntities.Location = new Point(13, 34);
            _labelDataEntities.Name = "_labelDataEntities";
            _labelDataEntities.Size = new Size(466, 24);
            _labelDataEntities.TabIndex = 30;
            _labelDataEntities.Text = "Data Entities:";
            _labelDataEntities.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _treeListDataEntities
            // 
            columnName.Header.Name = "";
            columnName.Header.Text = "Name";
            columnName.Name = "Name";
            _treeListDataEntities.Columns.AddRange(new NTreeListColumn[] { columnName });
            _tableLayoutPanelTop.SetColumnSpan(_treeListDataEntities, 5);
            _treeListDataEntities.Dock = DockStyle.Fill;
            _treeListDataEntities.Location = new Point(13, 61);
            _treeListDataEntities.Name = "_treeListDataEntities";
            _treeListDataEntities.Size = new Size(466, 303);
            _treeListDataEntities.TabIndex = 20;
            _treeListDataEntities.Text = "";
            // 
            // _labelName
            // 
            _labelName.AutoSize = true;
            _labelName.Dock = DockStyle.Fill;
            _labelName.ImeMode = ImeMode.NoControl;
            _labelName.Location = new Point(13, 10);
            _labelName.Name = "_labelName";
            _labelName.Size = new Size(38, 24);
            _labelName.TabIndex = 26;
            _labelName.Text = "Name:";
            _labelName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _tableLayoutPanelTop
            // 
            _tableLayoutPanelTop.ColumnCount = 5;
            _tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            _tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle());
            _tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _tableLayoutPanelTop.Controls.Add(_enabledDisabledBoxState, 4, 0);
            _tableLayoutPanelTop.Controls.Add(_labelState, 3, 0);
            _tableLayoutPanelTop.Controls.Add(_labelDataEntities, 0, 1);
            _tableLayoutPanelTop.Controls.Add(_treeListDataEntities, 0, 2);
            _tableLayoutPanelTop.Controls.Add(_textBoxName, 1, 0);
            _tableLayoutPanelTop.Controls.Add(_labelName, 0, 0);
            _tableLayoutPanelTop.Dock = DockStyle.Fill;
            _tableLayoutPanelTop.Location = new Point(0, 0);
            _tableLayoutPanelTop.MinimumSize = new Size(420, 175);
            _tableLayoutPanelTop.Name = "_tableLayoutPanelTop";
            _tableLayoutPanelTop.Padding = new Padding(10, 10, 15, 10);
            _tableLayoutPanelTop.RowCount = 3;
            _tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tableLayoutPanelTop.RowStyles.Add(new RowStyle());
            _tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tableLayoutPanelTop.Size = new Size(497, 377);
            _tableLayoutPanelTop.TabIndex = 0;
            // 
            // _textBoxName
            // 
            _textBoxName.Dock = DockStyle.Fill;
            _textBoxName.Enabled = true;
            _textBoxName.FieldReadOnly = false;
            _textBoxName.InformationMessage = "";
            _textBoxName.IsForwardNavigation = false;
            _textBoxName.Location = new Point(56, 12);
            _textBoxName.Margin = new Padding(2);
            _textBoxName.Name = "_textBoxName";
            _textBoxName.NavigationName = null;
            _textBoxName.ReadOnly = false;
            _textBoxName.ShowNavigation = false;
            _textBoxName.Size = new Size(179, 20);
            _textBoxName.TabIndex = 1;
            _textBoxName.UseDefaultLookAndFeel = true;
            _textBoxName.UseSystemPasswordChar = false;
            // 
            // _panelTop
            // 
            _panelTop.Border.Style = BorderStyle3D.Flat;
            _panelTop.Controls.Add(_tableLayoutPanelTop);
            _panelTop.Dock = DockStyle.Fill;
            _panelTop.Location = new Point(0, 0);
            _panelTop.Name = "_panelTop";
            _panelTop.Size = new Size(497, 377);
            _panelTop.TabIndex = 3;
            _panelTop.Text = "";
            _panelTop.UseCustomScrollBars = true;
            // 
            // CsvGatewayProcessingBlockPane
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_splMain);
            Controls.Add(_panelBottom);
            Controls.Add(_panelTop);
            Name = "CsvGatewayProcessingBlockPane";
            Size = new Size(497, 377);
            _tableLayoutPanelBottom.ResumeLayout(false);
            _tableLayoutPanelBottom.PerformLayout();
            _panelBottom.ResumeLayout(false);
            _tableLayoutPanelTop.ResumeLayout(false);
            _tableLayoutPanelTop.PerformLayout();
            _panelTop.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
