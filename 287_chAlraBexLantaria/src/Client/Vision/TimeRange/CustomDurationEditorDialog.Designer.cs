namespace ch.AlraBex.Lantaria.Client.Vision.TimeRange
{
    partial class CustomDurationEditorDialog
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
            this.m_tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlDuration = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelTimeSize = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditSize = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditTime = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelDurationLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_imageComboBoxEditUnit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_spinEditValue = new DevExpress.XtraEditors.SpinEdit();
            this.m_labelControlDurationDetails = new DevExpress.XtraEditors.LabelControl();
            this.m_simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_labelControLine = new DevExpress.XtraEditors.LabelControl();
            this.m_tableMain.SuspendLayout();
            this.m_tableLayoutPanelMainLayout.SuspendLayout();
            this.m_tableLayoutPanelTimeSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditTime.Properties)).BeginInit();
            this.m_tableLayoutPanelDurationLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_spinEditValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableMain
            // 
            this.m_tableMain.AutoSize = true;
            this.m_tableMain.ColumnCount = 3;
            this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableMain.Controls.Add(this.m_tableLayoutPanelMainLayout, 0, 0);
            this.m_tableMain.Controls.Add(this.m_simpleButtonOk, 1, 2);
            this.m_tableMain.Controls.Add(this.m_simpleButtonCancel, 2, 2);
            this.m_tableMain.Controls.Add(this.m_labelControLine, 0, 1);
            this.m_tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableMain.Location = new System.Drawing.Point(10, 10);
            this.m_tableMain.Name = "m_tableMain";
            this.m_tableMain.RowCount = 3;
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableMain.Size = new System.Drawing.Size(351, 99);
            this.m_tableMain.TabIndex = 2;
            // 
            // m_tableLayoutPanelMainLayout
            // 
            this.m_tableLayoutPanelMainLayout.AutoSize = true;
            this.m_tableLayoutPanelMainLayout.ColumnCount = 2;
            this.m_tableMain.SetColumnSpan(this.m_tableLayoutPanelMainLayout, 3);
            this.m_tableLayoutPanelMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMainLayout.Controls.Add(this.m_labelControlDuration, 0, 1);
            this.m_tableLayoutPanelMainLayout.Controls.Add(this.m_tableLayoutPanelTimeSize, 1, 0);
            this.m_tableLayoutPanelMainLayout.Controls.Add(this.m_tableLayoutPanelDurationLayout, 1, 1);
            this.m_tableLayoutPanelMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMainLayout.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMainLayout.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelMainLayout.Name = "m_tableLayoutPanelMainLayout";
            this.m_tableLayoutPanelMainLayout.RowCount = 3;
            this.m_tableLayoutPanelMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMainLayout.Size = new System.Drawing.Size(351, 51);
            this.m_tableLayoutPanelMainLayout.TabIndex = 2;
            // 
            // m_labelControlDuration
            // 
            this.m_labelControlDuration.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlDuration.Location = new System.Drawing.Point(3, 31);
            this.m_labelControlDuration.Name = "m_labelControlDuration";
            this.m_labelControlDuration.Size = new System.Drawing.Size(45, 13);
            this.m_labelControlDuration.TabIndex = 0;
            this.m_labelControlDuration.Text = "Duration:";
            // 
            // m_tableLayoutPanelTimeSize
            // 
            this.m_tableLayoutPanelTimeSize.AutoSize = true;
            this.m_tableLayoutPanelTimeSize.ColumnCount = 3;
            this.m_tableLayoutPanelTimeSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelTimeSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelTimeSize.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelTimeSize.Controls.Add(this.m_checkEditSize, 1, 0);
            this.m_tableLayoutPanelTimeSize.Controls.Add(this.m_checkEditTime, 0, 0);
            this.m_tableLayoutPanelTimeSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelTimeSize.Location = new System.Drawing.Point(51, 0);
            this.m_tableLayoutPanelTimeSize.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelTimeSize.Name = "m_tableLayoutPanelTimeSize";
            this.m_tableLayoutPanelTimeSize.RowCount = 1;
            this.m_tableLayoutPanelTimeSize.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelTimeSize.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.m_tableLayoutPanelTimeSize.Size = new System.Drawing.Size(300, 25);
            this.m_tableLayoutPanelTimeSize.TabIndex = 1;
            // 
            // m_checkEditSize
            // 
            this.m_checkEditSize.Location = new System.Drawing.Point(53, 3);
            this.m_checkEditSize.Name = "m_checkEditSize";
            this.m_checkEditSize.Properties.AutoWidth = true;
            this.m_checkEditSize.Properties.Caption = "Size";
            this.m_checkEditSize.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_checkEditSize.Properties.RadioGroupIndex = 0;
            this.m_checkEditSize.Size = new System.Drawing.Size(41, 19);
            this.m_checkEditSize.TabIndex = 1;
            this.m_checkEditSize.TabStop = false;
            this.m_checkEditSize.CheckedChanged += OnCheckEditModeCheckedChanged;
            // 
            // m_checkEditTime
            // 
            this.m_checkEditTime.EditValue = true;
            this.m_checkEditTime.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditTime.Name = "m_checkEditTime";
            this.m_checkEditTime.Properties.AutoWidth = true;
            this.m_checkEditTime.Properties.Caption = "Time";
            this.m_checkEditTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_checkEditTime.Properties.RadioGroupIndex = 0;
            this.m_checkEditTime.Size = new System.Drawing.Size(44, 19);
            this.m_checkEditTime.TabIndex = 0;
            this.m_checkEditTime.CheckedChanged += OnCheckEditModeCheckedChanged;
            // 
            // m_tableLayoutPanelDurationLayout
            // 
            this.m_tableLayoutPanelDurationLayout.AutoSize = true;
            this.m_tableLayoutPanelDurationLayout.ColumnCount = 3;
            this.m_tableLayoutPanelDurationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelDurationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelDurationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelDurationLayout.Controls.Add(this.m_imageComboBoxEditUnit, 1, 0);
            this.m_tableLayoutPanelDurationLayout.Controls.Add(this.m_spinEditValue, 0, 0);
            this.m_tableLayoutPanelDurationLayout.Controls.Add(this.m_labelControlDurationDetails, 2, 0);
            this.m_tableLayoutPanelDurationLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelDurationLayout.Location = new System.Drawing.Point(51, 25);
            this.m_tableLayoutPanelDurationLayout.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelDurationLayout.Name = "m_tableLayoutPanelDurationLayout";
            this.m_tableLayoutPanelDurationLayout.RowCount = 1;
            this.m_tableLayoutPanelDurationLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDurationLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.m_tableLayoutPanelDurationLayout.Size = new System.Drawing.Size(300, 26);
            this.m_tableLayoutPanelDurationLayout.TabIndex = 2;
            // 
            // m_imageComboBoxEditUnit
            // 
            this.m_imageComboBoxEditUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_imageComboBoxEditUnit.Location = new System.Drawing.Point(103, 3);
            this.m_imageComboBoxEditUnit.Name = "m_imageComboBoxEditUnit";
            this.m_imageComboBoxEditUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditUnit.Size = new System.Drawing.Size(94, 20);
            this.m_imageComboBoxEditUnit.TabIndex = 3;
            // 
            // m_spinEditValue
            // 
            this.m_spinEditValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_spinEditValue.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_spinEditValue.Location = new System.Drawing.Point(3, 3);
            this.m_spinEditValue.Name = "m_spinEditValue";
            this.m_spinEditValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_spinEditValue.Properties.Mask.EditMask = "d";
            this.m_spinEditValue.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.m_spinEditValue.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_spinEditValue.Properties.EditValueChanging += OnSpinEditValueChanging;
            this.m_spinEditValue.Size = new System.Drawing.Size(94, 20);
            this.m_spinEditValue.TabIndex = 2;
            // 
            // m_labelControlDurationDetails
            // 
            this.m_labelControlDurationDetails.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlDurationDetails.Location = new System.Drawing.Point(203, 6);
            this.m_labelControlDurationDetails.Name = "m_labelControlDurationDetails";
            this.m_labelControlDurationDetails.Size = new System.Drawing.Size(44, 13);
            this.m_labelControlDurationDetails.TabIndex = 7;
            this.m_labelControlDurationDetails.Text = "(details)";
            // 
            // m_simpleButtonOk
            // 
            this.m_simpleButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_simpleButtonOk.Location = new System.Drawing.Point(192, 73);
            this.m_simpleButtonOk.Name = "m_simpleButtonOk";
            this.m_simpleButtonOk.Size = new System.Drawing.Size(75, 23);
            this.m_simpleButtonOk.TabIndex = 4;
            this.m_simpleButtonOk.Text = "OK";
            this.m_simpleButtonOk.Click += OnOkClick;
            // 
            // m_simpleButtonCancel
            // 
            this.m_simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_simpleButtonCancel.Location = new System.Drawing.Point(273, 73);
            this.m_simpleButtonCancel.Name = "m_simpleButtonCancel";
            this.m_simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.m_simpleButtonCancel.TabIndex = 5;
            this.m_simpleButtonCancel.Text = "Cancel";
            // 
            // m_labelControLine
            // 
            this.m_labelControLine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_tableMain.SetColumnSpan(this.m_labelControLine, 3);
            this.m_labelControLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControLine.LineVisible = true;
            this.m_labelControLine.Location = new System.Drawing.Point(3, 54);
            this.m_labelControLine.Name = "m_labelControLine";
            this.m_labelControLine.Size = new System.Drawing.Size(345, 13);
            this.m_labelControLine.TabIndex = 3;
            // 
            // CustomDurationEditorDialog
            // 
            this.AcceptButton = this.m_simpleButtonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(371, 119);
            this.Controls.Add(this.m_tableMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "CustomDurationEditor";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "Custom Duration Editor";
            this.m_tableMain.ResumeLayout(false);
            this.m_tableMain.PerformLayout();
            this.m_tableLayoutPanelMainLayout.ResumeLayout(false);
            this.m_tableLayoutPanelMainLayout.PerformLayout();
            this.m_tableLayoutPanelTimeSize.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditTime.Properties)).EndInit();
            this.m_tableLayoutPanelDurationLayout.ResumeLayout(false);
            this.m_tableLayoutPanelDurationLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_spinEditValue.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tableMain;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonCancel;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMainLayout;
        private DevExpress.XtraEditors.LabelControl m_labelControlDuration;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelTimeSize;
        private DevExpress.XtraEditors.CheckEdit m_checkEditSize;
        private DevExpress.XtraEditors.CheckEdit m_checkEditTime;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDurationLayout;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditUnit;
        private DevExpress.XtraEditors.SpinEdit m_spinEditValue;
        private DevExpress.XtraEditors.LabelControl m_labelControlDurationDetails;
        private DevExpress.XtraEditors.LabelControl m_labelControLine;
    }
}
