using ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common;
using ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Documents
{
    partial class XmsiModuleDocument
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraNavBar.NavBarControl m_navBarControlStatusCommands;
        private DevExpress.XtraNavBar.NavBarGroup m_navgroupStatusCommands;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer m_navBarGroupContainerStatus;
        private System.Windows.Forms.TableLayoutPanel m_tlpStatusLayout;
        private DevExpress.XtraNavBar.NavBarControl m_navbarStatusContent;
        private DevExpress.XtraNavBar.NavBarGroup m_navBarGroupLogicalFunctions;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer m_navBarGroupContainerLogicalFunctions;
        private LogicalFunctionsControl m_logicalFunctionsControl;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer m_navBarGroupContainerDsiStatus;
        private DevExpress.XtraNavBar.NavBarGroup m_navBarGroupDsiStatus;
        private DsiStatusControl m_dsiStatusControl;
        private DevExpress.XtraEditors.SplitterControl m_splitter;
        private System.Windows.Forms.TableLayoutPanel m_tlpLeftPanel;
        private DevExpress.XtraNavBar.NavBarControl m_navbarProcessingBlocks;
        private DevExpress.XtraEditors.LabelControl m_lblModuleName;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer m_navBarGroupContainerDsiCommands;
        private Dms.Controls.DsiCommandsControl m_dsiCommandsControl;
        private DevExpress.XtraNavBar.NavBarGroup m_navBarGroupDsiCommands;
        private DevExpress.XtraNavBar.NavBarGroup m_navBarGroupRelaysStatus;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer m_navBarGroupContainerRelaysStatus;
        private RelaysStatusControl m_relaysStatusControl;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CoreManager.Instance.SelectedTreeNodeChanged -= this.OnSelectedTreeNodeChanged;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_navBarControlStatusCommands = new DevExpress.XtraNavBar.NavBarControl();
            this.m_navgroupStatusCommands = new DevExpress.XtraNavBar.NavBarGroup();
            this.m_navBarGroupContainerStatus = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.m_tlpStatusLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_navbarStatusContent = new DevExpress.XtraNavBar.NavBarControl();
            this.m_navBarGroupDsiStatus = new DevExpress.XtraNavBar.NavBarGroup();
            this.m_navBarGroupContainerDsiStatus = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.m_dsiStatusControl = new ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common.DsiStatusControl(false);
            this.m_navBarGroupContainerLogicalFunctions = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.m_logicalFunctionsControl = new ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Xmsi.LogicalFunctionsControl();
            this.m_navBarGroupContainerDsiCommands = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.m_dsiCommandsControl = new ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.DsiCommandsControl(false);
            this.m_navBarGroupContainerRelaysStatus = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.m_relaysStatusControl = new ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Xmsi.RelaysStatusControl();
            this.m_navBarGroupLogicalFunctions = new DevExpress.XtraNavBar.NavBarGroup();
            this.m_navBarGroupRelaysStatus = new DevExpress.XtraNavBar.NavBarGroup();
            this.m_navBarGroupDsiCommands = new DevExpress.XtraNavBar.NavBarGroup();
            this.m_splitter = new DevExpress.XtraEditors.SplitterControl();
            this.m_tlpLeftPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_navbarProcessingBlocks = new DevExpress.XtraNavBar.NavBarControl();
            this.m_lblModuleName = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_navBarControlStatusCommands)).BeginInit();
            this.m_navBarControlStatusCommands.SuspendLayout();
            this.m_navBarGroupContainerStatus.SuspendLayout();
            this.m_tlpStatusLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_navbarStatusContent)).BeginInit();
            this.m_navbarStatusContent.SuspendLayout();
            this.m_navBarGroupContainerDsiStatus.SuspendLayout();
            this.m_navBarGroupContainerLogicalFunctions.SuspendLayout();
            this.m_navBarGroupContainerDsiCommands.SuspendLayout();
            this.m_navBarGroupContainerRelaysStatus.SuspendLayout();
            this.m_tlpLeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_navbarProcessingBlocks)).BeginInit();
            this.SuspendLayout();
            // 
            // m_navBarControlStatusCommands
            // 
            this.m_navBarControlStatusCommands.ActiveGroup = this.m_navgroupStatusCommands;
            this.m_navBarControlStatusCommands.AllowDrop = false;
            this.m_navBarControlStatusCommands.Controls.Add(this.m_navBarGroupContainerStatus);
            this.m_navBarControlStatusCommands.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_navBarControlStatusCommands.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.m_navgroupStatusCommands});
            this.m_navBarControlStatusCommands.Location = new System.Drawing.Point(422, 0);
            this.m_navBarControlStatusCommands.Name = "m_navBarControlStatusCommands";
            this.m_navBarControlStatusCommands.OptionsNavPane.ExpandedWidth = 270;
            this.m_navBarControlStatusCommands.OptionsNavPane.ShowOverflowButton = false;
            this.m_navBarControlStatusCommands.OptionsNavPane.ShowOverflowPanel = false;
            this.m_navBarControlStatusCommands.OptionsNavPane.ShowSplitter = false;
            this.m_navBarControlStatusCommands.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.m_navBarControlStatusCommands.Size = new System.Drawing.Size(270, 521);
            this.m_navBarControlStatusCommands.TabIndex = 5;
            // 
            // m_navgroupStatusCommands
            // 
            this.m_navgroupStatusCommands.Caption = "Status && Commands";
            this.m_navgroupStatusCommands.ControlContainer = this.m_navBarGroupContainerStatus;
            this.m_navgroupStatusCommands.Expanded = true;
            this.m_navgroupStatusCommands.GroupClientHeight = 80;
            this.m_navgroupStatusCommands.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.m_navgroupStatusCommands.Name = "m_navgroupStatusCommands";
            this.m_navgroupStatusCommands.NavigationPaneVisible = false;
            // 
            // m_navBarGroupContainerStatus
            // 
            this.m_navBarGroupContainerStatus.Controls.Add(this.m_tlpStatusLayout);
            this.m_navBarGroupContainerStatus.Name = "m_navBarGroupContainerStatus";
            this.m_navBarGroupContainerStatus.Size = new System.Drawing.Size(270, 488);
            this.m_navBarGroupContainerStatus.TabIndex = 0;
            // 
            // m_tlpStatusLayout
            // 
            this.m_tlpStatusLayout.ColumnCount = 1;
            this.m_tlpStatusLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpStatusLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpStatusLayout.Controls.Add(this.m_navbarStatusContent, 0, 0);
            this.m_tlpStatusLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpStatusLayout.Location = new System.Drawing.Point(0, 0);
            this.m_tlpStatusLayout.Name = "m_tlpStatusLayout";
            this.m_tlpStatusLayout.RowCount = 1;
            this.m_tlpStatusLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpStatusLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 488F));
            this.m_tlpStatusLayout.Size = new System.Drawing.Size(270, 488);
            this.m_tlpStatusLayout.TabIndex = 0;
            // 
            // m_navbarStatusContent
            // 
            this.m_navbarStatusContent.ActiveGroup = this.m_navBarGroupDsiStatus;
            this.m_navbarStatusContent.Controls.Add(this.m_navBarGroupContainerLogicalFunctions);
            this.m_navbarStatusContent.Controls.Add(this.m_navBarGroupContainerDsiStatus);
            this.m_navbarStatusContent.Controls.Add(this.m_navBarGroupContainerDsiCommands);
            this.m_navbarStatusContent.Controls.Add(this.m_navBarGroupContainerRelaysStatus);
            this.m_navbarStatusContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_navbarStatusContent.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.m_navBarGroupDsiStatus,
            this.m_navBarGroupLogicalFunctions,
            this.m_navBarGroupRelaysStatus,
            this.m_navBarGroupDsiCommands});
            this.m_navbarStatusContent.Location = new System.Drawing.Point(3, 3);
            this.m_navbarStatusContent.Name = "m_navbarStatusContent";
            this.m_navbarStatusContent.OptionsNavPane.ExpandedWidth = 264;
            this.m_navbarStatusContent.Size = new System.Drawing.Size(264, 482);
            this.m_navbarStatusContent.TabIndex = 0;
            this.m_navbarStatusContent.Text = "Processing Blocks";
            // 
            // m_navBarGroupDsiStatus
            // 
            this.m_navBarGroupDsiStatus.Caption = "DSI Status";
            this.m_navBarGroupDsiStatus.ControlContainer = this.m_navBarGroupContainerDsiStatus;
            this.m_navBarGroupDsiStatus.Expanded = true;
            this.m_navBarGroupDsiStatus.GroupClientHeight = 72;
            this.m_navBarGroupDsiStatus.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.m_navBarGroupDsiStatus.Name = "m_navBarGroupDsiStatus";
            // 
            // m_navBarGroupContainerDsiStatus
            // 
            this.m_navBarGroupContainerDsiStatus.Controls.Add(this.m_dsiStatusControl);
            this.m_navBarGroupContainerDsiStatus.Name = "m_navBarGroupContainerDsiStatus";
            this.m_navBarGroupContainerDsiStatus.Size = new System.Drawing.Size(256, 68);
            this.m_navBarGroupContainerDsiStatus.TabIndex = 1;
            // 
            // m_dsiStatusControl
            // 
            this.m_dsiStatusControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_dsiStatusControl.Appearance.Options.UseBackColor = true;
            this.m_dsiStatusControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dsiStatusControl.Location = new System.Drawing.Point(0, 0);
            this.m_dsiStatusControl.MinimumSize = new System.Drawing.Size(0, 100);
            this.m_dsiStatusControl.ModuleController = null;
            this.m_dsiStatusControl.Name = "m_dsiStatusControl";
            this.m_dsiStatusControl.Size = new System.Drawing.Size(256, 100);
            this.m_dsiStatusControl.TabIndex = 0;
            // 
            // m_navBarGroupContainerLogicalFunctions
            // 
            this.m_navBarGroupContainerLogicalFunctions.Controls.Add(this.m_logicalFunctionsControl);
            this.m_navBarGroupContainerLogicalFunctions.Name = "m_navBarGroupContainerLogicalFunctions";
            this.m_navBarGroupContainerLogicalFunctions.Size = new System.Drawing.Size(256, 76);
            this.m_navBarGroupContainerLogicalFunctions.TabIndex = 0;
            // 
            // m_logicalFunctionsControl
            // 
            this.m_logicalFunctionsControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_logicalFunctionsControl.Appearance.Options.UseBackColor = true;
            this.m_logicalFunctionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_logicalFunctionsControl.Location = new System.Drawing.Point(0, 0);
            this.m_logicalFunctionsControl.Module = null;
            this.m_logicalFunctionsControl.ModuleController = null;
            this.m_logicalFunctionsControl.Name = "m_logicalFunctionsControl";
            this.m_logicalFunctionsControl.Size = new System.Drawing.Size(256, 76);
            this.m_logicalFunctionsControl.TabIndex = 0;
            // 
            // m_navBarGroupContainerDsiCommands
            // 
            this.m_navBarGroupContainerDsiCommands.Controls.Add(this.m_dsiCommandsControl);
            this.m_navBarGroupContainerDsiCommands.Name = "m_navBarGroupContainerDsiCommands";
            this.m_navBarGroupContainerDsiCommands.Size = new System.Drawing.Size(256, 73);
            this.m_navBarGroupContainerDsiCommands.TabIndex = 2;
            // 
            // m_dsiCommandsControl
            // 
            this.m_dsiCommandsControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_dsiCommandsControl.Appearance.Options.UseBackColor = true;
            this.m_dsiCommandsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dsiCommandsControl.Location = new System.Drawing.Point(0, 0);
            this.m_dsiCommandsControl.ModuleController = null;
            this.m_dsiCommandsControl.Name = "m_dsiCommandsControl";
            this.m_dsiCommandsControl.Size = new System.Drawing.Size(256, 73);
            this.m_dsiCommandsControl.TabIndex = 2;
            // 
            // m_navBarGroupContainerRelaysStatus
            // 
            this.m_navBarGroupContainerRelaysStatus.Controls.Add(this.m_relaysStatusControl);
            this.m_navBarGroupContainerRelaysStatus.Name = "m_navBarGroupContainerRelaysStatus";
            this.m_navBarGroupContainerRelaysStatus.Size = new System.Drawing.Size(256, 76);
            this.m_navBarGroupContainerRelaysStatus.TabIndex = 3;
            // 
            // m_relaysStatusControl
            // 
            this.m_relaysStatusControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_relaysStatusControl.Appearance.Options.UseBackColor = true;
            this.m_relaysStatusControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_relaysStatusControl.Location = new System.Drawing.Point(0, 0);
            this.m_relaysStatusControl.Module = null;
            this.m_relaysStatusControl.ModuleController = null;
            this.m_relaysStatusControl.Name = "m_relaysStatusControl";
            this.m_relaysStatusControl.Size = new System.Drawing.Size(256, 76);
            this.m_relaysStatusControl.TabIndex = 2;
            // 
            // m_navBarGroupLogicalFunctions
            // 
            this.m_navBarGroupLogicalFunctions.Caption = "Logical Functions";
            this.m_navBarGroupLogicalFunctions.ControlContainer = this.m_navBarGroupContainerLogicalFunctions;
            this.m_navBarGroupLogicalFunctions.Expanded = true;
            this.m_navBarGroupLogicalFunctions.GroupClientHeight = 80;
            this.m_navBarGroupLogicalFunctions.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.m_navBarGroupLogicalFunctions.Name = "m_navBarGroupLogicalFunctions";
            // 
            // m_navBarGroupRelaysStatus
            // 
            this.m_navBarGroupRelaysStatus.Caption = "Relays Status";
            this.m_navBarGroupRelaysStatus.ControlContainer = this.m_navBarGroupContainerRelaysStatus;
            this.m_navBarGroupRelaysStatus.Expanded = true;
            this.m_navBarGroupRelaysStatus.GroupClientHeight = 80;
            this.m_navBarGroupRelaysStatus.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.m_navBarGroupRelaysStatus.Name = "m_navBarGroupRelaysStatus";
            // 
            // m_navBarGroupDsiCommands
            // 
            this.m_navBarGroupDsiCommands.Caption = "DSI Commands";
            this.m_navBarGroupDsiCommands.ControlContainer = this.m_navBarGroupContainerDsiCommands;
            this.m_navBarGroupDsiCommands.GroupClientHeight = 80;
            this.m_navBarGroupDsiCommands.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.m_navBarGroupDsiCommands.Name = "m_navBarGroupDsiCommands";
            // 
            // m_splitter
            // 
            this.m_splitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_splitter.Location = new System.Drawing.Point(417, 0);
            this.m_splitter.Name = "m_splitter";
            this.m_splitter.Size = new System.Drawing.Size(5, 521);
            this.m_splitter.TabIndex = 11;
            this.m_splitter.TabStop = false;
            // 
            // m_tlpLeftPanel
            // 
            this.m_tlpLeftPanel.ColumnCount = 1;
            this.m_tlpLeftPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpLeftPanel.Controls.Add(this.m_navbarProcessingBlocks, 0, 1);
            this.m_tlpLeftPanel.Controls.Add(this.m_lblModuleName, 0, 0);
            this.m_tlpLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpLeftPanel.Location = new System.Drawing.Point(0, 0);
            this.m_tlpLeftPanel.Name = "m_tlpLeftPanel";
            this.m_tlpLeftPanel.RowCount = 2;
            this.m_tlpLeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpLeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpLeftPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpLeftPanel.Size = new System.Drawing.Size(417, 521);
            this.m_tlpLeftPanel.TabIndex = 12;
            // 
            // m_navbarProcessingBlocks
            // 
            this.m_navbarProcessingBlocks.AllowDrop = false;
            this.m_navbarProcessingBlocks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_navbarProcessingBlocks.Location = new System.Drawing.Point(3, 23);
            this.m_navbarProcessingBlocks.Name = "m_navbarProcessingBlocks";
            this.m_navbarProcessingBlocks.OptionsNavPane.ExpandedWidth = 411;
            this.m_navbarProcessingBlocks.Size = new System.Drawing.Size(411, 495);
            this.m_navbarProcessingBlocks.SkinExplorerBarViewScrollStyle = DevExpress.XtraNavBar.SkinExplorerBarViewScrollStyle.ScrollBar;
            this.m_navbarProcessingBlocks.TabIndex = 8;
            this.m_navbarProcessingBlocks.Text = "Processing Blocks";
            // 
            // m_lblModuleName
            // 
            this.m_lblModuleName.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_lblModuleName.Appearance.Options.UseFont = true;
            this.m_lblModuleName.Location = new System.Drawing.Point(10, 3);
            this.m_lblModuleName.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.m_lblModuleName.Name = "m_lblModuleName";
            this.m_lblModuleName.Size = new System.Drawing.Size(82, 14);
            this.m_lblModuleName.TabIndex = 9;
            this.m_lblModuleName.Text = "Xmsi Module 1";
            // 
            // XmsiModuleDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpLeftPanel);
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_navBarControlStatusCommands);
            this.Name = "XmsiModuleDocument";
            this.Size = new System.Drawing.Size(692, 521);
            ((System.ComponentModel.ISupportInitialize)(this.m_navBarControlStatusCommands)).EndInit();
            this.m_navBarControlStatusCommands.ResumeLayout(false);
            this.m_navBarGroupContainerStatus.ResumeLayout(false);
            this.m_tlpStatusLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_navbarStatusContent)).EndInit();
            this.m_navbarStatusContent.ResumeLayout(false);
            this.m_navBarGroupContainerDsiStatus.ResumeLayout(false);
            this.m_navBarGroupContainerLogicalFunctions.ResumeLayout(false);
            this.m_navBarGroupContainerDsiCommands.ResumeLayout(false);
            this.m_navBarGroupContainerRelaysStatus.ResumeLayout(false);
            this.m_tlpLeftPanel.ResumeLayout(false);
            this.m_tlpLeftPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_navbarProcessingBlocks)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
