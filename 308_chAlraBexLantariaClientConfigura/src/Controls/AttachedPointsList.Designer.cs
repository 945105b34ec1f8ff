using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls
{
    partial class AttachedPointsList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Nevron.UI.WinForm.Controls.NTreeListColumn nTreeListColumn1 = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            Nevron.UI.WinForm.Controls.NTreeListColumn nTreeListColumn2 = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            Nevron.UI.WinForm.Controls.NTreeListColumn nTreeListColumn3 = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            this.m_lstPoints = new Nevron.UI.WinForm.Controls.NTreeList();
            this.m_pointsWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.SuspendLayout();
            // 
            // nTreeListColumn1
            // 
            nTreeListColumn1.Header.Name = null;
            nTreeListColumn1.Header.Text = "ColName";
            nTreeListColumn1.Name = "ColName";
            // 
            // nTreeListColumn2
            // 
            nTreeListColumn2.Header.Name = null;
            nTreeListColumn2.Header.Text = "ColNumber";
            nTreeListColumn2.Name = "ColNumber";
            // 
            // nTreeListColumn3
            // 
            nTreeListColumn3.Header.Name = null;
            nTreeListColumn3.Header.Text = "ColPath";
            nTreeListColumn3.Name = "ColPath";
            // 
            // m_lstPoints
            // 
            this.m_lstPoints.Columns.AddRange(new Nevron.UI.WinForm.Controls.NTreeListColumn[] {
            nTreeListColumn1,
            nTreeListColumn2,
            nTreeListColumn3});
            this.m_lstPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lstPoints.Location = new System.Drawing.Point(0, 0);
            this.m_lstPoints.Name = "m_lstPoints";
            this.m_lstPoints.Size = new System.Drawing.Size(759, 359);
            this.m_lstPoints.TabIndex = 12;
            this.m_lstPoints.Text = "nTreeListEx1";
            // 
            // m_pointsWatcher
            // 
            this.m_pointsWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnPointsWatcherValueChanged);
            // 
            // AttachedPointsList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lstPoints);
            this.Name = "AttachedPointsList";
            this.Size = new System.Drawing.Size(759, 359);
            this.ResumeLayout(false);
        }

        private Nevron.UI.WinForm.Controls.NTreeList m_lstPoints;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_pointsWatcher;

    }
}
