/*
 * Turns reference clock and server clock events into system-generated event items for the data
 * manager, and stores a "last known server time" every 60 seconds. OnInitialize picks the
 * configured event entities whose definition is one of six clock-related definitions. It builds
 * data provider controllers for them and registers the data manager as their consumer. OnStart
 * subscribes the handlers, logs the time zone and checks the stored last known time against the
 * current time. It then starts a background thread that keeps the stored time up to date. OnStop
 * undoes the subscriptions, stops the thread and writes the time one last time. Every handler goes
 * through NotifyEvent, which finds the matching entity and passes an Addition notification to the
 * controllers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Core.Properties;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Server.Core
{
    public class TimeManager : CoreComponent, ITimeManager, IDataProvider
    {
        #region Fields

        /// <summary>
        /// Used as the WaitOne timeout of the background loop, so the stored time is refreshed
        /// about once a minute while the manager runs.
        /// </summary>
        private static readonly TimeSpan m_lastKnownServerTimeSetInterval = TimeSpan.FromSeconds(60);
        private static readonly Logger _logger = LoggerProvider.GetLogger("Time");

        /// <summary>
        /// Only entities whose definition is in this set are provided. NotifyEvent therefore finds
        /// nothing for any definition outside it.
        /// </summary>
        private static readonly IEnumerable<ILantariaEventDefinition> m_referenceClockEventDefinitions = new[]
                                                                                                         {
                                                                                                             EventDefinitionsProvider.NtpServerConnectionLost,
                                                                                                             EventDefinitionsProvider.NtpServerConnectionRecovered,
                                                                                                             EventDefinitionsProvider.ReferenceTimeChanged,
                                                                                                             EventDefinitionsProvider.ReferenceTimeCorrectionFinished,
                                                                                                             EventDefinitionsProvider.ReferenceTimeSettingsChanged,
                                                                                                             EventDefinitionsProvider.ServerTimeChangedBackwards
                                                                                                         };

        /// <summary>
        /// Created in OnStart and cancelled, disposed and cleared in OnStop; it only signals the
        /// background thread to end.
        /// </summary>
        private CancellationTokenSource m_cancellationTokenSource;
        /// <summary>
        /// Null before OnInitialize, when there is no active configuration, and after
        /// OnUninitialize. RegisterDataConsumer throws while it is null, but UnregisterDataConsumer
        /// and NotifyEvent skip quietly.
        /// </summary>
        private DataProviderEntityControllers m_dataProviderEntityControllers;

        private readonly IConfigurationManager m_configurationManager;
        private readonly IDataManager m_dataManager;
        private readonly IGeneralInformationsManager m_generalInformationsManager;
        private readonly IServerConfigurationManager m_serverConfigurationManager;
        /// <summary>
        /// Created and started in OnStart; OnStop joins it before disposing the cancellation
        /// source.
        /// </summary>
        private MonitoredThread m_lastKnownServerTimeSetter;

        #endregion Fields

        #region Events

        public event EventHandler MinimumUpdateRateChanged;

        #endregion Events

        #region Properties

        /// <summary>
        /// Reads through the controllers, so it needs OnInitialize to have created them.
        /// </summary>
        public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities { get { return m_dataProviderEntityControllers.ProvidedEntities; } }

        public TimeSpan MinimumUpdateRate { get { return TimeSpan.Zero; } }

        public string ProviderName { get { return "Time Manager"; } }

        /// <summary>
        /// Sent as the source identifier of every ConsumedData built in NotifyEvent.
        /// </summary>
        public DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(new Guid("3f6b2a1e-8c4d-4e7a-9b15-2d0c6e8f4a71"));

        #endregion Properties

        #region Constructor

        /// <summary>
        /// All four dependencies are required. Each null argument is rejected by name before any
        /// field is set.
        /// </summary>
        public TimeManager(IConfigurationManager configurationManager, IDataManager dataManager, IGeneralInformationsManager generalInformationsManager, IServerConfigurationManager serverConfigurationManager)
        {
            if (configurationManager == null)
            {
                throw new ArgumentNullException(nameof(configurationManager));
            }

            if (dataManager == null)
            {
                throw new ArgumentNullException(nameof(dataManager));
            }

            if (generalInformationsManager == null)
            {
                throw new ArgumentNullException(nameof(generalInformationsManager));
            }

            if (serverConfigurationManager == null)
            {
                throw new ArgumentNullException(nameof(serverConfigurationManager));
            }

            m_configurationManager = configurationManager;
            m_dataManager = dataManager;
            m_generalInformationsManager = generalInformationsManager;
            m_serverConfigurationManager = serverConfigurationManager;

            // Runs at construction, so the clock configuration is initialized before OnStart
            // subscribes to its ReferenceClockChanged event.
            m_serverConfigurationManager.ServerConfiguration.ClockConfiguration.Initialize();
        }

        #endregion Constructor

        #region Public Methods

        public void RegisterDataConsumer(IDataConsumer dataConsumer)
        {
            // Unlike UnregisterDataConsumer, registering before the controllers exist is treated
            // as a usage error.
            if (m_dataProviderEntityControllers == null)
            {
                throw new InvalidOperationException("Data provider entity controllers are not initialized.");
            }

            m_dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
        }

        public void UnregisterDataConsumer(IDataConsumer dataConsumer)
        {
            // Null-conditional so OnUninitialize also works when OnInitialize found no active
            // configuration.
            m_dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
        }

        #endregion Public Methods

        #region Protected Methods

        #region Component

        protected override void OnInitialize()
        {
            LantariaConfiguration activeConfiguration = m_configurationManager.ActiveConfiguration;
            // With no active configuration no controllers are built, the data manager is not
            // registered, and every later NotifyEvent does nothing.
            if (activeConfiguration != null)
            {
                // A null Server falls back to an empty sequence. ToArray takes a snapshot, so
                // later configuration changes do not alter the provided entities.
                IEnumerable<ILantariaEntity> entities = activeConfiguration.Server?.EventEntities.Where(i => m_referenceClockEventDefinitions.Contains(i.Definition)).ToArray()
                                                   ?? Enumerable.Empty<ILantariaEntity>();

                // GetSourceDataControllers returns nothing, so the provided entities have no
                // upstream sources; their data comes only from NotifyEvent.
                m_dataProviderEntityControllers = new DataProviderEntityControllers(this, entities, GetSourceDataControllers);
                m_dataProviderEntityControllers.InitializeControllers();

                // Registered only after InitializeControllers, so the data manager joins fully
                // built controllers.
                RegisterDataConsumer(m_dataManager);
            }
        }

        protected override void OnUninitialize()
        {
            // The consumer is unregistered before the controllers are disposed and cleared,
            // reversing the order of OnInitialize.
            UnregisterDataConsumer(m_dataManager);

            m_dataProviderEntityControllers?.Dispose();
            m_dataProviderEntityControllers = null;
        }

        protected override bool OnStart()
        {
            m_serverConfigurationManager.ServerConfiguration.ClockConfiguration.ReferenceClockChanged += OnReferenceClockChanged;
            ReferenceClockMonitor.Instance.ReferenceTimeChanged += OnReferenceTimeChanged;
            ReferenceClockMonitor.Instance.ReferenceTimeCorrectionFinished += OnReferenceTimeCorrectionFinished;
            ReferenceClockMonitor.Instance.NtpServerConnectionLost += OnNtpServerConnectionLost;
            ReferenceClockMonitor.Instance.NtpServerConnectionRecovered += OnNtpServerConnectionRecovered;

            // The time zone is written to the log before the startup time check, so both entries
            // appear together at every start.
            LogServerTimeZone(m_generalInformationsManager.GetCurrentTimeZone());
            // This must run before the background thread starts. The thread overwrites the stored
            // last known time, and the comparison would then be lost.
            LogLastKnownServerTime(LantariaEnvironment.Instance.Now);

            // Subscribed only after the startup check has run.
            ReferenceClockMonitor.Instance.ReferenceTimeJumped += OnReferenceTimeJumped;

            m_cancellationTokenSource = new CancellationTokenSource();
            m_lastKnownServerTimeSetter = new MonitoredThread(() =>
                                                              {
                                                                  // WaitOne returns true once cancellation is
                                                                  // signalled, which ends the loop. Each 60-second
                                                                  // timeout instead stores the current time, so the
                                                                  // first write happens one interval after start.
                                                                  while (!m_cancellationTokenSource.Token.WaitHandle.WaitOne(m_lastKnownServerTimeSetInterval))
                                                                  {
                                                                      SetLastKnowServerTime();
                                                                  }
                                                              },
                                                              nameof(TimeManager),
                                                              false);
            // The thread is started explicitly after construction; the loop does not run before
            // this call.
            m_lastKnownServerTimeSetter.Thread.Start();

            return true;
        }

        protected override void OnStop()
        {
            m_serverConfigurationManager.ServerConfiguration.ClockConfiguration.ReferenceClockChanged -= OnReferenceClockChanged;
            ReferenceClockMonitor.Instance.ReferenceTimeChanged -= OnReferenceTimeChanged;
            ReferenceClockMonitor.Instance.ReferenceTimeCorrectionFinished -= OnReferenceTimeCorrectionFinished;
            ReferenceClockMonitor.Instance.NtpServerConnectionLost -= OnNtpServerConnectionLost;
            ReferenceClockMonitor.Instance.NtpServerConnectionRecovered -= OnNtpServerConnectionRecovered;
            ReferenceClockMonitor.Instance.ReferenceTimeJumped -= OnReferenceTimeJumped;

            // Cancel first so the loop's WaitOne returns, then Join, so the thread has finished
            // before the token source is disposed.
            m_cancellationTokenSource?.Cancel();
            m_lastKnownServerTimeSetter.Thread.Join();
            m_cancellationTokenSource?.Dispose();
            m_cancellationTokenSource = null;

            // A final write stores the shutdown time, which the next startup compares against in
            // LogLastKnownServerTime.
            SetLastKnowServerTime();
        }

        public override ComponentIdentifier ComponentId { get { return ComponentIdentifierProvider.TimeManager; } }

        /// <summary>
        /// Lists the four managers injected through the constructor.
        /// </summary>
        public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[]
                                                                                           {
                                                                                               ComponentIdentifierProvider.ConfigurationManager,
                                                                                               ComponentIdentifierProvider.DataManager,
                                                                                               ComponentIdentifierProvider.GeneralInformationManager,
                                                                                               ComponentIdentifierProvider.ServerConfigurationManager
                                                                                           };

        #endregion Component

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Always empty: the time events are produced here and are not derived from other entities.
        /// </summary>
        private static IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity providedEntity)
        {
            return Enumerable.Empty<IDataConsumerEntityController>();
        }

        /// <summary>
        /// Example: stored time 09:30 and start time 08:00 (both local) gives a warning plus a
        /// ServerTimeChangedBackwards event with invariant-culture strings. A start of 10:00 only
        /// logs the stored time. With nothing stored, only a warning is written.
        /// </summary>
        private void LogLastKnownServerTime(DateTime startTime)
        {
            if (m_generalInformationsManager.TryGetLastKnownServerTime(out DateTime lastKnownServerTime))
            {
                // Both times are converted to local computer time before comparing, and the logged
                // and notified values use that same frame.
                DateTime localStartTime = TimestampTimeZoneReferenceManager.Instance.Convert(startTime, TimestampTimeZone.LocalComputerTime);
                DateTime localLastKnownServerTime = TimestampTimeZoneReferenceManager.Instance.Convert(lastKnownServerTime, TimestampTimeZone.LocalComputerTime);

                if (localStartTime < localLastKnownServerTime)
                {
                    _logger.Warning(Properties.Resources.Message_ServerTimeHasChangedBackwardsAtStartup, localStartTime, localLastKnownServerTime);
                    // This runs during OnStart, so the event only reaches consumers if
                    // OnInitialize built the controllers.
                    NotifyEvent(EventDefinitionsProvider.ServerTimeChangedBackwards,
                                localStartTime.ToString(CultureInfo.InvariantCulture),
                                localLastKnownServerTime.ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    _logger.Information("Server has started at {LocalLastKnownServerTime}", localLastKnownServerTime);
                }
            }
            else
            {
                _logger.Warning("No last known server time stored");
            }
        }

        private static void LogServerTimeZone(TimeZoneInfo timeZoneInfo)
        {
            string message = "Server time zone: " + TimestampDisplayFormatter.GetTimeZoneDisplayName(timeZoneInfo, true);
            _logger.Information(message);
        }

        /// <summary>
        /// Every exception is caught and logged, so a failed write neither ends the background loop
        /// nor interrupts OnStop.
        /// </summary>
        private void SetLastKnowServerTime()
        {
            try
            {
                m_generalInformationsManager.SetLastKnownServerTime(LantariaEnvironment.Instance.Now);
            }
            catch (Exception e)
            {
                _logger.Error(e, "Failed to access last known server time");
            }
        }

        /// <summary>
        /// Sends one Added notification for the single provided entity of the given definition.
        /// Does nothing if the entity is absent. SingleOrDefault throws if two entities share the
        /// definition id. Also does nothing when OnInitialize created no controllers.
        /// </summary>
        private void NotifyEvent(ILantariaEventDefinition definition, params string[] args)
        {
            ILantariaSystemGeneratedEventEntity targetEntity =
                m_dataProviderEntityControllers?.ProvidedEntities.Values.OfType<ILantariaSystemGeneratedEventEntity>()
                                               .SingleOrDefault(e => e.DefinitionId == definition.Id);

            if (targetEntity != null)
            {
                DateTime timestamp = LantariaEnvironment.Instance.Now;

                // Each event becomes a single Addition item whose arguments are the strings passed
                // to NotifyEvent.
                EventItemNotification notificationItem = new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Addition),
                                                                                   new LantariaSystemGeneratedEventItem(targetEntity, timestamp, args));

                // The container and its item share one timestamp, and the data is flagged as
                // Simulated.
                ConsumedData consumedData = new ConsumedData(timestamp, Identifier, DataCreationFlag.Simulated);
                consumedData.AddItem(notificationItem);

                // The same controllers that hold the entity deliver the data to the registered
                // consumers, such as the data manager.
                m_dataProviderEntityControllers.ProvideData(consumedData);
            }
        }

        #region OnEvents

        private void OnNtpServerConnectionLost(ReferenceClockMonitor sender, EventArgs<string> args)
        {
            NotifyEvent(EventDefinitionsProvider.NtpServerConnectionLost, args.Data);
        }

        private void OnNtpServerConnectionRecovered(ReferenceClockMonitor sender, EventArgs<string> args)
        {
            NotifyEvent(EventDefinitionsProvider.NtpServerConnectionRecovered, args.Data);
        }

        private void OnReferenceClockChanged(ReferenceClockSettings sender, EventArgs<string[]> args)
        {
             // The settings change arrives as a string array and is passed directly as the event
             // arguments.
             NotifyEvent(EventDefinitionsProvider.ReferenceTimeSettingsChanged, args.Data);
        }

        private void OnReferenceTimeChanged(ReferenceClockMonitor sender, TimeSpan timeJump, TimeSpan correctionDuration)
        {
            // Both durations are turned into localized strings before they become event arguments.
            NotifyEvent(EventDefinitionsProvider.ReferenceTimeChanged, timeJump.ToLocalizedString(), correctionDuration.ToLocalizedString());
        }

        private void OnReferenceTimeCorrectionFinished(ReferenceClockMonitor sender, EventArgs args)
        {
            // No arguments are passed, so the event item carries an empty argument array.
            NotifyEvent(EventDefinitionsProvider.ReferenceTimeCorrectionFinished);
        }

        private void OnReferenceTimeJumped(ReferenceClockMonitor referenceClockMonitor, DateTime timeBeforeJump, DateTime timeAfterJump)
        {
            DateTime localTimeBeforeJump = TimestampTimeZoneReferenceManager.Instance.Convert(timeBeforeJump, TimestampTimeZone.LocalComputerTime);
            DateTime localTimeAfterJump = TimestampTimeZoneReferenceManager.Instance.Convert(timeAfterJump, TimestampTimeZone.LocalComputerTime);

            // The raw times are compared, not the converted ones. Equal times take the forward
            // branch. Example: before 10:00 and after 09:58 gives a warning and a
            // ServerTimeChangedBackwards event.
            if (timeBeforeJump > timeAfterJump)
            {
                _logger.Warning(Properties.Resources.Message_ServerTimeHasChangedBackwards, localTimeBeforeJump, localTimeAfterJump);
                // These strings use the current culture, while the startup check in
                // LogLastKnownServerTime formats with the invariant culture.
                NotifyEvent(EventDefinitionsProvider.ServerTimeChangedBackwards,
                            localTimeBeforeJump.ToString(CultureInfo.CurrentCulture),
                            localTimeAfterJump.ToString(CultureInfo.CurrentCulture));
            }
            else
            {
                _logger.Information(Properties.Resources.Message_ServerTimeHasChangedForwards, localTimeBeforeJump, localTimeAfterJump);
            }
        }

        #endregion OnEvents

        #endregion Private Methods
    }
}
