/*
 * Hosts one PlotPropertiesPane that fills a tab page. Assigning Pane removes and disposes the
 * previous pane, then docks the new one. Each step runs at once on the control's own thread, or is
 * queued with BeginInvoke when InvokeRequired is true.
 */
using System;
using DevExpress.XtraTab;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PlotPropertiesAxisSubTab : XtraTabPage
    {
        private PlotPropertiesPane m_pane;

        public PlotPropertiesPane Pane
        {
            get { return m_pane; }
            set
            {
                // The previous pane is disposed during this call, so a pane that has been replaced
                // cannot be assigned again.
                RemovePane();
                m_pane = value;
                AddPane();
            }
        }

        private void AddPane()
        {
            // Assigning null only clears the field; nothing is added.
            if (m_pane == null)
            {
                return;
            }
            Action addPane = () =>
            {
                Controls.Add(m_pane);
                m_pane.Dock = System.Windows.Forms.DockStyle.Fill;
            };
            if (InvokeRequired)
            {
                // BeginInvoke queues the add and returns at once, so the pane may not be in
                // Controls yet when the setter returns.
                BeginInvoke(addPane);
            }
            else
            {
                addPane();
            }
        }

        private void RemovePane()
        {
            if (m_pane == null)
            {
                return;
            }

            Action removePane = () =>
            {
                if (Controls.Contains(m_pane))
                {
                    Controls.Remove(m_pane);
                }
            };
            if (InvokeRequired)
            {
                BeginInvoke(removePane);
            }
            else
            {
                removePane();
            }
            m_pane.Dispose();
        }
    }
}
