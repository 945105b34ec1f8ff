/*
 * A tab page that owns one control, either a single axis pane or a tab control of axis sub tabs.
 * It presents both layouts as one sequence of axis panes. It can also select the sub tab of a
 * given pane. The control it owns is docked to fill the page, and it is disposed when replaced or
 * when the page is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot;
using DevExpress.XtraTab;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PlotPropertiesAxisTab : DevExpress.XtraTab.XtraTabPage
    {
        private Control m_control;

        /// <summary>
        /// Setting a new control removes and disposes the old one first. Setting null leaves the
        /// page empty.
        /// </summary>
        public Control Control
        {
            get { return m_control; }
            set
            {
                if (m_control != null)
                {
                    RemoveControl(m_control);
                }

                m_control = value;
                if (m_control != null)
                {
                    AddControl(m_control);
                }
            }
        }

        /// <summary>
        /// Resolves the panes from the owned control. A direct axis pane gives a one-element
        /// sequence. A tab control gives the panes of its PlotPropertiesAxisSubTab pages, where
        /// OfType drops null panes and panes of other types. Anything else, including null, gives
        /// an empty sequence.
        /// </summary>
        public IEnumerable<IPlotPropertiesAxisPane> AxisPanes
        {
            get
            {
                var axisPane = m_control as IPlotPropertiesAxisPane;
                if (axisPane == null)
                {
                    var xtraTabControl = m_control as XtraTabControl;
                    if (xtraTabControl == null)
                    {
                        // An empty PlotPropertiesAxisPane sequence is returned as
                        // IEnumerable<IPlotPropertiesAxisPane> through interface covariance.
                        return Enumerable.Empty<PlotPropertiesAxisPane>();
                    }
                    return xtraTabControl.TabPages.OfType<PlotPropertiesAxisSubTab>()
                                                  .Select(s => s.Pane)
                                                  .OfType<PlotPropertiesAxisPane>();
                }
                return new[] {axisPane};
            }
        }

        /// <summary>
        /// Does nothing unless the owned control is a tab control with a sub tab whose Pane equals
        /// the argument. The first such sub tab becomes the selected page.
        /// </summary>
        public void SetPaneActive(IPlotPropertiesAxisPane axisPane)
        {
            var xtraTabControl = m_control as XtraTabControl;
            if (xtraTabControl != null)
            {
                var axisSubTab = xtraTabControl.TabPages.OfType<PlotPropertiesAxisSubTab>()
                                                        .FirstOrDefault(p => p.Pane.Equals(axisPane));
                if (axisSubTab != null)
                {
                    xtraTabControl.SelectedTabPage = axisSubTab;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (m_control != null)
            {
                RemoveControl(m_control);
            }
        }

        private void AddControl(Control control)
        {
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
        }

        /// <summary>
        /// The control is disposed whether or not it was still among this page's Controls.
        /// </summary>
        private void RemoveControl(Control control)
        {
            if (Controls.Contains(control))
            {
                Controls.Remove(control);
            }
            control.Dispose();
        }
    }
}
