/*
 * Hosts one PlotPropertiesGeneralPane on a tab page, filling the page with it and disposing any
 * pane it replaces or still holds at disposal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PlotPropertiesGeneralTab : DevExpress.XtraTab.XtraTabPage
    {
        [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public PlotPropertiesGeneralPane Pane {
            get {
                return m_pane;
            }
            set {
                // The previous pane is detached and disposed before the new one is added, so the
                // tab owns every pane assigned here.
                this.RemovePane();
                this.m_pane = value;
                this.m_pane.Dock = DockStyle.Fill;
                Controls.Add(m_pane);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            RemovePane();
        }

        private PlotPropertiesGeneralPane m_pane;

        private void RemovePane()
        {
            if (null == m_pane)
            {
                return;
            }
            if (Controls.Contains(m_pane))
            {
                Controls.Remove(m_pane);
            }
            // The pane is disposed even if it is no longer among the tab's controls.
            m_pane.Dispose();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PlotPropertiesGeneralTab
            // 
            this.ResumeLayout(false);

        }
    }
}
