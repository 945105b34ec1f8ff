/*
 * Shows polar waveform charts in a DevExpress WinForms plot control, with one chart for each polar
 * waveform axis system in the plot model. The constructor builds the bar manager and both popup
 * menus, then subscribes to the view model's zoom-reset event, which Dispose removes again. When
 * the base class sets up the plot model, the existing axis system elements become charts. The
 * legend then gets a slow-roll column and a fixed column order, and the action bar is bound last.
 * Adding axis systems rebuilds the whole page layout for the current display mode, while
 * overlaid-mode property changes re-lay or re-page the elements already present.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class PolarWaveformPlot : global::ch.AlraBex.Lantaria.Client.Plot.Plot
    {
        #region Fields

        /// <summary>
        /// Width in pixels that CustomizeLegend gives to the legend's main cursor column.
        /// </summary>
        private const int MAINCURSOR_COLUMNWIDTH_PX = 150;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(PolarWaveformPlot));
        private IContainer components;
        private PolarWaveformPlotActionBar m_actionBar;
        private BarManager m_barManager;
        private BarDockControl barDockControl1;
        private BarDockControl barDockControl2;
        private BarDockControl barDockControl3;
        private BarDockControl barDockControl4;
        private PopupMenu m_popupMenu;
        private PopupMenu m_popupMenuToolbar;

        #endregion

        #region ColumnSet

        /// <summary>
        /// Typed view of the base PlotViewModel; it is null if the base holds any other type, but
        /// the constructor only accepts this type.
        /// </summary>
        public PolarWaveformPlotViewModel PolarWaveformPlotViewModel => PlotViewModel as PolarWaveformPlotViewModel;

        #endregion

        #region Presentation of Menu

        protected override PopupMenu PopupMenu => m_popupMenu;

        /// <summary>
        /// Toolbar items come from a second popup menu holding zoom, panning and cursor items that
        /// the context menu lacks.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<BarItemLink> ToolbarMenuItems =>
            m_popupMenuToolbar.ItemLinks;

        #endregion

        #region Construction and Destruction

        public PolarWaveformPlot(PolarWaveformPlotViewModel polarWaveformPlotViewModel) : base(polarWaveformPlotViewModel)
        {
            InitializeComponent();
            // Forces the bar manager to build the toolbar menu's links from LinksPersistInfo, so
            // ToolbarMenuItems is filled right after construction.
            m_popupMenuToolbar.Manager.ForceInitialize();

            PolarWaveformPlotViewModel.ZoomReset += OnPolarWaveformPlotViewModelZoomReset;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            // The handler is removed outside the disposing check, so it runs on every Dispose call
            // before the base is disposed.
            PolarWaveformPlotViewModel.ZoomReset -= OnPolarWaveformPlotViewModelZoomReset;
            base.Dispose(disposing);
        }

        #endregion

        #region Plot.Plot

        protected override void SetupPlotModel()
        {
            base.SetupPlotModel();
            // Elements already in the model are turned into charts here; when there are none, the
            // layout is not cleared and rebuilt.
            if (PlotViewModel.PlotModel.ActiveAxisSystemElements.Any())
            {
                HandleAxisSystemElementsAdded(PlotViewModel.PlotModel.ActiveAxisSystemElements);
            }

            CustomizeLegend();

            // The action bar is initialized only after the charts and the legend exist.
            m_actionBar.Initialize(this, PolarWaveformPlotViewModel.PolarWaveformPlotActionBarViewModel);
        }

        #endregion

        #region Plot.CurveLegendPlot

        protected override void CustomizeLegend()
        {
            base.CustomizeLegend();

            if (Legend is not null)
            {
                Legend.AddColumn(Resources.LegendColumnCaptionSlowRoll, PlotLegendItem.LEGENDITEMCOLUMNNAME_SLOWROLL,
                    DevExpress.Data.UnboundColumnType.String, visible: true, out GridColumn? column,
                    width: 130);

                Legend.MainCursorColumnWidth = MAINCURSOR_COLUMNWIDTH_PX;

                // Columns follow HigherColumnsOrderAbsIndex; if it is 5, quality gets 6, slow roll
                // 7, probe location 8 and item count 9. Without a slow-roll column, probe location
                // becomes 7 and item count 8.
                int columnAbsIndex = HigherColumnsOrderAbsIndex;
                Legend.QualityColumnAbsIndex = ++columnAbsIndex;

                if (column is not null)
                {
                    column.AbsoluteIndex = ++columnAbsIndex;
                }

                Legend.ProbeLocationColumnAbsIndex = ++columnAbsIndex;
                Legend.ItemCountColumnAbsIndex = ++columnAbsIndex;

                // Applies the absolute indexes assigned above.
                Legend.OrderColumns();
            }
        }

        #endregion

        #region Plot.Plot

        protected override void HandleAxisSystemElementsAdded(
            System.Collections.Generic.IEnumerable<IAxisSystemElement> axisSystemElements)
        {
            System.Collections.Generic.List<Chart.IChartPageLayoutElement> axisSystemCharts =
                new System.Collections.Generic.List<Chart.IChartPageLayoutElement>();
            // The first element that is not a PolarWaveformAxisSystem is logged and throws, so
            // charts already created in this call are never placed in the layout.
            foreach (IAxisSystemElement axisSystemElement in axisSystemElements)
            {
                if (axisSystemElement is PolarWaveformAxisSystem polarWaveformAxisSystem)
                {
                    axisSystemCharts.Add(new PolarWaveformChart(this, polarWaveformAxisSystem));
                    continue;
                }

                _logger.Error("Axis System must be of type PolarWaveformAxisSystem: Actual Type = {0}",
                    axisSystemElement.Type);
                throw new System.NotSupportedException(
                    "CurveInfo belongs to a different axis system, which is not supported.");
            }

            // Existing layout elements are copied before ClearLayout and the new charts are
            // appended after them, so everything is laid out again in that order.
            System.Collections.Generic.List<Chart.IChartPageLayoutElement> chartPageLayoutElements =
                new System.Collections.Generic.List<Chart.IChartPageLayoutElement>(ChartPageLayout.Elements);
            chartPageLayoutElements.AddRange(axisSystemCharts);
            ChartPageLayout.ClearLayout();
            switch (PlotViewModel.PlotModel.DisplayMode)
            {
                case PlotDisplayMode.Overlaid:
                {
                    SetLayoutForOverlaidMode(chartPageLayoutElements);
                    break;
                }

                case PlotDisplayMode.Separated:
                {
                    SetLayoutForSeparatedMode(chartPageLayoutElements);
                    break;
                }

                default:
                    throw new System.NotSupportedException(
                        $"Setting Layout for PolarWaveform with Display Mode {PlotViewModel.PlotModel.DisplayMode} is not supported.");
            }

            // Only the charts created in this call are initialized, and only after they have been
            // placed in the layout.
            foreach (Chart.Chart chart in axisSystemCharts.SelectMany(e => e.Charts))
            {
                chart.Initialize();
            }
        }

        protected override void HandleOverlaidModePropertiesColumnCountChanged()
        {
            // The column count only affects overlaid mode; in separated mode the change is
            // ignored.
            if (!PlotViewModel.PlotModel.DisplayMode.Equals(PlotDisplayMode.Overlaid))
            {
                return;
            }

            System.Collections.Generic.List<Chart.IChartPageLayoutElement> chartPageLayoutElements =
                new System.Collections.Generic.List<Chart.IChartPageLayoutElement>(ChartPageLayout.Elements);
            ChartPageLayout.ClearLayout();
            SetLayoutForOverlaidMode(chartPageLayoutElements);
        }

        protected override void HandleOverlaidModePropertiesRowsPerPageChanged()
        {
            if (!PlotViewModel.PlotModel.DisplayMode.Equals(PlotDisplayMode.Overlaid))
            {
                return;
            }

            // Unlike a column count change, this only updates RowsPerPage and leaves the layout
            // elements in place.
            ChartPageLayout.RowsPerPage = PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPage;
        }

        protected override void SetLayoutForOverlaidMode(
            System.Collections.Generic.IList<Chart.IChartPageLayoutElement> chartPageLayoutElements)
        {
            SetLayoutForMultipleCharts(chartPageLayoutElements,
                PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPage,
                PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCount);
        }

        #endregion

        #region Callbacks

        protected override void SetPlotAction()
        {
            // While any chart's cursor view has the mouse near the primary cursor or is in a
            // primary tracking session, Selection is forced so the base class choice does not take
            // over cursor dragging. Null cursor views are skipped.
            if (Charts.Select(c => c.CursorView).Any(c => c is not null &&
                                                          (c.IsMouseNearPrimaryCursor ||
                                                           c is { IsInPrimaryMouseTrackingSession: true })))
            {
                PlotViewModel.ActivePlotAction = PlotAction.Selection;
                return;
            }

            base.SetPlotAction();
        }

        private void OnPolarWaveformPlotViewModelZoomReset(object? sender, System.EventArgs e)
        {
            // Only PolarWaveformChart instances are reset; any other chart in Charts keeps its
            // zoom.
            foreach (PolarWaveformChart polarWaveformChart in Charts.OfType<PolarWaveformChart>())
            {
                polarWaveformChart.ResetZoom();
            }
        }

        #endregion

        #region Layouting

        /// <summary>
        /// Both popup menus link to the same base-class button items, and the true flags start a
        /// new group before Export and SingleDataCursor. BeginInit and EndInit bracket the property
        /// setup of the bar manager and menus.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            m_actionBar = new PolarWaveformPlotActionBar();
            m_barManager = new BarManager(components);
            barDockControl1 = new BarDockControl();
            barDockControl2 = new BarDockControl();
            barDockControl3 = new BarDockControl();
            barDockControl4 = new BarDockControl();
            m_popupMenu = new PopupMenu(components);
            m_popupMenuToolbar = new PopupMenu(components);
            ((ISupportInitialize)m_barManager).BeginInit();
            ((ISupportInitialize)m_popupMenu).BeginInit();
            ((ISupportInitialize)m_popupMenuToolbar).BeginInit();
            SuspendLayout();
            // 
            // m_actionBar
            // 
            m_actionBar.AutoSize = true;
            m_actionBar.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_actionBar.Dock = DockStyle.Fill;
            m_actionBar.Location = new Point(0, 0);
            m_actionBar.Name = "m_actionBar";
            m_actionBar.Size = new Size(561, 20);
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
            barDockControl1.Dock = DockStyle.Top;
            barDockControl1.Location = new Point(0, 0);
            barDockControl1.Size = new Size(567, 0);
            // 
            // barDockControl2
            // 
            barDockControl2.CausesValidation = false;
            barDockControl2.Dock = DockStyle.Bottom;
            barDockControl2.Location = new Point(0, 529);
            barDockControl2.Size = new Size(567, 0);
            // 
            // barDockControl3
            // 
            barDockControl3.CausesValidation = false;
            barDockControl3.Dock = DockStyle.Left;
            barDockControl3.Location = new Point(0, 0);
            barDockControl3.Size = new Size(0, 529);
            // 
            // barDockControl4
            // 
            barDockControl4.CausesValidation = false;
            barDockControl4.Dock = DockStyle.Right;
            barDockControl4.Location = new Point(567, 0);
            barDockControl4.Size = new Size(0, 529);
            // 
            // m_popupMenu
            // 
            m_popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(BarButtonItemClearCurves),
                new LinkPersistInfo(BarButtonItemProperties), new LinkPersistInfo(BarButtonItemLegend),
                new LinkPersistInfo(BarButtonItemExport, true),
                new LinkPersistInfo(BarButtonItemCopyImage)
            });
            m_popupMenu.Manager = m_barManager;
            m_popupMenu.Name = "m_popupMenu";
            // 
            // m_popupMenuToolbar
            // 
            m_popupMenuToolbar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(BarButtonItemClearCurves),
                new LinkPersistInfo(BarButtonItemProperties), new LinkPersistInfo(BarButtonItemLegend),
                new LinkPersistInfo(BarButtonItemCancelZoom), new LinkPersistInfo(BarButtonItemPanning),
                new LinkPersistInfo(BarButtonItemSingleDataCursor, true),
                new LinkPersistInfo(BarButtonItemSynchronizeCursor)
            });
            m_popupMenuToolbar.Manager = m_barManager;
            m_popupMenuToolbar.Name = "m_popupMenuToolbar";
            // 
            // PolarWaveformPlot
            // 
            ActionBar = m_actionBar;
            Appearance.BackColor = Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(barDockControl3);
            Controls.Add(barDockControl4);
            Controls.Add(barDockControl2);
            Controls.Add(barDockControl1);
            Name = "PolarWaveformPlot";
            Size = new Size(567, 529);
            Controls.SetChildIndex(barDockControl1, 0);
            Controls.SetChildIndex(barDockControl2, 0);
            Controls.SetChildIndex(barDockControl4, 0);
            Controls.SetChildIndex(barDockControl3, 0);
            ((ISupportInitialize)m_barManager).EndInit();
            ((ISupportInitialize)m_popupMenu).EndInit();
            ((ISupportInitialize)m_popupMenuToolbar).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
