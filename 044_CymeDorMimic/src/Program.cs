/*
 * Starts the desktop client by applying logging settings, initializing the application, loading
 * assemblies and applying stored settings, then running the main window, which gets the first
 * command-line argument if there is one. Settings are applied before the form is created. A
 * license validation failure ends the program without a message, while any other exception is
 * logged and shown.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Mimic;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Settings;
using AssembliesLoader = ch.AlraBex.Lantaria.Client.Vision.AssembliesLoader;

internal static class Program
{

	[STAThread]
	private static void Main(string[] args)
	{
		try
		{
			// Logging settings are applied before initialization so the logger passed to
			// LantariaApplication already uses them.
			LantariaTechnicalLogSettings.GetInstance().ApplySettings();
			LantariaApplication.Initialize(_logger, true);
			AssembliesLoader.Load();
			WinformAssembliesLoader.Load();
			InitializeSettings();

			// Only the first argument is used; any others are ignored.
			if (args.Length != 0)
			{
				System.Windows.Forms.Application.Run(new MainForm(args[0]));
			}
			else
			{
				System.Windows.Forms.Application.Run(new MainForm());
			}
		}
		catch (LantariaLicenseValidationException)
		{
		}
		catch (Exception exception)
		{
			// This also catches exceptions thrown from the message loop after the window opens.
			_logger.Fatal(exception, "An unhandled exception occurred in the application.", Array.Empty<object>());
			LantariaMessageBox.ShowUnhandledError(exception);
		}
	}

	/// <summary>
	/// Stored appearance and unit preferences take effect first, then the panes are registered with
	/// the settings GUI.
	/// </summary>
	private static void InitializeSettings()
	{
		LantariaSingletonSettingsBase<LantariaApplicationAppearanceSettings>.Instance.ApplySettings();
		LantariaSingletonSettingsBase<LantariaPhysicalQuantityPreferencesSettings>.Instance.ApplySettings();
		LantariaGuiSettingsManager.Register(SingletonPaneFactory<LantariaApplicationAppearanceSettingsPaneFactory>.Instance);
		LantariaGuiSettingsManager.Register(SingletonPaneFactory<LantariaTechnicalLogSettingsPaneFactory>.Instance);
	}

	private static readonly Logger _logger = LoggerProvider.GetLogger("CymeDorMimic: Program");
}
