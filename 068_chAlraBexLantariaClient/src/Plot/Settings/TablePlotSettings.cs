using ch.AlraBex.Lantaria.Settings;


namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    /// <summary>
    /// Represents persisted plot settings. Provides storing access to design-time Table plot settings.
    /// </summary>
    public class TablePlotSettings : LantariaSingletonSettingsBase<TablePlotSettings>
    {
        /// <summary>
        /// Gets or sets a value indicating whether amplitude plot should be displayed.
        /// </summary>
        [LantariaSetting("PlotSettings.Table.DisplayAmplitude", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "true")]
        public bool DisplayAmplitude { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether phase plot should be displayed.
        /// </summary>
        [LantariaSetting("PlotSettings.Table.DisplayPhase", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "true")]
        public bool DisplayPhase { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether frequency plot should be displayed.
        /// </summary>
        [LantariaSetting("PlotSettings.Table.DisplayFrequency", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "true")]
        public bool DisplayFrequency { get; set; }

        /// <summary>
        /// Returns a new instance as a deep clone of this instance.
        /// </summary>
        public override TablePlotSettings Clone()
        {
            // Copies from the shared Instance. A new setting must be added here too, or clones
            // lose it.
            return new TablePlotSettings()
            {
                DisplayAmplitude = Instance.DisplayAmplitude,
                DisplayPhase = Instance.DisplayPhase,
                DisplayFrequency = Instance.DisplayFrequency
            };
        }
    }
}
