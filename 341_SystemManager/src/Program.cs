/*
 * Entry point of the system manager desktop client. It applies log settings, initializes the
 * application, appearance settings, the service container and resources, sets the current
 * principal to the default, and then runs MainForm. Any exception that escapes this startup or the
 * message loop is logged as fatal and shown in an error box. Information about threads and tasks
 * still running is logged on every exit.
 */
using System;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Settings;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using Prism.Ioc;
using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;

internal static class Program
{
    #region Constants and Fields

    private static readonly Logger _logger = LoggerProvider.GetLogger("Main");

    #endregion

 
    /// <summary>
    /// Windows Forms requires the UI thread to run in a single-threaded apartment.
    /// </summary>
    [STAThread]
    static void Main()
    {
        try
        {
            // Log settings are applied before anything else, so the later startup steps log under
            // them.
            LantariaTechnicalLogSettings.GetInstance().ApplySettings();

            LantariaApplication.Initialize(_logger, false);

            InitializeSettings();


            LoadAssemblies();

            LocalResourceHelper.Initialize();

            LantariaPrincipal.Current = LantariaPrincipal.Default;

            Application.Run(new MainForm());
        }
        catch (Exception exception)
        {
            _logger.Fatal(exception, "An unexpected exception occured.");
            LantariaMessageBox.ShowUnhandledError(exception);
        }
        finally
        {
            // Runs after a normal close of MainForm as well as after a caught exception.
            MonitoredThread.LogRunningThreadsInfo();
            MonitoredTaskBase.LogRunningTasksInfo();
        }
    }
    /// <summary>
    /// Applies the current appearance settings, then the older settings object with the Cherry
    /// palette and no skin. It also registers the technical log settings pane with the GUI settings
    /// manager.
    /// </summary>
    private static void InitializeSettings()
    {
        LantariaApplicationAppearanceSettings.Instance.ApplySettings();
        LantariaApplicationAppearanceSettingsOld.Instance.SelectedPalette = ColorScheme.Cherry;
        LantariaApplicationAppearanceSettingsOld.Instance.SelectedSkin = null;
        LantariaApplicationAppearanceSettingsOld.Instance.ApplySettings();

        LantariaGuiSettingsManager.Register(SingletonPaneFactory<LantariaTechnicalLogSettingsPaneFactory>.Instance);
    }

    /// <summary>
    /// Enables assembly initialization and builds a Prism container that holds one data management
    /// service instance. That container is then registered with the global service provider.
    /// LocalResourceHelper.Initialize is called here and again in Main afterwards.
    /// </summary>
    private static void LoadAssemblies()
    {
        AssemblyInitialization.Enable();
        LocalResourceHelper.Initialize();

        var container = PrismContainer.CreateContainer();
        container.RegisterInstance<ILantariaDataManagementService>(new LantariaDataManagementService());

        var serviceProvider = ch.AlraBex.Lantaria.Service.GenericServiceProvider.Instance;
        serviceProvider.RegisterServiceContainer(container);
    }

}
