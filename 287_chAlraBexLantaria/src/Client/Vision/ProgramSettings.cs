/*
 * Prepares the program's settings once through a lazily created singleton. InitializeSettings
 * first applies the stored values of five settings singletons. It then registers pane factories
 * with LantariaGuiSettingsManager: six are always registered, and the plot-type panes only when
 * the license allows their feature. Each factory comes from SingletonPaneFactory, so repeated
 * calls register the same factory instances again.
 */
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Settings;
using ch.AlraBex.Lantaria.Client.Vision.Controls;
using ch.AlraBex.Lantaria.Client.Vision.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Client.Vision.Controls.SettingsPanes.PaneFactory;
using ch.AlraBex.Lantaria.Client.Vision.Settings;
using ch.AlraBex.Lantaria.Client.Winform.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    public class ProgramSettings
    {
        /// <summary>
        /// A private lock object, so that outside code cannot take the same lock and block creation
        /// of the instance.
        /// </summary>
        private static readonly object m_lock = new object();

        private static ProgramSettings m_instance;
        /// <summary>
        /// The first caller creates the instance under the lock, so concurrent first calls still
        /// produce exactly one ProgramSettings. m_instance is assigned only once, so reading it
        /// after the lock is released returns that same object.
        /// </summary>
        public static ProgramSettings Instance
        {
            get
            {
                lock (m_lock)
                {
                    if (m_instance == null)
                    {
                        m_instance = new ProgramSettings();
                    }
                }

                return m_instance;
            }
        }

        /// <summary>
        /// Appearance, physical quantity, access rights, graphical and timestamp settings are
        /// applied before any settings pane factory is registered.
        /// </summary>
        public void InitializeSettings()
        {
            LantariaApplicationAppearanceSettings.Instance.ApplySettings();
            LantariaPhysicalQuantityPreferencesSettings.Instance.ApplySettings();
            LantariaAccessRightsSettings.Instance.ApplySettings();
            GraphicalSettings.Instance.ApplySettings();
            TimestampSettings.Instance.ApplySettings();

            // General, appearance, technical log, performance, time range and general plot panes
            // are registered regardless of the license.
            LantariaGuiSettingsManager.Register(SingletonPaneFactory<VisionGeneralSettingsPaneFactory>.Instance);
            LantariaGuiSettingsManager.Register(SingletonPaneFactory<LantariaApplicationAppearanceSettingsPaneFactory>.Instance);
            LantariaGuiSettingsManager.Register(SingletonPaneFactory<LantariaTechnicalLogSettingsPaneFactory>.Instance);

            LantariaGuiSettingsManager.Register(SingletonPaneFactory<PerformanceSettingsPaneFactory>.Instance);
            LantariaGuiSettingsManager.Register(SingletonPaneFactory<TimeRangeSettingsPaneFactory>.Instance);
            LantariaGuiSettingsManager.Register(SingletonPaneFactory<GeneralPlotSettingsPaneFactory>.Instance);

            // Each plot-specific pane is registered only if its feature is licensed. For example,
            // without BarChartPlot the bar plot settings pane factory is never registered, while
            // the remaining panes still are.
            RegisterIfAllowed(LantariaProductInfoParser.LantariaFeature.BarChartPlot, SingletonPaneFactory<BarPlotSettingsPaneFactory>.Instance);
            RegisterIfAllowed(LantariaProductInfoParser.LantariaFeature.SpiderPlot, SingletonPaneFactory<SpiderPlotSettingsPaneFactory>.Instance);
            RegisterIfAllowed(LantariaProductInfoParser.LantariaFeature.TablePlot, SingletonPaneFactory<TablePlotSettingsPaneFactory>.Instance);
            RegisterIfAllowed(LantariaProductInfoParser.LantariaFeature.TrendPlot, SingletonPaneFactory<TrendPlotSettingsPaneFactory>.Instance);
            RegisterIfAllowed(LantariaProductInfoParser.LantariaFeature.BodePlot, SingletonPaneFactory<BodePlotSettingsPaneFactory>.Instance);
            RegisterIfAllowed(LantariaProductInfoParser.LantariaFeature.PolarPlot, SingletonPaneFactory<PolarPlotSettingsPaneFactory>.Instance);
            RegisterIfAllowed(LantariaProductInfoParser.LantariaFeature.CorrelationPlot, SingletonPaneFactory<CorrelationPlotSettingsPaneFactory>.Instance);
            RegisterIfAllowed(LantariaProductInfoParser.LantariaFeature.ShaftCenterlinePlot, SingletonPaneFactory<ShaftCenterlinePlotSettingsPaneFactory>.Instance);
            RegisterIfAllowed(LantariaProductInfoParser.LantariaFeature.WaveformPlot, SingletonPaneFactory<WaveformPlotSettingsPaneFactory>.Instance);
            RegisterIfAllowed(LantariaProductInfoParser.LantariaFeature.PolarWaveformPlot, SingletonPaneFactory<PolarWaveformPlotSettingsPaneFactory>.Instance);
            RegisterIfAllowed(LantariaProductInfoParser.LantariaFeature.OrbitPlot, SingletonPaneFactory<OrbitPlotSettingsPaneFactory>.Instance);
            // OrbitPlot gates two factories, the orbit factory above and the corbit factory here,
            // so one license feature controls both panes.
            RegisterIfAllowed(LantariaProductInfoParser.LantariaFeature.OrbitPlot, SingletonPaneFactory<CorbitPlotSettingsPaneFactory>.Instance);
            RegisterIfAllowed(LantariaProductInfoParser.LantariaFeature.SpectrumPlot, SingletonPaneFactory<SpectrumPlotSettingsPaneFactory>.Instance);
            RegisterIfAllowed(LantariaProductInfoParser.LantariaFeature.WaterfallPlot, SingletonPaneFactory<WaterfallCascadePlotSettingsPaneFactory>.Instance);
            RegisterIfAllowed(LantariaProductInfoParser.LantariaFeature.SpectrogramPlot, SingletonPaneFactory<SpectrogramPlotSettingsPaneFactory>.Instance);
        }

        /// <summary>
        /// The feature enum is cast to int for LicenseManager.IsAllowed against the
        /// LantariaProductInfoParser instance. A disallowed feature is skipped silently, with no
        /// log entry and no exception.
        /// </summary>
        private static void RegisterIfAllowed(LantariaProductInfoParser.LantariaFeature lantariaFeature, ILantariaSettingsPaneFactory instance)
        {
            if (LicenseManager.IsAllowed(LantariaProductInfoParser.Instance, (int)lantariaFeature))
            {
                LantariaGuiSettingsManager.Register(instance);
            }
        }
    }
}
