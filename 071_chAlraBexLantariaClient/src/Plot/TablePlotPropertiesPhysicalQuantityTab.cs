/*
 * A tab page that hosts a TablePlotPhysicalQuantityPane built from the properties item passed to
 * its constructor. The pane is docked to fill the page when the page is constructed, and it is
 * removed and disposed when the page is disposed. Adding and removing each go through the Execute
 * extension together with this class's logger.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataHandling;
using static ch.AlraBex.Lantaria.Extensions;
using DevExpress.XtraTab;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class TablePlotPropertiesPhysicalQuantityTab : XtraTabPage
    {
        private TablePlotPhysicalQuantityPane m_pane;
        private readonly Logger _logger = LoggerProvider.GetLogger(typeof(TablePlotPropertiesPhysicalQuantityTab).FullName);

        public TablePlotPropertiesPhysicalQuantityTab(PhysicalQuantityPropertiesItem physicalQuantityPropertiesItem)
        {
            // The pane is fixed for the page's lifetime. The setter is private, and this is its
            // only assignment.
            Pane = new TablePlotPhysicalQuantityPane(physicalQuantityPropertiesItem);
        }

        public TablePlotPhysicalQuantityPane Pane
        {
            get { return m_pane; }
            // The old pane is removed before the field changes, then the new pane is added.
            private set
            {
                RemovePane();
                m_pane = value;
                AddPane();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The base class is disposed first, then the pane is detached.
            RemovePane();
        }

        private void AddPane()
        {
            if (m_pane == null)
            {
                return;
            }

            // The pane is docked after being added so it fills the page.
            Action addCcControl = () =>
            {
                Controls.Add(m_pane);
                m_pane.Dock = DockStyle.Fill;
            };

            this.Execute(addCcControl, _logger);
        }

        private void RemovePane()
        {
            if (m_pane == null)
            {
                return;
            }

            Action removeCcControl = () =>
            {
                // The pane is disposed and the field cleared only if the pane is still a child of
                // this page. Otherwise the field keeps its reference.
                if (Controls.Contains(m_pane))
                {
                    Controls.Remove(m_pane);
                    m_pane.Dispose();
                    m_pane = null;
                }
            };

            // The same Execute extension and logger as AddPane are used, and a second call finds
            // the field already null.
            this.Execute(removeCcControl, _logger);
        }
    }
}
