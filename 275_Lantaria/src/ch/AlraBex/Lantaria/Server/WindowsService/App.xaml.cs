/*
 * Runs the server as a Windows service and logs as fatal both exceptions thrown out of startup and
 * any that reach the app domain unhandled.
 */
using System;
using System.ServiceProcess;

namespace ch.AlraBex.Lantaria.Server.WindowsService
{
    static class Program
    {
        #region Fields

        static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Program));

        #endregion


        #region Methods

        static void Main()
        {
            try {
                // Subscribed before Run so that exceptions on other threads while the service runs
                // are still logged.
                AppDomain.CurrentDomain.UnhandledException += OnNonUiUnhandledThreadException;
 
                ServiceBase.Run(new global::Lantaria.Server.WindowsService.App());
            }
            catch (Exception exc) {
                _logger.Fatal(exc, "Lantaria Server failed to start. The application will exit.");
            }
        }

        static void OnNonUiUnhandledThreadException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object and need not derive from Exception, so the other
            // branch logs only the message.
            if (e.ExceptionObject is Exception exc) {
                _logger.Fatal(exc, "Lantaria Server encountered an unhandled exception. The application will exit.");
            }
            else {
                _logger.Fatal("Lantaria Server encountered an unhandled exception. The application will exit.");
            }
        }

        #endregion
    }
}
