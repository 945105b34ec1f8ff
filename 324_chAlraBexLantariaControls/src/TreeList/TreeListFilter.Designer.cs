namespace ch.AlraBex.Lantaria.Controls.TreeList
{
    partial class TreeListFilter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlFilterType;
        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlFilter;
        private System.Windows.Forms.TableLayoutPanel m_tlpFilterType;
        private System.Windows.Forms.Label m_lblFilterType;
        private Nevron.UI.WinForm.Controls.NComboBox m_cmbFilterType;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeListFilter));
            this.m_pnlFilterType = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_tlpFilterType = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblFilterType = new System.Windows.Forms.Label();
            this.m_cmbFilterType = new Nevron.UI.WinForm.Controls.NComboBox();
            this.m_pnlFilter = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_pnlFilterType.SuspendLayout();
            this.m_tlpFilterType.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pnlFilterType
            // 
            this.m_pnlFilterType.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.m_pnlFilterType.Controls.Add(this.m_tlpFilterType);
            resources.ApplyResources(this.m_pnlFilterType, "m_pnlFilterType");
            this.m_pnlFilterType.Name = "m_pnlFilterType";
            // 
            // m_tlpFilterType
            // 
            resources.ApplyResources(this.m_tlpFilterType, "m_tlpFilterType");
            this.m_tlpFilterType.Controls.Add(this.m_lblFilterType, 0, 0);
            this.m_tlpFilterType.Controls.Add(this.m_cmbFilterType, 1, 0);
            this.m_tlpFilterType.Name = "m_tlpFilterType";
            // 
            // m_lblFilterType
            // 
            resources.ApplyResources(this.m_lblFilterType, "m_lblFilterType");
            this.m_lblFilterType.Name = "m_lblFilterType";
            // 
            // m_cmbFilterType
            // 
            resources.ApplyResources(this.m_cmbFilterType, "m_cmbFilterType");
            this.m_cmbFilterType.Items.AddRange(new object[] {
                new Nevron.UI.WinForm.Controls.NListBoxItem("", -1, false, 0, new System.Drawing.Size(0, 0)),
                new Nevron.UI.WinForm.Controls.NListBoxItem("", -1, false, 0, new System.Drawing.Size(0, 0))});
            this.m_cmbFilterType.Name = "m_cmbFilterType";
            this.m_cmbFilterType.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // m_pnlFilter
            // 
            this.m_pnlFilter.Border.Style = Nevron.UI.BorderStyle3D.Raised;
            resources.ApplyResources(this.m_pnlFilter, "m_pnlFilter");
            this.m_pnlFilter.Name = "m_pnlFilter";
            // 
            // TreeListFilter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlFilter);
            this.Controls.Add(this.m_pnlFilterType);
            this.DoubleBuffered = true;
            this.Name = "TreeListFilter";
            this.m_pnlFilterType.ResumeLayout(false);
            this.m_tlpFilterType.ResumeLayout(false);
            this.m_tlpFilterType.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
