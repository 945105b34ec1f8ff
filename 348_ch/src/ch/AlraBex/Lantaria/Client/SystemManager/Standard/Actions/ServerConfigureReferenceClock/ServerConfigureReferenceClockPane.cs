/*
 * Wizard page that edits an action's reference-clock settings: NTP on or off, NTP server name,
 * poll interval and maximum drift between clocks. OnSelected copies the settings into the
 * controls. Every control change reruns Validate, so the error icons follow the input as it is
 * typed. Finish copies the control values back into the same settings object.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServerConfigureReferenceClock
{
    internal partial class ServerConfigureReferenceClockPane : WizardContentPaneBaseOld
    {
        /// <summary>
        /// Its ReferenceClockSettings are read by OnSelected and written by Finish; Finish assumes
        /// they are non-null.
        /// </summary>
        private readonly ServerReferenceClockSettings.ServerConfigureTechnicalLogFiles m_action;

        /// <summary>
        /// Only reachable through the public constructor, which stores the action after the
        /// controls are built.
        /// </summary>
        private ServerConfigureReferenceClockPane() :
            base(ServerConfigureReferenceClockResources.MainPaneShortDescription,
                 ServerConfigureReferenceClockResources.MainPaneLongDescription)
        {
            InitializeComponent();
        }

        public ServerConfigureReferenceClockPane(ServerReferenceClockSettings.ServerConfigureTechnicalLogFiles action)
            : this()
        {
            m_action = action;

        }

        public override void Finish()
        {
            // The server name is stored trimmed, and all four values are written even when NTP is
            // disabled.
            m_action.ReferenceClockSettings.NtpServerName = m_tbNtpServer.Text.Trim();            
            m_action.ReferenceClockSettings.ReferenceClockPollInterval = m_tsPollInterval.Value;
            m_action.ReferenceClockSettings.MaxTimeDrift = m_tsMaxDrift.Value;
            m_action.ReferenceClockSettings.NtpEnabled = m_cbNtpEnabled.Checked;            
        }
        public override bool Validate()
        {
            // All three checks always run, so every failing control gets its own error icon in one
            // pass.
            bool valid = true;

            // Whitespace-only names count as empty, and a name is required only while NTP is
            // enabled.
            if (m_cbNtpEnabled.Checked && string.IsNullOrEmpty(m_tbNtpServer.Text.Trim()))
            {
                m_errProviderNtpServer.SetError(m_tbNtpServer, ServerConfigureReferenceClockResources.ErrorServerName);
                valid = false;
            }
            else
            {
                m_errProviderNtpServer.Clear();
            }

            // Inclusive range, so values equal to either bound pass; the message shows both bounds
            // in milliseconds.
            if (m_tsPollInterval.Value < ReferenceClockConfiguration.MinReferenceClockPollInterval ||
                m_tsPollInterval.Value > ReferenceClockConfiguration.MaxReferenceClockPollInterval)
            {
                m_errProviderPoll.SetError(m_tsPollInterval, String.Format(ServerConfigureReferenceClockResources.ErrorPollInterval, ReferenceClockConfiguration.MinReferenceClockPollInterval.TotalMilliseconds, ReferenceClockConfiguration.MaxReferenceClockPollInterval.TotalMilliseconds));
                valid = false;
            }
            else
            {
                m_errProviderPoll.Clear();
            }

            // Only a lower bound is enforced, and the message shows it in seconds.
            if (m_tsMaxDrift.Value < ReferenceClockConfiguration.MinMaxTimeDrift)
            {
                m_errProviderDrift.SetError(m_tsMaxDrift, String.Format(ServerConfigureReferenceClockResources.ErrorMaxDrift, ReferenceClockConfiguration.MinMaxTimeDrift.TotalSeconds));
                valid = false;
            }
            else
            {
                m_errProviderDrift.Clear();
            }


            return valid;
        }

        public override void OnSelected()
        {
            base.OnSelected();

            if (m_action.ReferenceClockSettings != null)
            {
                // A null name leaves whatever text the box already holds.
                if (m_action.ReferenceClockSettings.NtpServerName != null)
                {
                    m_tbNtpServer.Text = m_action.ReferenceClockSettings.NtpServerName;
                }
                // Goes through EnableChanged so the server box's enabled state follows the stored
                // flag, not just the checkbox.
                EnableChanged(m_action.ReferenceClockSettings.NtpEnabled);
                m_tsPollInterval.Value = m_action.ReferenceClockSettings.ReferenceClockPollInterval;
                m_tsMaxDrift.Value = m_action.ReferenceClockSettings.MaxTimeDrift;
            }
            // Runs even when there are no settings, so the error icons match the controls' current
            // values on entry.
            Validate();
        }

        private void OnCbEnableCheckedChanged(object sender, EventArgs e)
        {
            EnableChanged(m_cbNtpEnabled.Checked);
            Validate();
        }

        /// <summary>
        /// Shared by the checkbox handler and OnSelected. From the handler, Checked already has
        /// this value, so setting it again does not raise another change.
        /// </summary>
        private void EnableChanged(bool enable)
        {
            m_cbNtpEnabled.Checked = enable;
            m_tbNtpServer.Enabled = enable;
        }

        private void OnTbNtpServerTextChanged(object sender, EventArgs e)
        {
            Validate();
        }

        private void OnTsPollIntervalValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            Validate();
        }

        private void OnTsMaxDriftValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            Validate();
        }
    }
}
