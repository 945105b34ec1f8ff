/*
 * A base for plot settings panes. Each pane works on the object returned by Clone of the settings
 * singleton, taken once when the pane is built. Restore and import change that object and then
 * call LoadValues so the pane shows the result. Export first calls ProcessChanges so the pane's
 * edits reach the object, and then saves it.
 */
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class PlotSettingsPaneBase<T> : SettingsItemPaneBase, IPlotSettingsPane
        where T : LantariaSingletonSettingsBase<T>
    {
        #region Fields

        private readonly T m_settingsCloned;

        #endregion

        #region Properties

        public T Settings => m_settingsCloned;

        #endregion

        protected PlotSettingsPaneBase() {
            // This runs once per pane, so every later reset, load and save acts on this object.
            m_settingsCloned = LantariaSingletonSettingsBase<T>.Instance.Clone();
        }

        #region IPlotSettingsPane

        public void RestoreSettings() {
            if (Settings != null) {
                Settings.Reset();
                // Resetting alone would leave the controls showing old values. Reloading shows the
                // defaults.
                LoadValues(Settings);
            }
        }

        /// <summary>
        /// display the settings values in pane
        /// </summary>
        /// <param name="settings"></param>
        public virtual void LoadValues(T settings)
        {
        }

        public void ExportSettings(string fileName) {
            if (Settings != null) {
                // Without this step the file would hold the values last loaded into Settings, not
                // what the user has entered in the pane.
                ProcessChanges(Settings);
                Settings.Save(fileName);
            }
        }

        public virtual void ProcessChanges(T settings)
        {
        }

        public void ImportSettings(string fileName) {
            if (Settings != null) {
                Settings.Load(fileName);
                // The loaded values are shown at once, replacing any unsaved edits in the pane.
                LoadValues(Settings);
            }
        }

        protected void RedirectToGeneralSettingsPane() {
            // Subclasses call this to send the user to the general plot settings pane by its id.
            NotifyRedirectToPane(GeneralPlotSettingsPane.PaneId);
        }

        #endregion
    }
}
