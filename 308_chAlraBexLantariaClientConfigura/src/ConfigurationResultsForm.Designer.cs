using DevExpress.XtraTreeList.Columns;
using System.Windows.Forms;
namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    partial class ConfigurationResultsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel m_flpButtonsLayout;
        private DevExpress.XtraEditors.SimpleButton m_btnCancel;
        private DevExpress.XtraEditors.SimpleButton m_btnOk;
        private DevExpress.XtraEditors.LabelControl m_lblTitle;
        private DevExpress.Utils.ImageCollection m_treeImages;
        private DevExpress.XtraTreeList.TreeList m_tlModules;
        private TreeListColumn m_colMeasurementBlock;
        private TreeListColumn m_colState;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit m_imgState;
        private TreeListColumn m_colRollbackState;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_RollbackState;
        private TableLayoutPanel m_tblMain;
        private DevExpress.Utils.ToolTipController m_toolTipController;
        private Label m_lblIcon;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationResultsForm));
            this.m_treeImages = new DevExpress.Utils.ImageCollection();
            this.m_flpButtonsLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.m_btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.m_lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.m_tlModules = new DevExpress.XtraTreeList.TreeList();
            this.m_colMeasurementBlock = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_colState = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_imgState = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.m_colRollbackState = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.m_RollbackState = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.m_toolTipController = new DevExpress.Utils.ToolTipController();
            this.m_tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblIcon = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_treeImages)).BeginInit();
            this.m_flpButtonsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tlModules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imgState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RollbackState)).BeginInit();
            this.m_tblMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_treeImages
            // 
            this.m_treeImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("m_treeImages.ImageStream")));
            // 
            // m_flpButtonsLayout
            // 
            this.m_flpButtonsLayout.AutoSize = true;
            this.m_tblMain.SetColumnSpan(this.m_flpButtonsLayout, 2);
            this.m_flpButtonsLayout.Controls.Add(this.m_btnCancel);
            this.m_flpButtonsLayout.Controls.Add(this.m_btnOk);
            this.m_flpButtonsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_flpButtonsLayout.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.m_flpButtonsLayout.Location = new System.Drawing.Point(0, 292);
            this.m_flpButtonsLayout.Margin = new System.Windows.Forms.Padding(0);
            this.m_flpButtonsLayout.Name = "m_flpButtonsLayout";
            this.m_flpButtonsLayout.Size = new System.Drawing.Size(351, 29);
            this.m_flpButtonsLayout.TabIndex = 22;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.No;
            this.m_btnCancel.Location = new System.Drawing.Point(273, 3);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 0;
            this.m_btnCancel.Text = "Cancel";
            // 
            // m_btnOk
            // 
            this.m_btnOk.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.m_btnOk.Location = new System.Drawing.Point(192, 3);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(75, 23);
            this.m_btnOk.TabIndex = 1;
            this.m_btnOk.Text = "Ok";
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblTitle.Location = new System.Drawing.Point(73, 3);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Padding = new System.Windows.Forms.Padding(0, 15, 15, 15);
            this.m_lblTitle.Size = new System.Drawing.Size(275, 56);
            this.m_lblTitle.TabIndex = 21;
            this.m_lblTitle.Text = "The following of the selected modules could not be configured/activated:";
            // 
            // m_tlModules
            // 
            this.m_tlModules.Appearance.FocusedCell.Options.UseBackColor = true;
            this.m_tlModules.Appearance.FocusedCell.Options.UseForeColor = true;
            this.m_tlModules.BestFitVisibleOnly = true;
            this.m_tlModules.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.m_colMeasurementBlock,
            this.m_colState,
            this.m_colRollbackState});
            this.m_tblMain.SetColumnSpan(this.m_tlModules, 2);
            this.m_tlModules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlModules.Location = new System.Drawing.Point(3, 65);
            this.m_tlModules.Name = "m_tlModules";
            this.m_tlModules.OptionsBehavior.Editable = false;
            this.m_tlModules.OptionsLayout.AddNewColumns = false;
            this.m_tlModules.OptionsView.ShowHorzLines = false;
            this.m_tlModules.OptionsView.ShowIndicator = false;
            this.m_tlModules.OptionsView.ShowVertLines = false;
            this.m_tlModules.OptionsMenu.ShowExpandCollapseItems = false;
            this.m_tlModules.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_imgState,
            this.m_RollbackState});
            this.m_tlModules.SelectImageList = this.m_treeImages;
            this.m_tlModules.Size = new System.Drawing.Size(345, 224);
            this.m_tlModules.TabIndex = 26;
            this.m_tlModules.ToolTipController = this.m_toolTipController;
            this.m_tlModules.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
            // 
            // m_colMeasurementBlock
            // 
            this.m_colMeasurementBlock.Caption = "Module Name";
            this.m_colMeasurementBlock.FieldName = "Module Name";
            this.m_colMeasurementBlock.MinWidth = 34;
            this.m_colMeasurementBlock.Name = "m_colMeasurementBlock";
            this.m_colMeasurementBlock.OptionsColumn.AllowEdit = false;
            this.m_colMeasurementBlock.OptionsColumn.AllowMove = false;
            this.m_colMeasurementBlock.OptionsColumn.AllowSize = false;
            this.m_colMeasurementBlock.Visible = true;
            this.m_colMeasurementBlock.VisibleIndex = 0;
            // 
            // m_colState
            // 
            this.m_colState.AllowIncrementalSearch = false;
            this.m_colState.ColumnEdit = this.m_imgState;
            this.m_colState.MinWidth = 24;
            this.m_colState.Name = "m_colState";
            this.m_colState.OptionsColumn.AllowEdit = false;
            this.m_colState.OptionsColumn.AllowMove = false;
            this.m_colState.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.m_colState.OptionsColumn.AllowSize = false;
            this.m_colState.OptionsColumn.AllowSort = false;
            this.m_colState.OptionsColumn.FixedWidth = true;
            this.m_colState.Visible = true;
            this.m_colState.VisibleIndex = 1;
            this.m_colState.Width = 24;
            // 
            // m_imgState
            // 
            this.m_imgState.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_imgState.Name = "m_imgState";
            // 
            // m_colRollbackState
            // 
            this.m_colRollbackState.AllowIncrementalSearch = false;
            this.m_colRollbackState.Caption = "Rollback";
            this.m_colRollbackState.ColumnEdit = this.m_RollbackState;
            this.m_colRollbackState.FieldName = "Rollback";
            this.m_colRollbackState.MinWidth = 24;
            this.m_colRollbackState.Name = "m_colRollbackState";
            this.m_colRollbackState.OptionsColumn.AllowEdit = false;
            this.m_colRollbackState.OptionsColumn.AllowMove = false;
            this.m_colRollbackState.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.m_colRollbackState.OptionsColumn.AllowSize = false;
            this.m_colRollbackState.OptionsColumn.AllowSort = false;
            this.m_colRollbackState.OptionsColumn.FixedWidth = true;
            this.m_colRollbackState.Visible = true;
            this.m_colRollbackState.VisibleIndex = 2;
            this.m_colRollbackState.Width = 50;
            // 
            // m_RollbackState
            // 
            this.m_RollbackState.AutoHeight = false;
            this.m_RollbackState.Name = "m_RollbackState";
            // 
            // m_toolTipController
            // 
            this.m_toolTipController.Rounded = true;
            this.m_toolTipController.ShowBeak = true;
            this.m_toolTipController.GetActiveObjectInfo += this.OnToolTipControllerGetActiveObjectInfo;
            // 
            // m_tblMain
            // 
            this.m_tblMain.ColumnCount = 2;
            this.m_tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.m_tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblMain.Controls.Add(this.m_lblIcon, 0, 0);
            this.m_tblMain.Controls.Add(this.m_flpButtonsLayout, 0, 2);
            this.m_tblMain.Controls.Add(this.m_tlModules, 0, 1);
            this.m_tblMain.Controls.Add(this.m_lblTitle, 1, 0);
            this.m_tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblMain.Location = new System.Drawing.Point(0, 0);
            this.m_tblMain.Name = "m_tblMain";
            this.m_tblMain.RowCount = 3;
            this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tblMain.Size = new System.Drawing.Size(351, 321);
            this.m_tblMain.TabIndex = 27;
            // 
            // m_lblIcon
            // 
            this.m_lblIcon.AutoSize = true;
            this.m_lblIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblIcon.Location = new System.Drawing.Point(10, 10);
            this.m_lblIcon.Margin = new System.Windows.Forms.Padding(10);
            this.m_lblIcon.Name = "m_lblIcon";
            this.m_lblIcon.Size = new System.Drawing.Size(50, 42);
            this.m_lblIcon.TabIndex = 28;
            // 
            // ConfigurationResultsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 321);
            this.Controls.Add(this.m_tblMain);
            this.Name = "ConfigurationResultsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration Results";
            ((System.ComponentModel.ISupportInitialize)(this.m_treeImages)).EndInit();
            this.m_flpButtonsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_tlModules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imgState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RollbackState)).EndInit();
            this.m_tblMain.ResumeLayout(false);
            this.m_tblMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
