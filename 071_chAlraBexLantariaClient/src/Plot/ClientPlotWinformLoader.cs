/*
 * Fills two process-wide singleton registries with the factories the Winforms plot client needs.
 * RegisterPlotFactories first adds fifteen legend item factories to
 * PlotLegendItemManager.Instance, then one table organisation factory to
 * TablePlotOrganisationManager.Instance. Each call creates fresh factory instances. The loader
 * keeps no state of its own, so all of its effect lies in those two managers.
 */
#region using directives


#endregion using directives

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Class used to load all needed classes when using Winform controls.
    /// </summary>
    public class ClientPlotWinformLoader : IClientPlotWinformLoader
    {
        #region public methods/operators
        /// <summary>
        /// Registers the plot factories.
        /// </summary>
        public void RegisterPlotFactories()
        {
            // Legend factories are registered before the organisation factory. The two steps touch
            // separate managers and neither reads what the other registered.
            RegisterPlotLegendItemFactories();
            RegisterTablePlotOrganisationFactories();
        }
        #endregion public methods/operators

        #region private methods/operators

        /// <summary>
        /// Registers plot legend item factories.
        /// </summary>
        private static void RegisterPlotLegendItemFactories()
        {
            // Every factory of this list whose code is at hand (bar, corbit, both correlation
            // kinds, orbit, long waveform) reports FactoryPriority 1, so priority alone does not
            // tell them apart. Their IsApplicable checks, keyed on the plot type or the plot model
            // type, are what separate them.
            PlotLegendItemManager.Instance.RegisterFactory(new BarPlotLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new SpiderPlotLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new CorrelationPlotDualChannelLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new CorrelationPlotXChannelLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new OrbitPlotLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new PolarPlotLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new ShaftCenterlinePlotLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new SpectrogramPlotLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new SpectrumPlotLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new TrendPlotLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new WaterfallCascadePlotLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new WaveformPlotLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new PolarWaveformPlotLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new LongWaveformPlotLegendItemFactory());
            PlotLegendItemManager.Instance.RegisterFactory(new CorbitPlotLegendItemFactory());
        }

        /// <summary>
        /// Registers table plot organisation factories
        /// </summary>
        private static void RegisterTablePlotOrganisationFactories()
        {
            // Only this default organisation factory is registered here.
            TablePlotOrganisationManager.Instance.RegisterOrganisationFactory(new DefaultTablePlotOrganisationFactory());
        }
        #endregion private methods/operators
    }
}
