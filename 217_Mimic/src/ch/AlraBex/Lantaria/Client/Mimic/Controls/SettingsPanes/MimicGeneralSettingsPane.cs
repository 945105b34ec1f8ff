/*
 * Lets the user choose when mimic tabs load by mapping one boolean setting onto two radio-style
 * check edits; LoadInitialValue copies the shared settings instance into them, ProcessChanges
 * writes back and saves, and CancelOption reverts by reloading.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Mimic.Core.Settings;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.SettingsPanes
{
    public partial class MimicGeneralSettingsPane : SettingsItemPaneBase
    {
        [Browsable(false)]
        public override Guid Id => new Guid("AEE1D4F3-E46C-464F-814C-2B62D433DC57");

        public MimicGeneralSettingsPane()
        {
            InitializeComponent();
        }

        public override void LoadInitialValue()
        {
            // Both edits share radio group 0, so checking one clears the other; false selects
            // project opening.
            if (MimicGeneralSettings.Instance.LoadMimicTabsOnDisplay)
                _checkEditOnTabDisplay.Checked = true;
            else
                _checkEditOnProjectOpening.Checked = true;
        }

        public override void ProcessChanges()
        {
            // Only the tab-display edit is read, since unchecked means project opening.
            MimicGeneralSettings.Instance.LoadMimicTabsOnDisplay = _checkEditOnTabDisplay.Checked;
            MimicGeneralSettings.Instance.Save();
        }

        public override void CancelOption()
        {
            LoadInitialValue();
        }
    }
}
