/*
 * A properties dialog for a plot. It always builds a general tab, and it can bring a given axis or
 * pane into view across its tabs. The plot constructor passes the plot to the general pane and
 * refreshes that pane's GUI. It then gets the dialog's controller from
 * PlotPropertiesControllerFactory and calls Initialize. SetAxisTabActive and SetPaneActive search
 * the axis tabs through their AxisPanes sequence and select both the outer tab and the inner sub
 * tab. The dialog disposes its controller when it is disposed.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.Extensions;
using DevExpress.XtraTab;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class PlotPropertiesDialog : PropertiesDialog
    {
        private readonly PlotPropertiesController _plotPropertiesController;
        private PlotPropertiesGeneralPane _plotPropertiesGeneralPane;
        private PlotPropertiesGeneralTab _plotPropertiesGeneralTab;
        private IContainer components = null;

        public PlotPropertiesGeneralTab GeneralTab
        {
            get { return _plotPropertiesGeneralTab; }
        }

        public override IPlotPropertiesController Controller
        {
            get { return _plotPropertiesController; }
        }

        public PlotPropertiesDialog()
        {
            InitializeComponent();
            // The parameterless constructor leaves the plot controller null.
            InitializeGeneralTab();
        }

        public PlotPropertiesDialog(Plot plot)
            : base(plot)
        {
            InitializeGeneralTab();
            var graphPlot = plot;
            // The pane gets its plot before UpdateGui is called on the controller it exposes.
            _plotPropertiesGeneralPane.Plot = graphPlot;
            _plotPropertiesGeneralPane.Controller.UpdateGui();
            // The factory receives this dialog, so the controller is created only after the
            // general tab exists.
            _plotPropertiesController = PlotPropertiesControllerFactory.GetController(graphPlot, this);
            Initialize();
        }

        /// <summary>
        /// Does nothing when there are no axis tabs, or when the axis gives no properties item for
        /// this controller. Otherwise it finds the first pane whose controller holds an item that
        /// matches under the current SelectedYAxisMode. It selects that pane's tab and sub tab,
        /// then returns, so later matches are ignored.
        /// </summary>
        public void SetAxisTabActive(Axis axis)
        {
            var tabPages = m_xtraTabControl.TabPages.OfType<PlotPropertiesAxisTab>();
            AxisPropertiesItem axisPropertiesItem;
            if (tabPages.Any() && axis.TryGetPropertiesItem(_plotPropertiesController, out axisPropertiesItem))
            {
                foreach (var tabPage in tabPages)
                {
                    foreach (var AxisPane in tabPage.AxisPanes)
                    {
                        var controller = AxisPane.Controller;
                        if (controller.AxisPropertiesItems.Any(
                            i => i.Match(axisPropertiesItem, _plotPropertiesController.SelectedYAxisMode)))
                        {
                            m_xtraTabControl.SelectedTabPage = tabPage;
                            tabPage.SetPaneActive(AxisPane);
                            // For per-curve panes it also preselects a series. This is the first
                            // distinct, non-null series among the axis dimensions that is an
                            // IDataSeries. If no series qualifies, the current selection is kept.
                            var perCurveAxisPaneController = controller as IPerCurveAxisPaneController;
                            if (perCurveAxisPaneController != null)
                            {
                                var dataSeries =
                                    axis.Dimensions.Select(d => d.AxisSystemData.Series)
                                        .Where(s => s != null)
                                        .Distinct()
                                        .OfType<IDataSeries>()
                                        .FirstOrDefault();
                                if (dataSeries != null)
                                {
                                    perCurveAxisPaneController.SelectedSeries = dataSeries;
                                }
                            }
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the concrete PlotPropertiesAxisPane and PlotPropertiesGeneralPane are handled;
        /// other pane types are ignored.
        /// </summary>
        public void SetPaneActive(IPlotPropertiesPane pane)
        {
            var axisPane = pane as PlotPropertiesAxisPane;
            if (axisPane != null)
            {
                // The match is by reference. Single throws unless exactly one axis tab contains
                // the pane.
                var tabPage =
                    m_xtraTabControl.TabPages.OfType<PlotPropertiesAxisTab>().Single(
                        t => t.AxisPanes.Any(p => p == pane));
                m_xtraTabControl.SelectedTabPage = tabPage;
                tabPage.SetPaneActive(axisPane);
            }
            else
            {
                if (pane is PlotPropertiesGeneralPane)
                {
                    // Single throws if the dialog does not hold exactly one general tab.
                    var tabPage = m_xtraTabControl.TabPages.OfType<PlotPropertiesGeneralTab>().Single();
                    m_xtraTabControl.SelectedTabPage = tabPage;
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer components are released only when disposing. The plot controller is disposed on
        /// either path before the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (_plotPropertiesController != null)
            {
                _plotPropertiesController.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The general tab is added and then selected, so it is the active tab right after
        /// construction.
        /// </summary>
        private void InitializeGeneralTab()
        {
            _plotPropertiesGeneralPane = new PlotPropertiesGeneralPane();
            _plotPropertiesGeneralTab = new PlotPropertiesGeneralTab
            {
                Pane = _plotPropertiesGeneralPane,
                Padding = new Padding(10),
                Text = Resources.PlotPropertiesGeneralPane_Title
            };
            m_xtraTabControl.TabPages.Add(_plotPropertiesGeneralTab);
            m_xtraTabControl.SelectedTabPage = _plotPropertiesGeneralTab;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(534, 572);
            Name = "TablePlotPropertiesDialog";
            Text = "Table Plot Properties";
            ResumeLayout(false);
        }

        #endregion
    }
}
