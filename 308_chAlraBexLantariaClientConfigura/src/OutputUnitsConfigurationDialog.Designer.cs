using ch.AlraBex.Lantaria.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    partial class OutputUnitsConfigurationDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.m_tableLayoutPanelForm = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelInitialize = new System.Windows.Forms.TableLayoutPanel();
            this.m_simpleButtonInitializeUnits = new DevExpress.XtraEditors.SimpleButton();
            this.m_searchControl = new ch.AlraBex.Lantaria.Controls.SearchControl();
            this.m_checkEditFilterUsed = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelButton = new System.Windows.Forms.TableLayoutPanel();
            this.m_simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_gridControlOutputUnits = new DevExpress.XtraGrid.GridControl();
            this.m_gridViewOutputUnits = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_gridColumnQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_gridColumnUnit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repositoryItemComboBoxUnit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.m_tableLayoutPanelForm.SuspendLayout();
            this.m_tableLayoutPanelInitialize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditFilterUsed.Properties)).BeginInit();
            this.m_tableLayoutPanelButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControlOutputUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridViewOutputUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemComboBoxUnit)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelForm
            // 
            this.m_tableLayoutPanelForm.ColumnCount = 1;
            this.m_tableLayoutPanelForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelForm.Controls.Add(this.m_tableLayoutPanelInitialize, 0, 0);
            this.m_tableLayoutPanelForm.Controls.Add(this.m_tableLayoutPanelButton, 0, 2);
            this.m_tableLayoutPanelForm.Controls.Add(this.m_gridControlOutputUnits, 0, 1);
            this.m_tableLayoutPanelForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelForm.Location = new System.Drawing.Point(10, 10);
            this.m_tableLayoutPanelForm.Name = "m_tableLayoutPanelForm";
            this.m_tableLayoutPanelForm.RowCount = 3;
            this.m_tableLayoutPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelForm.Size = new System.Drawing.Size(564, 372);
            this.m_tableLayoutPanelForm.TabIndex = 0;
            // 
            // m_tableLayoutPanelInitialize
            // 
            this.m_tableLayoutPanelInitialize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_tableLayoutPanelInitialize.ColumnCount = 4;
            this.m_tableLayoutPanelInitialize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelInitialize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelInitialize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelInitialize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 245F));
            this.m_tableLayoutPanelInitialize.Controls.Add(this.m_simpleButtonInitializeUnits, 0, 0);
            this.m_tableLayoutPanelInitialize.Controls.Add(this.m_searchControl, 3, 0);
            this.m_tableLayoutPanelInitialize.Controls.Add(this.m_checkEditFilterUsed, 2, 0);
            this.m_tableLayoutPanelInitialize.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelInitialize.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelInitialize.Name = "m_tableLayoutPanelInitialize";
            this.m_tableLayoutPanelInitialize.RowCount = 1;
            this.m_tableLayoutPanelInitialize.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelInitialize.Size = new System.Drawing.Size(564, 31);
            this.m_tableLayoutPanelInitialize.TabIndex = 0;
            // 
            // m_simpleButtonInitializeUnits
            // 
            this.m_simpleButtonInitializeUnits.Location = new System.Drawing.Point(3, 3);
            this.m_simpleButtonInitializeUnits.Name = "m_simpleButtonInitializeUnits";
            this.m_simpleButtonInitializeUnits.Size = new System.Drawing.Size(130, 23);
            this.m_simpleButtonInitializeUnits.TabIndex = 0;
            this.m_simpleButtonInitializeUnits.Text = "Initialize with unit set";
            this.m_simpleButtonInitializeUnits.Click += new System.EventHandler(this.OnInitializeUnitClick);
            // 
            // m_searchControl
            // 
            this.m_searchControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_searchControl.AutoSize = true;
            this.m_searchControl.Location = new System.Drawing.Point(322, 4);
            this.m_searchControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.m_searchControl.Name = "m_searchControl";
            this.m_searchControl.Size = new System.Drawing.Size(239, 24);
            this.m_searchControl.TabIndex = 1;
            this.m_searchControl.SearchEditValueChanged += new System.Action<string>(this.OnSearchControlSearchEditValueChanged);
            // 
            // m_checkEditFilterUsed
            // 
            this.m_checkEditFilterUsed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_checkEditFilterUsed.EditValue = true;
            this.m_checkEditFilterUsed.Location = new System.Drawing.Point(245, 6);
            this.m_checkEditFilterUsed.Name = "m_checkEditFilterUsed";
            this.m_checkEditFilterUsed.Properties.Caption = "Used";
            this.m_checkEditFilterUsed.Size = new System.Drawing.Size(71, 19);
            this.m_checkEditFilterUsed.TabIndex = 2;
            this.m_checkEditFilterUsed.CheckedChanged += new System.EventHandler(this.OnCheckEditFilterUsedCheckedChanged);
            // 
            // m_tableLayoutPanelButton
            // 
            this.m_tableLayoutPanelButton.ColumnCount = 3;
            this.m_tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelButton.Controls.Add(this.m_simpleButtonOk, 1, 0);
            this.m_tableLayoutPanelButton.Controls.Add(this.m_simpleButtonCancel, 2, 0);
            this.m_tableLayoutPanelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelButton.Location = new System.Drawing.Point(0, 342);
            this.m_tableLayoutPanelButton.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelButton.Name = "m_tableLayoutPanelButton";
            this.m_tableLayoutPanelButton.RowCount = 1;
            this.m_tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelButton.Size = new System.Drawing.Size(564, 30);
            this.m_tableLayoutPanelButton.TabIndex = 1;
            // 
            // m_simpleButtonOk
            // 
            this.m_simpleButtonOk.Location = new System.Drawing.Point(405, 3);
            this.m_simpleButtonOk.Name = "m_simpleButtonOk";
            this.m_simpleButtonOk.Size = new System.Drawing.Size(75, 23);
            this.m_simpleButtonOk.TabIndex = 0;
            this.m_simpleButtonOk.Text = "OK";
            this.m_simpleButtonOk.Click += new System.EventHandler(this.OnSimpleButtonOkClick);
            // 
            // m_simpleButtonCancel
            // 
            this.m_simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_simpleButtonCancel.Location = new System.Drawing.Point(486, 3);
            this.m_simpleButtonCancel.Name = "m_simpleButtonCancel";
            this.m_simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.m_simpleButtonCancel.TabIndex = 1;
            this.m_simpleButtonCancel.Text = "Cancel";
            // 
            // m_gridControlOutputUnits
            // 
            this.m_gridControlOutputUnits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridControlOutputUnits.Location = new System.Drawing.Point(6, 37);
            this.m_gridControlOutputUnits.MainView = this.m_gridViewOutputUnits;
            this.m_gridControlOutputUnits.Margin = new System.Windows.Forms.Padding(6);
            this.m_gridControlOutputUnits.Name = "m_gridControlOutputUnits";
            this.m_gridControlOutputUnits.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repositoryItemComboBoxUnit});
            this.m_gridControlOutputUnits.Size = new System.Drawing.Size(552, 299);
            this.m_gridControlOutputUnits.TabIndex = 2;
            this.m_gridControlOutputUnits.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridViewOutputUnits});
            // 
            // m_gridViewOutputUnits
            // 
            this.m_gridViewOutputUnits.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_gridColumnQuantity,
            this.m_gridColumnUnit});
            this.m_gridViewOutputUnits.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.m_gridViewOutputUnits.GridControl = this.m_gridControlOutputUnits;
            this.m_gridViewOutputUnits.Name = "m_gridViewOutputUnits";
            this.m_gridViewOutputUnits.OptionsFilter.AllowFilterEditor = false;
            this.m_gridViewOutputUnits.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.m_gridViewOutputUnits.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_gridViewOutputUnits.OptionsView.ShowGroupPanel = false;
            this.m_gridViewOutputUnits.OptionsView.ShowIndicator = false;
            this.m_gridViewOutputUnits.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnGridViewOutputUnitsCustomDrawCell);
            this.m_gridViewOutputUnits.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnGridControlOutputUnitsShowingEditor);
            this.m_gridViewOutputUnits.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.OnGridViewOutputUnitsCustomRowFilter);
            // 
            // m_gridColumnQuantity
            // 
            this.m_gridColumnQuantity.Caption = "Quantity";
            this.m_gridColumnQuantity.FieldName = "QuantityName";
            this.m_gridColumnQuantity.Name = "m_gridColumnQuantity";
            this.m_gridColumnQuantity.OptionsColumn.AllowEdit = false;
            this.m_gridColumnQuantity.Visible = true;
            this.m_gridColumnQuantity.VisibleIndex = 0;
            // 
            // m_gridColumnUnit
            // 
            this.m_gridColumnUnit.Caption = "Unit";
            this.m_gridColumnUnit.ColumnEdit = this.m_repositoryItemComboBoxUnit;
            this.m_gridColumnUnit.FieldName = "UnitSymbol";
            this.m_gridColumnUnit.Name = "m_gridColumnUnit";
            this.m_gridColumnUnit.Visible = true;
            this.m_gridColumnUnit.VisibleIndex = 1;
            // 
            // m_repositoryItemComboBoxUnit
            // 
            this.m_repositoryItemComboBoxUnit.AutoHeight = false;
            this.m_repositoryItemComboBoxUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_repositoryItemComboBoxUnit.Name = "m_repositoryItemComboBoxUnit";
            this.m_repositoryItemComboBoxUnit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // OutputUnitsConfigurationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(584, 392);
            this.Controls.Add(this.m_tableLayoutPanelForm);
            this.Name = "OutputUnitsConfigurationDialog";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "Output Unit Configuration";
            this.Load += new System.EventHandler(this.OnLoad);
            this.m_tableLayoutPanelForm.ResumeLayout(false);
            this.m_tableLayoutPanelInitialize.ResumeLayout(false);
            this.m_tableLayoutPanelInitialize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditFilterUsed.Properties)).EndInit();
            this.m_tableLayoutPanelButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControlOutputUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridViewOutputUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemComboBoxUnit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelForm;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelInitialize;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonInitializeUnits;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelButton;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonCancel;
        private GridControl m_gridControlOutputUnits;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridViewOutputUnits;
        private GridColumn m_gridColumnQuantity;
        private GridColumn m_gridColumnUnit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox m_repositoryItemComboBoxUnit;
        private SearchControl m_searchControl;
        private CheckEdit m_checkEditFilterUsed;
    }
}
