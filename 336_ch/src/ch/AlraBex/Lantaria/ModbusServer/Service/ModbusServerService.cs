/*
 * Hosts the Modbus server as a Windows service. The constructor applies the logging settings,
 * checks the Visual C++ redistributables and registers an event-log source. It then takes the
 * configuration file path from the command line and opens the database in the same folder,
 * updating it when needed. OnStart reads the server configuration from that database, builds a
 * CoreManager and starts a consistency check. The server is configured and started only in the
 * EndOfConsistencyCheck callback. OnStop and OnShutdown stop and then dispose the manager, and
 * CoreManagerMessage copies core messages to both the logger and the Windows event log.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using System.Linq;
using System.ServiceProcess;
using ch.AlraBex.Lantaria.ModbusServer.Core;                  //ModbusServer.Core DLL
using ch.AlraBex.Lantaria.ModbusServer.DataAccess;            //ModbusServer.DataAccess DLL
using ch.AlraBex.Lantaria.ModbusServer.Utils;                 //ModbusServer.Utils DLL

using ch.AlraBex.Lantaria.Common.Configuration;                                       //LantariaCommon DLL

namespace ch.AlraBex.Lantaria.ModbusServer.Service
{
    /****************************************************************************************************/
    /// <summary>
    /// Main class that implements the Modbus server service.
    /// </summary>
    /****************************************************************************************************/
    public class ModbusServerService : ServiceBase
    {

        #region Constructors

        /********************************************************************************************************//**
        /// <summary>
        /// Constructor of the class ModbusServerService.
        /// </summary>
        ///********************************************************************************************************/ 
        public ModbusServerService()
        {
            // Every failure below is caught and logged, so the service object is still created and
            // handed to ServiceBase.Run. The database and system configuration fields can then
            // stay null, and OnStart fails inside its own catch.
            try
            {
                // Sets ServiceName before anything that can fail, so the service identity does not
                // depend on the configuration checks.
                InitializeComponent();

                // Applies the specific settings for the Modbus server service
                ModbusServerServiceSettings.ApplySettings();

                // Check installed Visual C++ redistributable libraries
                VcRedistributable.CheckInstalledRedistributable(s_logger);

                // Creating an event source needs administrative rights. The empty log name makes
                // CreateEventSource register the source under the Application log.
                if (!EventLog.SourceExists(SOURCE_NAME))
                {
                    EventLog.CreateEventSource(SOURCE_NAME, "");
                }

                // The source must be set before any WriteEntry call, including those in the catch
                // blocks below and in the other methods, because m_eventLogger is static and
                // shared.
                m_eventLogger.Source = SOURCE_NAME;
                // Once the log is full, the oldest entries are overwritten instead of new writes
                // failing. The retention-days argument only matters for the OverwriteOlder policy.
                m_eventLogger.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, m_eventLogger.MinimumRetentionDays);

                // GetCommandLineArgs puts the executable path at index 0, so the configuration
                // file must be the first real argument, args[1].
                string[] args = System.Environment.GetCommandLineArgs();

                // With only the executable path, args.Length is 1 and the exception message lists
                // that path. A length of 0 would use the NoParameters resource text instead.
                if (args.Length <= 1)
                {
                    throw new ConfigurationErrorsException(
                        string.Format(
                            Properties.Resources.Service_Message_NoConfigurationGiven,
                            args.Length == 0
                            ? Properties.Resources.Service_Message_NoParameters
                            : string.Join(", ", args)));
                }

                // A relative path is resolved against the process's current directory.
                var rootlFileInfo = new FileInfo(args[1]);

                // DirectoryName is null for a root path. In that case nothing is loaded and both
                // readonly fields keep their null initializers.
                if (!string.IsNullOrEmpty(rootlFileInfo.DirectoryName))
                {
                    // The system configuration is read from the given file. Its DataBaseFileName
                    // is then combined with that file's folder, but an absolute DataBaseFileName
                    // replaces the folder entirely under Path.Combine.
                    m_modbusServerSystemConfiguration =
                        new ModbusServerSystemConfiguration(rootlFileInfo);

                    m_modbusServerDatabase =
                        new ModbusServerDatabase(
                            Path.Combine(rootlFileInfo.DirectoryName, m_modbusServerSystemConfiguration.DataBaseFileName));

                    bool isDatabaseUpToDate;

                    // IsUpdateRequired reports through its return value whether Update must run.
                    // It also sets the out flag that is checked next.
                    if (m_modbusServerDatabase.IsUpdateRequired(out isDatabaseUpToDate))
                    {
                        m_modbusServerDatabase.Update();
                    }

                    // When the out flag is true, construction stops with an exception. The generic
                    // catch below logs it as an unknown start error, and the fields that were
                    // already assigned stay in place.
                    if (isDatabaseUpToDate)
                    {
                        throw new Exception("The database file is too recent.");
                    }
                }
            }
            catch (FileNotFoundException exc)
            {
                // The exception text itself goes to the event log, so the administrator sees which
                // file was missing.
                m_eventLogger.WriteEntry(exc.Message, EventLogEntryType.Error);
                s_logger.Error(exc);
            }
            catch (ConfigurationErrorsException exc)
            {
                // Catches the missing-argument case thrown above, along with configuration errors
                // raised while reading the system configuration.
                m_eventLogger.WriteEntry(exc.Message, EventLogEntryType.Error);
                s_logger.Error(exc);
            }
            catch (Exception exc)
            {
                // The event log receives only a fixed resource text, while the full exception goes
                // to the technical logger.
                m_eventLogger.WriteEntry(Properties.Resources.Service_Message_StartingServiceUnknownError, EventLogEntryType.Error);
                s_logger.Error(exc, "Unknown error while starting the service.");
            }
        }
        #endregion


        #region Methods

        /********************************************************************************************************//**
        /// <summary>
        /// Starts the server.
        /// </summary>
        ///********************************************************************************************************/ 
        protected override void OnStart(string[] args)
        {
            // Logs entry into OnStart. The same call marks entry into EndOfConsistencyCheck.
            s_logger.Debug();

            // Any exception is swallowed, so the service control manager sees a successful start
            // even when the server never runs. Throughout this file the ModbusServer type is
            // written with global:: because, inside this namespace, the bare name ModbusServer
            // would resolve to the namespace ch.AlraBex.Lantaria.ModbusServer.
            try
            {
                // Read the configuration
                global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer modbusServerConfiguration = 
                    m_modbusServerDatabase.ConfigurationAccess.GetReader().GetConfiguration();

                // On a null configuration only errors are logged and m_coreManager stays null.
                // OnStop and OnShutdown then have nothing to stop.
                if (modbusServerConfiguration != null)
                {
                    // The instance name from the system configuration file replaces whatever name
                    // the database configuration carries.
                    modbusServerConfiguration.Name = m_modbusServerSystemConfiguration.ModbusServerInstanceName;

                    m_eventLogger.WriteEntry(Properties.Resources.Service_Message_ConfigurationReadSuccessfully, EventLogEntryType.Information);
                    s_logger.Information(Properties.Resources.Service_Message_ConfigurationReadSuccessfully);

                    // A new CoreManager is built from both configurations on each call to OnStart.
                    m_coreManager = new CoreManager(
                       modbusServerConfiguration, m_modbusServerSystemConfiguration);

                    // Subscribing before the consistency check lets messages raised during the
                    // check reach the logs.
                    m_coreManager.CoreManagerMessage += CoreManagerMessage;
                    // The server is not started here. Configure and Start run only from
                    // EndOfConsistencyCheck, which receives the outcome of the check.
                    m_coreManager.MakeConsistencyCheck(EndOfConsistencyCheck);
                }
                else
                {
                    m_eventLogger.WriteEntry(Properties.Resources.Service_Message_ConfigurationReadFails, EventLogEntryType.Error);
                    s_logger.Error(Properties.Resources.Service_Message_ConfigurationReadFails);
                }
            }
            catch (Exception exc)
            {
                m_eventLogger.WriteEntry(Properties.Resources.Service_Message_StartingServiceUnknownError, EventLogEntryType.Error);
                s_logger.Error(exc, "Unknown error while starting the service.");
            }

        }

        /********************************************************************************************************//**
        /// <summary>
        /// Stops the server.
        /// </summary>
        ///********************************************************************************************************/ 
        protected override void OnStop()
        {
            try
            {
                // The stop message is written first, so it appears even when there is no manager
                // to stop.
                m_eventLogger.WriteEntry(Properties.Resources.Service_Message_StopsServer, EventLogEntryType.Information);
                //Send message that will end the polling thread!!

                if (m_coreManager !=null)
                {
                    // Stop is called before Dispose so that the server is halted while its
                    // resources still exist; a server that never started is still released.
                    try
                    {
                        m_coreManager.Stop();
                    }
                    finally
                    {
                        m_coreManager.Dispose();
                    }
                }

            }
            catch (Exception exc)
            {
                // Failures of Stop or Dispose, which the inner finally lets through, end up here
                // and are only logged.
                m_eventLogger.WriteEntry(Properties.Resources.Service_Message_StoppingServiceUnknownError, EventLogEntryType.Error);
                s_logger.Error(exc, "Unknown error while stopping the service.");
            }
        }

        /********************************************************************************************************//**
       /// <summary>
       /// Stops the server when a system shutdown happens.
       /// </summary>
       ///********************************************************************************************************/
        protected override void OnShutdown()
        {
            try
            {
                // Follows the same stop-then-dispose sequence as OnStop, with its own texts so
                // that shutdown stops can be told apart in the log.
                m_eventLogger.WriteEntry(
                    "Stops the Modbus server (system shutdown).", EventLogEntryType.Information);

                if (m_coreManager != null)
                {
                    try
                    {
                        m_coreManager.Stop();
                    }
                    finally
                    {
                        m_coreManager.Dispose();
                    }
                }

            }
            catch (Exception exc)
            {
                m_eventLogger.WriteEntry(
                    "Unknown error while stopping the service (system shutdown).", EventLogEntryType.Error);
                s_logger.Error(exc, "Unknown error while stopping the service (system shutdown).");
            }
        }

        /********************************************************************************************************//**
       /// <summary>
       /// Called at the end of the consistency checks; configures and starts the server when the checks succeeded.
       /// </summary>
       ///********************************************************************************************************/
        private void EndOfConsistencyCheck(bool doneSuccessfully)
        {
            // Runs as the callback passed to MakeConsistencyCheck, so it relies on m_coreManager
            // having been set in OnStart.
            s_logger.Debug();

            try
            {
                // Start or continue structures configuration
                m_eventLogger.WriteEntry(Properties.Resources.Service_Message_EndOfConsistencyChecks, EventLogEntryType.Information);
                // On failure it returns before Configure and Start. m_coreManager stays assigned,
                // so OnStop still stops and disposes it.
                if (!doneSuccessfully)
                {
                    m_eventLogger.WriteEntry("The consistency check failed; the server is not started.", EventLogEntryType.Error);
                    s_logger.Error("The consistency check failed; the server is not started.");
                    return;
                }
                m_eventLogger.WriteEntry(Properties.Resources.Service_Message_BeginsToConfigure, EventLogEntryType.Information);

                s_logger.Debug("m_coreManager.Configure");
                // Configure must finish before Start. The event-log entries around each call show
                // which step was reached if an exception follows.
                m_coreManager.Configure();

                m_eventLogger.WriteEntry(Properties.Resources.Service_Message_EndOfConfiguration, EventLogEntryType.Information);
                s_logger.Debug("m_coreManager.Start");
                m_coreManager.Start();
                m_eventLogger.WriteEntry(Properties.Resources.Service_Message_StartsServer, EventLogEntryType.Information);
            }
            catch (Exception exc)
            {
                // Errors here go only to the technical logger, not to the event log, and the
                // server stays unstarted.
                s_logger.Error(exc);
            }
        }

        /********************************************************************************************************//**
        /// <summary>
        /// Management of the server events.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="args">Event details.</param>
        ///********************************************************************************************************/
        private static void CoreManagerMessage(Core.CoreManager sender, Core.MessageEventArgs args)
        {
            try
            {
                // Message types other than the four handled cases fall through the switch and are
                // dropped without a log entry.
                switch (args.MessageType)
                {
                    case MessageType.Error:
                        {
                            // The timestamp is written as hours, minutes, seconds and
                            // milliseconds, followed by day.month.year. The resource format then
                            // places it next to the message text.
                            string log = string.Format(
                                Properties.Resources.Service_Message_LogEntryFormat,
                                args.TimeStamp.ToString("HH:mm:ss.fff dd.MM.yyyy"),
                                args.Message);
                            s_logger.Error(log);
                            m_eventLogger.WriteEntry(log, EventLogEntryType.Error);
                        }
                        break;

                    // Same formatting as the error case, but written at warning level in both
                    // logs.
                    case MessageType.Warning:
                        {
                            string log = string.Format(
                               Properties.Resources.Service_Message_LogEntryFormat,
                               args.TimeStamp.ToString("HH:mm:ss.fff dd.MM.yyyy"),
                               args.Message);
                            s_logger.Warning(log);
                            m_eventLogger.WriteEntry(log, EventLogEntryType.Warning);
                        }
                        break;

                    // Same formatting again, written at information level in both logs.
                    case MessageType.Information:
                        {
                            string log = string.Format(
                               Properties.Resources.Service_Message_LogEntryFormat,
                               args.TimeStamp.ToString("HH:mm:ss.fff dd.MM.yyyy"),
                               args.Message);
                            s_logger.Information(log);
                            m_eventLogger.WriteEntry(log, EventLogEntryType.Information);
                        }
                        break;

                    // Fatal messages keep the Fatal level in the technical logger.
                    case MessageType.Fatal:
                        {
                            string log = string.Format(
                                Properties.Resources.Service_Message_LogEntryFormat,
                                args.TimeStamp.ToString("HH:mm:ss.fff dd.MM.yyyy"),
                                args.Message);
                            s_logger.Fatal(log);
                            // EventLogEntryType has no fatal level, and here a fatal message is
                            // recorded as a Warning entry.
                            m_eventLogger.WriteEntry(log, EventLogEntryType.Warning);
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                // The handler is invoked from the CoreManager's event, so catching here stops a
                // failed log write from propagating back into the manager.
                s_logger.Error(exc, "Unknown error while writting a message in the event log.");
            }
        }

        #endregion

        #region Overridden methods

        /********************************************************************************************************//**
        /// <summary>
        /// Dispose the service.
        /// </summary>
        /// <param name="disposing">True if the service is disposing.</param>
        ///********************************************************************************************************/
        protected override void Dispose(bool disposing)
        {
            // The component container is released only on an explicit Dispose, not when disposing
            // is false.
            if (disposing && (this.m_components != null))
            {
                this.m_components.Dispose();
            }
            // ServiceBase.Dispose runs in every case, whether or not a container exists.
            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        /********************************************************************************************************//**
        /// <summary>
        /// Initializes the service parameters.
        /// </summary>
        ///********************************************************************************************************/
        private void InitializeComponent()
        {
            this.ServiceName = "CymeDor Modbus Server";
        }

        #endregion

        #region Constants

        /****************************************************************************************************/
        /// <summary>
        /// Name of the source of this service used in the Event Log.
        /// </summary>
        /****************************************************************************************************/
        private const string SOURCE_NAME = "ModbusServerService";

        #endregion

        #region Private fields

        /********************************************************************************************************//**
        /// <summary>
        /// Class for logging purposes.
        /// </summary>
        ///********************************************************************************************************/
        private static readonly Lantaria.Logger s_logger = Lantaria.LoggerProvider.GetLogger("ModbusServer.Service.ModbusServerService");

        /****************************************************************************************************/
        /// <summary>
        /// Instance of the manager that handle the server operation.
        /// </summary>
        /****************************************************************************************************/
        private CoreManager m_coreManager;

        /****************************************************************************************************/
        /// <summary>
        /// Specific instance of the Windows Event Log used by this service.
        /// </summary>
        /****************************************************************************************************/
        private readonly static EventLog m_eventLogger = new EventLog();

        /********************************************************************************************************//**
        /// <summary>
        /// Specific instance of the Modbus server database used by this service.
        /// </summary>
        ///********************************************************************************************************/
        private readonly ModbusServerDatabase m_modbusServerDatabase = null;

        /********************************************************************************************************//**
        /// <summary>
        /// Instance of the Modbus server system configuration to access the configuration of The Modbus server.
        /// </summary>
        ///********************************************************************************************************/
        private readonly ModbusServerSystemConfiguration m_modbusServerSystemConfiguration = null;

        /*************************************************************************************************/
        /// <summary>
        /// Container of the components of the service.
        /// </summary>
        /*************************************************************************************************/
        private System.ComponentModel.IContainer m_components = null;

        #endregion

    }

}
