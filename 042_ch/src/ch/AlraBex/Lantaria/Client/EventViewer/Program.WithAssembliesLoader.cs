/*
 * Starts the WinForms application: it applies the technical log settings, initializes the
 * application with this class's logger, loads assemblies, applies appearance settings, registers
 * three settings panes, then runs the main form. An exception thrown anywhere in that path is
 * logged as fatal and shown in an error box.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.EventViewer;
using ch.AlraBex.Lantaria.Client.EventViewer.Settings;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.EventViewer
{
	internal static class Program
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Program));

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			try
			{
				LantariaTechnicalLogSettings.GetInstance().ApplySettings();
				LantariaApplication.Initialize(_logger, false);
				AssembliesLoader.Load();
				InitializeSettings();
				// Only the first argument is passed to the form; any further arguments are
				// ignored.
				if (args.Length > 0)
				{
					Application.Run(new MainForm(args[0]));
				}
				else
				{
					Application.Run(new MainForm());
				}
			}
			catch (Exception exception)
			{
				_logger.Fatal(exception, "The application closed unexpectedly.");
				LantariaMessageBox.ShowUnhandledError(exception);
			}
		}

		private static void InitializeSettings()
		{
			// This runs before the panes are registered and before Main creates the form.
			LantariaApplicationAppearanceSettings.Instance.ApplySettings();

			LantariaGuiSettingsManager.Register(SingletonPaneFactory<LantariaApplicationAppearanceSettingsPaneFactory>.Instance);
			LantariaGuiSettingsManager.Register(SingletonPaneFactory<LantariaTechnicalLogSettingsPaneFactory>.Instance);
			LantariaGuiSettingsManager.Register(SingletonPaneFactory<LantariaNotificationSettingsPaneFactory>.Instance);
		}
	}
}
