/*
 * Holds the user's channel identification display mode as a singleton setting, persisted as a
 * definition id string and exposed as the resolved definition. Both setters keep the two backing
 * fields in step, and the string form is the one the setting attribute binds to. The setters raise
 * no event; listeners hear of a change only when ApplySettings raises SettingChanged.
 */
using System;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Vision.Settings
{
    /// <summary>
    /// Defines a singleton that holds settings related to channel identification.
    /// </summary>
    public class ChannelIdentificationSettings : LantariaSingletonSettingsBase<ChannelIdentificationSettings>
    {
        #region Private Fields

        /// <summary>
        /// Both fields start at the Auto definition, so a missing or unparsable stored id leaves
        /// Auto in effect.
        /// </summary>
        private ChannelIdentificationDisplayModeDefinition m_channelIdentificationDisplayMode = ChannelIdentificationDisplayModeDefinition.Auto;
        private string m_channelIdentificationDisplayModeId = ChannelIdentificationDisplayModeDefinition.Auto.DefinitionId.ToString();

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ChannelIdentificationSettings));

        #endregion Private Fields

        #region Public Events

        public event EventHandler SettingChanged;

        #endregion Public Events

        #region Public Properties

        [LantariaSetting("ChannelIdentificationSettings.ChannelIdentificationDisplayMode", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.CurrentApplication, "76aaf0d2-b7b5-4466-a200-15c8ef775273")]
        public string ChannelIdentificationDisplayModeId
        {
            get { return m_channelIdentificationDisplayModeId; }
            set
            {
                // A null value is ignored, leaving the current mode and id unchanged.
                if (value != null)
                {
                    try
                    {
                        // If parsing or the lookup throws, the error is logged and both fields
                        // keep their previous values, because no assignment happens before the
                        // throwing calls.
                        ChannelIdentificationDisplayMode = ChannelIdentificationDisplayModeDefinition.GetDefinition(Guid.Parse(value));
                        // Replaces the id written by the mode setter with the caller's text, which
                        // Guid.Parse accepts even when its case or braces differ from
                        // DefinitionId.ToString().
                        m_channelIdentificationDisplayModeId = value;
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "An error has occured while parsing global setting channel identification display mode id");
                    }
                }
            }
        }

        public ChannelIdentificationDisplayModeDefinition ChannelIdentificationDisplayMode
        {
            get { return m_channelIdentificationDisplayMode; }
            set 
            {
                m_channelIdentificationDisplayMode = value;
                // A null definition stores a null id.
                m_channelIdentificationDisplayModeId = value?.DefinitionId.ToString();
            }
        }

        #endregion Public Properties

        #region Public Methods

        public void ApplySettings()
        {
            NotifySettingsChanged();
        }

        public override ChannelIdentificationSettings Clone()
        {
            // The copy takes its value from the shared Instance, not from the object Clone is
            // called on.
            return new ChannelIdentificationSettings
            {
                ChannelIdentificationDisplayMode = Instance.ChannelIdentificationDisplayMode
            };
        }

        #endregion Public Methods

        #region Private Methods

        private void NotifySettingsChanged()
        {
            SettingChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion Private Methods
    }
}
