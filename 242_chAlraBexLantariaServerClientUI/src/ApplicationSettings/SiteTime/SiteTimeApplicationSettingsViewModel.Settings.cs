/*
 * Edits the site's time zone and whether daylight saving time is applied. InitializeValues takes
 * the zone from the general-information manager and selects the matching operating-system zone.
 * When the OS does not know that zone's id, it falls back to the machine's local zone. Setting
 * SelectedTimeZoneInfo recomputes both DST flags through SetControlState. ApplySettings writes the
 * zone and the DST choice back to the manager, but only when either one differs from the engine's
 * current zone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Server.Client.UI.Properties;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Wpf.ApplicationSettings;
using ch.AlraBex.Lantaria.Wpf.Commands;

namespace ch.AlraBex.Lantaria.Server.Client.UI.ApplicationSettings.SiteTime
{
    using Resources = ch.AlraBex.Lantaria.Server.Client.UI.Properties.Resources;
	public partial class SiteTimeApplicationSettingsViewModel : ApplicationSettingsViewModel
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SiteTimeApplicationSettingsViewModel));

        /// <summary>
        /// Read once when the type loads and shared by every instance, so zones added to the OS
        /// later are not listed.
        /// </summary>
        private static readonly IEnumerable<TimeZoneInfo> m_availableTimeZoneInfos = TimeZoneInfo.GetSystemTimeZones();


		public override int SortIndex => 220;

		public bool IsDstApplied
		{
			get => GetValue<bool>();
			set => SetValue(value);
		}

		public bool IsDstSupported
		{
			get => GetValue<bool>();
			set => SetValue(value);
		}

		public IEnumerable<TimeZoneInfo> AvailableTimeZoneInfos => m_availableTimeZoneInfos;

		public TimeZoneInfo SelectedTimeZoneInfo
		{
			get => GetValue<TimeZoneInfo>();
			set
			{
				// Null assignments, such as a cleared selection, are ignored and keep the previous
				// zone and DST flags.
				if (value != null)
				{
					SetValue(value);
					SetControlState(value);
				}
			}
		}

		public AsyncDelegateCommand UseCurrentCommand { get; }

        public override void InitializeValues(string applicationName)
        {
            base.InitializeValues(applicationName);

            IGeneralInformationsManager generalInformationsManager =
                PrismServiceProvider.Instance.GetService<IGeneralInformationsManager>();
            if (generalInformationsManager == null)
            {
                throw new InvalidOperationException(@"No IGeneralInformationsManager service found");
            }

            // 1. get value from engine regardless of it's availability in OS; 
            TimeZoneInfo initialTimeZoneInfo = generalInformationsManager.GetCurrentTimeZone();
            // 2. set to UI only if it's supported by OS
            TimeZoneInfo supportedTimeZone = AvailableTimeZoneInfos.SingleOrDefault(tz => tz.Id == initialTimeZoneInfo.Id);
            if (supportedTimeZone != null)
            {
                SelectedTimeZoneInfo = supportedTimeZone;
                // The setter has already called SetControlState with the OS zone. This second call
                // uses the engine's zone, so IsDstApplied reflects the engine's own DST choice.
                SetControlState(initialTimeZoneInfo);
            }
            else
            {
                _logger.Warning("Did not find time zone {TimeZoneId} in list of available TimeZoneInfos", initialTimeZoneInfo.Id);
                UseCurrentTimeZone();
            }
        }

        protected override async Task ApplySettings()
		{
            await MonitoredTask.ExecuteTask(() =>
            {
                IGeneralInformationsManager generalInformationsManager = PrismServiceProvider.Instance.GetService<IGeneralInformationsManager>();
                if (generalInformationsManager == null)
                {
                    throw new InvalidOperationException(@"No IGeneralInformationsManager service found");
                }

                TimeZoneInfo selectedTimeZoneInfo = SelectedTimeZoneInfo;
                TimeZoneInfo initialTimeZoneInfo = generalInformationsManager.GetCurrentTimeZone();

                // TimeZoneInfo.Equals compares the id and the adjustment rules. Example: the zone
                // is unchanged, the engine zone supports DST and the user clears DST. IsDstApplied
                // is then false, which differs from true, so the zone is set again with DST off.
                if (!selectedTimeZoneInfo.Equals(initialTimeZoneInfo) ||
                    (IsDstApplied != initialTimeZoneInfo.SupportsDaylightSavingTime))
                {
                    generalInformationsManager.SetCurrentTimeZone(selectedTimeZoneInfo, IsDstApplied);
                }
            },
            @"Applying site time settings");
        }

        private void SetControlState(TimeZoneInfo timeZoneInfo)
        {
            // Looks up the OS definition by id and throws TimeZoneNotFoundException if the id is
            // unknown.
            TimeZoneInfo superSet = TimeZoneInfo.FindSystemTimeZoneById(timeZoneInfo.Id);
            // DST counts as applied only when both the given zone and the OS zone support it. For
            // example, a DST-less engine zone whose OS zone has DST gives IsDstApplied false and
            // IsDstSupported true.
            IsDstApplied = timeZoneInfo.SupportsDaylightSavingTime && superSet.SupportsDaylightSavingTime;
            IsDstSupported = superSet.SupportsDaylightSavingTime;
        }

        private async Task UseCurrentTimeZone()
		{
            await MonitoredTask.ExecuteTask(() =>
            {
                // force refreshing the current timezone
                TimeZoneInfo.ClearCachedData();

                // Without the cache clear above, TimeZoneInfo.Local could still return the zone
                // cached before an OS change.
                SelectedTimeZoneInfo = TimeZoneInfo.Local;
                SetControlState(TimeZoneInfo.Local);
            }, @"Using current time zone");
        }
	}
}
