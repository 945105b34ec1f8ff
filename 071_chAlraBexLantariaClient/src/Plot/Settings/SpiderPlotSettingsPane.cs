/*
 * Edits two spider plot flags, DisplayLabels and ShowAxisTitles, through two check boxes tied to
 * the shared SpiderPlotSettings.Instance. LoadInitialValue and CancelOption both copy the
 * instance's flags into the check boxes, and ProcessChanges copies them back and saves.
 * CheckChanges succeeds whenever CheckDimensionError finds no error, which here is every time. The
 * constructor builds the layout first and then sets icons on two label controls, and the link
 * label hands control to RedirectToGeneralSettingsPane.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Controls.SettingsPanes;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class SpiderPlotSettingsPane : DesignableSpiderPane
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel m_tableLayoutPanelBase;
        private GroupControl m_groupControlGeneral;
        private TableLayoutPanel m_tableLayoutPanelGeneral;
        private TableLayoutPanel m_tableLayoutPanelGeneralUp;
        private CheckEdit m_checkEditLabels;
        private LabelControl m_labelControlPhaseIcon;
        private LabelControl m_labelControlFrequencyIcon;
        private TableLayoutPanel m_tableLayoutPanelGeneralDown;
        private LinkLabel m_linkLabelCommonPlotSettings;
        private CheckEdit m_checkEditAxisTitles;
        #endregion

        #region Properties
        /// <summary>
        /// Every read returns the same literal Guid, so the pane keeps one identity, and
        /// Browsable(false) keeps it out of the property grid.
        /// </summary>
        [Browsable(false)]
        public override Guid Id => new Guid("5b2e9c71-4d0a-4f3e-8a67-1c9d2e7f4b08");
        #endregion

        #region Constructors

        public SpiderPlotSettingsPane()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because the icon labels stay null until
            // that method creates them.
            InitializeIcons();
        }

        #endregion

        #region Settings Methods
        /// <summary>
        /// Loads the initial value.
        /// </summary>
        public override void LoadInitialValue()
        {
            LoadValues(SpiderPlotSettings.Instance);
        }

        /// <summary>
        /// Processes the changes.
        /// </summary>
        public override void ProcessChanges()
        {
            ProcessChanges(SpiderPlotSettings.Instance);
        }

        /// <summary>
        /// Cancels to last saved state.
        /// </summary>
        public override void CancelOption()
        {
            // Unsaved check-box edits are undone by reloading from the instance, and values that
            // were already saved stay saved.
            LoadInitialValue();
        }

        /// <summary>
        /// Checks that settings have been changed.
        /// </summary>
        public override bool CheckChanges()
        {
            // This is always true here, because CheckDimensionError returns false.
            return !CheckDimensionError();
        }
        #endregion

        #region Loading / Saving Methods

        /// <summary>
        /// Loads the settings values.
        /// </summary>
        /// <param name="spiderPlotSettings">The settings.</param>
        public override void LoadValues(SpiderPlotSettings spiderPlotSettings)
        {
            // A null settings object leaves the check boxes as they are.
            if (spiderPlotSettings == null)
                return;

            m_checkEditLabels.Checked = spiderPlotSettings.DisplayLabels;
            m_checkEditAxisTitles.Checked = spiderPlotSettings.ShowAxisTitles;
        }

        /// <summary>
        /// Processes the changes.
        /// </summary>
        /// <param name="spiderPlotSettings">The settings.</param>
        public override void ProcessChanges(SpiderPlotSettings spiderPlotSettings)
        {
            // With null, nothing is written and Save is not called.
            if (spiderPlotSettings == null)
                return;

            spiderPlotSettings.DisplayLabels = m_checkEditLabels.Checked;
            spiderPlotSettings.ShowAxisTitles = m_checkEditAxisTitles.Checked;
            // Save runs after both flags are assigned, so one call stores both of them.
            spiderPlotSettings.Save();
        }
        #endregion
        #region Event Initialization
        private void InitializeIcons()
        {
            // Each icon is scaled to 16 by 16 so that it fits the 18 to 20 pixel size limits set
            // on these labels.
            if (m_labelControlPhaseIcon != null)
                m_labelControlPhaseIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
            if (m_labelControlFrequencyIcon != null)
                m_labelControlFrequencyIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
        }

	#endregion

        #region Event Handlers

        private void OnLinkLabelCommonPlotSettingsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RedirectToGeneralSettingsPane();
        }
        #endregion

        #region Auxiliary Methods
        private static bool CheckDimensionError()
        {
            return false;
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Only the explicit dispose path releases the designer container, but the base dispose
            // still runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended and BeginInit is called before any setup, and both are resumed only
        /// at the end, so the controls are sized once. The base table puts the group in row 0,
        /// leaves row 1 auto-sized and empty, gives the link a fixed 20-pixel row 2, and lets row 3
        /// take the remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanelBase = new TableLayoutPanel();
            this.m_groupControlGeneral = new GroupControl();
            this.m_tableLayoutPanelGeneral = new TableLayoutPanel();
            this.m_tableLayoutPanelGeneralUp = new TableLayoutPanel();
            this.m_checkEditAxisTitles = new CheckEdit();
            this.m_checkEditLabels = new CheckEdit();
            this.m_tableLayoutPanelGeneralDown = new TableLayoutPanel();
            this.m_linkLabelCommonPlotSettings = new LinkLabel();
            this.m_labelControlPhaseIcon = new LabelControl();
            this.m_labelControlFrequencyIcon = new LabelControl();
            this.m_tableLayoutPanelBase.SuspendLayout();
            ((ISupportInitialize)(this.m_groupControlGeneral)).BeginInit();
            this.m_groupControlGeneral.SuspendLayout();
            this.m_tableLayoutPanelGeneral.SuspendLayout();
            this.m_tableLayoutPanelGeneralUp.SuspendLayout();
            ((ISupportInitialize)(this.m_checkEditAxisTitles.Properties)).BeginInit();
            ((ISupportInitialize)(this.m_checkEditLabels.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelBase
            // 
            this.m_tableLayoutPanelBase.AutoSize = true;
            this.m_tableLayoutPanelBase.ColumnCount = 1;
            this.m_tableLayoutPanelBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlGeneral, 0, 0);
            this.m_tableLayoutPanelBase.Controls.Add(this.m_linkLabelCommonPlotSettings, 0, 2);
            this.m_tableLayoutPanelBase.Dock = DockStyle.Fill;
            this.m_tableLayoutPanelBase.Location = new Point(5, 5);
            this.m_tableLayoutPanelBase.Name = "m_tableLayoutPanelBase";
            this.m_tableLayoutPanelBase.RowCount = 4;
            this.m_tableLayoutPanelBase.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelBase.Size = new Size(300, 204);
            this.m_tableLayoutPanelBase.TabIndex = 3;
            // 
            // m_groupControlGeneral
            // 
            this.m_groupControlGeneral.AutoSize = true;
            this.m_groupControlGeneral.Controls.Add(this.m_tableLayoutPanelGeneral);
            this.m_groupControlGeneral.Dock = DockStyle.Fill;
            this.m_groupControlGeneral.Location = new Point(3, 3);
            this.m_groupControlGeneral.Name = "m_groupControlGeneral";
            this.m_groupControlGeneral.Size = new Size(294, 47);
            this.m_groupControlGeneral.TabIndex = 0;
            this.m_groupControlGeneral.Text = "General";
            // 
            // m_tableLayoutPanelGeneral
            // 
            this.m_tableLayoutPanelGeneral.AutoSize = true;
            this.m_tableLayoutPanelGeneral.ColumnCount = 1;
            this.m_tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_tableLayoutPanelGeneralUp, 0, 0);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_tableLayoutPanelGeneralDown, 0, 1);
            this.m_tableLayoutPanelGeneral.Dock = DockStyle.Fill;
            this.m_tableLayoutPanelGeneral.Location = new Point(2, 20);
            this.m_tableLayoutPanelGeneral.Name = "m_tableLayoutPanelGeneral";
            this.m_tableLayoutPanelGeneral.RowCount = 2;
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelGeneral.Size = new Size(290, 25);
            this.m_tableLayoutPanelGeneral.TabIndex = 1;
            // 
            // m_tableLayoutPanelGeneralUp
            // 
            this.m_tableLayoutPanelGeneralUp.AutoSize = true;
            this.m_tableLayoutPanelGeneralUp.ColumnCount = 4;
            this.m_tableLayoutPanelGeneralUp.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutPanelGeneralUp.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutPanelGeneralUp.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutPanelGeneralUp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelGeneralUp.Controls.Add(this.m_checkEditAxisTitles, 0, 1);
            this.m_tableLayoutPanelGeneralUp.Controls.Add(this.m_checkEditLabels, 0, 1);
            this.m_tableLayoutPanelGeneralUp.Dock = DockStyle.Fill;
            this.m_tableLayoutPanelGeneralUp.Location = new Point(0, 0);
            this.m_tableLayoutPanelGeneralUp.Margin = new Padding(0);
            this.m_tableLayoutPanelGeneralUp.Name = "m_tableLayoutPanelGeneralUp";
            this.m_tableLayoutPanelGeneralUp.RowCount = 2;
            this.m_tableLayoutPanelGeneralUp.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelGeneralUp.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelGeneralUp.Size = new Size(290, 25);
            this.m_tableLayoutPanelGeneralUp.TabIndex = 0;
            // 
            // m_checkEditAxisTitles
            // 
            this.m_checkEditAxisTitles.AutoSizeInLayoutControl = true;
            this.m_checkEditAxisTitles.Dock = DockStyle.Fill;
            this.m_checkEditAxisTitles.Location = new Point(61, 3);
            this.m_checkEditAxisTitles.Name = "m_checkEditAxisTitles";
            this.m_checkEditAxisTitles.Properties.AutoWidth = true;
            this.m_checkEditAxisTitles.Properties.Caption = "Axis titles";
            this.m_checkEditAxisTitles.Size = new Size(68, 19);
            this.m_checkEditAxisTitles.TabIndex = 7;
            // 
            // m_checkEditLabels
            // 
            this.m_checkEditLabels.AutoSizeInLayoutControl = true;
            this.m_checkEditLabels.Dock = DockStyle.Fill;
            this.m_checkEditLabels.Location = new Point(3, 3);
            this.m_checkEditLabels.Name = "m_checkEditLabels";
            this.m_checkEditLabels.Properties.AutoWidth = true;
            this.m_checkEditLabels.Properties.Caption = "Labels";
            this.m_checkEditLabels.Size = new Size(52, 19);
            this.m_checkEditLabels.TabIndex = 6;
            // 
            // m_tableLayoutPanelGeneralDown
            // 
            this.m_tableLayoutPanelGeneralDown.AutoSize = true;
            this.m_tableLayoutPanelGeneralDown.ColumnCount = 3;
            this.m_tableLayoutPanelGeneralDown.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutPanelGeneralDown.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutPanelGeneralDown.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelGeneralDown.Dock = DockStyle.Fill;
            this.m_tableLayoutPanelGeneralDown.Location = new Point(0, 25);
            this.m_tableLayoutPanelGeneralDown.Margin = new Padding(0);
            this.m_tableLayoutPanelGeneralDown.Name = "m_tableLayoutPanelGeneralDown";
            this.m_tableLayoutPanelGeneralDown.RowCount = 3;
            this.m_tableLayoutPanelGeneralDown.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelGeneralDown.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelGeneralDown.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelGeneralDown.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelGeneralDown.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelGeneralDown.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelGeneralDown.Size = new Size(290, 1);
            this.m_tableLayoutPanelGeneralDown.TabIndex = 1;
            // 
            // m_linkLabelCommonPlotSettings
            // 
            this.m_linkLabelCommonPlotSettings.Anchor = AnchorStyles.Left;
            this.m_linkLabelCommonPlotSettings.AutoSize = true;
            this.m_linkLabelCommonPlotSettings.Location = new Point(3, 56);
            this.m_linkLabelCommonPlotSettings.Name = "m_linkLabelCommonPlotSettings";
            this.m_linkLabelCommonPlotSettings.Size = new Size(111, 13);
            this.m_linkLabelCommonPlotSettings.TabIndex = 2;
            this.m_linkLabelCommonPlotSettings.TabStop = true;
            this.m_linkLabelCommonPlotSettings.Text = "Common plot settings";
            this.m_linkLabelCommonPlotSettings.TextAlign = ContentAlignment.MiddleLeft;
            this.m_linkLabelCommonPlotSettings.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnLinkLabelCommonPlotSettingsLinkClicked);
            // 
            // m_labelControlPhaseIcon
            // 
            this.m_labelControlPhaseIcon.AllowHtmlTextInToolTip = DefaultBoolean.True;
            this.m_labelControlPhaseIcon.Appearance.ImageAlign = ContentAlignment.TopCenter;
            this.m_labelControlPhaseIcon.Dock = DockStyle.Fill;
            this.m_labelControlPhaseIcon.Location = new Point(54, 3);
            this.m_labelControlPhaseIcon.Margin = new Padding(0, 3, 3, 3);
            this.m_labelControlPhaseIcon.MaximumSize = new Size(20, 20);
            this.m_labelControlPhaseIcon.MinimumSize = new Size(18, 18);
            this.m_labelControlPhaseIcon.Name = "m_labelControlPhaseIcon";
            this.m_labelControlPhaseIcon.Size = new Size(18, 18);
            this.m_labelControlPhaseIcon.TabIndex = 44;
            this.m_labelControlPhaseIcon.ToolTip = "Phase information";
            // 
            // m_labelControlFrequencyIcon
            // 
            this.m_labelControlFrequencyIcon.AllowHtmlTextInToolTip = DefaultBoolean.True;
            this.m_labelControlFrequencyIcon.Appearance.ImageAlign = ContentAlignment.TopCenter;
            this.m_labelControlFrequencyIcon.Dock = DockStyle.Fill;
            this.m_labelControlFrequencyIcon.Location = new Point(76, 3);
            this.m_labelControlFrequencyIcon.Margin = new Padding(0, 3, 3, 3);
            this.m_labelControlFrequencyIcon.MaximumSize = new Size(20, 20);
            this.m_labelControlFrequencyIcon.MinimumSize = new Size(18, 18);
            this.m_labelControlFrequencyIcon.Name = "m_labelControlFrequencyIcon";
            this.m_labelControlFrequencyIcon.Size = new Size(18, 18);
            this.m_labelControlFrequencyIcon.TabIndex = 45;
            this.m_labelControlFrequencyIcon.ToolTip = "Frequency information";
            // 
            // SpiderPlotSettingsPane
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelBase);
            this.GroupName = "Plots";
            this.Name = "SpiderPlotSettingsPane";
            this.SettingsItemName = "Spider Plot";
            this.Size = new Size(310, 214);
            this.m_tableLayoutPanelBase.ResumeLayout(false);
            this.m_tableLayoutPanelBase.PerformLayout();
            ((ISupportInitialize)(this.m_groupControlGeneral)).EndInit();
            this.m_groupControlGeneral.ResumeLayout(false);
            this.m_groupControlGeneral.PerformLayout();
            this.m_tableLayoutPanelGeneral.ResumeLayout(false);
            this.m_tableLayoutPanelGeneral.PerformLayout();
            this.m_tableLayoutPanelGeneralUp.ResumeLayout(false);
            this.m_tableLayoutPanelGeneralUp.PerformLayout();
            ((ISupportInitialize)(this.m_checkEditAxisTitles.Properties)).EndInit();
            ((ISupportInitialize)(this.m_checkEditLabels.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
