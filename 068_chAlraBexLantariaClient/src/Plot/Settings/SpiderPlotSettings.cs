using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    /// <summary>
    /// Represents persisted plot settings. Provides storing access to design-time Spider plot settings.
    /// </summary>
    public class SpiderPlotSettings : LantariaSingletonSettingsBase<SpiderPlotSettings>
    {
        /// <summary>
        /// Gets or sets a value indicating whether amplitude plot should be displayed.
        /// </summary>
        [LantariaSetting("PlotSettings.Spider.DisplayAmplitude", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "true")]
        public bool DisplayAmplitude { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether phase plot should be displayed.
        /// </summary>
        [LantariaSetting("PlotSettings.Spider.DisplayPhase", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "false")]
        public bool DisplayPhase { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether frequency plot should be displayed.
        /// </summary>
        [LantariaSetting("PlotSettings.Spider.DisplayFrequency", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "false")]
        public bool DisplayFrequency { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether channel labels should be displayed.
        /// </summary>
        [LantariaSetting("PlotSettings.Spider.DisplayLabels", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "true")]
        public bool DisplayLabels { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether axis titles should be displayed.
        /// </summary>
        [LantariaSetting("PlotSettings.Spider.ShowAxisTitles", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "false")]
        public bool ShowAxisTitles { get; set; }

        /// <summary>
        /// Returns a new instance as a deep clone of this instance.
        /// </summary>
        public override SpiderPlotSettings Clone()
        {
            // Every field is copied from the shared Instance, not from the object Clone is called
            // on. A new setting added to this class must also be added here or the clone keeps its
            // default.
            return new SpiderPlotSettings()
            {
                DisplayAmplitude = Instance.DisplayAmplitude,
                DisplayPhase = Instance.DisplayPhase,
                DisplayFrequency = Instance.DisplayFrequency,
                DisplayLabels = Instance.DisplayLabels,
                ShowAxisTitles = Instance.ShowAxisTitles
            };
        }
    }
}
