namespace ch.AlraBex.Lantaria.Client.Configurator.Dms;

partial class ActivationConfirmationForm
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationConfirmationForm));
            DevExpress.Utils.SerializableAppearanceObject buttonSerializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            m_treeImages = new DevExpress.Utils.ImageCollection(components);
            m_lblTitle = new DevExpress.XtraEditors.LabelControl();
            m_flpButtonsLayout = new System.Windows.Forms.FlowLayoutPanel();
            m_btnCancel = new DevExpress.XtraEditors.SimpleButton();
            m_btnOk = new DevExpress.XtraEditors.SimpleButton();
            m_tlModules = new DevExpress.XtraTreeList.TreeList();
            m_colMeasurementBlock = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            m_colPrint = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            m_btnPrint = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)m_treeImages).BeginInit();
            m_flpButtonsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_tlModules).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_btnPrint).BeginInit();
            SuspendLayout();
            // 
            // m_treeImages
            // 
            m_treeImages.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("m_treeImages.ImageStream");
            // 
            // m_lblTitle
            // 
            m_lblTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            m_lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            m_lblTitle.Location = new System.Drawing.Point(0, 0);
            m_lblTitle.Name = "m_lblTitle";
            m_lblTitle.Padding = new System.Windows.Forms.Padding(5);
            m_lblTitle.Size = new System.Drawing.Size(344, 36);
            m_lblTitle.TabIndex = 13;
            m_lblTitle.Text = "Do you want to activate the following configuration to the selected {0} ?";
            // 
            // m_flpButtonsLayout
            // 
            m_flpButtonsLayout.AutoSize = true;
            m_flpButtonsLayout.Controls.Add(m_btnCancel);
            m_flpButtonsLayout.Controls.Add(m_btnOk);
            m_flpButtonsLayout.Dock = System.Windows.Forms.DockStyle.Bottom;
            m_flpButtonsLayout.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            m_flpButtonsLayout.Location = new System.Drawing.Point(0, 196);
            m_flpButtonsLayout.Margin = new System.Windows.Forms.Padding(0);
            m_flpButtonsLayout.Name = "m_flpButtonsLayout";
            m_flpButtonsLayout.Size = new System.Drawing.Size(344, 29);
            m_flpButtonsLayout.TabIndex = 19;
            // 
            // m_btnCancel
            // 
            m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.No;
            m_btnCancel.Location = new System.Drawing.Point(266, 3);
            m_btnCancel.Name = "m_btnCancel";
            m_btnCancel.Size = new System.Drawing.Size(75, 23);
            m_btnCancel.TabIndex = 0;
            m_btnCancel.Text = "&Cancel";
            // 
            // m_btnOk
            // 
            m_btnOk.DialogResult = System.Windows.Forms.DialogResult.Yes;
            m_btnOk.Location = new System.Drawing.Point(185, 3);
            m_btnOk.Name = "m_btnOk";
            m_btnOk.Size = new System.Drawing.Size(75, 23);
            m_btnOk.TabIndex = 1;
            m_btnOk.Text = "&Ok";
            // 
            // m_tlModules
            // 
            m_tlModules.Appearance.FocusedCell.Options.UseBackColor = true;
            m_tlModules.Appearance.FocusedCell.Options.UseForeColor = true;
            m_tlModules.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            m_colMeasurementBlock,
            m_colPrint});
            m_tlModules.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlModules.Location = new System.Drawing.Point(0, 36);
            m_tlModules.Name = "m_tlModules";
            m_tlModules.OptionsLayout.AddNewColumns = false;
            m_tlModules.OptionsView.ShowHorzLines = false;
            m_tlModules.OptionsView.ShowIndicator = false;
            m_tlModules.OptionsView.ShowVertLines = false;
            m_tlModules.OptionsMenu.ShowExpandCollapseItems = false;
            m_tlModules.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            m_btnPrint});
            m_tlModules.SelectImageList = m_treeImages;
            m_tlModules.Size = new System.Drawing.Size(344, 160);
            m_tlModules.TabIndex = 20;
            m_tlModules.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
            // 
            // m_colMeasurementBlock
            // 
            m_colMeasurementBlock.Caption = "Measurement Block";
            m_colMeasurementBlock.FieldName = "Measurement Block";
            m_colMeasurementBlock.MinWidth = 33;
            m_colMeasurementBlock.Name = "m_colMeasurementBlock";
            m_colMeasurementBlock.OptionsColumn.AllowEdit = false;
            m_colMeasurementBlock.Visible = true;
            m_colMeasurementBlock.VisibleIndex = 0;
            // 
            // m_colPrint
            // 
            m_colPrint.AllowIncrementalSearch = false;
            m_colPrint.ColumnEdit = m_btnPrint;
            m_colPrint.MinWidth = 24;
            m_colPrint.Name = "m_colPrint";
            m_colPrint.OptionsColumn.AllowMove = false;
            m_colPrint.OptionsColumn.AllowSize = false;
            m_colPrint.OptionsColumn.AllowSort = false;
            m_colPrint.OptionsColumn.FixedWidth = true;
            m_colPrint.Visible = true;
            m_colPrint.VisibleIndex = 1;
            m_colPrint.Width = 24;
            // 
            // m_btnPrint
            // 
            m_btnPrint.AutoHeight = false;
            m_btnPrint.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, true, DevExpress.XtraEditors.Controls.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("resource.Image"))), new DevExpress.XtraEditors.Controls.KeyShortcut(System.Windows.Forms.Keys.None), buttonSerializableAppearanceObject5, "", null, null, true)});
            m_btnPrint.HideSelection = false;
            m_btnPrint.Name = "m_btnPrint";
            m_btnPrint.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            m_btnPrint.ButtonClick += OnPrintButtonClick;
            // 
            // ActivationConfirmationForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(344, 225);
            Controls.Add(m_tlModules);
            Controls.Add(m_flpButtonsLayout);
            Controls.Add(m_lblTitle);
            MinimumSize = new System.Drawing.Size(274, 216);
            Name = "ActivationConfirmationForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Activation Confirmation";
            ((System.ComponentModel.ISupportInitialize)m_treeImages).EndInit();
            m_flpButtonsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)m_tlModules).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_btnPrint).EndInit();
            ResumeLayout(false);
            PerformLayout();

    }

    #endregion

    private DevExpress.Utils.ImageCollection m_treeImages;
    private DevExpress.XtraEditors.LabelControl m_lblTitle;
    private System.Windows.Forms.FlowLayoutPanel m_flpButtonsLayout;
    private DevExpress.XtraEditors.SimpleButton m_btnCancel;
    private DevExpress.XtraEditors.SimpleButton m_btnOk;
    private DevExpress.XtraTreeList.TreeList m_tlModules;
    private DevExpress.XtraTreeList.Columns.TreeListColumn m_colMeasurementBlock;
    private DevExpress.XtraTreeList.Columns.TreeListColumn m_colPrint;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit m_btnPrint;
}
