/*
 * Shows one 3D chart for each Cartesian 3D axis system in the plot model, places them in a
 * separated page layout, and keeps every chart on the same view point and dimensions. The shared
 * state is `ChartDimensions` plus the model's `ViewPoint`. A change on one chart is written there
 * first and then pushed to the other charts. While a change is pushed, the chart events are
 * unhooked so the updates don't feed back into the handlers. The zoom-reset event from the view
 * model puts all charts back to the default 100 × 100 × 100 box and a new view point.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using DevExpress.XtraBars;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class CorbitPlot : Plot
    {
        #region Public types and constants

        public const float DEFAULT_X_DIMENSION = 100;
        public const float DEFAULT_Y_DIMENSION = 100;
        public const float DEFAULT_Z_DIMENSION = 100;

        #endregion

        #region Private members

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(CorbitPlot));

        /// <summary>
        /// Charts currently hooked to the sync handlers; every propagation loop walks this list, so
        /// charts must enter and leave it only through `HandleChartAdded` and `HandleChartRemoved`.
        /// </summary>
        private readonly List<CorbitChart> m_corbitCharts = new List<CorbitChart>();

        #endregion

        #region Public properties

        public CorbitPlotViewModel CorbitPlotViewModel => this.PlotViewModel as CorbitPlotViewModel;

        public Chart3DDimensions ChartDimensions
        {
            get;
            set;
        }
        #endregion

        #region Constructor, construction and initializing methods

        public CorbitPlot(CorbitPlotViewModel viewModel)
            : base(viewModel)
        {
            // The view point is created here when missing, because each `CorbitChart` gets this
            // same instance when it is built.
            if (viewModel.CorbitPlotModel.ViewPoint == null)
            {
                viewModel.CorbitPlotModel.ViewPoint = new Chart3DViewPoint();
            }

            this.ChartDimensions = new Chart3DDimensions(DEFAULT_X_DIMENSION, DEFAULT_Y_DIMENSION, DEFAULT_Z_DIMENSION);

            CorbitPlotViewModel.ZoomReset += this.OnZoomReset;

            this.InitializeComponent();

            this.m_popupMenuToolbar.Manager.ForceInitialize();
        }

        #endregion

        #region Overrides of Plot

        public override IEnumerable<BarItemLink> PopupMenuItems => this.m_popupMenu.ItemLinks;

        public override IEnumerable<BarItemLink> ToolbarMenuItems => this.m_popupMenuToolbar.ItemLinks;

        protected override void SetupPlotModel()
        {
            base.SetupPlotModel();

            // Builds charts for axis systems that are already in the model when the plot is set
            // up; later additions arrive through the same handler.
            if (this.PlotViewModel.PlotModel.ActiveAxisSystemElements.Any())
            {
                this.HandleAxisSystemElementsAdded(this.PlotViewModel.PlotModel.ActiveAxisSystemElements);
            }

            this.m_actionBar.Initialize(this, this.CorbitPlotViewModel.CorbitPlotActionBarViewModel);
        }

        protected override void HandleAxisSystemElementsAdded(IEnumerable<IAxisSystemElement> axisSystemElements)
        {
            var corbitCharts = new List<IChartPageLayoutElement>();

            // Any element that is not a `Cartesian3DAxisSystem` is logged and then throws, so
            // charts built for earlier elements in the same call are never laid out or hooked.
            foreach (var e in axisSystemElements)
            {
                var c3D = e as Cartesian3DAxisSystem;

                if (c3D != null)
                {
                    corbitCharts.Add(item: new CorbitChart(this, c3D, this.CorbitPlotViewModel.CorbitPlotModel.ViewPoint, this.ChartDimensions));
                }
                else
                {
                    _logger.Error(Resources.CorbitPlot_UnknownAxisSystemTypeMessage, e.Type);
                    throw new NotSupportedException(Resources.CorbitPlot_UnknownAxisTypeException);
                }
            }

            // The existing elements are copied before `ClearLayout`, so the layout is rebuilt with
            // the old charts followed by the new ones.
            var chartElements = new List<IChartPageLayoutElement>(this.ChartPageLayout.Elements);

            chartElements.AddRange(corbitCharts);

            this.ChartPageLayout.ClearLayout();
            switch (this.PlotViewModel.PlotModel.DisplayMode)
            {
                case PlotDisplayMode.Overlaid:
                    {
                        throw new NotSupportedException(Resources.PlotDisplayMode_OneSingle_Error);
                    }

                case PlotDisplayMode.Separated:
                    {
                        this.SetLayoutForSeparatedMode(chartElements);
                        break;
                    }

                default:
                    throw new NotSupportedException(
                        string.Format(Resources.PlotDisplayMode_DoesNotExist_Error,
                                      this.PlotViewModel.PlotModel.DisplayMode));
            }

            // Only the charts built in this call are initialized and registered; charts already in
            // the layout were handled when they were added.
            var allChartElements = corbitCharts.SelectMany(e => e.Charts);

            foreach (var chartElement in allChartElements)
            {
                chartElement.Initialize();

                this.HandleChartAdded(chartElement);
            }
        }

        protected override void HandleChartAdded(Chart.Chart chart)
        {
            // The direct cast throws `InvalidCastException` for any chart that is not a
            // `CorbitChart`.
            var chart3Ds = (CorbitChart)chart;

            this.m_corbitCharts.Add(chart3Ds);

            this.RegisterChartEvents(chart3Ds);
        }

        protected override void HandleChartRemoved(Chart.Chart chart)
        {
            var chart3Ds = (CorbitChart)chart;

            // Events are unhooked before the chart is removed from the list, so a removed chart
            // can't push changes into the others.
            this.UnregisterChartEvents(chart3Ds);

            this.m_corbitCharts.Remove(chart3Ds);
        }
        
        private void RegisterChartEvents(CorbitChart chart)
        {
            chart.ViewPointChanged += this.OnChartViewPointChanged;
            chart.DimensionsChanged += this.OnChartDimensionsChanged;
        }

        private void UnregisterChartEvents(CorbitChart chart)
        {
            chart.ViewPointChanged -= this.OnChartViewPointChanged;
            chart.DimensionsChanged -= this.OnChartDimensionsChanged;
        }

        #endregion

        #region Event Handling

        private void OnChartViewPointChanged(object sender, EventArgs args)
        {
            var chart = (CorbitChart)sender;

            // update plot model
            this.CorbitPlotViewModel.CorbitPlotModel.ViewPoint = chart.ViewPoint;

            try
            {
                // Events are unhooked on all charts so that setting `ViewPoint` on the others
                // can't re-enter this handler and start a loop.
                this.m_corbitCharts.ForEach(this.UnregisterChartEvents);

                // update other charts
                this.m_corbitCharts.Except(new[] { chart }).ForEach(c => c.ViewPoint = this.CorbitPlotViewModel.CorbitPlotModel.ViewPoint);
            }
            finally
            {
                // Runs even if a setter throws, so every chart ends up with exactly one
                // subscription again.
                this.m_corbitCharts.ForEach(this.RegisterChartEvents);
            }
        }

        private void OnZoomReset(object sender, EventArgs e)
        {
            // Uses the same defaults as the constructor, so a reset gives e.g. a 100 × 100 × 100
            // box whatever size the user had zoomed to.
            this.ChartDimensions = new Chart3DDimensions(DEFAULT_X_DIMENSION, DEFAULT_Y_DIMENSION, DEFAULT_Z_DIMENSION);
            this.CorbitPlotViewModel.CorbitPlotModel.ViewPoint = new Chart3DViewPoint();

            try
            {
                this.m_corbitCharts.ForEach(this.UnregisterChartEvents);

                // Unlike the change handlers, this loop includes every chart, because none of them
                // holds the reset values yet.
                foreach (var chart in this.m_corbitCharts)
                {
                    chart.Dimensions = this.ChartDimensions;
                    chart.ViewPoint = this.CorbitPlotViewModel.CorbitPlotModel.ViewPoint;
                }
            }
            finally
            {
                this.m_corbitCharts.ForEach(this.RegisterChartEvents);
            }
        }
        private void OnChartDimensionsChanged(object sender, EventArgs args)
        {
            var chart = (CorbitChart)sender;

            // As with the view point, the plot's value is set first and then copied to every chart
            // except the sender.
            this.ChartDimensions = chart.Dimensions;

            try
            {
                this.m_corbitCharts.ForEach(this.UnregisterChartEvents);

                // update other charts
                this.m_corbitCharts.Except(new[] { chart }).ForEach(c => c.Dimensions = this.ChartDimensions);
            }
            finally
            {
                this.m_corbitCharts.ForEach(this.RegisterChartEvents);
            }
        }

        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // This is unhooked whether or not `disposing` is true, so the view model no longer
            // holds this plot through the handler.
            CorbitPlotViewModel.ZoomReset -= this.OnZoomReset;
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Context menu built from the shared bar items; `PopupMenuItems` exposes its links.
        /// </summary>
        private PopupMenu m_popupMenu;
        /// <summary>
        /// Toolbar menu; `ToolbarMenuItems` exposes its links, and the constructor forces its
        /// manager to initialize.
        /// </summary>
        private PopupMenu m_popupMenuToolbar;
        private BarManager m_barManager;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private CorbitPlotActionBar m_actionBar;

        /// <summary>
        /// Builds the action bar, the context menu and the toolbar menu, plus four zero-thickness
        /// dock controls, one on each edge. The `true` passed to some links starts a new group. All
        /// of this runs between `BeginInit`/`EndInit` and `SuspendLayout`/`ResumeLayout`.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.m_actionBar = new CorbitPlotActionBar();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CorbitPlot));
            this.m_popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.m_barManager = new BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.m_popupMenuToolbar = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuToolbar)).BeginInit();
            this.SuspendLayout();

            this.m_actionBar.AutoSize = true;
            this.m_actionBar.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.m_actionBar.Dock = DockStyle.Fill;
            this.m_actionBar.Location = new System.Drawing.Point(0, 0);
            this.m_actionBar.Name = "m_actionBarSeriesPlot";
            this.m_actionBar.Size = new System.Drawing.Size(561, 20);
            this.m_actionBar.TabIndex = 0;

            this.m_popupMenu.LinksPersistInfo.Add(new LinkPersistInfo(BarButtonItemClearCurves));
            this.m_popupMenu.LinksPersistInfo.Add(new LinkPersistInfo(BarButtonItemProperties));
            this.m_popupMenu.LinksPersistInfo.Add(new LinkPersistInfo(BarButtonItemLegend));
            this.m_popupMenu.LinksPersistInfo.Add(new LinkPersistInfo(BarButtonItemExport, true));
            this.m_popupMenu.LinksPersistInfo.Add(new LinkPersistInfo(BarButtonItemCopyImage));
            this.m_popupMenu.Manager = this.m_barManager;
            this.m_popupMenu.Name = "m_popupMenuSeriesPlot";

            this.m_barManager.DockControls.Add(this.barDockControl1);
            this.m_barManager.DockControls.Add(this.barDockControl2);
            this.m_barManager.DockControls.Add(this.barDockControl3);
            this.m_barManager.DockControls.Add(this.barDockControl4);
            this.m_barManager.Form = this;
            this.m_barManager.MaxItemId = 1;

            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(571, 0);
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 533);
            this.barDockControl2.Size = new System.Drawing.Size(571, 0);
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Size = new System.Drawing.Size(0, 533);
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(571, 0);
            this.barDockControl4.Size = new System.Drawing.Size(0, 533);

            this.m_popupMenuToolbar.LinksPersistInfo.Add(new LinkPersistInfo(BarButtonItemClearCurves));
            this.m_popupMenuToolbar.LinksPersistInfo.Add(new LinkPersistInfo(BarButtonItemProperties));
            this.m_popupMenuToolbar.LinksPersistInfo.Add(new LinkPersistInfo(BarButtonItemLegend));
            this.m_popupMenuToolbar.LinksPersistInfo.Add(new LinkPersistInfo(BarButtonItemSynchronizeZoom));
            this.m_popupMenuToolbar.LinksPersistInfo.Add(new LinkPersistInfo(BarButtonItemCancelZoom));
            this.m_popupMenuToolbar.LinksPersistInfo.Add(new LinkPersistInfo(BarButtonItemPanning));
            this.m_popupMenuToolbar.LinksPersistInfo.Add(new LinkPersistInfo(BarButtonItemSingleDataCursor, true));
            this.m_popupMenuToolbar.LinksPersistInfo.Add(new LinkPersistInfo(BarButtonItemSynchronizeCursor));
            this.m_popupMenuToolbar.Manager = this.m_barManager;
            this.m_popupMenuToolbar.Name = "m_popupMenuToolbarSeriesPlot";
            this.ActionBar = this.m_actionBar;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "CorbitPlot";
            this.Controls.SetChildIndex(this.barDockControl1, 0);
            this.Controls.SetChildIndex(this.barDockControl2, 0);
            this.Controls.SetChildIndex(this.barDockControl4, 0);
            this.Controls.SetChildIndex(this.barDockControl3, 0);

            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuToolbar)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
