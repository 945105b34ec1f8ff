
namespace ch.AlraBex.Lantaria.Client.Configurator.Opc
{
    partial class NetworkBrowserDialog
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Nevron.UI.WinForm.Controls.NButton m_bttCancel;
        private Nevron.UI.WinForm.Controls.NButton m_bttOk;
        private Nevron.UI.WinForm.Controls.NButton m_bttRefresh;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkBrowserDialog));
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_bttCancel = new Nevron.UI.WinForm.Controls.NButton();
            this.m_bttOk = new Nevron.UI.WinForm.Controls.NButton();
            this.m_bttRefresh = new Nevron.UI.WinForm.Controls.NButton();
            this.m_tlpMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tlpMain
            // 
            resources.ApplyResources(this.m_tlpMain, StringTable.Get(4858));
            this.m_tlpMain.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.m_tlpMain.Name = StringTable.Get(4858);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, StringTable.Get(6594));
            this.tableLayoutPanel1.Controls.Add(this.m_bttCancel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_bttOk, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_bttRefresh, 0, 0);
            this.tableLayoutPanel1.Name = StringTable.Get(6594);
            // 
            // m_bttCancel
            // 
            resources.ApplyResources(this.m_bttCancel, StringTable.Get(6448));
            this.m_bttCancel.Name = StringTable.Get(6448);
            this.m_bttCancel.UseVisualStyleBackColor = false;
            // 
            // m_bttOk
            // 
            resources.ApplyResources(this.m_bttOk, StringTable.Get(6444));
            this.m_bttOk.Name = StringTable.Get(6444);
            this.m_bttOk.UseVisualStyleBackColor = false;
            // 
            // m_bttRefresh
            // 
            resources.ApplyResources(this.m_bttRefresh, StringTable.Get(6436));
            this.m_bttRefresh.Name = StringTable.Get(6436);
            this.m_bttRefresh.UseVisualStyleBackColor = false;
            // 
            // NetworkBrowserDialog
            // 
            resources.ApplyResources(this, StringTable.Get(6423));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpMain);
            this.Name = StringTable.Get(6409);
            this.m_tlpMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
