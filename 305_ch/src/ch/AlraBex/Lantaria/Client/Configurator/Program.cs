using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
    internal static partial class Program
    {
        #region Methods

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Any exception escaping startup or the message loop is logged as fatal and shown to
            // the user instead of ending the process silently.
            try
            {
                // Technical log settings are applied first so that everything logged during the
                // remaining startup uses them.
                LantariaTechnicalLogSettings.GetInstance().ApplySettings();
                LantariaApplication.Initialize(_logger, false);

                LocalResourceHelper.Initialize();
                // Localized lookups resolve against this assembly's resources, so this must
                // precede creating any form.
                LocalizationHelper.ResourceString = Properties.Resources.ResourceManager.BaseName;

                InitializeSettings();
                // Runs after the settings so loaded assemblies see the applied appearance, unit
                // and access-right settings.
                LoadAssemblies();

                // Launch the application
                if (args.Length > 0)
                {
                    // The user has double-clicked a file with our application type in order to open it.
                    Application.Run(new MainForm(args[0]));
                }
                else
                {
                    // No file selected, we just start the application.
                    Application.Run(new MainForm());
                }
            }
            catch (Exception e)
            {
                // The logger is a static field, so it exists even when the failure happened before
                // LantariaApplication.Initialize.
                _logger.Fatal(e, "Global Application exception.");
                LantariaMessageBox.ShowUnhandledError(e);
            }
            finally
            {
                // Runs on normal exit and after a failure alike, recording threads and tasks still
                // alive when the message loop ends.
                MonitoredThread.LogRunningThreadsInfo();
                MonitoredTaskBase.LogRunningTasksInfo();
            }
        }

        #endregion

        #region Implementation

        private static void InitializeSettings()
        {
            // The following lines must be executed to restore the previous GUI settings at the Application's startup.
            // They should be in every executable.
            LantariaApplicationAppearanceSettings.Instance.ApplySettings();
            // Here we need to ensure also the old appearance settings are initialized AFTER the obsolescant settings
            // but BEFORE the Main Form is displayed, because most Nevron controls may change their look based on the currently
            // selected appearance settings.
            LantariaApplicationAppearanceSettingsOld.Instance.SelectedPalette = Nevron.UI.WinForm.Controls.ColorScheme.System;
            LantariaApplicationAppearanceSettingsOld.Instance.SelectedSkin = null;
            LantariaApplicationAppearanceSettingsOld.Instance.ApplySettings();

            // Unit preferences and access rights are applied before the main form is built, which
            // may read them.
            LantariaPhysicalQuantityPreferencesSettings.Instance.ApplySettings();
            LantariaAccessRightsSettings.Instance.ApplySettings();

            //Register technical log settings in the Settings Explorer
            LantariaGuiSettingsManager.Register(LantariaTechnicalLogSettingsPaneFactory.Instance);

            // Register Access Rights settings pane in the Settings Explorer
            LantariaGuiSettingsManager.Register(LantariaAccessRightsSettingsPaneFactory.Instance);
        }

        #endregion

        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger("Configurator.Program");

        #endregion
    }
}
