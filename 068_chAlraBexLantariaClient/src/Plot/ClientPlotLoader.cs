/*
 * Registers the client's plot factories with two shared singleton registries. RegisterFactories
 * first passes one new instance of each series factory to SeriesFactoryManager.Instance, then one
 * new instance of each single-data-plot measurements factory to
 * SingleDataPlotMeasurementsFactoryManager.Instance. Each call builds fresh factory objects, so
 * calling RegisterFactories twice hands the managers a second set of instances, and what that does
 * is up to the managers. RegisterAdditionalPlotType has no effect in this loader.
 */
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Series;
using ch.AlraBex.Lantaria.Client.Plot.Series.SeriesFactories;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class ClientPlotLoader : IClientPlotLoader
    {
        public void RegisterFactories()
        {
            // Series factories go first, then measurements factories; the two groups go to
            // different managers.
            RegisterSeriesFactories();
            RegisterSingleDataPlotMeasurementsFactories();
        }

        /// <summary>
        /// Has no effect: this loader registers no additional plot type.
        /// </summary>
        public void RegisterAdditionalPlotType()
        {
        }


        /// <summary>
        /// Registers the <see cref="ISeriesFactory"/>(s).
        /// </summary>
        private static void RegisterSeriesFactories()
        {
            // Thirteen series factories are registered, one new instance each, in the listed
            // order, all on the same shared manager instance.
            SeriesFactoryManager.Instance.RegisterFactory(new FrequencyLineSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new OrbitSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new PhasorSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new ScalarSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new ShaftCenterlineSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new SpectrumSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new VectorSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new WaterfallCascadeSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new WaveformSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new CorrelationSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new LongWaveformSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new CorbitSeriesFactory());
            SeriesFactoryManager.Instance.RegisterFactory(new StateSeriesFactory());
        }

        /// <summary>
        /// Registers the <see cref="ISingleDataPlotMeasurementsFactory"/>.
        /// </summary>
        private static void RegisterSingleDataPlotMeasurementsFactories()
        {
            // Five measurements factories are registered, one new instance each, in the listed
            // order, on their own shared manager.
            SingleDataPlotMeasurementsFactoryManager.Instance.RegisterFactory(new OrderTrackingComputedBearingConditionMonitoringIndicatorsFactory());
            SingleDataPlotMeasurementsFactoryManager.Instance.RegisterFactory(new OrderTrackingComputedTurbineConditionMonitoringIndicatorsFactory());
            SingleDataPlotMeasurementsFactoryManager.Instance.RegisterFactory(new OrderTrackingComputedOrbitPositionIndicatorsFactory());
            SingleDataPlotMeasurementsFactoryManager.Instance.RegisterFactory(new OrderTrackingComputedHarmonicsConditionMonitoringIndicatorsFactory());
            SingleDataPlotMeasurementsFactoryManager.Instance.RegisterFactory(new OrderTrackingComputedHarmonicsQualityMonitoringIndicatorsFactory());
        }

    }
}
