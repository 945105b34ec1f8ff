/*
 * Builds and arranges the charts of a long-waveform plot on top of the base Plot. Setup feeds the
 * model's active axis systems into the add handler and then initializes the action bar. For each
 * Cartesian 2D axis system, the handler creates a default TrendChart and appends it after the
 * existing layout elements. It then rebuilds the layout for the model's display mode and
 * initializes the new charts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using DevExpress.XtraBars;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public partial class LongWaveformPlot : Plot
    {
        public LongWaveformPlotViewModel LongWaveformPlotViewModel
        {
            // The `as` cast yields null when the base view model is not a
            // LongWaveformPlotViewModel.
            get { return PlotViewModel as LongWaveformPlotViewModel; }
        }

        public override IEnumerable<BarItemLink> ToolbarMenuItems
        {
            // The items are the links of the designer-built toolbar popup menu; several of its bar
            // items also appear in the context menu m_popupMenu.
            get { return m_popupMenuToolbar.ItemLinks; }
        }

        public LongWaveformPlot( LongWaveformPlotViewModel longWaveformPlotViewModel ) : base( longWaveformPlotViewModel )
        {
            InitializeComponent();
            // Force the initialization of the toolbar menu manager to synchronize the
            // options of both the toolbar and context menu.
            m_popupMenuToolbar.Manager.ForceInitialize();
        }

        protected override void SetupPlotModel()
        {
            base.SetupPlotModel();

            // Axis systems already in the model go through the same handler as later additions, so
            // their default charts exist before the action bar is initialized.
            if( LongWaveformPlotViewModel.LongWaveformPlotModel.ActiveAxisSystemElements.Any() )
            {
                HandleAxisSystemElementsAdded( LongWaveformPlotViewModel.LongWaveformPlotModel.ActiveAxisSystemElements );
            }
            
            m_actionBar.Initialize( this, LongWaveformPlotViewModel.LongWaveformPlotActionBarViewModel );
        }

        protected override void HandleAxisSystemElementsAdded(
            IEnumerable<IAxisSystemElement> axisSystemElements )
        {
            var defaultChartPageLayoutElements = new List<IChartPageLayoutElement>();

            // Other element types are skipped; with three axis systems of which two are
            // Cartesian2DAxisSystem, two default charts are created.
            foreach( var axisSystem in axisSystemElements.OfType<Cartesian2DAxisSystem>() )
            {
                var defaultTrendChart
                    = new TrendChart( this, axisSystem, false, false, false, null ) { Visible = true };

                defaultChartPageLayoutElements.Add( defaultTrendChart );
            }

            // Append the default model trend charts after the
            // elements which may have been added manually through the Chart Page.

            var newChartPageLayoutElements = new List<IChartPageLayoutElement>( this.ChartPageLayout.Elements );
            newChartPageLayoutElements.AddRange( defaultChartPageLayoutElements );

            // Clearing comes after the elements were copied, since clearing first would lose the
            // manually added ones.
            ChartPageLayout.ClearLayout();

            switch( LongWaveformPlotViewModel.LongWaveformPlotModel.DisplayMode )
            {
                case PlotDisplayMode.Overlaid:
                    SetLayoutForOverlaidMode( newChartPageLayoutElements );
                    break;
                case PlotDisplayMode.Separated:
                    SetLayoutForSeparatedMode( newChartPageLayoutElements );
                    break;
                // Any other mode throws here, after the layout has already been cleared.
                default:
                    throw new NotSupportedException( $"Unexpected display mode: {LongWaveformPlotViewModel.LongWaveformPlotModel.DisplayMode}" );
            }

            // Only the new default charts are initialized, after their placement in the layout;
            // the Cast throws if any of their charts is not a TrendChart.
            foreach( var trendChart in defaultChartPageLayoutElements
                         .SelectMany( e => e.Charts )
                         .Cast<TrendChart>() )
            {
                trendChart.Initialize();
            }
        }
    }
}
