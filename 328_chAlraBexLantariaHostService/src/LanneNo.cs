/*
 * Runs the host as a Windows service. The constructor registers an event log source and applies
 * log settings, OnStart creates and starts a HostServiceCore, and OnStop and OnShutdown stop it
 * through StopCore. The m_hostServiceCore field is the shared state: it is null before start and
 * after a stop or failure, so StopCore can be reached from each path. A failed start is logged,
 * written to the event log and followed by a delayed self-requested Stop.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.HostService.Core;
using ch.AlraBex.Lantaria.HostService.Properties;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.HostService
{
    public class LanneNo : ServiceBase
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("LanneNo");

        /// <summary>
        /// Milliseconds between a failed start and the Stop requested by StartDelayedStop.
        /// </summary>
        private const int  TIME_BEFORE_STOP_DURING_START_ERROR = 1000;
        public const string SERVICE_DISPLAY_NAME = "CymeDor Host Service";
        public const string SERVICE_DESCRIPTION = @"The " + SERVICE_DISPLAY_NAME + @".";

        private HostServiceCore m_hostServiceCore;

        /// <summary>
        /// Log bound to the service's own source; the EventLog override below returns it, so the
        /// class's WriteEntry calls all go there.
        /// </summary>
        private readonly EventLog m_eventLogger;

        public override EventLog EventLog
        {
            [DebuggerStepThrough]
            get { return m_eventLogger; }
        }

        /// <summary>
        /// Display name without spaces, e.g. "CymeDor Host Service" becomes "CymeDorHostService";
        /// Program uses it to install, uninstall, start and stop.
        /// </summary>
        public static string SERVICE_NAME => SERVICE_DISPLAY_NAME.Replace(" ", string.Empty);

        public static string Description => SERVICE_DESCRIPTION;

        public LanneNo()
        {
            // An exception in any step is logged as fatal and not rethrown; the steps after the
            // failing one are skipped.
            try
            {
                _logger.Information("Assembly initialization");
                AssemblyInitialization.Enable();

                _logger.Information("Creating source");
                // The source must exist before the EventLog below can write under it; an empty log
                // name places it in the Application log.
                if (!EventLog.SourceExists(SERVICE_DISPLAY_NAME))
                {
                    EventLog.CreateEventSource(SERVICE_DISPLAY_NAME, string.Empty);
                }

                _logger.Information("Creating event log");
                m_eventLogger = new EventLog
                {
                    Source = SERVICE_DISPLAY_NAME
                };
                // Makes a full log overwrite older entries instead of refusing new ones.
                m_eventLogger.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, m_eventLogger.MinimumRetentionDays);

                // Disables the base class's automatic start/stop entries, since these overrides
                // write their own.
                AutoLog = false;
                ServiceName = SERVICE_DISPLAY_NAME;

                _logger.Information("Applying settings");
                LantariaTechnicalLogSettings.GetInstance().ApplySettings();
            }
            catch (Exception ex)
            {
                _logger.Fatal(ex, "A fatal error occurs during " + SERVICE_DISPLAY_NAME + @" creation.");
            }
        }

        protected override void OnStart(string[] args)
        {
            _logger.Information("Starting hostService");
            try
            {
                EventLog.WriteEntry(Properties.Resources.MsgHostStarting, EventLogEntryType.Information);

                // The field is set before Start so that, if Start throws, the catch block can read
                // its version and stop it.
                m_hostServiceCore = new HostServiceCore();
                m_hostServiceCore.Start();

                EventLog.WriteEntry(string.Format(Properties.Resources.MsgSuccessfullyStarted, m_hostServiceCore.InformationalVersion),
                                    EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                _logger.Fatal(ex, "A fatal error occurs during " + SERVICE_DISPLAY_NAME + " startup.");

                // First tries a message carrying the core's version; the finally block falls back
                // to a version-less message if none was built, and clears the core reference in
                // either case.
                var strErrorMessage = string.Empty;
                try
                {
                    strErrorMessage = string.Format(Properties.Resources.ErrorStartUnknownWithVersion,
                                                    m_hostServiceCore.InformationalVersion,
                                                    ex.Message);

                    StopCore();
                }
                finally
                {
                    if (string.IsNullOrEmpty(strErrorMessage))
                    {
                        strErrorMessage = string.Format(Properties.Resources.ErrorStartUnknown, ex.Message);
                    }

                    m_hostServiceCore = null;
                }

                m_eventLogger.WriteEntry(strErrorMessage, EventLogEntryType.Error);

                // Stop is requested later on another task so OnStart can return first.
                StartDelayedStop();
            }
        }

        private void StartDelayedStop()
        {
            // Stop then runs OnStop; the core is already null by then, so StopCore does nothing
            // and only the stop entries are written.
            Task.Delay(TIME_BEFORE_STOP_DURING_START_ERROR).ContinueWith(t => Stop());
        }

        protected override void OnStop()
        {
            try
            {
                EventLog.WriteEntry(Properties.Resources.MsgHostStopping, EventLogEntryType.Information);

                StopCore();

                EventLog.WriteEntry(Properties.Resources.MsgSuccessfullyStopped, EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                // Drops the reference even though stopping threw, so a later stop does not call
                // into the same core again.
                m_hostServiceCore = null;

                var sErrorMessage = string.Format(Properties.Resources.ErrorStopUnknown, ex.Message);
                _logger.Fatal(ex, sErrorMessage);
                m_eventLogger.WriteEntry(sErrorMessage,
                                         EventLogEntryType.Error);
            }
        }

        protected override void OnShutdown()
        {
            try
            {
                EventLog.WriteEntry(@"The " + SERVICE_DISPLAY_NAME + @" is stopping (system shutdown).",
                                    EventLogEntryType.Information);

                StopCore();

                EventLog.WriteEntry(@"The " + SERVICE_DISPLAY_NAME + @" has successfully stopped (system shutdown).",
                                    EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                m_hostServiceCore = null;

                var sErrorMessage = @"The stopping (system shutdown) of " + SERVICE_DISPLAY_NAME + @" has generated the following error: """ +
                                    ex.Message + @"""."
                    ;
                _logger.Fatal(ex, sErrorMessage);
                m_eventLogger.WriteEntry(sErrorMessage,
                                         EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Stops and releases the core if one exists; a second call, or one after a failed start,
        /// finds null and does nothing.
        /// </summary>
        private void StopCore()
        {
            if (m_hostServiceCore != null)
            {
                m_hostServiceCore.Stop();
                m_hostServiceCore = null;
            }
        }
    }
}
