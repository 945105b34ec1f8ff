using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Settings;
using ch.AlraBex.Lantaria.Client.Vision.Settings;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.TimeDisplay;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Vision.Controls.SettingsPanes
{
    /// <summary>
    /// The LANTARIA vision general settings pane
    /// </summary>
    public partial class VisionGeneralSettingsPane : SettingsItemPaneBase
    {
        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="VisionGeneralSettingsPane"/> class.
        /// </summary>
        public VisionGeneralSettingsPane()
        {
            // The combo boxes must be filled after InitializeComponent creates them and before
            // LoadInitialValue looks items up in them.
            this.InitializeComponent();

            //Porpulate the time zone combo box
            this.PopulateTimeZoneComboBox();

            //Porpulate the  channel identifiaction combo box
            this.PopulateChannelIdentificationComboBox();
        }

        #endregion ctor

        #region SaveOptionBase overrides

        /// <summary>
        /// Gets the ID of the instance. Used as unique identifier for saving.
        /// </summary>
        /// <value>
        /// The ID of the instance.
        /// </value>
        [Browsable(false)]
        public override Guid Id => new Guid("{290623B6-F8AD-4067-B25F-728D53EEC99A}");

        /// <summary>
        /// Loads the initial-values.
        /// </summary>
        public override void LoadInitialValue()
        {
            //Show the time zone setting
            TimestampTimeZone timeZone = TimestampSettings.Instance.TimestampTimeZone;
            ImageComboBoxItem timeZoneItem = this.m_comboBoxEditTimeZone.Properties.Items.GetItem(timeZone);

            // An unknown time zone value likewise keeps whatever item was selected before, so the
            // editor can show a value that differs from the stored setting.
            if (timeZoneItem != null)
            {
                this.m_comboBoxEditTimeZone.SelectedItem = timeZoneItem;
            }

            //Show the Graphical settings
            this.m_checkEditUseHardwareAcceleration.Checked = GraphicalSettings.Instance.UseHardwareAcceleration;

            //Show the channel identification
            var channelIdentifcationMode = ChannelIdentificationSettings.Instance.ChannelIdentificationDisplayMode;

            // GetItem looks the item up by its value, so the mode instances added in
            // PopulateChannelIdentificationComboBox must match the stored mode for it to be found.
            ImageComboBoxItem channelIdentificationModeItem =
                this.m_imageComboBoxEditChannelIdentification.Properties.Items.GetItem(channelIdentifcationMode);

            // A stored mode with no matching item leaves the previous selection in place rather
            // than clearing it.
            if (channelIdentificationModeItem != null)
            {
                this.m_imageComboBoxEditChannelIdentification.SelectedItem = channelIdentificationModeItem;
            }
        }

        /// <summary>
        /// Stores data to the properties editors.
        /// </summary>
        public override void ProcessChanges()
        {
            //Save the time zone
            ImageComboBoxItem timeZoneItem = this.m_comboBoxEditTimeZone.SelectedItem as ImageComboBoxItem;

            // With no selection the time zone is neither saved nor applied, while the other two
            // settings below always are.
            if (timeZoneItem != null)
            {
                // The item value is the enum itself, because the populate step stores
                // TimestampTimeZone members as item values.
                TimestampSettings.Instance.TimestampTimeZone = (TimestampTimeZone) timeZoneItem.Value;
                // Each setting is saved before it is applied, so the applied value is the one that
                // persists.
                TimestampSettings.Instance.Save();
                TimestampSettings.Instance.ApplySettings();
            }

            // Save Graphical settings
            GraphicalSettings.Instance.UseHardwareAcceleration = this.m_checkEditUseHardwareAcceleration.Checked;
            // The hardware acceleration flag is saved and applied even though its editor and group
            // start hidden, so the loaded value is written back unchanged.
            GraphicalSettings.Instance.Save();
            GraphicalSettings.Instance.ApplySettings();

            //Save the channel identification
            ChannelIdentificationSettings.Instance.ChannelIdentificationDisplayMode =
                (ChannelIdentificationDisplayModeDefinition) this.m_imageComboBoxEditChannelIdentification.EditValue;
            ChannelIdentificationSettings.Instance.Save();
            ChannelIdentificationSettings.Instance.ApplySettings();
        }

        /// <summary>
        /// Cancels the option.
        /// </summary>
        public override void CancelOption()
        {
            // Cancel discards edits by re-reading the stored settings into the editors; nothing is
            // written back, so the singletons keep their last saved values.
            this.LoadInitialValue();
        }

        #endregion SaveOptionBase overrides

        #region private methods

        /// <summary>
        /// Porpulate the time zone combo box
        /// </summary>
        private void PopulateTimeZoneComboBox()
        {
            // Clearing first keeps the list to exactly these three choices if this runs more than
            // once.
            this.m_comboBoxEditTimeZone.Properties.Items.Clear();

            this.m_comboBoxEditTimeZone.Properties.Items.Add(new ImageComboBoxItem(
                TimestampTimeZone.UtcTime.ToLocalizedString(), TimestampTimeZone.UtcTime));

            this.m_comboBoxEditTimeZone.Properties.Items.Add(new ImageComboBoxItem(
                TimestampTimeZone.LocalComputerTime.ToLocalizedString(), TimestampTimeZone.LocalComputerTime));

            this.m_comboBoxEditTimeZone.Properties.Items.Add(new ImageComboBoxItem(
                TimestampTimeZone.SiteTime.ToLocalizedString(), TimestampTimeZone.SiteTime));
        }

        /// <summary>
        /// Porpulate the channel identification combo box
        /// </summary>
        private void PopulateChannelIdentificationComboBox()
        {
            // Clearing first keeps the list to exactly the three display modes added below.
            this.m_imageComboBoxEditChannelIdentification.Properties.Items.Clear();

            this.m_imageComboBoxEditChannelIdentification.Properties.Items.Add(new ImageComboBoxItem(
                ChannelIdentificationDisplayModeDefinition.Auto.Name,
                ChannelIdentificationDisplayModeDefinition.Auto));

            this.m_imageComboBoxEditChannelIdentification.Properties.Items.Add(new ImageComboBoxItem(
                ChannelIdentificationDisplayModeDefinition.FullPath.Name,
                ChannelIdentificationDisplayModeDefinition.FullPath));

            //ChannelIdentificationDisplayMode "OnlyProcessingBlock"
            this.m_imageComboBoxEditChannelIdentification.Properties.Items.Add(new ImageComboBoxItem(
                ChannelIdentificationDisplayModeDefinition.OnlyProcessingBlock.Name,
                ChannelIdentificationDisplayModeDefinition.OnlyProcessingBlock));
        }

        #endregion private methods
    }
}
