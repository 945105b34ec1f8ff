/*
 * Starts the event viewer by applying log settings, initializing the application, loading
 * assemblies, and applying and registering settings. It then runs the main form, passing it the
 * first command-line argument when there is one. Any exception that escapes startup or leaves
 * Application.Run is logged as fatal and shown in an error box, after which Main returns and the
 * process ends.
 */
using System;
using System.Windows.Forms;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.EventViewer.Settings;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Extensions;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Resource.Utils;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.EventViewer
{
    internal static partial class Program
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Client.EventViewer.Program");

        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment, which this attribute
        /// gives Main.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                // Log settings are applied before LantariaApplication.Initialize so that initialisation
                // itself is logged with them.
                LantariaTechnicalLogSettings.GetInstance().ApplySettings();

                LantariaApplication.Initialize(_logger, false);
                LoadAssemblies();

                InitializeSettings();
                
                // Only the first argument is passed on; further arguments are ignored.
                Application.Run(args.Length > 0 ? new MainForm(args[0]) : new MainForm());

            }
            catch (Exception e)
            {
                // This is the last handler for anything thrown during startup or out of the
                // message loop, so the fatal log comes before the message box that blocks until
                // dismissed.
                _logger.Fatal(e, "Global Application exception.");
                LantariaMessageBox.ShowUnhandledError(e);
            }
        }

        private static void InitializeSettings()
        {
            // Appearance settings are applied before any form is created by Application.Run, so
            // the main form opens with them.
            LantariaApplicationAppearanceSettings.Instance.ApplySettings();
            // The three panes registered here are the ones offered by the shared settings GUI for
            // this client.
            LantariaGuiSettingsManager.Register(SingletonPaneFactory<LantariaApplicationAppearanceSettingsPaneFactory>.Instance);
            LantariaGuiSettingsManager.Register(SingletonPaneFactory<LantariaTechnicalLogSettingsPaneFactory>.Instance);
            LantariaGuiSettingsManager.Register(SingletonPaneFactory<LantariaNotificationSettingsPaneFactory>.Instance);
        }
    }
}
