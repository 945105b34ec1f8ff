using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public class PlotContainerForm : Form
    {
        private readonly ToolStrip m_toolStrip;
        private readonly ToolStripButton m_btnOpenInVision;
        private ISeriesDocument m_seriesDocument;

        public PlotContainerForm()
        {
            m_toolStrip = new ToolStrip { Dock = DockStyle.Top };
            m_btnOpenInVision = new ToolStripButton(Properties.Resources.OpenInVision);
            m_btnOpenInVision.Click += OnOpenInVisionClick;
            m_toolStrip.Items.Add(m_btnOpenInVision);
            Controls.Add(m_toolStrip);
            Size = new System.Drawing.Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;
        }

        public Action OpenInVisionAction { get; set; }

        public ISeriesDocument SeriesDocument
        {
            get { return m_seriesDocument; }
            set
            {
                if (m_seriesDocument is Control oldControl)
                {
                    Controls.Remove(oldControl);
                }
                m_seriesDocument = value;
                if (m_seriesDocument is Control control)
                {
                    control.Dock = DockStyle.Fill;
                    Controls.Add(control);
                    control.BringToFront();
                }
            }
        }

        private void OnOpenInVisionClick(object sender, EventArgs e)
        {
            OpenInVisionAction?.Invoke();
        }
    }
}
