namespace ch.AlraBex.Lantaria.Controls.SettingsPanes
{
    partial class LantariaTimeSpanBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.m_spinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.m_comboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_spinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.m_spinEdit);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.m_comboBoxEdit);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(231, 20);
            this.splitContainerControl1.SplitterPosition = 62;
            this.splitContainerControl1.TabIndex = 2;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // m_spinEdit
            // 
            this.m_spinEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_spinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.m_spinEdit.Location = new System.Drawing.Point(0, 0);
            this.m_spinEdit.Name = "m_spinEdit";
            this.m_spinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_spinEdit.Properties.IsFloatValue = false;
            this.m_spinEdit.Properties.Mask.EditMask = "N00";
            this.m_spinEdit.Size = new System.Drawing.Size(62, 20);
            this.m_spinEdit.TabIndex = 1;
            this.m_spinEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnSpinEditValueChanging);
            this.m_spinEdit.TextChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // m_comboBoxEdit
            // 
            this.m_comboBoxEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_comboBoxEdit.Location = new System.Drawing.Point(0, 0);
            this.m_comboBoxEdit.Name = "m_comboBoxEdit";
            this.m_comboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_comboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.m_comboBoxEdit.Size = new System.Drawing.Size(164, 20);
            this.m_comboBoxEdit.TabIndex = 0;
            this.m_comboBoxEdit.SelectedValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // LantariaTimeSpanBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "LantariaTimeSpanBox";
            this.Size = new System.Drawing.Size(231, 20);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_spinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.SpinEdit m_spinEdit;
        private DevExpress.XtraEditors.ComboBoxEdit m_comboBoxEdit;
    }
}
