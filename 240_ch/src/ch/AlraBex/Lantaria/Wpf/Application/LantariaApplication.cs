using System;
using System.Globalization;
using System.Threading;
using System.Windows.Threading;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Settings;
using Prism.Ioc;

namespace ch.AlraBex.Lantaria.Wpf.Application
{
	public static class LantariaApplication
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Wpf.Application");

		public static void Initialize()
		{
			CultureInfo cultureInfo = LantariaCultureInfo.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = cultureInfo;
			Thread.CurrentThread.CurrentUICulture = cultureInfo;
			AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
			if (System.Windows.Application.Current != null)
			{
				System.Windows.Application.Current.DispatcherUnhandledException += OnDispatcherUnhandledException;
			}
		}

		public static void TestLicense(IContainerProvider container)
		{
			if (LicenseManager.IsNotLicensed())
			{
				throw new LantariaLicenseValidationException(LantariaLicenseValidationException.ValidationError.NoLicense);
			}
		}

		private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			_logger.Fatal(e.ExceptionObject as Exception, "Unhandled exception");
		}

		private static void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			_logger.Error(e.Exception, "Unhandled exception on the user interface thread");
		}
	}
}
