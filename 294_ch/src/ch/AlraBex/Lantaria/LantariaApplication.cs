using System;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Forms.Licensing;
using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Winform.Properties;
using LicenseManager = ch.AlraBex.Lantaria.Licensing.LicenseManager;
using License = ch.AlraBex.Lantaria.Localization.Common.License;


namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// This class implements the common Lantaria application.
    /// </summary>
    public static class LantariaApplication
    {
        private static Logger _logger;

        /// <summary>
        /// Initialize all the Winform LANTARIA applications to have the same settings.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="testLicense">Set to true to have the application authenticate the license. Set to false to
        /// not authenticate the license.</param>
        public static void Initialize(Logger logger, bool testLicense = false)
        {
            try
            {
                // The logger is assigned first, so the catch blocks below can use it. A null
                // logger throws here, and then _logger is still null, which is why the Fatal call
                // uses '?.'.
                _logger = logger ?? throw new ArgumentNullException(nameof(logger));

                // These two lines must be called as soon as possible for the user interface to display well on all display devices
                HighDpi.SetHighDpiMode(HighDpiMode.PerMonitorV2);
                Application.EnableVisualStyles();

                Application.SetCompatibleTextRenderingDefault(false);

                // Set the thread culture to the one defined by the Settings object
                // this will be all strings, number format, data format etc. in the application
                CultureInfo cultureInfo = LantariaCultureInfo.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = cultureInfo;
                Thread.CurrentThread.CurrentUICulture = cultureInfo;
                Application.CurrentCulture = cultureInfo;
                Thread.CurrentThread.Name = LantariaSettingsBase.GetApplicationName();

                // FIX VSE000024580: Enable an handler for the UI thread, otherwise an Error Message Window will still appear
                // automatically, and we will not have a chance to use our custom handler instead.
                Application.ThreadException += OnUiUnhandledThreadException;
                // CatchException routes UI-thread exceptions to ThreadException instead of
                // terminating the process. It must be set before any window is created.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

                // Exceptions from non-UI threads cannot be recovered. This handler only logs them
                // and shows a dialog, and the runtime still ends the process afterwards.
                AppDomain.CurrentDomain.UnhandledException += OnUiUnhandledThreadException;

                // Logs all the first chance exceptions
                var firstChanceExceptionLogger = LoggerProvider.GetLogger("ExceptionLogger");
                // Every first-chance exception is logged at Debug level, including the ones that
                // are caught and handled normally.
                AppDomain.CurrentDomain.FirstChanceException += (_, e) =>
                    firstChanceExceptionLogger.Debug(e.Exception);

                // Called when the process shuts down
                Application.ApplicationExit += OnApplicationExit;

                AssemblyInitialization.Enable( );

                // This registers the code-page encodings that .NET does not provide by default, so
                // Encoding.GetEncoding can be used with legacy code pages.
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

                if (testLicense)
                {
                    // The license check runs after the culture is set, so the evaluation dialog
                    // appears in the configured language.
                    TestLicense();
                }

                VcRedistributable.CheckInstalledRedistributable( _logger );

                RebexHelper.RegisterRebexNuGetLicenseKeys();

                _logger.Information( string.Format( Winform.Properties.Resources.ApplicationInitializedSuccessfully, LantariaSettingsBase.GetApplicationName() ) );
            }
            // FIX VSE000022680 : Licence error are not displayed to the user.
            catch (LantariaLicenseValidationException LV)
            {
                // A missing or invalid license is an expected outcome and is logged only as
                // information. Any other validation failure is logged as a warning with the
                // exception. In every case the exception is rethrown, so the application does not
                // start.
                switch (LV.ErrorCode)
                {
                    case LantariaLicenseValidationException.ValidationError.NoLicense:
                    {
                        _logger.Information(License.MessageInvalidLicenseApplicationClose);
                    }
                    break;
                    case LantariaLicenseValidationException.ValidationError.InvalidLicense:
                    {
                        _logger.Information(License.MessageInvalidLicenseApplicationClose);
                    }
                    break;
                    default:
                    {
                        _logger.Warning(LV, License.ApplicationErrorValidingLicense);
                    }
                    break;
                }

                // Do rethrow the exception
                throw;
            }
            catch (Exception X)
            {
                // Do rethrow the exception
                _logger?.Fatal(X);
                // Initialization failures are never swallowed. The caller receives the original
                // exception with its stack trace intact.
                throw;
            }
        }

        private static void OnApplicationExit(object sender, EventArgs e)
        {
            // Handlers are unregistered last, so exceptions thrown while objects are being
            // disposed are still reported.
            AssemblyInitialization.Disable( );

            DisposerOnClosureManager.Instance.DisposeRegisteredObjects();

            // Unregister the Handler
            AppDomain.CurrentDomain.UnhandledException -= OnUiUnhandledThreadException;
            Application.ThreadException -= OnUiUnhandledThreadException;
        }

        // With Winform and System.Windows.Forms, most of the non handled User Interface exception fires a ThreadException of the
        // application thread.
        private static void OnUiUnhandledThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // This logs the exception and shows a dialog. Under CatchException mode the message
            // loop then keeps running.
            _logger.Fatal(e.Exception, Winform.Properties.Resources.ApplicationTotallyUncaughtExceptionMessage);

            LantariaMessageBox.ShowUnhandledError(Winform.Properties.Resources.ApplicationTotallyUncaughtExceptionMessage, e.Exception);
        }

        // This event catches other exception that might happened outside the User Interface thread
        // without the help of multiple threads ...
        private static void OnUiUnhandledThreadException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject may be something other than an Exception, so an ApplicationException
            // carrying the generic message is shown instead.
            Exception exObject = e.ExceptionObject as Exception;
            if (exObject != null)
            {
                
                _logger.Fatal(exObject, Winform.Properties.Resources.ApplicationUnhandledExceptionMessage);
                
                LantariaMessageBox.ShowUnhandledError(Winform.Properties.Resources.ApplicationUnhandledExceptionMessage, exObject);
            }
            else
            {
                _logger.Fatal( Winform.Properties.Resources.ApplicationUnhandledExceptionMessage );
                LantariaMessageBox.ShowUnhandledError(new ApplicationException(Winform.Properties.Resources.ApplicationUnhandledExceptionMessage));
            }
        }

        /// <summary>
        /// The dialog is shown again for as long as the product stays unlicensed. Continue accepts
        /// the unlicensed state, Exit aborts startup, and any other result loops back. When a
        /// license is loaded, the loop ends on its next check.
        /// </summary>
        private static void TestLicense()
        {
            // Must be called as first, since it initializes the Licence.
            while (LicenseManager.IsNotLicensed())
            {
                // Show the dialog if we are still in the evaluation period
                // allow to load an external licence file.
                EvaluationDialog evaluation = new EvaluationDialog();
                EvaluationDialogResult eResult = evaluation.ShowDialog();
                switch (eResult)
                {
                    case EvaluationDialogResult.Close:
                    {
                        throw new LantariaLicenseValidationException(LantariaLicenseValidationException.ValidationError.InvalidLicense);
                    }
                    case EvaluationDialogResult.Continue:
                    {
                        return;
                    }
                }
            }
        }
    }
}
