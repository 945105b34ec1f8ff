/*
 * Holds per-user plot display settings that apply to all applications, each property bound by its
 * attribute to a setting key with a default text value.
 */
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Settings
{
    /// <summary>
    /// CymeDor plot Settings
    /// </summary>
    public class PlotSettings : LantariaSingletonSettingsBase<PlotSettings>
    {
        [LantariaSetting("Plots.Layout.ShowXYCharts", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "false")]
        public bool ShowXYCharts { get; set; }

        [LantariaSetting("Plots.Layout.AngularConvention", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "Mathematical")]
        public string AngularConvention { get; set; }

        /// <summary>
        /// Default Layout type of CymeDor vision
        /// </summary>
        [LantariaSetting("Plots.Layout.DefaultLayoutType", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "TwoLeftOneRightLayout")]
        public TriplePaneLayoutType DefaultLayoutType { get; set; }

        /// <summary>
        /// Phase Convention for CymeDor vision
        /// </summary>
        [LantariaSetting("Plots.Layout.IsPhasePositiveUpwards", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "false")]
        public bool IsPhasePositiveUpwards { get; set; }

        /// <summary>
        /// Turns the stored name (default "Mathematical") into an AngleConvention, reading the
        /// singleton Instance rather than this object, so a clone's own value is not used here.
        /// </summary>
        public AngleConvention GetAngularConvention()
        {
            return AngleConvention.Get(Instance.AngularConvention);
        }

        /// <summary>
        /// Copies from Instance, not from this, so the result is a snapshot of the singleton
        /// whatever object it is called on; a new property must be copied here too or the clone
        /// will not carry it.
        /// </summary>
        public override PlotSettings Clone()
        {
            PlotSettings settings = new PlotSettings();
            settings.ShowXYCharts = Instance.ShowXYCharts;
            settings.AngularConvention = Instance.AngularConvention;
            settings.DefaultLayoutType = Instance.DefaultLayoutType;
            settings.IsPhasePositiveUpwards = Instance.IsPhasePositiveUpwards;
            return settings;
        }
    }
}
