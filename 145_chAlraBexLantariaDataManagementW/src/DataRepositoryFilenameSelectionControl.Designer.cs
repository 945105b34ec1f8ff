namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    partial class DataRepositoryFilenameSelectionControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_checkBoxOverwriteFiles = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelLocation = new DevExpress.XtraEditors.LabelControl();
            this.m_labelFilename = new DevExpress.XtraEditors.LabelControl();
            this.m_checkBoxAuto = new DevExpress.XtraEditors.CheckEdit();
            this.m_folderBrowserButtonEdit = new ch.AlraBex.Lantaria.Controls.FolderBrowserButtonEdit();
            this.m_textEditFilename = new DevExpress.XtraEditors.TextEdit();
            this.m_namingConventionGroup = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_radioBtUseExecutionTime = new System.Windows.Forms.RadioButton();
            this.m_radioBtUseBeginningOfRange = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxOverwriteFiles.Properties)).BeginInit();
            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxAuto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_folderBrowserButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textEditFilename.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_namingConventionGroup)).BeginInit();
            this.m_namingConventionGroup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_checkBoxOverwriteFiles
            // 
            this.m_checkBoxOverwriteFiles.AutoSizeInLayoutControl = true;
            this.m_checkBoxOverwriteFiles.Location = new System.Drawing.Point(54, 55);
            this.m_checkBoxOverwriteFiles.Properties.Caption = ch.AlraBex.Lantaria.DataManagement.Winform.Properties.Resource.DatabaseDestination_OverwriteFiles;
            this.m_checkBoxOverwriteFiles.Size = new System.Drawing.Size(96, 19);
            this.m_checkBoxOverwriteFiles.TabIndex = 11;
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 3;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.Controls.Add(this.m_labelLocation, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkBoxOverwriteFiles, 1, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelFilename, 0, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_checkBoxAuto, 2, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_folderBrowserButtonEdit, 1, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_textEditFilename, 1, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_namingConventionGroup, 1, 3);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanel.RowCount = 5;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(790, 201);
            this.m_tableLayoutPanel.TabIndex = 12;
            // 
            // m_labelLocation
            // 
            this.m_labelLocation.Location = new System.Drawing.Point(3, 3);
            this.m_labelLocation.Size = new System.Drawing.Size(40, 13);
            this.m_labelLocation.TabIndex = 7;
            // 
            // m_labelFilename
            // 
            this.m_labelFilename.Location = new System.Drawing.Point(3, 29);
            this.m_labelFilename.Size = new System.Drawing.Size(45, 13);
            this.m_labelFilename.TabIndex = 9;
            // 
            // m_checkBoxAuto
            // 
            this.m_checkBoxAuto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_checkBoxAuto.Location = new System.Drawing.Point(738, 29);
            this.m_checkBoxAuto.Properties.Caption = ch.AlraBex.Lantaria.DataManagement.Winform.Properties.Resource.DatabaseDestination_Auto;
            this.m_checkBoxAuto.Size = new System.Drawing.Size(49, 19);
            this.m_checkBoxAuto.TabIndex = 11;
            // 
            // m_folderBrowserButtonEdit
            // 
            this.m_folderBrowserButtonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tableLayoutPanel.SetColumnSpan(this.m_folderBrowserButtonEdit, 2);
            this.m_folderBrowserButtonEdit.Location = new System.Drawing.Point(54, 3);
            this.m_folderBrowserButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_folderBrowserButtonEdit.Size = new System.Drawing.Size(733, 20);
            this.m_folderBrowserButtonEdit.TabIndex = 6;
            // 
            // m_textEditFilename
            // 
            this.m_textEditFilename.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_textEditFilename.Location = new System.Drawing.Point(54, 29);
            this.m_textEditFilename.Size = new System.Drawing.Size(678, 20);
            this.m_textEditFilename.TabIndex = 10;
            // 
            // m_namingConventionGroup
            // 
            this.m_namingConventionGroup.AutoSize = true;
            this.m_tableLayoutPanel.SetColumnSpan(this.m_namingConventionGroup, 2);
            this.m_namingConventionGroup.Controls.Add(this.tableLayoutPanel1);
            this.m_namingConventionGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_namingConventionGroup.Location = new System.Drawing.Point(54, 80);
            this.m_namingConventionGroup.Size = new System.Drawing.Size(733, 68);
            this.m_namingConventionGroup.TabIndex = 12;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.m_radioBtUseExecutionTime, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_radioBtUseBeginningOfRange, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 20);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(729, 46);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // m_radioBtUseExecutionTime
            // 
            this.m_radioBtUseExecutionTime.AutoSize = true;
            this.m_radioBtUseExecutionTime.Checked = true;
            this.m_radioBtUseExecutionTime.Location = new System.Drawing.Point(3, 3);
            this.m_radioBtUseExecutionTime.Size = new System.Drawing.Size(259, 17);
            this.m_radioBtUseExecutionTime.TabIndex = 0;
            this.m_radioBtUseExecutionTime.TabStop = true;
            this.m_radioBtUseExecutionTime.UseVisualStyleBackColor = true;
            // 
            // m_radioBtUseBeginningOfRange
            // 
            this.m_radioBtUseBeginningOfRange.AutoSize = true;
            this.m_radioBtUseBeginningOfRange.Location = new System.Drawing.Point(3, 26);
            this.m_radioBtUseBeginningOfRange.Size = new System.Drawing.Size(323, 17);
            this.m_radioBtUseBeginningOfRange.TabIndex = 1;
            this.m_radioBtUseBeginningOfRange.UseVisualStyleBackColor = true;
            // 
            // DataRepositoryFilenameSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.Size = new System.Drawing.Size(790, 201);
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxOverwriteFiles.Properties)).EndInit();
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxAuto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_folderBrowserButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textEditFilename.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_namingConventionGroup)).EndInit();
            this.m_namingConventionGroup.ResumeLayout(false);
            this.m_namingConventionGroup.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private ch.AlraBex.Lantaria.Controls.FolderBrowserButtonEdit m_folderBrowserButtonEdit;
        private DevExpress.XtraEditors.CheckEdit m_checkBoxOverwriteFiles;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private DevExpress.XtraEditors.LabelControl m_labelLocation;
        private DevExpress.XtraEditors.LabelControl m_labelFilename;
        private DevExpress.XtraEditors.CheckEdit m_checkBoxAuto;
        private DevExpress.XtraEditors.TextEdit m_textEditFilename;
        private DevExpress.XtraEditors.GroupControl m_namingConventionGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton m_radioBtUseExecutionTime;
        private System.Windows.Forms.RadioButton m_radioBtUseBeginningOfRange;
    }
}
