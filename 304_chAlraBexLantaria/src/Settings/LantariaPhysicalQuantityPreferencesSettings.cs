using System;
using System.IO;
using System.Text;
using System.Xml;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria.Settings
{
    /// <summary>
    /// Provides access to setting for physical quantities preferences
    /// </summary>
    public class LantariaPhysicalQuantityPreferencesSettings : LantariaSingletonSettingsBase<LantariaPhysicalQuantityPreferencesSettings>
    {
        /// <summary>
        /// Event to get informed that the selected preference set has changed.
        /// </summary>
        public event EventHandler SettingsChanged;

        /// <summary>
        /// Gets or sets the selected preferences set
        /// </summary>
        public PhysicalQuantityPreferencesSet SelectedPreferencesSet { get; set; }

        /// <summary>
        /// The name is the persisted form of the selection. Loading a name replaces
        /// SelectedPreferencesSet with the set that UnitManager returns for it.
        /// </summary>
        [LantariaSetting("Environment.UnitPreferences.SelectedSet", LantariaSettingUserScope.CurrentUser,
            LantariaSettingApplicationScope.AllApplications, "Metric")]
        private string SelectedSetName
        {
            // Throws while no set is selected, and that includes Save before any load.
            get { return SelectedPreferencesSet.SystemName; }
            set { SelectedPreferencesSet = UnitManager.GetPreferencesSet(value); }
        }

        /// <summary>
        /// Apply the preferences for physical quantities according to the settings.
        /// </summary>
        public void ApplySettings()
        {
            // Global unit, angle and plot preferences are all updated before the event fires, so
            // subscribers see a consistent state.
            PhysicalQuantity.SetPreferences(SelectedPreferencesSet.Preferences);
            AngleConvention.SetPreferences(SelectedPreferencesSet);
            PlotLayoutConvention.SetPreferences(SelectedPreferencesSet);
            SettingsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes a physical quantity preference set to an xml file. Stores all preferences of a set in one single file.
        /// </summary>
        /// <param name="fileName">Destination file name</param>
        /// <param name="preferencesSet">Source preference set</param>
        public void WritePreferencesSetAsXmlFile(string fileName, PhysicalQuantityPreferencesSet preferencesSet)
        {
            using (var writer = new XmlTextWriter(fileName, Encoding.UTF8))
            {
                // Indentation takes effect only because Formatting is set to Indented.
                writer.Indentation = 3;
                writer.Formatting = Formatting.Indented;
                ((System.Xml.Serialization.IXmlSerializable) preferencesSet).WriteXml(writer);
            }
        }

        /// <summary>
        /// Reads a physical quantity preference set from an xml file.
        /// </summary>
        /// <param name="fileName">Source file name</param>
        public PhysicalQuantityPreferencesSet ReadPreferencesSetFromXmlFile(string fileName)
        {
            // A missing file is reported with ArgumentNullException, and the message text is
            // passed as the parameter name.
            if (!File.Exists(fileName))
            {
                throw new ArgumentNullException(string.Format("Cannot find file \"{0}\".", fileName));
            }

            using (var reader = new XmlTextReader(fileName))
            {
                // Without a resolver, external DTDs and entities are never fetched while reading.
                reader.XmlResolver = null;
                // Starts as "Unknown"; ReadXml fills the set from the file.
                var result = new PhysicalQuantityPreferencesSet("Unknown");
                ((System.Xml.Serialization.IXmlSerializable) result).ReadXml(reader);
                return result;
            }
        }

        /// <summary>
        /// Copies from the shared Instance rather than from this object. Assigning SelectedSetName
        /// then looks the set up again by name, which overrides the set copied just before.
        /// </summary>
        public override LantariaPhysicalQuantityPreferencesSettings Clone()
        {
            LantariaPhysicalQuantityPreferencesSettings clone = new LantariaPhysicalQuantityPreferencesSettings();
            clone.SelectedPreferencesSet = Instance.SelectedPreferencesSet;
            clone.SelectedSetName = Instance.SelectedSetName;
            return clone;
        }

        /// <summary>
        /// Reloaded values take effect only through ApplySettings, which runs after the base load.
        /// </summary>
        public override void Reload()
        {
            base.Reload();
            ApplySettings();
        } 
    }
}
