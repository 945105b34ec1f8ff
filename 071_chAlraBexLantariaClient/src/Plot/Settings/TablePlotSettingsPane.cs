/*
 * Provides a settings pane with three check boxes, Amplitude, Phase and Frequency, which mirror
 * the display flags of the shared TablePlotSettings instance. LoadInitialValue copies the stored
 * flags into the boxes. CheckChanges reports whether at least one box is ticked and shows or
 * clears an error on the amplitude box. ProcessChanges writes the boxes back to the instance and
 * saves it, but it does not run that check itself. CancelOption throws away edits by loading the
 * stored values again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot.Properties;

using DevExpress.XtraEditors;

using ch.AlraBex.Lantaria.Controls.SettingsPanes;
using ch.AlraBex.Lantaria.Events;

using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// A settings pane for displaying matrix values (data tables).
    /// </summary>
    public class TablePlotSettingsPane : DesignableTablePane
    {
        #region Public properties

        /// <summary>
        /// Gets an ID which uniquely identifies this settings pane.
        /// </summary>
        [Browsable(false)]
        public override Guid Id { get { return new Guid("{A53F1651-8EB0-4FE9-A6EB-DF874EC2DC78}"); } }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TablePlotSettingsPane"/> class.
        /// </summary>
        public TablePlotSettingsPane()
        {
            // InitializeComponent must run first because it creates the icon labels; the next two
            // lines would otherwise dereference null fields.
            InitializeComponent();
            // ResizeImage is called with 16 by 16, which sits inside the 18 to 20 pixel bounds the
            // designer sets on these labels.
            m_labelControlPhaseIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16,16);
            m_labelControlFrequencyIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Loads the initial values from the stored settings.
        /// </summary>
        public override void LoadInitialValue()
        {
            // Reads the shared Instance, so values saved through any other path show up the next
            // time this runs.
            LoadValues(TablePlotSettings.Instance);
        }

        /// <summary>
        /// Saves all changes to the stored settings.
        /// </summary>
        public override void ProcessChanges()
        {
            ProcessChanges(TablePlotSettings.Instance);
        }

        /// <summary>
        /// Cancels all unsaved changes.
        /// </summary>
        public override void CancelOption()
        {
            // Unticked or ticked boxes revert to whatever the instance holds at this moment.
            LoadInitialValue();
        }

        /// <summary>
        /// Checks changes.
        /// </summary>
        /// <returns></returns>
        public override bool CheckChanges()
        {
            // CheckDimensionError returns true when there is an error, hence the negation; the
            // call also updates the error text as a side effect.
            return !CheckDimensionError();
        }

        /// <summary>
        /// Loads table plot settings.
        /// </summary>
        /// <param name="tablePlotSettings">The table plot settings.</param>
        public override void LoadValues(TablePlotSettings tablePlotSettings)
        {
            // A null argument leaves the check boxes as they are.
            if (tablePlotSettings is not null)
            {
                m_checkEditAmplitude.Checked = tablePlotSettings.DisplayAmplitude;
                m_checkEditPhase.Checked = tablePlotSettings.DisplayPhase;
                m_checkEditFrequency.Checked = tablePlotSettings.DisplayFrequency;
            }
        }

        /// <summary>
        /// Processes the changed table plot settings.
        /// </summary>
        /// <param name="tablePlotSettings">The table plot settings.</param>
        public override void ProcessChanges(TablePlotSettings tablePlotSettings)
        {
            // A null argument writes nothing and skips Save.
            if (tablePlotSettings is not null)
            {
                tablePlotSettings.DisplayAmplitude = m_checkEditAmplitude.Checked;
                tablePlotSettings.DisplayPhase = m_checkEditPhase.Checked;
                tablePlotSettings.DisplayFrequency = m_checkEditFrequency.Checked;
                // Save runs once, after all three flags are assigned.
                tablePlotSettings.Save();
            }
        }

        #endregion

        #region Handling methods

        /// <summary>
        /// Navigate to PlotSettingsPane.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void OnLinkLabelCommonPlotSettingsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Delegates to the inherited RedirectToGeneralSettingsPane, which the link label's
            // LinkClicked handler reaches through here.
            RedirectToGeneralSettingsPane();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Checks if at least one dimension is selected.
        /// </summary>
        /// <returns><c>true</c> if no dimension is selected; otherwise, <c>false</c>.</returns>
        private bool CheckDimensionError()
        {
            // Example: with only Phase ticked, the error is cleared and false is returned, so
            // CheckChanges yields true.
            if (m_checkEditAmplitude.Checked || m_checkEditPhase.Checked || m_checkEditFrequency.Checked)
            {
                m_checkEditAmplitude.ErrorText = string.Empty; //delete error
                return false;
            }
            // The error always lands on the amplitude box, whichever box was unticked last.
            m_checkEditAmplitude.ErrorText = Resources.PlotProperties_Dimensions_NotSelected; //set error

            return true;
        }

        #endregion

        #region Disposer pattern

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch does nothing on its
            // own; base.Dispose still disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_tableLayoutPanelBase = new TableLayoutPanel();
            m_groupControlGeneral = new GroupControl();
            m_tableLayoutPanelGeneral = new TableLayoutPanel();
            m_checkEditAmplitude = new DevExpress.XtraEditors.CheckEdit();
            m_tableLayoutPanelPhase = new TableLayoutPanel();
            m_checkEditPhase = new DevExpress.XtraEditors.CheckEdit();
            m_labelControlPhaseIcon = new LabelControl();
            m_tableLayoutPanelFrequency = new TableLayoutPanel();
            m_labelControlFrequencyIcon = new LabelControl();
            m_checkEditFrequency = new DevExpress.XtraEditors.CheckEdit();
            m_linkLabelCommonPlotSettings = new System.Windows.Forms.LinkLabel();
            m_tableLayoutPanelBase.SuspendLayout();
            ((ISupportInitialize)(m_groupControlGeneral)).BeginInit();
            m_groupControlGeneral.SuspendLayout();
            m_tableLayoutPanelGeneral.SuspendLayout();
            ((ISupportInitialize)(m_checkEditAmplitude.Properties)).BeginInit();
            m_tableLayoutPanelPhase.SuspendLayout();
            ((ISupportInitialize)(m_checkEditPhase.Properties)).BeginInit();
            m_tableLayoutPanelFrequency.SuspendLayout();
            ((ISupportInitialize)(m_checkEditFrequency.Properties)).BeginInit();
            SuspendLayout();
            // 
            // m_tableLayoutPanelBase
            // 
            m_tableLayoutPanelBase.AutoSize = true;
            m_tableLayoutPanelBase.ColumnCount = 1;
            m_tableLayoutPanelBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelBase.Controls.Add(m_groupControlGeneral, 0, 0);
            m_tableLayoutPanelBase.Controls.Add(m_linkLabelCommonPlotSettings, 0, 1);
            m_tableLayoutPanelBase.Dock = DockStyle.Fill;
            m_tableLayoutPanelBase.Location = new Point(5, 5);
            m_tableLayoutPanelBase.Name = "m_tableLayoutPanelBase";
            m_tableLayoutPanelBase.RowCount = 3;
            m_tableLayoutPanelBase.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelBase.Size = new Size(391, 171);
            m_tableLayoutPanelBase.TabIndex = 2;
            // 
            // m_groupControlGeneral
            // 
            m_groupControlGeneral.AutoSize = true;
            m_groupControlGeneral.Controls.Add(m_tableLayoutPanelGeneral);
            m_groupControlGeneral.Dock = DockStyle.Fill;
            m_groupControlGeneral.Location = new Point(3, 3);
            m_groupControlGeneral.Name = "m_groupControlGeneral";
            m_groupControlGeneral.Size = new Size(385, 47);
            m_groupControlGeneral.TabIndex = 0;
            m_groupControlGeneral.Text = "General";
            // 
            // m_tableLayoutPanelGeneral
            // 
            m_tableLayoutPanelGeneral.AutoSize = true;
            m_tableLayoutPanelGeneral.ColumnCount = 4;
            m_tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelGeneral.Controls.Add(m_checkEditAmplitude, 0, 0);
            m_tableLayoutPanelGeneral.Controls.Add(m_tableLayoutPanelPhase, 1, 0);
            m_tableLayoutPanelGeneral.Controls.Add(m_tableLayoutPanelFrequency, 2, 0);
            m_tableLayoutPanelGeneral.Dock = DockStyle.Fill;
            m_tableLayoutPanelGeneral.Location = new Point(2, 20);
            m_tableLayoutPanelGeneral.Name = "m_tableLayoutPanelGeneral";
            m_tableLayoutPanelGeneral.RowCount = 1;
            m_tableLayoutPanelGeneral.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelGeneral.Size = new Size(381, 25);
            m_tableLayoutPanelGeneral.TabIndex = 0;
            // 
            // m_checkEditAmplitude
            // 
            m_checkEditAmplitude.AutoSizeInLayoutControl = true;
            m_checkEditAmplitude.Dock = DockStyle.Fill;
            m_checkEditAmplitude.Location = new Point(3, 3);
            m_checkEditAmplitude.Name = "m_checkEditAmplitude";
            m_checkEditAmplitude.Properties.AutoWidth = true;
            m_checkEditAmplitude.Properties.Caption = "Amplitude";
            m_checkEditAmplitude.Size = new Size(69, 19);
            m_checkEditAmplitude.TabIndex = 1;
            // 
            // m_tableLayoutPanelPhase
            // 
            m_tableLayoutPanelPhase.AutoSize = true;
            m_tableLayoutPanelPhase.ColumnCount = 2;
            m_tableLayoutPanelPhase.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelPhase.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelPhase.Controls.Add(m_checkEditPhase, 0, 0);
            m_tableLayoutPanelPhase.Controls.Add(m_labelControlPhaseIcon, 1, 0);
            m_tableLayoutPanelPhase.Dock = DockStyle.Fill;
            m_tableLayoutPanelPhase.Location = new Point(75, 0);
            m_tableLayoutPanelPhase.Margin = new Padding(0);
            m_tableLayoutPanelPhase.Name = "m_tableLayoutPanelPhase";
            m_tableLayoutPanelPhase.RowCount = 1;
            m_tableLayoutPanelPhase.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelPhase.Size = new Size(75, 25);
            m_tableLayoutPanelPhase.TabIndex = 3;
            // 
            // m_checkEditPhase
            // 
            m_checkEditPhase.AutoSizeInLayoutControl = true;
            m_checkEditPhase.Dock = DockStyle.Fill;
            m_checkEditPhase.Location = new Point(3, 3);
            m_checkEditPhase.Margin = new Padding(3, 3, 0, 3);
            m_checkEditPhase.Name = "m_checkEditPhase";
            m_checkEditPhase.Properties.AutoWidth = true;
            m_checkEditPhase.Properties.Caption = "Phase";
            m_checkEditPhase.Size = new Size(51, 19);
            m_checkEditPhase.TabIndex = 1;
            // 
            // m_labelControlPhaseIcon
            // 
            m_labelControlPhaseIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            m_labelControlPhaseIcon.Appearance.ImageAlign = ContentAlignment.TopCenter;
            m_labelControlPhaseIcon.Location = new Point(54, 3);
            m_labelControlPhaseIcon.Margin = new Padding(0, 3, 3, 3);
            m_labelControlPhaseIcon.MaximumSize = new Size(20, 20);
            m_labelControlPhaseIcon.MinimumSize = new Size(18, 18);
            m_labelControlPhaseIcon.Name = "m_labelControlPhaseIcon";
            m_labelControlPhaseIcon.Size = new Size(18, 18);
            m_labelControlPhaseIcon.TabIndex = 44;
            m_labelControlPhaseIcon.ToolTip = "Not suitable to display a phase for measurement values which can be compared like voltages.";
            // 
            // m_tableLayoutPanelFrequency
            // 
            m_tableLayoutPanelFrequency.AutoSize = true;
            m_tableLayoutPanelFrequency.ColumnCount = 2;
            m_tableLayoutPanelFrequency.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelFrequency.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelFrequency.Controls.Add(m_labelControlFrequencyIcon, 1, 0);
            m_tableLayoutPanelFrequency.Controls.Add(m_checkEditFrequency, 0, 0);
            m_tableLayoutPanelFrequency.Dock = DockStyle.Fill;
            m_tableLayoutPanelFrequency.Location = new Point(150, 0);
            m_tableLayoutPanelFrequency.Margin = new Padding(0);
            m_tableLayoutPanelFrequency.Name = "m_tableLayoutPanelFrequency";
            m_tableLayoutPanelFrequency.RowCount = 1;
            m_tableLayoutPanelFrequency.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelFrequency.Size = new Size(97, 25);
            m_tableLayoutPanelFrequency.TabIndex = 4;
            // 
            // m_labelControlFrequencyIcon
            // 
            m_labelControlFrequencyIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            m_labelControlFrequencyIcon.Appearance.ImageAlign = ContentAlignment.TopCenter;
            m_labelControlFrequencyIcon.Dock = DockStyle.Fill;
            m_labelControlFrequencyIcon.Location = new Point(76, 3);
            m_labelControlFrequencyIcon.Margin = new Padding(0, 3, 3, 3);
            m_labelControlFrequencyIcon.MaximumSize = new Size(20, 20);
            m_labelControlFrequencyIcon.MinimumSize = new Size(18, 18);
            m_labelControlFrequencyIcon.Name = "m_labelControlFrequencyIcon";
            m_labelControlFrequencyIcon.Size = new Size(18, 18);
            m_labelControlFrequencyIcon.TabIndex = 45;
            m_labelControlFrequencyIcon.ToolTip = "Select to display frequency measurement results in Hz [cpm].";
            // 
            // m_checkEditFrequency
            // 
            m_checkEditFrequency.AutoSizeInLayoutControl = true;
            m_checkEditFrequency.Dock = DockStyle.Fill;
            m_checkEditFrequency.Location = new Point(3, 3);
            m_checkEditFrequency.Margin = new Padding(3, 3, 0, 3);
            m_checkEditFrequency.Name = "m_checkEditFrequency";
            m_checkEditFrequency.Properties.AutoWidth = true;
            m_checkEditFrequency.Properties.Caption = "Frequency";
            m_checkEditFrequency.Size = new Size(73, 19);
            m_checkEditFrequency.TabIndex = 2;
            // 
            // m_linkLabelCommonPlotSettings
            // 
            m_linkLabelCommonPlotSettings.Anchor = AnchorStyles.Left;
            m_linkLabelCommonPlotSettings.AutoSize = true;
            m_linkLabelCommonPlotSettings.Location = new Point(3, 56);
            m_linkLabelCommonPlotSettings.Name = "m_linkLabelCommonPlotSettings";
            m_linkLabelCommonPlotSettings.Size = new Size(111, 13);
            m_linkLabelCommonPlotSettings.TabIndex = 2;
            m_linkLabelCommonPlotSettings.TabStop = true;
            m_linkLabelCommonPlotSettings.Text = "Common Plot Settings";
            m_linkLabelCommonPlotSettings.TextAlign = ContentAlignment.MiddleLeft;
            m_linkLabelCommonPlotSettings.LinkClicked += OnLinkLabelCommonPlotSettingsLinkClicked;
            // 
            // TablePlotSettingsPane
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanelBase);
            GroupName = "default";
            Name = "TablePlotSettingsPane";
            SettingsItemName = "Table";
            Size = new Size(401, 181);
            m_tableLayoutPanelBase.ResumeLayout(false);
            m_tableLayoutPanelBase.PerformLayout();
            ((ISupportInitialize)(m_groupControlGeneral)).EndInit();
            m_groupControlGeneral.ResumeLayout(false);
            m_groupControlGeneral.PerformLayout();
            m_tableLayoutPanelGeneral.ResumeLayout(false);
            m_tableLayoutPanelGeneral.PerformLayout();
            ((ISupportInitialize)(m_checkEditAmplitude.Properties)).EndInit();
            m_tableLayoutPanelPhase.ResumeLayout(false);
            m_tableLayoutPanelPhase.PerformLayout();
            ((ISupportInitialize)(m_checkEditPhase.Properties)).EndInit();
            m_tableLayoutPanelFrequency.ResumeLayout(false);
            m_tableLayoutPanelFrequency.PerformLayout();
            ((ISupportInitialize)(m_checkEditFrequency.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// The base table stacks the General group in row 0 and the link label in row 1.
        /// </summary>
        private TableLayoutPanel m_tableLayoutPanelBase;
        private GroupControl m_groupControlGeneral;
        private TableLayoutPanel m_tableLayoutPanelGeneral;
        private TableLayoutPanel m_tableLayoutPanelPhase;
        private DevExpress.XtraEditors.CheckEdit m_checkEditPhase;
        /// <summary>
        /// The phase and frequency labels carry only an icon and a tooltip; HTML is allowed in the
        /// tooltip text.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl m_labelControlPhaseIcon;
        private TableLayoutPanel m_tableLayoutPanelFrequency;
        private DevExpress.XtraEditors.LabelControl m_labelControlFrequencyIcon;
        private DevExpress.XtraEditors.CheckEdit m_checkEditFrequency;
        /// <summary>
        /// Besides its own flag, the amplitude box displays the shared "no dimension selected"
        /// error.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit m_checkEditAmplitude;
        private System.Windows.Forms.LinkLabel m_linkLabelCommonPlotSettings;

        #endregion
    }
}
