/*
 * Holds the bar plot display options as a per-user singleton settings object. Each property is
 * bound by its attribute to a setting key, and that attribute gives the default as text. By
 * default amplitude and labels are shown, phase and frequency are hidden, and bars are colored by
 * alarm level.
 */
using System.Drawing;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class BarPlotSettings : LantariaSingletonSettingsBase<BarPlotSettings>
    {
        /// <summary>
        /// Key, user scope and application scope are the same pattern on every property here; only
        /// the key name and the default text differ.
        /// </summary>
        [LantariaSetting("PlotSettings.Bar.DisplayAmplitude", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "true")]
        public bool DisplayAmplitude
        {
            get;
            set;
        }
        
        [LantariaSetting("PlotSettings.Bar.DisplayPhase", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "false")]
        public bool DisplayPhase
        {
            get;
            set;
        }

        [LantariaSetting("PlotSettings.Bar.DisplayFrequency", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "false")]
        public bool DisplayFrequency
        {
            get;
            set;
        }

        [LantariaSetting("PlotSettings.Bar.DisplayLabels", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "true")]
        public bool DisplayLabels
        {
            get;
            set;
        }

        /// <summary>
        /// The default is written as the name of a ColorMode member.
        /// </summary>
        [LantariaSetting("PlotSettings.Bar.ColorMode", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "AlarmLevel")]
        public ColorMode ColorMode
        {
            get;
            set;
        }

        /// <summary>
        /// The default is stored as text made of three semicolon-separated components.
        /// </summary>
        [LantariaSetting("PlotSettings.Bar.CustomBarColor", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.AllApplications, "0;0;255")]
        public Color CustomBarColor
        {
            get;
            set;
        }

        /// <summary>
        /// The copy holds all display options and takes them from the shared Instance, not
        /// from this object.
        /// </summary>
        public override BarPlotSettings Clone()
        {
            // Each of the six properties is assigned. Reading Instance here means that cloning any
            // other BarPlotSettings object ignores that object's own values.
            return new BarPlotSettings
                        {
                            DisplayAmplitude = BarPlotSettings.Instance.DisplayAmplitude,
                            DisplayPhase = BarPlotSettings.Instance.DisplayPhase,
                            DisplayFrequency = BarPlotSettings.Instance.DisplayFrequency,
                            DisplayLabels = BarPlotSettings.Instance.DisplayLabels,
                            ColorMode = BarPlotSettings.Instance.ColorMode,
                            CustomBarColor = BarPlotSettings.Instance.CustomBarColor
                        };
        }
    }
}
