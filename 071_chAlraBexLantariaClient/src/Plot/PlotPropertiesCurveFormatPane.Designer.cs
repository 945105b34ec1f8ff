namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class PlotPropertiesCurveFormatPane
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditCurveFormat;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private DevExpress.XtraEditors.LabelControl m_labelCurveFormat;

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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_comboBoxEditCurveFormat = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelCurveFormat = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditCurveFormat.Properties)).BeginInit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_comboBoxEditCurveFormat
            // 
            this.m_comboBoxEditCurveFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_comboBoxEditCurveFormat.Location = new System.Drawing.Point(42, 3);
            this.m_comboBoxEditCurveFormat.Name = "m_comboBoxEditCurveFormat";
            this.m_comboBoxEditCurveFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_comboBoxEditCurveFormat.Size = new System.Drawing.Size(92, 20);
            this.m_comboBoxEditCurveFormat.TabIndex = 5;
            this.m_comboBoxEditCurveFormat.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxEditCurveFormatSelectedIndexChanged);
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 3;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelCurveFormat, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_comboBoxEditCurveFormat, 1, 0);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 1;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(453, 26);
            this.m_tableLayoutPanelMain.TabIndex = 2;
            // 
            // m_labelCurveFormat
            // 
            this.m_labelCurveFormat.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelCurveFormat.Location = new System.Drawing.Point(3, 6);
            this.m_labelCurveFormat.Name = "m_labelCurveFormat";
            this.m_labelCurveFormat.Size = new System.Drawing.Size(33, 13);
            this.m_labelCurveFormat.TabIndex = 0;
            this.m_labelCurveFormat.Text = "Format";
            // 
            // PlotPropertiesCurveFormatPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "PlotPropertiesCurveFormatPane";
            this.Size = new System.Drawing.Size(453, 26);
            ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditCurveFormat.Properties)).EndInit();
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
