/*
 * Starts the Windows Forms application: the saved log, appearance, quantity-preference and
 * access-rights settings are applied and the settings panes registered before the main window
 * runs, and any exception escaping start-up or the message loop is logged as fatal and shown to
 * the user.
 */
using System;
using System.Windows.Forms;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Scope;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Settings;

static class CymeDorScope
{

    #region Fields

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(CymeDorScope));

    #endregion Fields

    #region Methods

    [STAThread]
    static void Main(string[] args)
    {
        try
        {
            // Technical log settings are applied before LantariaApplication.Initialize, so start-up
            // messages are already written with the saved log configuration.
            LantariaTechnicalLogSettings.GetInstance().ApplySettings();
            LantariaApplication.Initialize(_logger, false);

            AssembliesLoader.Load();
            WinformAssembliesLoader.Load();

            InitializeSettings();

            // Only the first argument is passed to MainForm; any further arguments are ignored.
            Application.Run(args.Length == 0 ? new MainForm() : new MainForm(args[0]));
        }
        catch (Exception exc)
        {
            _logger.Fatal(exc, "Unexpected exception in Main");
            // The exception is logged first, so the failure is recorded even if this dialog cannot
            // be shown.
            LantariaMessageBox.ShowUnhandledError(exc);
        }
    }

    /// <summary>
    /// Runs before Application.Run, so MainForm is created with these settings already in effect
    /// and the panes already registered.
    /// </summary>
    static void InitializeSettings()
    {
        LantariaApplicationAppearanceSettings.Instance.ApplySettings();
        LantariaPhysicalQuantityPreferencesSettings.Instance.ApplySettings();
        LantariaAccessRightsSettings.Instance.ApplySettings();

        LantariaGuiSettingsManager.Register(LantariaApplicationAppearanceSettingsPaneFactory.Instance);
        LantariaGuiSettingsManager.Register(LantariaTechnicalLogSettingsPaneFactory.Instance);
        LantariaGuiSettingsManager.Register(LantariaAccessRightsSettingsPaneFactory.Instance);
    }

    #endregion Methods

}
