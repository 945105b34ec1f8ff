/*
 * Holds an editable copy of a server node's technical log settings and an advanced-settings flag;
 * Execute writes the settings back onto the node and asks it to refresh its panes.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Utils.Settings;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Client.SystemManager;

namespace RalvaNex.Standard
{
	internal class CachingValuesNodePaneUpdater
	{
		private bool m_advancedSettingsEnabled;

		public TreeNodeData ServerNode { get; }

		public TechnicalLogSettings TechnicalLogSettings { get; set; }

		public bool AdvancedSettingsEnabled
		{
			get
			{
				return m_advancedSettingsEnabled;
			}
			set
			{
				m_advancedSettingsEnabled = value;
				// Raised on every assignment, even when the value is unchanged, so subscribers
				// always hear of each set.
				this.AdvancedSettingsEnabledChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public event EventHandler AdvancedSettingsEnabledChanged;

		public CachingValuesNodePaneUpdater(ISystemManagerNode node)
		{
			// A direct cast, so a node that is not a TreeNodeData throws here.
			ServerNode = (TreeNodeData)node;
			m_advancedSettingsEnabled = false;
			TechnicalLogSettings = ServerNode.ServerInfo.TechnicalLogSettings;
			// Ensures LoggerPreferences is non-null, so later code can read it without a null
			// check.
			if (TechnicalLogSettings.LoggerPreferences == null)
			{
				TechnicalLogSettings.LoggerPreferences = new LoggerPreferencesSet();
			}
		}

		public void Execute()
		{
			ServerNode.ServerInfo.TechnicalLogSettings = TechnicalLogSettings;
			ServerNode.NotifyPanesUpdated();
		}
	}
}
