/*
 * Winforms control that shows correlation charts. The constructor builds the designer toolbar,
 * menus and action bar. After the base setup, SetupPlotModel lays out charts for axis system
 * elements already in the model, numbers the extra legend columns, subscribes to the
 * trends-visibility event and binds the action bar. HandleAxisSystemElementsAdded turns each axis
 * system group into a chart group with one CorrelationChart per Cartesian 2D axis system, then
 * rebuilds the layout by display mode. The model's TrendsVisible flag sets non-main chart
 * visibility at creation and on change, and Dispose removes that subscription.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;

using DevExpress.XtraBars;


#endregion

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Class representing a correlation bar plot.
    /// </summary>
    public class CorrelationPlot : Plot
    {
        /// <summary>
        /// Contains the column width for main cursor values
        /// </summary>
        private const int MAINCURSOR_COLUMNWIDTH_PX = 210;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Docked to fill and assigned as this plot's ActionBar in InitializeComponent, but bound
        /// to its view model only at the end of SetupPlotModel.
        /// </summary>
        private CorrelationPlotActionBar m_actionBar;
        /// <summary>
        /// Owns the two popup menus and the two extra button items, with this control as its Form.
        /// </summary>
        private BarManager m_barManager;
        private BarDockControl barDockControl1;
        private BarDockControl barDockControl2;
        private BarDockControl barDockControl3;
        private BarDockControl barDockControl4;
        /// <summary>
        /// Both buttons are linked into the context menu m_popupMenu only, not into the toolbar
        /// menu.
        /// </summary>
        private BarButtonItem m_barButtonItemSetBaseline;
        private BarButtonItem m_barButtonItemSetSlowRoll;
        private PopupMenu m_popupMenu;
        /// <summary>
        /// Its links, not those of m_popupMenu, are what ToolbarMenuItems exposes.
        /// </summary>
        private PopupMenu m_popupMenuToolbar;

        /// <summary>
        /// Initializes a new instance of the <see cref="CorrelationPlot"/> class.
        /// </summary>
        /// <param name="correlationPlotViewModel">The correlation plot view model.</param>
        public CorrelationPlot(CorrelationPlotViewModel correlationPlotViewModel)
            : base(correlationPlotViewModel)
        {
            // Builds only the designer controls. Setup that depends on the model is left to
            // SetupPlotModel.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the correlation plot view model.
        /// </summary>
        /// <value>
        /// The correlation plot view model.
        /// </value>
        public CorrelationPlotViewModel CorrelationPlotViewModel
        {
            get
            {
                // The constructor accepts only a CorrelationPlotViewModel and passes it to the
                // base, so this cast matches the view model given at construction.
                return this.PlotViewModel as CorrelationPlotViewModel;
            }
        }

        /// <summary>
        /// Gets all toolbar menu items applicable for the plot, if available.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<BarItemLink> ToolbarMenuItems
        {
            get
            {
                // Includes the zoom, panning and cursor items but not the baseline and slow-roll
                // buttons.
                return this.m_popupMenuToolbar.ItemLinks;
            }
        }

        /// <summary>
        /// Setups the plot model.
        /// </summary>
        protected override void SetupPlotModel()
        {
            // The base setup runs first, then the correlation-specific steps in the order below.
            base.SetupPlotModel();

            // Elements that were already in the model before setup get their charts here. The Any
            // check skips the layout rebuild when there are none.
            if (this.PlotViewModel.PlotModel.ActiveAxisSystemElements.Any())
            {
                this.HandleAxisSystemElementsAdded(this.PlotViewModel.PlotModel.ActiveAxisSystemElements);
            }

            this.CustomizeLegend();

            // Subscribes after the charts above exist, so later visibility changes reach them.
            // Dispose removes this handler.
            this.RegisterModelEvents();

            // The action bar is bound last, after charts, legend and events are in place.
            m_actionBar.Initialize(this, this.CorrelationPlotViewModel.CorrelationPlotActionBarViewModel);
        }

        /// <summary>
        /// Customizes the plot legend.
        /// </summary>
        protected override void CustomizeLegend()
        {
            base.CustomizeLegend();

            // With no legend, only the base customization applies.
            if (this.Legend != null)
            {
                this.Legend.MainCursorColumnWidth = MAINCURSOR_COLUMNWIDTH_PX;

                // Special Columns

                int currentColumnIndex = this.HigherColumnsOrderAbsIndex;

                // The three extra columns are numbered right after HigherColumnsOrderAbsIndex. If
                // that index is 5, quality gets 6, probe location 7 and item count 8.
                this.Legend.QualityColumnAbsIndex = ++currentColumnIndex;
                this.Legend.ProbeLocationColumnAbsIndex = ++currentColumnIndex;
                this.Legend.ItemCountColumnAbsIndex = ++currentColumnIndex;

                // Runs after all three indexes are assigned so the new positions take effect
                // together.
                this.Legend.OrderColumns();
            }
        }

        /// <summary>
        /// Handles the added axis system elements.
        /// </summary>
        /// <param name="axisSystemElements">The axis system elements.</param>
        /// <exception cref="NotSupportedException">
        /// </exception>
        protected override void HandleAxisSystemElementsAdded(System.Collections.Generic.IEnumerable<IAxisSystemElement> axisSystemElements)
        {
            // Charts built by this call are kept apart so that only they are initialized at the
            // end.
            var newLayoutElements = new System.Collections.Generic.List<IChartPageLayoutElement>();

            foreach (IAxisSystemElement axisSystemElement in axisSystemElements)
            {
                // Only AxisSystemGroup elements are accepted. Any other element type throws with a
                // resource message.
                if (axisSystemElement is AxisSystemGroup axisSystemGroup)
                {
                    // The group is added to the new-element list before its charts are filled in.
                    var chartGroup = ChartGroupFactoryManager.Instance.CreateChartGroup(axisSystemGroup, this);
                    newLayoutElements.Add(chartGroup);

                    foreach (var axisSystem in axisSystemGroup.AxisSystems)
                    {
                        if (axisSystem is Cartesian2DAxisSystem cartesian2DAxisSystem)
                        {
                            // In non-main sub-areas, snapping follows the model's
                            // SnapToPointOnIndex1 and visibility starts from TrendsVisible. In the
                            // main sub-area, snapping is off and the chart is always visible.
                            if (cartesian2DAxisSystem.SubAreaComponentType != SubAreaComponentType.Main)
                            {
                                chartGroup.AddChart(new CorrelationChart(
                                    this,
                                    cartesian2DAxisSystem,
                                    this.PlotViewModel.PlotModel.SnapToPointOnIndex1,
                                    true,
                                    false,
                                    null) { Visible = this.CorrelationPlotViewModel.CorrelationPlotModel.TrendsVisible });
                            }
                            else
                            {
                                chartGroup.AddChart(new CorrelationChart(this, cartesian2DAxisSystem, false, false, false, null) { Visible = true });
                            }
                        }
                        else
                        {
                            // A non-Cartesian 2D axis system throws without a message. Groups
                            // already built in this call never reach the layout.
                            throw new NotSupportedException();
                        }
                    }
                }
                else
                {
                    throw new NotSupportedException(Properties.Resources.InvalidAxisSystemElement);
                }
            }

            // Existing layout elements are copied before ClearLayout so they are laid out again
            // with the new groups, which are appended last.
            var elements = new System.Collections.Generic.List<IChartPageLayoutElement>(this.ChartPageLayout.Elements);
            elements.AddRange(newLayoutElements);

            this.ChartPageLayout.ClearLayout();

            // The layout is rebuilt from the merged list. Any mode other than Overlaid or
            // Separated throws after the layout has already been cleared.
            switch (this.PlotViewModel.PlotModel.DisplayMode)
            {
                case PlotDisplayMode.Overlaid:
                    this.SetLayoutForOverlaidMode(elements);
                    break;
                case PlotDisplayMode.Separated:
                    this.SetLayoutForSeparatedMode(elements);
                    break;
                default:
                    throw new NotSupportedException($@"Not supported PlotDisplayMode: {this.PlotViewModel.PlotModel.DisplayMode}");
            }

            // Initialize charts of new axis systems
            foreach (var chart in newLayoutElements.SelectMany(e => e.Charts))
            {
                // Only charts of the groups created in this call are initialized here.
                chart.Initialize();
            }
        }

        /// <summary>
        /// Registers the model events.
        /// </summary>
        private void RegisterModelEvents()
        {
            this.CorrelationPlotViewModel.CorrelationPlotModel.TrendsVisibleChanged += this.OnPlotModelTrendsVisibleChanged;
        }

        /// <summary>
        /// Unregisters the model events.
        /// </summary>
        private void UnregisterModelEvents()
        {
            this.CorrelationPlotViewModel.CorrelationPlotModel.TrendsVisibleChanged -= this.OnPlotModelTrendsVisibleChanged;
        }

        /// <summary>
        /// Called when the plot model trend visibility has changed.
        /// </summary>
        /// <param name="plotModel">The plot model.</param>
        /// <param name="args">The arguments.</param>
        private void OnPlotModelTrendsVisibleChanged(CorrelationPlotModel plotModel, EventArgs args)
        {
            // Only TrendChart instances outside the main sub-area are updated. Main sub-area
            // charts keep their visibility.
            foreach (var trendChart in this.ChartGroups
                .SelectMany(g => g.Charts)
                .OfType<TrendChart>()
                .Where(c => c.AxisSystem.SubAreaComponentType != SubAreaComponentType.Main))
            {
                trendChart.Visible = this.CorrelationPlotViewModel.CorrelationPlotModel.TrendsVisible;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Runs whether or not disposing is true, so the model's event no longer holds a
            // reference to this plot through the handler.
            this.UnregisterModelEvents();

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_actionBar = new CorrelationPlotActionBar();
            this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.m_barButtonItemSetBaseline = new DevExpress.XtraBars.BarButtonItem();
            this.m_barButtonItemSetSlowRoll = new DevExpress.XtraBars.BarButtonItem();
            this.m_popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.m_popupMenuToolbar = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuToolbar)).BeginInit();
            this.SuspendLayout();
            // 
            // CorrelationPlotActionBar
            // 
            this.m_actionBar.AutoSize = true;
            this.m_actionBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_actionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_actionBar.Location = new System.Drawing.Point(0, 0);
            this.m_actionBar.Name = "CorrelationPlotActionBar";
            this.m_actionBar.Size = new System.Drawing.Size(561, 20);
            this.m_actionBar.TabIndex = 0;
            // 
            // m_barManager
            // 
            this.m_barManager.DockControls.Add(this.barDockControl1);
            this.m_barManager.DockControls.Add(this.barDockControl2);
            this.m_barManager.DockControls.Add(this.barDockControl3);
            this.m_barManager.DockControls.Add(this.barDockControl4);
            this.m_barManager.Form = this;
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_barButtonItemSetBaseline,
            this.m_barButtonItemSetSlowRoll});
            this.m_barManager.MaxItemId = 3;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(567, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 529);
            this.barDockControl2.Size = new System.Drawing.Size(567, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Size = new System.Drawing.Size(0, 529);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(567, 0);
            this.barDockControl4.Size = new System.Drawing.Size(0, 529);
            // 
            // m_barButtonItemSetBaseline
            // 
            this.m_barButtonItemSetBaseline.Caption = "Empty Slow Roll Baseline";
            this.m_barButtonItemSetBaseline.Id = 1;
            this.m_barButtonItemSetBaseline.Name = "BarButtonApiBaselineSet";
            // 
            // m_barButtonItemSetSlowRoll
            // 
            this.m_barButtonItemSetSlowRoll.Caption = "Set Slow Roll Data";
            this.m_barButtonItemSetSlowRoll.Id = 2;
            this.m_barButtonItemSetSlowRoll.Name = "BarButtonApiSetSlowRollData";
            // 
            // m_popupMenu
            // 
            this.m_popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemClearCurves),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemLegend),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemExport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemCopyImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemSetBaseline, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemSetSlowRoll)});
            this.m_popupMenu.Manager = this.m_barManager;
            this.m_popupMenu.Name = "PopupMenu";
            // 
            // m_popupMenuToolbar
            // 
            this.m_popupMenuToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemClearCurves),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemLegend),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarSubItemZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSynchronizeZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemCancelZoom),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemPanning),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSingleDataCursor, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarButtonItemSynchronizeCursor)});
            this.m_popupMenuToolbar.Manager = this.m_barManager;
            this.m_popupMenuToolbar.Name = "PopupMenuToolbar";
            // 
            // CorrelationPlot
            // 
            this.ActionBar = this.m_actionBar;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "CorrelationPlot";
            this.Size = new System.Drawing.Size(567, 529);
            this.Controls.SetChildIndex(this.barDockControl1, 0);
            this.Controls.SetChildIndex(this.barDockControl2, 0);
            this.Controls.SetChildIndex(this.barDockControl4, 0);
            this.Controls.SetChildIndex(this.barDockControl3, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuToolbar)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
