/*
 * Populates the client's plot factory registries with LightningChart-based implementations, so
 * charts, series, surfaces, axes, controls, chart groups and cursor views can be built through
 * those factories. RegisterPlotFactories is the only public entry point. It calls private helpers
 * grouped by registry, and each helper adds new factory instances to a shared manager reached
 * through its static Instance property. The class keeps no state of its own. Everything it
 * registers lives in those managers, so one call here affects every later lookup made through
 * them.
 */
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Chart.Lightning;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Chart.Factories.ChartSeriesAdapterFactories;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;

namespace ch.AlraBex.Lantaria.Client.Plot.Lightning
{
    public class ClientPlotWinformLoader : IClientPlotWinformLoader
    {
        /// <summary>
        /// Runs the registration groups in sequence. Every helper builds new factory objects, so
        /// each call of this method hands the managers a fresh set of instances.
        /// </summary>
        public void RegisterPlotFactories()
        {
            RegisterChartAdapterFactories();
            RegisterChartSeriesAdapterFactories();
            RegisterChartSurfaceAdapterFactories();
            RegisterAxisAdapterFactories();
            RegisterAxisAdapterFactories();
            RegisterChartControlFactories();
            RegisterPlotToolsFactories();
            RegisterChartGroupFactories();
            RegisterCursorViewFactories();
        }

