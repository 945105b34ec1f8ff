/*
 * Starts the SystemManager Windows Forms client and runs it until the main window closes. It
 * applies the technical log settings and initializes the Lantaria application with this class's
 * logger. It then applies the appearance settings, loads assemblies and initializes local
 * resources. Next it sets the default principal and runs the message loop on a new MainForm. Any
 * exception from startup or the message loop is logged as fatal and shown in an error box, and the
 * finally block then logs any monitored threads and tasks still running.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.SystemManager.Properties;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Splashscreen;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.SystemManager
{
    static partial class Program
    {
        /// <summary>
        /// Shared by Main and passed to LantariaApplication.Initialize, so startup and fatal errors
        /// go to the same "SystemManager.Program" logger.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("SystemManager.Program");

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // Technical log settings are applied before anything else, so logging is
                // configured before LantariaApplication.Initialize receives the logger.
                LantariaTechnicalLogSettings.GetInstance().ApplySettings();

                LantariaApplication.Initialize(_logger, false);

                InitializeSettings();

                LoadAssemblies();

                LocalResourceHelper.Initialize();

                // Set before MainForm is constructed, so the form and its panes see the default
                // principal from the start.
                LantariaPrincipal.Current = LantariaPrincipal.Default;

                Application.Run(new MainForm());
            }
            catch (Exception ex)
            {
                _logger.Fatal(ex, "Global Application exception.");

                LantariaMessageBox.ShowUnhandledError(ex);
            }
            finally
            {
                // Runs after a normal close and after the error box alike, so threads or tasks
                // still alive at exit are always logged.
                MonitoredThread.LogRunningThreadsInfo();
                MonitoredTaskBase.LogRunningTasksInfo();
            }
        }

        /// <summary>
        /// Applies the current appearance settings, then the old appearance settings with a default
        /// palette and no skin.
        /// </summary>
        private static void InitializeSettings()
        {
            LantariaSingletonSettingsBase<LantariaApplicationAppearanceSettings>.Instance.ApplySettings();
            LantariaSingletonSettingsBase<LantariaApplicationAppearanceSettingsOld>.Instance.SelectedPalette = default(Nevron.UI.WinForm.Controls.ColorScheme);
            LantariaSingletonSettingsBase<LantariaApplicationAppearanceSettingsOld>.Instance.SelectedSkin = null;
            LantariaSingletonSettingsBase<LantariaApplicationAppearanceSettingsOld>.Instance.ApplySettings();
            // Registers the technical log settings pane factory with the GUI settings manager.
            LantariaGuiSettingsManager.Register(SingletonPaneFactory<LantariaTechnicalLogSettingsPaneFactory>.Instance);
        }
    }
}
