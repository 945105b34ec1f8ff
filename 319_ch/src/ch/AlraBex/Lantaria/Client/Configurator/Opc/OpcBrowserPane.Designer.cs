
namespace ch.AlraBex.Lantaria.Client.Configurator.Opc
{
    partial class OpcBrowserPane
    {
        private System.ComponentModel.IContainer components;

        private Nevron.UI.WinForm.Controls.NUIPanel m_panExplorer;
        private Nevron.UI.WinForm.Controls.NSplitter m_splMain;
        private Nevron.UI.WinForm.Controls.NUIPanel m_panInformationViewer;
        private Nevron.UI.WinForm.Controls.NTreeView m_tvExplorer;
        private Nevron.UI.WinForm.Controls.NTreeList m_tlInformationViewer;
        private System.Windows.Forms.ImageList m_imListIconRessource;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpcBrowserPane));
            Nevron.UI.WinForm.Controls.NTreeListColumn propertyColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            Nevron.UI.WinForm.Controls.NTreeListColumn valueColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            this.m_panExplorer = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_tvExplorer = new Nevron.UI.WinForm.Controls.NTreeView();
            this.m_splMain = new Nevron.UI.WinForm.Controls.NSplitter();
            this.m_panInformationViewer = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_tlInformationViewer = new Nevron.UI.WinForm.Controls.NTreeList();
            this.m_imListIconRessource = new System.Windows.Forms.ImageList(this.components);
            this.m_panExplorer.SuspendLayout();
            this.m_panInformationViewer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panExplorer
            // 
            this.m_panExplorer.Controls.Add(this.m_tvExplorer);
            resources.ApplyResources(this.m_panExplorer, StringTable.Get(4755));
            this.m_panExplorer.Name = StringTable.Get(4755);
            // 
            // m_tvExplorer
            // 
            this.m_tvExplorer.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.m_tvExplorer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.m_tvExplorer, StringTable.Get(4680));
            this.m_tvExplorer.ImageList = this.m_imListIconRessource;
            this.m_tvExplorer.LineColor = System.Drawing.Color.FromArgb(127, 127, 127);
            this.m_tvExplorer.Name = StringTable.Get(4680);
            // 
            // m_splMain
            // 
            resources.ApplyResources(this.m_splMain, StringTable.Get(4539));
            this.m_splMain.MinimumSize = new System.Drawing.Size(5, 34);
            this.m_splMain.Name = StringTable.Get(4539);
            this.m_splMain.TabStop = false;
            // 
            // m_panInformationViewer
            // 
            this.m_panInformationViewer.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.m_panInformationViewer.Controls.Add(this.m_tlInformationViewer);
            resources.ApplyResources(this.m_panInformationViewer, StringTable.Get(4481));
            this.m_panInformationViewer.Name = StringTable.Get(4481);
            // 
            // m_tlInformationViewer
            // 
            propertyColumn.Header.Name = null;
            propertyColumn.Header.Text = resources.GetString(StringTable.Get(4131));
            propertyColumn.Name = StringTable.Get(4208);
            propertyColumn.PinMode = Nevron.UI.WinForm.Controls.TreeListColumnPinMode.Left;
            valueColumn.Header.Name = null;
            valueColumn.Header.Text = resources.GetString(StringTable.Get(6044));
            valueColumn.Name = StringTable.Get(6029);
            valueColumn.PinMode = Nevron.UI.WinForm.Controls.TreeListColumnPinMode.Left;
            this.m_tlInformationViewer.Columns.AddRange(new Nevron.UI.WinForm.Controls.NTreeListColumn[] {
            propertyColumn,
            valueColumn});
            resources.ApplyResources(this.m_tlInformationViewer, StringTable.Get(8146));
            this.m_tlInformationViewer.ExpandToRight = true;
            this.m_tlInformationViewer.Name = StringTable.Get(8146);
            // 
            // m_imListIconRessource
            // 
            this.m_imListIconRessource.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(StringTable.Get(7979));
            this.m_imListIconRessource.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imListIconRessource.Images.SetKeyName(0, StringTable.Get(7943));
            this.m_imListIconRessource.Images.SetKeyName(1, StringTable.Get(8046));
            this.m_imListIconRessource.Images.SetKeyName(2, StringTable.Get(8027));
            this.m_imListIconRessource.Images.SetKeyName(3, StringTable.Get(8009));
            // 
            // OpcBrowserPane
            // 
            resources.ApplyResources(this, StringTable.Get(7866));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_panExplorer);
            this.Controls.Add(this.m_splMain);
            this.Controls.Add(this.m_panInformationViewer);
            this.Name = StringTable.Get(7638);
            this.m_panExplorer.ResumeLayout(false);
            this.m_panInformationViewer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
