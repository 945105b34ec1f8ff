/*
 * Lets the user choose between text and graphic display modes for one application.
 * InitializeValues reads the saved mode from that application's user interface settings.
 * ApplySettings writes the chosen mode's identifier back, saves it and applies it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Server.Client.UI.Properties;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Wpf.ApplicationSettings;

namespace ch.AlraBex.Lantaria.Server.Client.UI.ApplicationSettings.UserInterface
{
    using Resources = ch.AlraBex.Lantaria.Server.Client.UI.Properties.Resources;
    public partial class UserInterfaceApplicationSettingsViewModel : ApplicationSettingsViewModel
    {
        public override int SortIndex => 230;

        /// <summary>
        /// A fixed list of the two selectable modes.
        /// </summary>
        public IEnumerable<DisplayMode> AvailableDisplayModes => m_availableDisplayModes;

        public DisplayMode SelectedDisplayMode
        {
            get => GetValue<DisplayMode>();
            set => SetValue(value);
        }


        public override void InitializeValues(string applicationName)
        {
            base.InitializeValues(applicationName);

            SelectedDisplayMode =
                LantariaUserInterfaceSettings.GetInstance(applicationName).Preferences.GetDisplayMode();
        }

        protected override async Task ApplySettings()
        {
            // Checked before the monitored task starts, so a missing name throws straight to the
            // caller.
            if (string.IsNullOrWhiteSpace(ApplicationName))
            {
                throw new ArgumentException(@"Application name must not be null, white space or empty");
            }
            await MonitoredTask.ExecuteTask(() =>
            {
                // The identifier is stored, then saved, then applied, and each step fetches the
                // settings instance for the same application name.
                LantariaUserInterfaceSettings.GetInstance(ApplicationName).Preferences.DisplayModeIdentifier =
                    SelectedDisplayMode.Identifier;
                LantariaUserInterfaceSettings.GetInstance(ApplicationName).Save();
                LantariaUserInterfaceSettings.GetInstance(ApplicationName).ApplySettings();
            }, @"Applying user interface settings");
        }

        private static readonly IEnumerable<DisplayMode> m_availableDisplayModes = new[]
        {
            DisplayMode.TextMode,
            DisplayMode.GraphicMode
        };
    }
}
