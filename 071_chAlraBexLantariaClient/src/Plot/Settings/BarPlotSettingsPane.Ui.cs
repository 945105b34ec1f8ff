/*
 * Declares and builds the controls of the bar plot settings pane. A "General" group holds the
 * amplitude, phase and frequency check boxes, each of the last two with a help icon, plus a
 * node-label check box. Below them is a bar colour row with a mode combo and a custom colour
 * picker, and a link to the common settings sits underneath. Nested table panels arrange the
 * controls, and layout stays suspended until every control is configured. The combo selection and
 * link click events are wired to handlers in the other part of the class.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    partial class BarPlotSettingsPane
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Also shows the error text when none of the amplitude, phase or frequency boxes is
        /// checked.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit m_checkEditAmplitude;
        private DevExpress.XtraEditors.GroupControl m_groupControlGeneral;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelGeneralUp;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelPhase;
        private DevExpress.XtraEditors.CheckEdit m_checkEditPhase;
        private DevExpress.XtraEditors.LabelControl m_labelControlPhaseIcon;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelFrequency;
        private DevExpress.XtraEditors.LabelControl m_labelControlFrequencyIcon;
		private DevExpress.XtraEditors.CheckEdit m_checkEditFrequency;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelBase;
        private DevExpress.XtraEditors.CheckEdit m_checkEditLabels;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelGeneral;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelGeneralDown;
        private DevExpress.XtraEditors.LabelControl m_labelControlBarColor;
        /// <summary>
        /// Filled with one item per ColorMode value after InitializeComponent runs.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditBarColor;
        private System.Windows.Forms.LinkLabel m_linkLabelCommonPlotSettings;
        /// <summary>
        /// Visible only while the combo's selected mode is Custom.
        /// </summary>
        private DevExpress.XtraEditors.ColorPickEdit m_colorPickEdit;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // Disposes the container only on an explicit Dispose call. The finalizer path passes
            // false and skips it.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_checkEditAmplitude = new DevExpress.XtraEditors.CheckEdit();
            this.m_groupControlGeneral = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelGeneralUp = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditLabels = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelPhase = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditPhase = new DevExpress.XtraEditors.CheckEdit();
            this.m_labelControlPhaseIcon = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelFrequency = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlFrequencyIcon = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditFrequency = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelGeneralDown = new System.Windows.Forms.TableLayoutPanel();
            this.m_imageComboBoxEditBarColor = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_labelControlBarColor = new DevExpress.XtraEditors.LabelControl();
            this.m_colorPickEdit = new DevExpress.XtraEditors.ColorPickEdit();
            this.m_tableLayoutPanelBase = new System.Windows.Forms.TableLayoutPanel();
            this.m_linkLabelCommonPlotSettings = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditAmplitude.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlGeneral)).BeginInit();
            this.m_groupControlGeneral.SuspendLayout();
            this.m_tableLayoutPanelGeneral.SuspendLayout();
            this.m_tableLayoutPanelGeneralUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditLabels.Properties)).BeginInit();
            this.m_tableLayoutPanelPhase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditPhase.Properties)).BeginInit();
            this.m_tableLayoutPanelFrequency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditFrequency.Properties)).BeginInit();
            this.m_tableLayoutPanelGeneralDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditBarColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_colorPickEdit.Properties)).BeginInit();
            this.m_tableLayoutPanelBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_checkEditAmplitude
            // 
            this.m_checkEditAmplitude.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditAmplitude.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditAmplitude.Name = "m_checkEditAmplitude";
            this.m_checkEditAmplitude.Properties.AutoWidth = true;
            this.m_checkEditAmplitude.Properties.Caption = "Amplitude";
            this.m_checkEditAmplitude.Size = new System.Drawing.Size(69, 19);
            this.m_checkEditAmplitude.TabIndex = 5;
            // 
            // m_groupControlGeneral
            // 
            this.m_groupControlGeneral.AutoSize = true;
            this.m_groupControlGeneral.Controls.Add(this.m_tableLayoutPanelGeneral);
            this.m_groupControlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupControlGeneral.Location = new System.Drawing.Point(3, 3);
            this.m_groupControlGeneral.Name = "m_groupControlGeneral";
            this.m_groupControlGeneral.Size = new System.Drawing.Size(462, 98);
            this.m_groupControlGeneral.TabIndex = 0;
            this.m_groupControlGeneral.Text = "General";
            // 
            // m_tableLayoutPanelGeneral
            // 
            this.m_tableLayoutPanelGeneral.AutoSize = true;
            this.m_tableLayoutPanelGeneral.ColumnCount = 1;
            this.m_tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_tableLayoutPanelGeneralUp, 0, 0);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_tableLayoutPanelGeneralDown, 0, 1);
            this.m_tableLayoutPanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelGeneral.Location = new System.Drawing.Point(2, 20);
            this.m_tableLayoutPanelGeneral.Name = "m_tableLayoutPanelGeneral";
            this.m_tableLayoutPanelGeneral.RowCount = 2;
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelGeneral.Size = new System.Drawing.Size(458, 76);
            this.m_tableLayoutPanelGeneral.TabIndex = 1;
            // 
            // m_tableLayoutPanelGeneralUp
            // 
            this.m_tableLayoutPanelGeneralUp.AutoSize = true;
            this.m_tableLayoutPanelGeneralUp.ColumnCount = 4;
            this.m_tableLayoutPanelGeneralUp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelGeneralUp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelGeneralUp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelGeneralUp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelGeneralUp.Controls.Add(this.m_checkEditLabels, 0, 1);
            this.m_tableLayoutPanelGeneralUp.Controls.Add(this.m_checkEditAmplitude, 0, 0);
            this.m_tableLayoutPanelGeneralUp.Controls.Add(this.m_tableLayoutPanelPhase, 1, 0);
            this.m_tableLayoutPanelGeneralUp.Controls.Add(this.m_tableLayoutPanelFrequency, 2, 0);
            this.m_tableLayoutPanelGeneralUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelGeneralUp.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelGeneralUp.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelGeneralUp.Name = "m_tableLayoutPanelGeneralUp";
            this.m_tableLayoutPanelGeneralUp.RowCount = 2;
            this.m_tableLayoutPanelGeneralUp.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGeneralUp.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGeneralUp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelGeneralUp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelGeneralUp.Size = new System.Drawing.Size(458, 50);
            this.m_tableLayoutPanelGeneralUp.TabIndex = 0;
            // 
            // m_checkEditLabels
            // 
            this.m_checkEditLabels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditLabels.Location = new System.Drawing.Point(3, 28);
            this.m_checkEditLabels.Name = "m_checkEditLabels";
            this.m_checkEditLabels.Properties.AutoWidth = true;
            this.m_checkEditLabels.Properties.Caption = "Nodes Id Text";
            this.m_checkEditLabels.Size = new System.Drawing.Size(69, 19);
            this.m_checkEditLabels.TabIndex = 6;
            // 
            // m_tableLayoutPanelPhase
            // 
            this.m_tableLayoutPanelPhase.AutoSize = true;
            this.m_tableLayoutPanelPhase.ColumnCount = 2;
            this.m_tableLayoutPanelPhase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelPhase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelPhase.Controls.Add(this.m_checkEditPhase, 0, 0);
            this.m_tableLayoutPanelPhase.Controls.Add(this.m_labelControlPhaseIcon, 1, 0);
            this.m_tableLayoutPanelPhase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelPhase.Location = new System.Drawing.Point(75, 0);
            this.m_tableLayoutPanelPhase.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelPhase.Name = "m_tableLayoutPanelPhase";
            this.m_tableLayoutPanelPhase.RowCount = 1;
            this.m_tableLayoutPanelPhase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelPhase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.m_tableLayoutPanelPhase.Size = new System.Drawing.Size(75, 25);
            this.m_tableLayoutPanelPhase.TabIndex = 3;
            // 
            // m_checkEditPhase
            // 
            this.m_checkEditPhase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditPhase.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditPhase.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.m_checkEditPhase.Name = "m_checkEditPhase";
            this.m_checkEditPhase.Properties.AutoWidth = true;
            this.m_checkEditPhase.Properties.Caption = "Phase";
            this.m_checkEditPhase.Size = new System.Drawing.Size(51, 19);
            this.m_checkEditPhase.TabIndex = 1;
            // 
            // m_labelControlPhaseIcon
            // 
            this.m_labelControlPhaseIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlPhaseIcon.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_labelControlPhaseIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlPhaseIcon.Location = new System.Drawing.Point(54, 3);
            this.m_labelControlPhaseIcon.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_labelControlPhaseIcon.MaximumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlPhaseIcon.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_labelControlPhaseIcon.Name = "m_labelControlPhaseIcon";
            this.m_labelControlPhaseIcon.Size = new System.Drawing.Size(18, 19);
            this.m_labelControlPhaseIcon.TabIndex = 44;
            this.m_labelControlPhaseIcon.ToolTip = "Displays the phase of the axis of the selected sensor in the SPR 200. It is not av" +
    "ailable for the SPR 100.";
            // 
            // m_tableLayoutPanelFrequency
            // 
            this.m_tableLayoutPanelFrequency.AutoSize = true;
            this.m_tableLayoutPanelFrequency.ColumnCount = 2;
            this.m_tableLayoutPanelFrequency.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelFrequency.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelFrequency.Controls.Add(this.m_labelControlFrequencyIcon, 1, 0);
            this.m_tableLayoutPanelFrequency.Controls.Add(this.m_checkEditFrequency, 0, 0);
            this.m_tableLayoutPanelFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelFrequency.Location = new System.Drawing.Point(150, 0);
            this.m_tableLayoutPanelFrequency.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelFrequency.Name = "m_tableLayoutPanelFrequency";
            this.m_tableLayoutPanelFrequency.RowCount = 1;
            this.m_tableLayoutPanelFrequency.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelFrequency.Size = new System.Drawing.Size(97, 25);
            this.m_tableLayoutPanelFrequency.TabIndex = 4;
            // 
            // m_labelControlFrequencyIcon
            // 
            this.m_labelControlFrequencyIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlFrequencyIcon.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_labelControlFrequencyIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlFrequencyIcon.Location = new System.Drawing.Point(76, 3);
            this.m_labelControlFrequencyIcon.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_labelControlFrequencyIcon.MaximumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlFrequencyIcon.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_labelControlFrequencyIcon.Name = "m_labelControlFrequencyIcon";
            this.m_labelControlFrequencyIcon.Size = new System.Drawing.Size(18, 19);
            this.m_labelControlFrequencyIcon.TabIndex = 45;
            this.m_labelControlFrequencyIcon.ToolTip = "Displays the frequency.";
            // 
            // m_checkEditFrequency
            // 
            this.m_checkEditFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditFrequency.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditFrequency.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.m_checkEditFrequency.Name = "m_checkEditFrequency";
            this.m_checkEditFrequency.Properties.AutoWidth = true;
            this.m_checkEditFrequency.Properties.Caption = "Frequency";
            this.m_checkEditFrequency.Size = new System.Drawing.Size(73, 19);
            this.m_checkEditFrequency.TabIndex = 2;
            // 
            // m_tableLayoutPanelGeneralDown
            // 
            this.m_tableLayoutPanelGeneralDown.AutoSize = true;
            this.m_tableLayoutPanelGeneralDown.ColumnCount = 3;
            this.m_tableLayoutPanelGeneralDown.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelGeneralDown.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.m_tableLayoutPanelGeneralDown.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelGeneralDown.Controls.Add(this.m_labelControlBarColor, 0, 0);
            this.m_tableLayoutPanelGeneralDown.Controls.Add(this.m_imageComboBoxEditBarColor, 1, 0);
            this.m_tableLayoutPanelGeneralDown.Controls.Add(this.m_colorPickEdit, 2, 0);
            this.m_tableLayoutPanelGeneralDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelGeneralDown.Location = new System.Drawing.Point(0, 50);
            this.m_tableLayoutPanelGeneralDown.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelGeneralDown.Name = "m_tableLayoutPanelGeneralDown";
            this.m_tableLayoutPanelGeneralDown.RowCount = 1;
            this.m_tableLayoutPanelGeneralDown.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGeneralDown.Size = new System.Drawing.Size(458, 26);
            this.m_tableLayoutPanelGeneralDown.TabIndex = 1;
            // 
            // m_imageComboBoxEditBarColor
            // 
            this.m_imageComboBoxEditBarColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_imageComboBoxEditBarColor.Location = new System.Drawing.Point(55, 3);
            this.m_imageComboBoxEditBarColor.Name = "m_imageComboBoxEditBarColor";
            this.m_imageComboBoxEditBarColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditBarColor.Size = new System.Drawing.Size(104, 20);
            this.m_imageComboBoxEditBarColor.TabIndex = 10;
            this.m_imageComboBoxEditBarColor.SelectedValueChanged += new System.EventHandler(this.OnImageComboBoxEditBarColorImageComboBoxEditBarColorSelectedValueChanged);
            // 
            // m_labelControlBarColor
            // 
            this.m_labelControlBarColor.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlBarColor.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlBarColor.Name = "m_labelControlBarColor";
            this.m_labelControlBarColor.Size = new System.Drawing.Size(46, 13);
            this.m_labelControlBarColor.TabIndex = 8;
            this.m_labelControlBarColor.Text = "Bar color:";
            // 
            // m_colorPickEdit
            // 
            this.m_colorPickEdit.EditValue = System.Drawing.Color.Empty;
            this.m_colorPickEdit.Location = new System.Drawing.Point(165, 3);
            this.m_colorPickEdit.Name = "m_colorPickEdit";
            this.m_colorPickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_colorPickEdit.Properties.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_colorPickEdit.Properties.ColorDialogOptions.AllowTransparency = false;
            this.m_colorPickEdit.Properties.ColorDialogOptions.ShowMakeWebSafeButton = false;
            this.m_colorPickEdit.Properties.ColorDialogOptions.ShowTabs = DevExpress.XtraEditors.ShowTabs.RGBModel;
            this.m_colorPickEdit.Properties.ShowSystemColors = false;
            this.m_colorPickEdit.Properties.ShowWebColors = false;
            this.m_colorPickEdit.Size = new System.Drawing.Size(54, 20);
            this.m_colorPickEdit.TabIndex = 12;
            // 
            // m_tableLayoutPanelBase
            // 
            this.m_tableLayoutPanelBase.AutoSize = true;
            this.m_tableLayoutPanelBase.ColumnCount = 1;
            this.m_tableLayoutPanelBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlGeneral, 0, 0);
            this.m_tableLayoutPanelBase.Controls.Add(this.m_linkLabelCommonPlotSettings, 0, 2);
            this.m_tableLayoutPanelBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelBase.Location = new System.Drawing.Point(5, 5);
            this.m_tableLayoutPanelBase.Name = "m_tableLayoutPanelBase";
            this.m_tableLayoutPanelBase.RowCount = 4;
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelBase.Size = new System.Drawing.Size(468, 387);
            this.m_tableLayoutPanelBase.TabIndex = 2;
            // 
            // m_linkLabelCommonPlotSettings
            // 
            this.m_linkLabelCommonPlotSettings.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_linkLabelCommonPlotSettings.AutoSize = true;
            this.m_linkLabelCommonPlotSettings.Location = new System.Drawing.Point(3, 107);
            this.m_linkLabelCommonPlotSettings.Name = "m_linkLabelCommonPlotSettings";
            this.m_linkLabelCommonPlotSettings.Size = new System.Drawing.Size(111, 13);
            this.m_linkLabelCommonPlotSettings.TabIndex = 2;
            this.m_linkLabelCommonPlotSettings.TabStop = true;
            this.m_linkLabelCommonPlotSettings.Text = "Open common settings";
            this.m_linkLabelCommonPlotSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_linkLabelCommonPlotSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkLabelCommonPlotSettingsLinkClicked);
            // 
            // BarPlotSettingsPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelBase);
            this.GroupName = "Bar";
            this.Name = "BarPlotSettingsPane";
            this.SettingsItemName = "Bar Diagram";
            this.Size = new System.Drawing.Size(478, 397);
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditAmplitude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlGeneral)).EndInit();
            this.m_groupControlGeneral.ResumeLayout(false);
            this.m_groupControlGeneral.PerformLayout();
            this.m_tableLayoutPanelGeneral.ResumeLayout(false);
            this.m_tableLayoutPanelGeneral.PerformLayout();
            this.m_tableLayoutPanelGeneralUp.ResumeLayout(false);
            this.m_tableLayoutPanelGeneralUp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditLabels.Properties)).EndInit();
            this.m_tableLayoutPanelPhase.ResumeLayout(false);
            this.m_tableLayoutPanelPhase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditPhase.Properties)).EndInit();
            this.m_tableLayoutPanelFrequency.ResumeLayout(false);
            this.m_tableLayoutPanelFrequency.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditFrequency.Properties)).EndInit();
            this.m_tableLayoutPanelGeneralDown.ResumeLayout(false);
            this.m_tableLayoutPanelGeneralDown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditBarColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_colorPickEdit.Properties)).EndInit();
            this.m_tableLayoutPanelBase.ResumeLayout(false);
            this.m_tableLayoutPanelBase.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
