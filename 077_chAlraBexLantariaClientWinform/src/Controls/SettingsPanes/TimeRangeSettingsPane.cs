/*
 * Two settings panes edit persisted settings singletons: the first edits the AddDataBeforeAndAfter
 * flag and its before and after durations, the second picks the timestamp time zone. Each pane
 * follows the same cycle. LoadInitialValue copies the singleton's values into the controls.
 * ProcessChanges writes the control values back, saves and applies them. CancelOption reloads from
 * the singleton, which throws away edits that were not processed.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Settings;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Winform.Controls.SettingsPanes
{
    public class TimeRangeSettingsPane : SettingsItemPaneBase
    {
        private readonly System.Collections.Generic.IEnumerable<DurationUnit> m_availableUnits;
        private readonly System.TimeSpan m_maxDuration;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tableLayouPanelContent;
        private DevExpress.XtraEditors.GroupControl m_gbxApplicationAppearance;
        private System.Windows.Forms.TableLayoutPanel m_tlpMainLayout;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelBeforeAlarm;
        private DevExpress.XtraEditors.LabelControl m_labelControlAddBeforePrefix;
        private DevExpress.XtraEditors.LabelControl m_labelControlAddBeforePostfix;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelAfterAlarm;
        private DevExpress.XtraEditors.LabelControl m_labelControlAddAfterPrefix;
        private DevExpress.XtraEditors.LabelControl m_labelControlAddAfterPostfix;
        private DevExpress.XtraEditors.CheckEdit m_checkEditEnabled;
        private ch.AlraBex.Lantaria.Controls.DurationControl m_durationControlBefore;
        private ch.AlraBex.Lantaria.Controls.DurationControl m_durationControlAfter;

        /// <summary>
        /// A new Guid is built on each read, but it always has the same value, so the pane's
        /// identity stays stable.
        /// </summary>
        [Browsable(false)] public override Guid Id => new Guid("EB13B021-7DE7-4921-8DD8-03EA1C497B0F");

        public override void LoadInitialValue()
        {
            m_checkEditEnabled.Checked = TimeRangeSettings.Instance.AddDataBeforeAndAfter;
            m_durationControlBefore.Duration = TimeRangeSettings.Instance.DurationBefore;
            m_durationControlAfter.Duration = TimeRangeSettings.Instance.DurationAfter;

            // Called explicitly so the enabled state of the duration controls matches the loaded
            // flag, whatever the checkbox's change event does on a programmatic assignment.
            HandleEnabledChanged();
        }


        public override void ProcessChanges()
        {
            // All three values are assigned before Save, so the saved and applied state is the
            // full edited set.
            TimeRangeSettings.Instance.AddDataBeforeAndAfter = m_checkEditEnabled.Checked;
            TimeRangeSettings.Instance.DurationBefore = m_durationControlBefore.Duration;
            TimeRangeSettings.Instance.DurationAfter = m_durationControlAfter.Duration;

            TimeRangeSettings.Instance.Save();
            TimeRangeSettings.Instance.ApplySettings();
        }

        public override void CancelOption()
        {
            // Works as an undo only because ProcessChanges is the only method here that writes to
            // TimeRangeSettings.
            LoadInitialValue();
        }

        private void Populate(ch.AlraBex.Lantaria.Controls.DurationControl durationControl)
        {
            // The assignment is wrapped in an action and handed to InvokeIfRequired rather than
            // run directly.
            Action action = () =>
            {
                durationControl.AvailableDurationUnits = m_availableUnits;
            };

            this.InvokeIfRequired(action);
        }

        private void OnCheckEditEnabledCheckedChanged(object sender, EventArgs e)
        {
            HandleEnabledChanged();
        }

        /// <summary>
        /// The checkbox gates both duration controls and their prefix and postfix labels. The
        /// checkbox itself is never disabled, so the user can always turn the inputs back on.
        /// </summary>
        private void HandleEnabledChanged()
        {
            m_durationControlAfter.Enabled = m_checkEditEnabled.Checked;
            m_durationControlBefore.Enabled = m_checkEditEnabled.Checked;

            m_labelControlAddAfterPostfix.Enabled = m_checkEditEnabled.Checked;
            m_labelControlAddAfterPrefix.Enabled = m_checkEditEnabled.Checked;

            m_labelControlAddBeforePostfix.Enabled = m_checkEditEnabled.Checked;
            m_labelControlAddBeforePrefix.Enabled = m_checkEditEnabled.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose() and the container
            // exists, then lets the base class release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class TimestampSettingsPane : SettingsItemPaneBase
    {

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tableLayouPanelContent;
        private DevExpress.XtraEditors.GroupControl m_gbxApplicationAppearance;
        private DevExpress.XtraEditors.LabelControl m_labelControlTimeZone;
        private System.Windows.Forms.TableLayoutPanel m_tlpMainLayout;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditTimeZone;

        [Browsable(false)] public override Guid Id => new Guid("C4EC2933-07D1-4d6d-B15D-107466616BE8");

        public TimestampSettingsPane()
        {
            // InitializeComponent must run first because it creates m_comboBoxEditTimeZone;
            // populating before it would dereference a null field.
            InitializeComponent();
            PopulateComboBox();
        }

        public override void LoadInitialValue()
        {
            var currentTimeZone = TimestampSettings.Instance.TimestampTimeZone;
            // The item is looked up by its enum value, not its text. If no item matches, the
            // previous selection is left unchanged.
            var timeZoneItem = m_comboBoxEditTimeZone.Properties.Items.GetItem(currentTimeZone);

            if (timeZoneItem != null)
            {
                m_comboBoxEditTimeZone.SelectedItem = timeZoneItem;
            }
        }

        public override void ProcessChanges()
        {
            // If nothing is selected, the pattern match fails and nothing is written, saved or
            // applied.
            if (m_comboBoxEditTimeZone.SelectedItem is DevExpress.XtraEditors.Controls.ImageComboBoxItem selectedTimeZoneItem)
            {
                TimestampSettings.Instance.TimestampTimeZone = (TimeDisplay.TimestampTimeZone)selectedTimeZoneItem.Value;
                TimestampSettings.Instance.Save();
                TimestampSettings.Instance.ApplySettings();
            }
        }

        public override void CancelOption()
        {
            LoadInitialValue();
        }

        private void PopulateComboBox()
        {
            // Clearing first keeps a second call from duplicating the three entries.
            m_comboBoxEditTimeZone.Properties.Items.Clear();

            // Each item shows the localized text of a TimestampTimeZone value and stores the enum
            // itself as its Value, which ProcessChanges casts back.
            m_comboBoxEditTimeZone.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TimeDisplay.TimestampTimeZone.LocalComputerTime.ToLocalizedString(),
                TimeDisplay.TimestampTimeZone.LocalComputerTime));

            m_comboBoxEditTimeZone.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TimeDisplay.TimestampTimeZone.UtcTime.ToLocalizedString(),
                TimeDisplay.TimestampTimeZone.UtcTime));

            m_comboBoxEditTimeZone.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                TimeDisplay.TimestampTimeZone.SiteTime.ToLocalizedString(),
                TimeDisplay.TimestampTimeZone.SiteTime));
        }

        /// <summary>
        /// Builds the controls, nests content panel, group control and a two-column layout of label
        /// and combo box, then pulls layout and text from the resource file. The combo's dropdown
        /// button kind is also read from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimestampSettingsPane));
            this.m_tableLayouPanelContent = new System.Windows.Forms.TableLayoutPanel();
            this.m_gbxApplicationAppearance = new DevExpress.XtraEditors.GroupControl();
            this.m_tlpMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlTimeZone = new DevExpress.XtraEditors.LabelControl();
            this.m_comboBoxEditTimeZone = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_tableLayouPanelContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gbxApplicationAppearance)).BeginInit();
            this.m_gbxApplicationAppearance.SuspendLayout();
            this.m_tlpMainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditTimeZone.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayouPanelContent
            // 
            resources.ApplyResources(this.m_tableLayouPanelContent, "m_tableLayouPanelContent");
            this.m_tableLayouPanelContent.Controls.Add(this.m_gbxApplicationAppearance, 0, 0);
            this.m_tableLayouPanelContent.Name = "m_tableLayouPanelContent";
            // 
            // m_gbxApplicationAppearance
            // 
            resources.ApplyResources(this.m_gbxApplicationAppearance, "m_gbxApplicationAppearance");
            this.m_gbxApplicationAppearance.Controls.Add(this.m_tlpMainLayout);
            this.m_gbxApplicationAppearance.Name = "m_gbxApplicationAppearance";
            // 
            // m_tlpMainLayout
            // 
            resources.ApplyResources(this.m_tlpMainLayout, "m_tlpMainLayout");
            this.m_tlpMainLayout.Controls.Add(this.m_labelControlTimeZone, 0, 0);
            this.m_tlpMainLayout.Controls.Add(this.m_comboBoxEditTimeZone, 1, 0);
            this.m_tlpMainLayout.Name = "m_tlpMainLayout";
            // 
            // m_labelControlTimeZone
            // 
            resources.ApplyResources(this.m_labelControlTimeZone, "m_labelControlTimeZone");
            this.m_labelControlTimeZone.Name = "m_labelControlTimeZone";
            // 
            // m_comboBoxEditTimeZone
            // 
            resources.ApplyResources(this.m_comboBoxEditTimeZone, "m_comboBoxEditTimeZone");
            this.m_comboBoxEditTimeZone.Name = "m_comboBoxEditTimeZone";
            this.m_comboBoxEditTimeZone.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("m_comboBoxEditTimeZone.Properties.Buttons"))))});
            // 
            // TimestampSettingsPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayouPanelContent);
            this.GroupName = "";
            this.Name = "TimestampSettingsPane";
            this.SettingsItemName = "Timestamp";
            this.m_tableLayouPanelContent.ResumeLayout(false);
            this.m_tableLayouPanelContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gbxApplicationAppearance)).EndInit();
            this.m_gbxApplicationAppearance.ResumeLayout(false);
            this.m_gbxApplicationAppearance.PerformLayout();
            this.m_tlpMainLayout.ResumeLayout(false);
            this.m_tlpMainLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditTimeZone.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Same disposal pattern as the time range pane: the container first, then the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
