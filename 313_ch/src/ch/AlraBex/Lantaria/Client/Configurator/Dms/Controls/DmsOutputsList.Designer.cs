namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls
{
    public partial class DmsOutputsList
    {
        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NTreeList m_ntlOutputs;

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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Nevron.UI.WinForm.Controls.NTreeListColumn ntermnlTreeListColumn1 = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            Nevron.UI.WinForm.Controls.NTreeListColumn ntermnlTreeListColumn2 = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            Nevron.UI.WinForm.Controls.NTreeListColumn ntermnlTreeListColumn3 = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            Nevron.UI.WinForm.Controls.NTreeListColumn ntermnlTreeListColumn4 = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            m_ntlOutputs = new Nevron.UI.WinForm.Controls.NTreeList();
            SuspendLayout();
            // 
            // m_ntlOutputs
            // 
            ntermnlTreeListColumn1.Header.Name = null;
            ntermnlTreeListColumn1.Header.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ResourceManager.GetString(
                "DmsOutputsList_TreeListColumnHeaderName");
            ntermnlTreeListColumn1.Name = "colName";
            ntermnlTreeListColumn2.Header.Name = null;
            ntermnlTreeListColumn2.Header.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ResourceManager.GetString(
                "DmsOutputsList_TreeListColumnHeaderVariable");
            ntermnlTreeListColumn2.Name = "colVariable";
            ntermnlTreeListColumn3.Header.Name = "";
            ntermnlTreeListColumn3.Header.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ResourceManager.GetString(
                "DmsOutputsList_TreeListColumnHeaderDescripyion");
            ntermnlTreeListColumn3.Name = "colDescription";
            ntermnlTreeListColumn4.Header.Name = null;
            ntermnlTreeListColumn4.Header.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ResourceManager.GetString(
                "DmsOutputsList_TreeListColumnHeaderDiscretOutputs");
            ntermnlTreeListColumn4.Name = "colDiscretOutputs";
            m_ntlOutputs.Columns.AddRange(new Nevron.UI.WinForm.Controls.NTreeListColumn[]
            {
                ntermnlTreeListColumn1,
                ntermnlTreeListColumn2,
                ntermnlTreeListColumn3,
                ntermnlTreeListColumn4
            });
                
            m_ntlOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
            m_ntlOutputs.Location = new System.Drawing.Point(0, 0);
            m_ntlOutputs.Name = "m_ntlData";
            m_ntlOutputs.Size = new System.Drawing.Size(568, 93); 
            m_ntlOutputs.TabIndex = 28;
            m_ntlOutputs.Text = "ntermnlTreeList1"; 
            // 
            // DmsOutputsList
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_ntlOutputs);
            Name = "DmsOutputsList";
            Size = new System.Drawing.Size(568, 93);
            ResumeLayout(false);

        } 
    }
}
