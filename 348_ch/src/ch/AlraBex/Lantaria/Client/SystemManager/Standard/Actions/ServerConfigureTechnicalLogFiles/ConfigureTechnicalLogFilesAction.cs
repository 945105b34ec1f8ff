/*
 * Holds the technical log settings being edited for one server node and stores them back on it.
 * The constructor reads the settings from the node's server info, a pane edits them through
 * TechnicalLogSettings, and Execute writes them to the node and refreshes its panes.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;

using System;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServerConfigureTechnicalLogFiles
{
    internal class ConfigureTechnicalLogFilesAction
    {
        #region Private Fields

        private bool m_advancedSettingsEnabled;
        #endregion Private Fields

        #region Public Constructors

        public ConfigureTechnicalLogFilesAction(ISystemManagerNode node)
        {
            // The cast throws InvalidCastException if the node is not a ServerNode.
            ServerNode = (ServerNode)node;
            m_advancedSettingsEnabled = false;
            TechnicalLogSettings = ServerNode.ServerInfo.TechnicalLogSettings;

            // Guarantees LoggerPreferences is non-null, so code that reads its Preferences, such
            // as the advanced pane, needs no null check.
            if (TechnicalLogSettings.LoggerPreferences == null)
            {
                TechnicalLogSettings.LoggerPreferences = new ch.AlraBex.Lantaria.Settings.LoggerPreferencesSet();
            }
        }

        #endregion Public Constructors

        #region Events

        public event EventHandler AdvancedSettingsEnabledChanged;

        #endregion Events

        #region Public Properties

        public bool AdvancedSettingsEnabled
        {
            get
            {
                return m_advancedSettingsEnabled;
            }

            set
            {
                // The event fires on every set, even when the value is unchanged.
                m_advancedSettingsEnabled = value;
                AdvancedSettingsEnabledChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public ServerNode ServerNode { get; }

        public TechnicalLogSettings TechnicalLogSettings { get; set; }

        #endregion Public Properties

        #region Public Methods

        public void Execute()
        {
            // The settings are assigned first so that the panes see the stored values when they
            // are notified.
            ServerNode.ServerInfo.TechnicalLogSettings = TechnicalLogSettings;
            ServerNode.NotifyPanesUpdated();
        }

        #endregion Public Methods
    }
}
