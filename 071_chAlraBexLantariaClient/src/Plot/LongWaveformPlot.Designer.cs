namespace ch.AlraBex.Lantaria.Client.Plot {
    partial class LongWaveformPlot {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private LongWaveformPlotActionBar m_actionBar;
        private DevExpress.XtraBars.BarManager m_barManager;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.PopupMenu m_popupMenu;
        private DevExpress.XtraBars.PopupMenu m_popupMenuToolbar;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            m_actionBar = new LongWaveformPlotActionBar();
            m_barManager = new DevExpress.XtraBars.BarManager(components);
            barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            m_popupMenu = new DevExpress.XtraBars.PopupMenu(components);
            m_popupMenuToolbar = new DevExpress.XtraBars.PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)m_barManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_popupMenu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_popupMenuToolbar).BeginInit();
            SuspendLayout();
            // 
            // m_actionBar
            // 
            m_actionBar.AutoSize = true;
            m_actionBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            m_actionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            m_actionBar.Location = new System.Drawing.Point(0, 0);
            m_actionBar.Name = "m_actionBar";
            m_actionBar.Size = new System.Drawing.Size(563, 23);
            m_actionBar.TabIndex = 0;
            // 
            // m_barManager
            // 
            m_barManager.DockControls.Add(barDockControl1);
            m_barManager.DockControls.Add(barDockControl2);
            m_barManager.DockControls.Add(barDockControl3);
            m_barManager.DockControls.Add(barDockControl4);
            m_barManager.Form = this;
            m_barManager.MaxItemId = 3;
            // 
            // barDockControl1
            // 
            barDockControl1.CausesValidation = false;
            barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControl1.Location = new System.Drawing.Point(0, 0);
            barDockControl1.Size = new System.Drawing.Size(567, 0);
            // 
            // barDockControl2
            // 
            barDockControl2.CausesValidation = false;
            barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControl2.Location = new System.Drawing.Point(0, 529);
            barDockControl2.Size = new System.Drawing.Size(567, 0);
            // 
            // barDockControl3
            // 
            barDockControl3.CausesValidation = false;
            barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControl3.Location = new System.Drawing.Point(0, 0);
            barDockControl3.Size = new System.Drawing.Size(0, 529);
            // 
            // barDockControl4
            // 
            barDockControl4.CausesValidation = false;
            barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControl4.Location = new System.Drawing.Point(567, 0);
            barDockControl4.Size = new System.Drawing.Size(0, 529);
            // 
            // m_popupMenu
            // 
            m_popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemClearCurves), new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemProperties), new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemLegend), new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemExport, true), new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemCopyImage) });
            m_popupMenu.Manager = m_barManager;
            m_popupMenu.Name = "m_popupMenu";
            // 
            // m_popupMenuToolbar
            // 
            m_popupMenuToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemClearCurves), new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemProperties), new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemLegend), new DevExpress.XtraBars.LinkPersistInfo(BarSubItemZoom), new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemSynchronizeZoom), new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemCancelZoom), new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemPanning), new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemSingleDataCursor, true), new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemDualDataCursor), new DevExpress.XtraBars.LinkPersistInfo(BarButtonItemSynchronizeCursor) });
            m_popupMenuToolbar.Manager = m_barManager;
            m_popupMenuToolbar.Name = "m_popupMenuToolbar";
            // 
            // Plot
            // 
            ActionBar = m_actionBar;
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(barDockControl3);
            Controls.Add(barDockControl4);
            Controls.Add(barDockControl2);
            Controls.Add(barDockControl1);
            Name = "LongWaveformPlot";
            Size = new System.Drawing.Size(567, 529);
            Controls.SetChildIndex(barDockControl1, 0);
            Controls.SetChildIndex(barDockControl2, 0);
            Controls.SetChildIndex(barDockControl4, 0);
            Controls.SetChildIndex(barDockControl3, 0);
            ((System.ComponentModel.ISupportInitialize)m_barManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_popupMenu).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_popupMenuToolbar).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
