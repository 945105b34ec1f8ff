/*
 * A settings pane for reference clock options: whether NTP is enabled, the server name, the poll
 * interval and the acceptable drift. LoadInitialValue copies the configuration's current settings
 * into the editors. Each editor change reruns that editor's check, which shows or clears an error
 * icon. CheckChanges passes only if the checks pass, and ProcessChanges writes the editor values
 * back into the same configuration object, then invokes the callback given to the constructor.
 * CancelOption throws away edits by loading the configuration again.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Winform.Properties;

namespace ch.AlraBex.Lantaria.Controls.SettingsPanes
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
    public partial class ReferenceClockSettingsPanel : SettingsItemPaneBase
    {
        [Browsable(false)]
        public override Guid Id => new Guid("8D111D5F-68F9-4A4F-8D23-8B8FCD46041E");

        /// <summary>
        /// The configuration is stored and subscribed to here; Dispose removes the subscription, so
        /// the configuration does not keep a disposed pane alive through its event.
        /// </summary>
        public ReferenceClockSettingsPanel(Settings.ReferenceClockConfiguration configuration, Action<ReferenceClockConfiguration> referenceClockSettingsChanged)
        {
            InitializeComponent();
            m_configuration = configuration;
            MReferenceClockSettingsChanged = referenceClockSettingsChanged;
            m_configuration.ReferenceClockSettingsChanged += OnReferenceClockSettingsChanged;
        }

        public override void LoadInitialValue()
        {
            // A null name leaves the text box as it is, so on cancel any edited server text stays
            // in place.
            if (m_configuration.ReferenceClockSettings.NtpServerName != null)
            {
                m_textEditNTPServer.Text = m_configuration.ReferenceClockSettings.NtpServerName;
            }

            // This goes through EnableChanged, so the read-only state and the server error icon
            // match the loaded flag.
            EnableChanged(m_configuration.ReferenceClockSettings.NtpEnabled);
            m_lantariaTimeSpanBoxPollInterval.Value = m_configuration.ReferenceClockSettings.ReferenceClockPollInterval;
            m_lantariaTimeSpanBoxAcceptableDrift.Value = m_configuration.ReferenceClockSettings.MaxTimeDrift;
        }

        public override bool CheckChanges()
        {
            // The && short-circuits: if the server check fails, the interval and drift checks do
            // not run, and their error icons are not refreshed.
            return UpdateNtpServerErrorState() && UpdatePollingIntervalErrorState() && UpdateAcceptableDriftErrorState();
        }

        public override void ProcessChanges()
        {
            // The name is trimmed before saving. An empty name is accepted here when NTP is
            // disabled.
            m_configuration.ReferenceClockSettings.NtpServerName = m_textEditNTPServer.Text.Trim();
            m_configuration.ReferenceClockSettings.ReferenceClockPollInterval = m_lantariaTimeSpanBoxPollInterval.Value;
            m_configuration.ReferenceClockSettings.MaxTimeDrift = m_lantariaTimeSpanBoxAcceptableDrift.Value;
            m_configuration.ReferenceClockSettings.NtpEnabled = m_checkEditEnabled.Checked;
            // The callback gets the same configuration object, after all four settings have been
            // written.
            MReferenceClockSettingsChanged?.Invoke(m_configuration);
        }

        public override void CancelOption()
        {
            LoadInitialValue();
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged when the value differs, which calls this method
        /// once more with the same value. That second call changes nothing, so the recursion stops.
        /// </summary>
        private void EnableChanged(bool enable)
        {
            m_textEditNTPServer.Properties.ReadOnly = !enable;
            m_checkEditEnabled.Checked = enable;
            UpdateNtpServerErrorState();
        }

        private bool UpdateNtpServerErrorState()
        {
            // Whitespace-only text counts as empty. For example, "  " fails while the box is
            // checked, and any text passes while it is unchecked.
            if (m_checkEditEnabled.Checked && string.IsNullOrEmpty(m_textEditNTPServer.Text.Trim()))
            {
                m_errorProvider.SetError(m_textEditNTPServer, Resources.ErrorServerName);
                return false;
            }

            // Passing an empty string to SetError removes the error icon.
            m_errorProvider.SetError(m_textEditNTPServer, String.Empty);
            return true;
        }

        private bool UpdatePollingIntervalErrorState() 
        {
            // Both bounds are inclusive, so a value equal to either limit passes. The message
            // shows both limits in seconds.
            if (m_lantariaTimeSpanBoxPollInterval.Value < ReferenceClockConfiguration.MinReferenceClockPollInterval ||
                m_lantariaTimeSpanBoxPollInterval.Value > ReferenceClockConfiguration.MaxReferenceClockPollInterval)
            {
                string errorMessage = string.Format(Resources.ErrorPollIntervalSeconds, 
                    ReferenceClockConfiguration.MinReferenceClockPollInterval.TotalSeconds, 
                    ReferenceClockConfiguration.MaxReferenceClockPollInterval.TotalSeconds);
                m_errorProvider.SetError(m_lantariaTimeSpanBoxPollInterval, errorMessage);
                return false;
            }

            m_errorProvider.SetError(m_lantariaTimeSpanBoxPollInterval, String.Empty);
            return true;
        }

        private bool UpdateAcceptableDriftErrorState()
        {
            // Only a lower limit is checked here.
            if (m_lantariaTimeSpanBoxAcceptableDrift.Value < ReferenceClockConfiguration.MinMaxTimeDrift)
            {
                string errorMessage = string.Format(Resources.ErrorMaxDrift, ReferenceClockConfiguration.MinMaxTimeDrift.TotalSeconds);
                m_errorProvider.SetError(m_lantariaTimeSpanBoxAcceptableDrift, errorMessage);
                return false;
            }

            m_errorProvider.SetError(m_lantariaTimeSpanBoxAcceptableDrift, String.Empty);
            return true;
        }

        private void OnReferenceClockSettingsChanged(Settings.ReferenceClockSettings newSettings)
        {
            // Null settings are ignored; anything else is passed to the configuration to record
            // and publish.
            if (newSettings != null)
            {
                m_configuration.RecordAndPublishChanges(newSettings);
            }
        }

        private void OnEnableNtpServerCheckedChanged(object sender, EventArgs e)
        {
            EnableChanged(m_checkEditEnabled.Checked);
        }

        private void OnNtpServerChanged(object sender, EventArgs e)
        {
            UpdateNtpServerErrorState();
        }

        private void OnPollingIntervalChanged(object sender, EventArgs<TimeSpan> e)
        {
            UpdatePollingIntervalErrorState();
        }

        private void OnAcceptableDriftChanged(object sender, EventArgs<TimeSpan> e)
        {
            UpdateAcceptableDriftErrorState();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The unsubscription runs only when disposing is true.
                m_configuration.ReferenceClockSettingsChanged -= OnReferenceClockSettingsChanged;
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private event Action<Settings.ReferenceClockConfiguration> MReferenceClockSettingsChanged;
    }
}
