/*
 * Holds the current reference clock settings and publishes changes to them. The persistence
 * definition maps four named values onto the held ReferenceClockSettings object.
 * RecordAndPublishChanges swaps in new settings and compares the clock source with the previous
 * one. It logs and raises ReferenceClockChanged only when that source differs, then raises
 * ReferenceClockSettingsChanged. Initialize and RecordAndPublishChanges both pass this instance to
 * ReferenceClockMonitor.Instance.ForceInitialise before raising any event.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Settings
{
    public class ReferenceClockConfiguration : IReferenceClockConfiguration , IDefinedObject, IDefinitionCapableObject
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("LantariaCommon");
        /// <summary>
        /// Float forms of the limits in seconds; the same values also exist below as TimeSpan
        /// properties (0.5 s, 60 s and 4 s).
        /// </summary>
        public const float MIN_REFERENCE_CLOCK_POLL_INTERVAL_SECONDS = 0.5f;
        public const float MAX_REFERENCE_CLOCK_POLL_INTERVAL_SECONDS = 60f;
        public const float MIN_MAX_TIME_DRIFT_SECONDS = 4f;

        public event EventHandler<ReferenceClockSettings, EventArgs<string[]>> ReferenceClockChanged;
        public event Action<ReferenceClockSettings> ReferenceClockSettingsChanged;

        /// <summary>
        /// Each entry reads and writes through ReferenceClockSettings, so loading fills fields of
        /// whatever settings object is held at that moment; the final lambda creates an instance
        /// with the constructor defaults.
        /// </summary>
        public static PersistedElementDefinition<ReferenceClockConfiguration> PersistanceDefinition = new(
            nameof(ReferenceClockConfiguration),
           new IPropertyDefinition<ReferenceClockConfiguration>[]
            {
                new ObjectDefinition<ReferenceClockConfiguration, bool>(nameof(ReferenceClockSettings.NtpEnabled), source => source.ReferenceClockSettings.NtpEnabled, (source, value) => source.ReferenceClockSettings.NtpEnabled = value, true),
                new ObjectDefinition<ReferenceClockConfiguration, string>(nameof(ReferenceClockSettings.NtpServerName), source => source.ReferenceClockSettings.NtpServerName, (source, value) => source.ReferenceClockSettings.NtpServerName = value, true),
                new ObjectDefinition<ReferenceClockConfiguration, TimeSpan>(nameof(ReferenceClockSettings.ReferenceClockPollInterval), source => source.ReferenceClockSettings.ReferenceClockPollInterval, (source, value) => source.ReferenceClockSettings.ReferenceClockPollInterval = value, true),
                new ObjectDefinition<ReferenceClockConfiguration, TimeSpan>(nameof(ReferenceClockSettings.MaxTimeDrift), source => source.ReferenceClockSettings.MaxTimeDrift, (source, value) => source.ReferenceClockSettings.MaxTimeDrift = value, true)
            }, () => new ReferenceClockConfiguration());

        public static TimeSpan MinReferenceClockPollInterval { get; } = TimeSpan.FromSeconds(0.5);
        public static TimeSpan MaxReferenceClockPollInterval { get; } = TimeSpan.FromSeconds(60);
        public static TimeSpan DefaultReferenceClockPollInterval { get; } = TimeSpan.FromSeconds(2);
        public static TimeSpan MinMaxTimeDrift { get; } = TimeSpan.FromSeconds(4);
        public static TimeSpan MaxTimeDiffForDrift { get; } = TimeSpan.FromDays(1);
        public static TimeSpan DefaultMaxTimeDrift { get; } = TimeSpan.FromSeconds(10);

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        public ReferenceClockSettings ReferenceClockSettings { get; private set; }

        public ReferenceClockConfiguration()
        {  
            // Defaults are NTP off, an empty server name, a 2 s poll interval and a 10 s maximum
            // drift.
            ReferenceClockSettings = new ReferenceClockSettings
                { MaxTimeDrift = DefaultMaxTimeDrift, NtpEnabled = false, NtpServerName = string.Empty, ReferenceClockPollInterval = DefaultReferenceClockPollInterval };
        }

        public void Initialize()
        {
            InitializeSubscribers();
            // Publishes the held settings once, so subscribers start from them even if no change
            // is ever recorded.
            ReferenceClockSettingsChanged?.Invoke(ReferenceClockSettings);
        }

        public void RecordAndPublishChanges(ReferenceClockSettings referenceClockSettings)
        {
            InitializeSubscribers();
            var oldSettings = ReferenceClockSettings;
            // The argument is stored before the null check, so a null clears the held settings and
            // returns without raising either event.
            ReferenceClockSettings = referenceClockSettings;
            if (referenceClockSettings == null)
            {
                return;
            }

            var hasChanged = true;
            var newValue  = string.Empty;
            var oldValue  = string.Empty;
            // Example: switching from NTP off to on gives newValue as the NTP text with the new
            // server name and oldValue as the local clock text; switching off swaps them and uses
            // the old server name.
            if (oldSettings.NtpEnabled != referenceClockSettings.NtpEnabled)
            {
                if (referenceClockSettings.NtpEnabled)
                {
                    newValue = string.Format(Properties.Resources.ReferenceClock_NTP, referenceClockSettings.NtpServerName);
                    oldValue  = Properties.Resources.ReferenceClock_LocalClock;

                }
                else
                {
                    newValue = Properties.Resources.ReferenceClock_LocalClock;
                    oldValue  = string.Format(Properties.Resources.ReferenceClock_NTP, oldSettings.NtpServerName);
                }
            }
            else if (oldSettings.NtpEnabled && referenceClockSettings.NtpEnabled && referenceClockSettings.NtpServerName != oldSettings.NtpServerName)
            {
                newValue = string.Format(Properties.Resources.ReferenceClock_NTP, referenceClockSettings.NtpServerName);
                oldValue  = string.Format(Properties.Resources.ReferenceClock_NTP, oldSettings.NtpServerName);
            }
            else
            {
                // Changes limited to the poll interval or the maximum drift end here, with no log
                // entry and no ReferenceClockChanged, though ReferenceClockSettingsChanged still
                // fires.
                hasChanged = false;
            }

            if (hasChanged)
            {
                _logger.Information("Reference clock source has changed from " + newValue + " to " + oldValue);
                // The event argument is a two-element array, with the new source text first and
                // the old source text second.
                ReferenceClockChanged?.Invoke(referenceClockSettings, new EventArgs<string[]>(new []{newValue, oldValue}));
            }

            ReferenceClockSettingsChanged?.Invoke(referenceClockSettings);
        }

        private void InitializeSubscribers()
        {
            ReferenceClockMonitor.Instance.ForceInitialise(this);
        }
    }
}