        /// <summary>
        /// Registers per-series factories. Cartesian 2D series come in DateTime and Float variants,
        /// with extra Float variants for key phasor and bearing clearance data. The 2D state series
        /// also has DateTime and Float forms, and Cartesian 3D series come as Float/Float and
        /// Float/DateTime.
        /// </summary>
        private static void RegisterChartSeriesAdapterFactories()
        {
            ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new LightningBarChartSeriesAdapterFactory());
            ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new LightningSpiderChartSeriesAdapterFactory());
            ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new
                LightningCartesian2DChartSeriesAdapterDateTimeFactory());
            ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new
                LightningMachineryChartSeriesAdapterFactory());
            ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new
                LightningMachineryStateEntityChartSeriesAdapterFactory());
            ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new
                LightningCartesian2DChartSeriesAdapterFloatFactory());
            ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new
                LightningCartesian2DChartSeriesAdapterFloatKeyPhasorFactory());
            ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new
                LightningCartesian2DChartSeriesAdapterFloatBearingClearanceFactory());
            ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new
                LightningCartesian3DChartSeriesAdapterFloatFloatFactory());
            ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new
                LightningCartesian3DChartSeriesAdapterFloatDateTimeFactory());
            ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new LightningPolarChartSeriesAdapterFactory());
            ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new
                LightningPolarWaveformChartSeriesAdapterFactory());
            ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new
                LightningBearingTemperatureChartSeriesAdapterFactory());
            ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new
                LightningCartesian2DStateChartSeriesDateTimeAdapterFactory());
            ChartSeriesAdapterFactoryManager.Instance.RegisterFactory(new
                LightningCartesian2DStateChartSeriesFloatAdapterFactory());
        }

        /// <summary>
        /// Spectrogram factories appear in three registries: these two surface adapters (DateTime
        /// and Float), a chart adapter in RegisterChartAdapterFactories, and a chart group in
        /// RegisterChartGroupFactories. A change to spectrogram support should therefore be checked
        /// against all three.
        /// </summary>
        private static void RegisterChartSurfaceAdapterFactories()
        {
            ChartSurfaceAdapterFactoryManager.Instance.RegisterFactory(
                new LightningSpectrogramChartSurfaceAdapterDateTimeFactory());
            ChartSurfaceAdapterFactoryManager.Instance.RegisterFactory(
                new LightningSpectrogramChartSurfaceAdapterFloatFactory());
        }


        /// <summary>
        /// Registers nine chart adapter factories. The bar and spider kinds also get dedicated
        /// series factories in RegisterChartSeriesAdapterFactories and dedicated axis factories in
        /// RegisterAxisAdapterFactories.
        /// </summary>
        private static void RegisterChartAdapterFactories()
        {
            ChartAdapterFactoryManager.Instance.RegisterFactory(new LightningBarChartAdapterFactory());
            ChartAdapterFactoryManager.Instance.RegisterFactory(new LightningSpiderChartAdapterFactory());
            ChartAdapterFactoryManager.Instance.RegisterFactory(new LightningCircular2DChartAdapterFactory());
            ChartAdapterFactoryManager.Instance.RegisterFactory(new LightningCartesian2DChartAdapterFactory());
            ChartAdapterFactoryManager.Instance.RegisterFactory(
                new LightningWaterfallCascadeChartAdapterFactory());
            ChartAdapterFactoryManager.Instance.RegisterFactory(new LightningOrbitChartAdapterFactory());
            ChartAdapterFactoryManager.Instance.RegisterFactory(new LightningShaftCenterlineChartAdapterFactory());
            ChartAdapterFactoryManager.Instance.RegisterFactory(new LightningSpectrogramChartAdapterFactory());
            ChartAdapterFactoryManager.Instance.RegisterFactory(new LightningCorbitChartAdapterFactory());
        }

        /// <summary>
        /// Axis factories cover several groups: bar X and Y axes, and polar amplitude and angular
        /// axes, with the angular axis split into polar and polar waveform forms. There are also 2D
        /// time and value axes, including a separate waveform X-value axis, plus machine, color and
        /// state axes and dedicated 3D time and value axes.
        /// </summary>
        private static void RegisterAxisAdapterFactories()
        {
            AxisAdapterFactoryManager.Instance.RegisterFactory(new LightningBarXAxisAdapterFactory());
            AxisAdapterFactoryManager.Instance.RegisterFactory(new LightningBarYAxisAdapterFactory());
            AxisAdapterFactoryManager.Instance.RegisterFactory(new LightningPolarAmplitudeCircular2DAxisAdapterFactory());
            AxisAdapterFactoryManager.Instance.RegisterFactory(
                new LightningPolarAngularCircular2DPolarAxisAdapterFactory());
            AxisAdapterFactoryManager.Instance.RegisterFactory(
                new LightningPolarAngularCircular2DPolarWaveformAxisAdapterFactory());
            AxisAdapterFactoryManager.Instance.RegisterFactory(new LightningPolarAmplitudeSpiderAxisAdapterFactory());
            AxisAdapterFactoryManager.Instance.RegisterFactory(new LightningTimeAxisAdapterFactory());
            AxisAdapterFactoryManager.Instance.RegisterFactory(new LightningXValueAxisAdapterFactory());
            AxisAdapterFactoryManager.Instance.RegisterFactory(new LightningWaveformXValueAxisAdapterFactory());
            AxisAdapterFactoryManager.Instance.RegisterFactory(new LightningYValueAxisAdapterFactory());
            AxisAdapterFactoryManager.Instance.RegisterFactory(new LightningMachineAxisAdapterFactory());
            AxisAdapterFactoryManager.Instance.RegisterFactory(new LightningColorAxisAdapterFactory());
            AxisAdapterFactoryManager.Instance.RegisterFactory(new Lightning3DTimeAxisAdapterFactory());
            AxisAdapterFactoryManager.Instance.RegisterFactory(new Lightning3DValueAxisAdapterFactory());
            AxisAdapterFactoryManager.Instance.RegisterFactory(new LightningStateAxisAdapterFactory());
        }

        /// <summary>
        /// Only one chart control factory is registered, so this manager receives a single
        /// Lightning implementation.
        /// </summary>
        private static void RegisterChartControlFactories()
        {
            ChartControlFactoryManager.Instance.RegisterFactory(new LightningChartControlFactory());
        }

        private static void RegisterPlotToolsFactories()
        {
        }

        /// <summary>
        /// Some chart group factories here have a chart adapter of the same name in
        /// RegisterChartAdapterFactories: orbit, shaft centerline and waterfall cascade, with
        /// spectrogram under a longer name. The correlation, polar and bearing temperature groups
        /// have no chart adapter of the same name, though polar and bearing temperature do have
        /// series factories.
        /// </summary>
        private static void RegisterChartGroupFactories()
        {
            ChartGroupFactoryManager.Instance.RegisterFactory(new LightningCorrelationChartGroupFactory());
            ChartGroupFactoryManager.Instance.RegisterFactory(new LightningOrbitChartGroupFactory());
            ChartGroupFactoryManager.Instance.RegisterFactory(new LightningPolarChartGroupFactory());
            ChartGroupFactoryManager.Instance.RegisterFactory(new LightningShaftCenterlineChartGroupFactory());
            ChartGroupFactoryManager.Instance.RegisterFactory(
                new LightningCartesian3DTrendSpectrumChartGroupSpectrogramFactory());
            ChartGroupFactoryManager.Instance.RegisterFactory(new LightningWaterfallCascadeChartGroupFactory());
            ChartGroupFactoryManager.Instance.RegisterFactory(new LightningBearingTemperatureChartGroupFactory());
        }

        /// <summary>
        /// Like the chart control manager, the cursor view manager receives exactly one Lightning
        /// factory.
        /// </summary>
        private static void RegisterCursorViewFactories()
        {
            CursorViewFactoryManager.Instance.RegisterFactory(new LightningCursorViewFactory());
        }
    }
}
