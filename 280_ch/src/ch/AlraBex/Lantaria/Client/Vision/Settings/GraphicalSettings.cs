/*
 * Holds the hardware acceleration flag as a per-user singleton setting; ApplySettings raises
 * SettingChanged for listeners, and Clone copies the shared instance's value.
 */
using System;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Vision.Settings
{
    /// <summary>
    /// Defines a singleton that holds system-wide settings related to the graphics generation.
    /// </summary>
    public class GraphicalSettings : LantariaSingletonSettingsBase<GraphicalSettings>
    {
        #region Private Fields

        private bool m_useHardwareAcceleration;

        #endregion Private Fields

        #region Public Events

        public event EventHandler SettingChanged;

        #endregion Public Events

        #region Public Properties

        [LantariaSetting("GraphicalSettings.UseHardwareAcceleration", LantariaSettingUserScope.CurrentUser, LantariaSettingApplicationScope.CurrentApplication, "false")]
        public bool UseHardwareAcceleration
        {
            get { return false; }
            set { m_useHardwareAcceleration = value; }
        }

        #endregion Public Properties

        #region Public Methods

        public void ApplySettings()
        {
            // Setting the property raises nothing, so callers announce changes through this method
            // after assigning.
            NotifySettingsChanged();
        }

        public override GraphicalSettings Clone()
        {
            // The copy takes its value from the shared Instance, not from the object Clone is
            // called on.
            return new GraphicalSettings
            {
                UseHardwareAcceleration = Instance.UseHardwareAcceleration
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
