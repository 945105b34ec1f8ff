/*
 * Edits the server's reference clock settings: NTP use and server name, polling interval and
 * acceptable time drift. InitializeValues copies the current values from the core manager's clock
 * configuration into observable properties, and the bound view edits them under attribute-based
 * validation. ApplySettings builds a new ReferenceClockSettings from those properties and hands it
 * to the clock configuration to record and publish. Both methods resolve ICoreManager and throw
 * InvalidOperationException when it is absent, and InitializeValues has to run first to fill the
 * properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Server.Client.UI.Properties;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Validation;
using ch.AlraBex.Lantaria.Wpf.ApplicationSettings;

namespace ch.AlraBex.Lantaria.Server.Client.UI.ApplicationSettings.ReferenceClock
{
    using Resources = ch.AlraBex.Lantaria.Server.Client.UI.Properties.Resources;
	public partial class ReferenceClockApplicationSettingsViewModel : ApplicationSettingsViewModel
	{

		/// <summary>
		/// Orders this page among the settings pages; the site time and user interface pages use
		/// 220 and 230.
		/// </summary>
		public override int SortIndex => 210;

		public bool IsNtpServerEnabled
		{
			get => GetValue<bool>();
			set => SetValue(value);
		}

		/// <summary>
		/// Validated by ValidateNtpServerName, which reads IsNtpServerEnabled, so an empty name is
		/// only an error while NTP is enabled.
		/// </summary>
		[CustomValidation(typeof(ReferenceClockApplicationSettingsViewModel), nameof(ValidateNtpServerName))]
		[DependsOnProperty(nameof(IsNtpServerEnabled))]
		public string NtpServerName
		{
			get => GetValue<string>();
			set => SetValue(value);
		}

		/// <summary>
		/// The accepted range is 0.5 to 60 seconds; values outside it are reported as validation
		/// errors.
		/// </summary>
		[TimeSpanRangeValidation(0.5f, DurationUnit.Second, 60.0f, DurationUnit.Second)]
		public TimeSpan PollingInterval
		{
			get => GetValue<TimeSpan>();
			set => SetValue(value);
		}

		public TimeSpan MinPollingInterval => ReferenceClockConfiguration.MinReferenceClockPollInterval;

		public TimeSpan MaxPollingInterval => ReferenceClockConfiguration.MaxReferenceClockPollInterval;

		/// <summary>
		/// Fills the error text with the configured bounds in seconds; for example, bounds of 0.5 s
		/// and 60 s are passed as 0.5 and 60.
		/// </summary>
		public string ValidationErrorTextPollingInterval => string.Format(
			Resources.ErrorPollIntervalSeconds, MinPollingInterval.TotalSeconds, MaxPollingInterval.TotalSeconds);

		/// <summary>
		/// At least 4 seconds, with no practical upper limit.
		/// </summary>
		[TimeSpanRangeValidation(4f, DurationUnit.Second, float.MaxValue, DurationUnit.Second)]
		public TimeSpan AcceptableDrift
		{
			get => GetValue<TimeSpan>();
			set => SetValue(value);
		}

		public TimeSpan MinAcceptableDrift => ReferenceClockConfiguration.MinMaxTimeDrift;

		public string ValidationErrorTextAcceptableDrift => String.Format(
			Resources.ErrorMaxDrift, MinAcceptableDrift.TotalSeconds);

		public static ValidationResult ValidateNtpServerName(string ntpServerName, ValidationContext validationContext)
		{
			// Reads the flag by reflection on the instance being validated, because this static
			// validator receives only the value and the context.
			var isEnabled = (bool)validationContext.ObjectType.GetProperty("IsNtpServerEnabled")?.GetValue(validationContext.ObjectInstance);

			if (isEnabled && String.IsNullOrWhiteSpace(ntpServerName))
			{
				return new ValidationResult(Resources.ErrorServerName, new[] { nameof(NtpServerName) });
			}
			return ValidationResult.Success;
		}

		public override void InitializeValues(string applicationName)
		{
			base.InitializeValues(applicationName);

			var coreManager = PrismServiceProvider.Instance.GetService<ICoreManager>();
			if (coreManager == null)
			{
				throw new InvalidOperationException(@"No ICoreManager service found");
			}
			IReferenceClockConfiguration referenceClockSettings = coreManager.Configuration.ClockConfiguration;
			IsNtpServerEnabled = referenceClockSettings.ReferenceClockSettings.NtpEnabled;
			// A null name in the configuration leaves NtpServerName unchanged instead of
			// overwriting it with null.
			if (referenceClockSettings.ReferenceClockSettings.NtpServerName != null)
			{
				NtpServerName = referenceClockSettings.ReferenceClockSettings.NtpServerName;
			}
			PollingInterval = referenceClockSettings.ReferenceClockSettings.ReferenceClockPollInterval;
			AcceptableDrift = referenceClockSettings.ReferenceClockSettings.MaxTimeDrift;
		}

        protected override async Task ApplySettings()
		{
            await MonitoredTask.ExecuteTask(() =>
            {
                var coreManager = PrismServiceProvider.Instance.GetService<ICoreManager>();
                if (coreManager == null)
                {
                    throw new InvalidOperationException(@"No ICoreManager service found");
                }
                // validate input
                if (HasErrors) return;
                var updatedSettings = new ReferenceClockSettings
                {
                    MaxTimeDrift = AcceptableDrift,
                    NtpEnabled = IsNtpServerEnabled,
                    NtpServerName = NtpServerName,
                    ReferenceClockPollInterval = PollingInterval
                };
                // The new settings object is built only from the current properties, so all four
                // values are replaced together.
                coreManager.Configuration.ClockConfiguration.RecordAndPublishChanges(updatedSettings);
            }, @"Applying reference clock settings");
        }
	}
}
