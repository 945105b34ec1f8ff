/*
 * Entry point of the configurator. It applies log and application settings, sets up localization,
 * registers settings panes, loads data interface components and services, and then runs MainForm,
 * opened on the first command-line argument when one is given. Any exception from these steps,
 * including those from the message loop, is logged as fatal and shown to the user. Running threads
 * and tasks are logged afterwards in every case.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Properties;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Windows.Prism;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Services;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Threading;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  internal static class Program
  {
    /// <summary>
    /// The logger is handed to LantariaApplication.Initialize, so it must exist before Main runs any
    /// setup step.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger("XMPQZBGKFH");

    /// <summary>
    /// Windows Forms needs the UI thread to be single-threaded apartment.
    /// </summary>
    [STAThread]
    private static void Main(string[] args)
    {
      try
      {
        // The technical log settings are applied as the very first setup step, before
        // LantariaApplication.Initialize.
        LantariaTechnicalLogSettings.GetInstance().ApplySettings();
        LantariaApplication.Initialize(Program._logger, false);
        LocalResourceHelper.Initialize();
        // Localization lookups are pointed at this assembly's resource set.
        LocalizationHelper.ResourceString = Properties.Resources.ResourceManager.BaseName;
        Program.InitializeSettings();
        Program.LoadAssemblies();
        // Only args[0] is used; any further arguments are ignored.
        Application.Run(args.Length == 0 ? new MainForm() : new MainForm(args[0]));
      }
      catch (Exception ex)
      {
        Program._logger.Fatal(ex, "XMPQZBGKFG", Array.Empty<object>());
        LantariaMessageBox.ShowUnhandledError(ex);
      }
      finally
      {
        // The finally block runs after a normal exit and after a caught failure, so thread and
        // task state is logged either way.
        MonitoredThread.LogRunningThreadsInfo();
        MonitoredTaskBase.LogRunningTasksInfo();
      }
    }

    private static void InitializeSettings()
    {
      LantariaSingletonSettingsBase<LantariaApplicationAppearanceSettings>.Instance.ApplySettings();
      // The old appearance settings have their palette reset to the default and their skin cleared
      // before they are applied, so they are applied with no skin selected.
      LantariaSingletonSettingsBase<LantariaApplicationAppearanceSettingsOld>.Instance.SelectedPalette = default(ColorScheme);
      LantariaSingletonSettingsBase<LantariaApplicationAppearanceSettingsOld>.Instance.SelectedSkin = null;
      LantariaSingletonSettingsBase<LantariaApplicationAppearanceSettingsOld>.Instance.ApplySettings();
      LantariaSingletonSettingsBase<LantariaPhysicalQuantityPreferencesSettings>.Instance.ApplySettings();
      LantariaSingletonSettingsBase<LantariaAccessRightsSettings>.Instance.ApplySettings();
      // Both panes are registered as single shared factory instances.
      LantariaGuiSettingsManager.Register(SingletonPaneFactory<LantariaTechnicalLogSettingsPaneFactory>.Instance);
      LantariaGuiSettingsManager.Register(SingletonPaneFactory<LantariaAccessRightsSettingsPaneFactory>.Instance);
    }

    public static void LoadAssemblies()
    {
      // Every data interface component found in the bin folder or any of its subfolders is
      // initialized, in the order the loader returns them.
      foreach (IDataInterfaceComponentLoader componentLoader in ComponentLoader.LoadComponents<IDataInterfaceComponentLoader>(LantariaEnvironment.DLL_FILTER_DATA_INTERFACES, SearchOption.AllDirectories))
        componentLoader.Initialize();
      // The container is built only after every component is initialized, and it is handed to
      // GenericServiceProvider last, so it already holds the common services when it is published.
      var container = PrismContainer.CreateContainer();
      new CommonServicesModule().RegisterTypes(container);
      GenericServiceProvider.Instance.RegisterServiceContainer(container);
    }
  }
}
