using System;
using System.Collections.Generic;
using DevExpress.XtraGrid;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.DatabaseUpdate
{
    partial class SimplifiedDbUpdatePane
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl m_gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridView;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnDataSource;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnComponentName;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnMajorVersion;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnMinorVersion;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private DevExpress.XtraNavBar.NavBarControl m_navBarControl;
        private DevExpress.XtraNavBar.NavBarGroup m_navBarGroupDetails;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer m_navBarGroupControlContainer;
        private DevExpress.XtraEditors.LabelControl m_labelControlIntro;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_gridControl = new DevExpress.XtraGrid.GridControl();
            this.m_gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_gridColumnDataSource = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColumnComponentName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColumnMajorVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColumnMinorVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_navBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.m_navBarGroupDetails = new DevExpress.XtraNavBar.NavBarGroup();
            this.m_navBarGroupControlContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.m_labelControlIntro = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_navBarControl)).BeginInit();
            this.m_navBarControl.SuspendLayout();
            this.m_navBarGroupControlContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gridControl
            // 
            this.m_gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridControl.Location = new System.Drawing.Point(0, 0);
            this.m_gridControl.MainView = this.m_gridView;
            this.m_gridControl.Name = "m_gridControl";
            this.m_gridControl.Size = new System.Drawing.Size(953, 198);
            this.m_gridControl.TabIndex = 12;
            this.m_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridView});
            // 
            // m_gridView
            // 
            this.m_gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_gridColumnDataSource,
            this.m_gridColumnComponentName,
            this.m_gridColumnMajorVersion,
            this.m_gridColumnMinorVersion});
            this.m_gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.m_gridView.GridControl = this.m_gridControl;
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.OptionsBehavior.Editable = false;
            this.m_gridView.OptionsBehavior.ReadOnly = true;
            this.m_gridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.m_gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.m_gridView.OptionsView.ShowGroupPanel = false;
            this.m_gridView.OptionsView.ShowIndicator = false;
            this.m_gridView.PopupMenuShowing += OnPopupMenuShowing;
            // 
            // m_gridColumnDataSource
            // 
            this.m_gridColumnDataSource.Caption = "Data Source";
            this.m_gridColumnDataSource.FieldName = "DatabaseFile";
            this.m_gridColumnDataSource.Name = "m_gridColumnDataSource";
            this.m_gridColumnDataSource.OptionsFilter.AllowFilter = false;
            this.m_gridColumnDataSource.Visible = true;
            this.m_gridColumnDataSource.VisibleIndex = 0;
            // 
            // m_gridColumnComponentName
            // 
            this.m_gridColumnComponentName.Caption = "Component";
            this.m_gridColumnComponentName.FieldName = "ComponentName";
            this.m_gridColumnComponentName.Name = "m_gridColumnComponentName";
            this.m_gridColumnComponentName.OptionsFilter.AllowFilter = false;
            this.m_gridColumnComponentName.Visible = true;
            this.m_gridColumnComponentName.VisibleIndex = 1;
            // 
            // m_gridColumnMajorVersion
            // 
            this.m_gridColumnMajorVersion.AppearanceCell.Options.UseTextOptions = true;
            this.m_gridColumnMajorVersion.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_gridColumnMajorVersion.Caption = "Database Version";
            this.m_gridColumnMajorVersion.FieldName = "DatabaseVersion";
            this.m_gridColumnMajorVersion.Name = "m_gridColumnMajorVersion";
            this.m_gridColumnMajorVersion.OptionsFilter.AllowFilter = false;
            this.m_gridColumnMajorVersion.Visible = true;
            this.m_gridColumnMajorVersion.VisibleIndex = 2;
            // 
            // m_gridColumnMinorVersion
            // 
            this.m_gridColumnMinorVersion.AppearanceCell.Options.UseTextOptions = true;
            this.m_gridColumnMinorVersion.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_gridColumnMinorVersion.Caption = "New Version";
            this.m_gridColumnMinorVersion.FieldName = "LatestVersion";
            this.m_gridColumnMinorVersion.Name = "m_gridColumnMinorVersion";
            this.m_gridColumnMinorVersion.OptionsFilter.AllowFilter = false;
            this.m_gridColumnMinorVersion.Visible = true;
            this.m_gridColumnMinorVersion.VisibleIndex = 3;
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.AutoSize = true;
            this.m_tableLayoutPanel.ColumnCount = 1;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Controls.Add(this.m_navBarControl, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelControlIntro, 0, 0);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 2;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(967, 514);
            this.m_tableLayoutPanel.TabIndex = 13;
            // 
            // m_navBarControl
            // 
            this.m_navBarControl.ActiveGroup = this.m_navBarGroupDetails;
            this.m_navBarControl.Controls.Add(this.m_navBarGroupControlContainer);
            this.m_navBarControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_navBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.m_navBarGroupDetails});
            this.m_navBarControl.Location = new System.Drawing.Point(3, 56);
            this.m_navBarControl.Name = "m_navBarControl";
            this.m_navBarControl.OptionsNavPane.ExpandedWidth = 961;
            this.m_navBarControl.Size = new System.Drawing.Size(961, 455);
            this.m_navBarControl.TabIndex = 13;
            this.m_navBarControl.Text = "lantariaNavBarControl1";
            // 
            // m_navBarGroupDetails
            // 
            this.m_navBarGroupDetails.Caption = "Details";
            this.m_navBarGroupDetails.ControlContainer = this.m_navBarGroupControlContainer;
            this.m_navBarGroupDetails.Expanded = true;
            this.m_navBarGroupDetails.GroupClientHeight = 202;
            this.m_navBarGroupDetails.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.m_navBarGroupDetails.Name = "m_navBarGroupDetails";
            // 
            // m_navBarGroupControlContainer
            // 
            this.m_navBarGroupControlContainer.Controls.Add(this.m_gridControl);
            this.m_navBarGroupControlContainer.Name = "m_navBarGroupControlContainer";
            this.m_navBarGroupControlContainer.Size = new System.Drawing.Size(953, 198);
            this.m_navBarGroupControlContainer.TabIndex = 0;
            // 
            // m_labelControlIntro
            // 
            this.m_labelControlIntro.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.m_labelControlIntro.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_labelControlIntro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlIntro.Location = new System.Drawing.Point(20, 20);
            this.m_labelControlIntro.Margin = new System.Windows.Forms.Padding(20);
            this.m_labelControlIntro.Name = "m_labelControlIntro";
            this.m_labelControlIntro.Size = new System.Drawing.Size(927, 13);
            this.m_labelControlIntro.TabIndex = 14;
            this.m_labelControlIntro.Text = "#";
            // 
            // SimplifiedDbUpdatePane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Name = "SimplifiedDbUpdatePane";
            this.Size = new System.Drawing.Size(967, 514);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
            this.m_tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_navBarControl)).EndInit();
            this.m_navBarControl.ResumeLayout(false);
            this.m_navBarGroupControlContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
