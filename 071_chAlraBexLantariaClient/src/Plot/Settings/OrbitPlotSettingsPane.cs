/*
 * Settings pane for orbit plots that copies OrbitPlotSettings into DevExpress editors and writes
 * them back. The constructor builds the controls and fills the quantity combo from the singleton's
 * available x-axis types. LoadValues then selects the combo item and radio from a settings object,
 * and the radio handler records the chosen scale mode in m_scaleMode. ProcessChanges writes the
 * checkbox, the combo value and m_scaleMode back, then saves. CancelOption reloads from the
 * singleton.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Events;
using DevExpress.XtraEditors.Controls;
using System;
using System.Windows.Forms;
using System.ComponentModel;
namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    /// <summary>
    /// An empty subclass that fixes the type argument to OrbitPlotSettings, and the pane inherits
    /// its base behavior through it.
    /// </summary>
    public class DesignableOrbitPane:
    PlotSettingsPaneBase
    <OrbitPlotSettings>
    {
    }

    public class OrbitPlotSettingsPane :
    DesignableOrbitPane
    {
        [Browsable(false)]
        public override Guid Id
        {
            get
            {
                return
                new Guid("00000000-0000-0000-0000-000000000000");
            }
        }

        public OrbitPlotSettingsPane()
        {
            InitializeComponent();
            // Must run after InitializeComponent creates the combo and before any LoadValues call,
            // because LoadValues looks up items by their dimension-type value.
            FillQuantityComboBox();

            // The system question icon is shrunk to 16 by 16 pixels, inside the label's 18 to 20
            // pixel size limits.
            m_labelControlRevolutionIcon
            .Appearance.Image =
            System.Drawing.SystemIcons.Question.ToBitmap()
            .ResizeImage(16, 16);
        }

        public override void LoadInitialValue()
        {
            LoadValues(OrbitPlotSettings
                       .Instance);
        }

        public override void ProcessChanges()
        {
            ProcessChanges(OrbitPlotSettings
                           .Instance);
        }

        public override void CancelOption()
        {
            // Unsaved edits are discarded by re-reading the singleton into the controls, which
            // also resets m_scaleMode.
            LoadInitialValue();
        }

        public override void LoadValues
        (OrbitPlotSettings orbitPlotSettings)
        {
            // A null settings object leaves every control unchanged.
            if(orbitPlotSettings
               == null)
            {
                return;
            }

            m_checkEditWaveforms
            .Checked =
            orbitPlotSettings
            .DisplayWaveforms;

            // Finds the combo item whose value is the stored dimension type, among the items that
            // FillQuantityComboBox added.
            var imageComboBoxItem =
            m_imageComboBoxEditQuantity
            .Properties
            .Items
            .GetItem
            (orbitPlotSettings
             .XAxisDimensionType);

                    m_imageComboBoxEditQuantity.SelectedItem =
                    imageComboBoxItem;

                    // Stored before the radios are set, so ProcessChanges keeps this mode even
                    // when checking an already-checked radio raises no CheckedChanged.
                    m_scaleMode =
                    orbitPlotSettings
                    .AxisRangeScaleMode;

                    // Both radios share RadioGroupIndex 0, so checking one unchecks the other, and
                    // each change goes through OnCheckEditAxisRangeScaleModeCheckedChanged.
                    switch(m_scaleMode)
                    {
            case ScaleMode.Auto:
                m_checkEditAxisRangeAuto
                .Checked
                = true;
                break;

            case
                    ScaleMode.EightRevolutions:
                m_checkEditAxisRangeRevolution.Checked = true;
                break;

            // Any other ScaleMode value is displayed as Auto.
            default:
                m_checkEditAxisRangeAuto.Checked = true;
                break;
                    }
        }

        public override void ProcessChanges
        (OrbitPlotSettings orbitPlotSettings)
        {
            if(orbitPlotSettings == null)
            {
                return;
            }

            orbitPlotSettings
            .DisplayWaveforms
            =
                m_checkEditWaveforms.Checked;

            // SelectedItem is null when nothing is chosen; the cast then yields null, the update
            // is skipped, and the stored x-axis type stays as it was.
            var imageComboBoxItem =
            m_imageComboBoxEditQuantity
            .SelectedItem as
            ImageComboBoxItem;

                       if(imageComboBoxItem != null)
                       {
                       var seriesDimensionType =
                       imageComboBoxItem.Value as
                       SeriesDimensionType;

                       orbitPlotSettings
                       .XAxisDimensionType =
                       seriesDimensionType;
            }

            // Taken from the field rather than from the radios, so it is the last mode recorded by
            // LoadValues or the handler.
            orbitPlotSettings.AxisRangeScaleMode = m_scaleMode;

            // Save runs only after all three values are written, so one call persists the whole
            // pane.
            orbitPlotSettings
            .Save();
        }

        private void FillQuantityComboBox()
        {
            // Cleared first so that repeated calls do not duplicate entries.
            m_imageComboBoxEditQuantity
            .Properties
            .Items
            .Clear();

            foreach(var seriesDimensionType in OrbitPlotSettings
                    .Instance
                    .AvailableXAxisDimensionTypes)
            {
                // Each item shows the short name and carries the dimension type object as its
                // value, which LoadValues and ProcessChanges match on.
                m_imageComboBoxEditQuantity
                .Properties
                .Items
                .Add(new ImageComboBoxItem
                     (seriesDimensionType
                      .ShortName,
                      seriesDimensionType));
            }
        }

        private void OnCheckEditAxisRangeScaleModeCheckedChanged
        (object sender, EventArgs e)
        {
            // Auto is tested first; if neither radio is checked, m_scaleMode keeps its previous
            // value.
            if(m_checkEditAxisRangeAuto.Checked)
            {
                m_scaleMode = ScaleMode.Auto;
                return;
            }

            if(m_checkEditAxisRangeRevolution.Checked)
            {
                m_scaleMode =
                ScaleMode.EightRevolutions;
            }
        }

        private void OnLinkLabelCommonPlotSettingsLinkClicked
        (object sender,
         LinkLabelLinkClickedEventArgs e)
        {
            RedirectToGeneralSettingsPane();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param
        /// name="disposing">
        /// true if managed resources should be disposed;
        /// otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal, while base.Dispose runs in both
            // cases.
            if(disposing &&
               (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer
        components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_tableLayoutPanelBase =
            new TableLayoutPanel();
            m_groupControlGeneral =
            new global::DevExpress.
            XtraEditors.GroupControl();
            m_tableLayoutPanelGeneral =
            new TableLayoutPanel();
            m_checkEditWaveforms =
            new global::DevExpress.XtraEditors.CheckEdit();
            m_groupControlAxis =
            new global::DevExpress.XtraEditors
            .GroupControl();
            m_tableLayoutPanelAxis =
            new TableLayoutPanel();
            m_labelControlQuantity =
            new DevExpress.XtraEditors
            .LabelControl();
            m_imageComboBoxEditQuantity =
            new DevExpress.XtraEditors
            .ImageComboBoxEdit();
            m_labelControlRange =
            new DevExpress
            .XtraEditors
            .LabelControl();
            m_tableLayoutPanelRange =
            new TableLayoutPanel();
            m_labelControlRevolutionIcon =
            new DevExpress.XtraEditors
            .LabelControl();
            m_checkEditAxisRangeAuto =
            new DevExpress.XtraEditors
            .CheckEdit();
            m_checkEditAxisRangeRevolution =
            new DevExpress
            .XtraEditors
            .CheckEdit();
            m_linkLabelCommonPlotSettings =
            new LinkLabel();
            m_tableLayoutPanelBase.SuspendLayout();
            ((ISupportInitialize)(m_groupControlGeneral)).BeginInit();
            m_groupControlGeneral.SuspendLayout();
            m_tableLayoutPanelGeneral.SuspendLayout();
            ((ISupportInitialize)(m_checkEditWaveforms.Properties)).BeginInit();
            ((ISupportInitialize)(m_groupControlAxis)).BeginInit();
            m_groupControlAxis.SuspendLayout();
            m_tableLayoutPanelAxis.SuspendLayout();
            ((ISupportInitialize)(m_imageComboBoxEditQuantity.Properties)).BeginInit();
            m_tableLayoutPanelRange.SuspendLayout();
            ((ISupportInitialize)(m_checkEditAxisRangeAuto.Properties)).BeginInit();
            ((ISupportInitialize)(m_checkEditAxisRangeRevolution.Properties)).BeginInit();
            SuspendLayout();
            //
            // m_tableLayoutPanelBase
            //
            m_tableLayoutPanelBase.AutoSize =
            true;
            m_tableLayoutPanelBase
            .ColumnCount =
            1;
            m_tableLayoutPanelBase
            .ColumnStyles
            .Add(new
                 ColumnStyle
                 (SizeType
                  .Percent,
                  100F));
            m_tableLayoutPanelBase
            .Controls
            .Add
            (m_groupControlGeneral,
             0,
             0);
            m_tableLayoutPanelBase
            .Controls
            .Add
            (m_groupControlAxis,
             0,
             1);
            m_tableLayoutPanelBase
            .Controls
            .Add
            (m_linkLabelCommonPlotSettings,
             0,
             2);
            m_tableLayoutPanelBase
            .Dock =
            DockStyle.Fill;
            m_tableLayoutPanelBase
            .Location =
            new System.Drawing.Point
            (5,
             5);
            m_tableLayoutPanelBase.Name =
            "m_tableLayoutPanelBase";
            m_tableLayoutPanelBase
            .RowCount =
            4;
            m_tableLayoutPanelBase
            .RowStyles
            .Add
            (new
             RowStyle());
            m_tableLayoutPanelBase
            .RowStyles
            .Add
            (new
             RowStyle());
            m_tableLayoutPanelBase
            .RowStyles
            .Add
            (new
             RowStyle
             (SizeType
              .Absolute,
              20F));
            m_tableLayoutPanelBase
            .RowStyles
            .Add
            (new
             RowStyle
             (SizeType
              .Percent,
              100F));
            m_tableLayoutPanelBase
            .Size =
            new System.Drawing.Size
            (390, 310);
            m_tableLayoutPanelBase
            .TabIndex =
            0;
            //
            // m_groupControlGeneral
            //
            m_groupControlGeneral.AutoSize =
            true;
            m_groupControlGeneral
            .Controls
            .Add
            (m_tableLayoutPanelGeneral);
            m_groupControlGeneral.Dock =
            DockStyle.Fill;
            m_groupControlGeneral
            .Location =
            new System.Drawing.Point
            (3, 3);
            m_groupControlGeneral.Name =
            "m_groupControlGeneral";
            m_groupControlGeneral
            .Size =
            new System.Drawing.Size
            (384, 47);
            m_groupControlGeneral
            .TabIndex =
            0;
            m_groupControlGeneral.Text =
            "General";
            //
            // m_tableLayoutPanelGeneral
            //
            m_tableLayoutPanelGeneral
            .AutoSize =
            true;
            m_tableLayoutPanelGeneral
            .ColumnCount =
            1;
            m_tableLayoutPanelGeneral
            .ColumnStyles
            .Add(new
                 ColumnStyle
                 (SizeType
                  .Percent,
                  100F));
            m_tableLayoutPanelGeneral
            .Controls
            .Add
            (m_checkEditWaveforms,
             0,
             0);
            m_tableLayoutPanelGeneral
            .Dock =
            DockStyle.Fill;
            m_tableLayoutPanelGeneral
            .Location =
            new System.Drawing.Point
            (2,
             20);
            m_tableLayoutPanelGeneral
            .Name =
            "m_tableLayoutPanelGeneral";
            m_tableLayoutPanelGeneral
            .RowCount =
            1;
            m_tableLayoutPanelGeneral
            .RowStyles
            .Add(new
                 RowStyle());
            m_tableLayoutPanelGeneral
            .RowStyles
            .Add
            (new
             RowStyle
             (SizeType
              .Absolute,
              20F));
            m_tableLayoutPanelGeneral
            .RowStyles
            .Add(new
                 RowStyle
                 (SizeType
                  .Absolute,
                  20F));
            m_tableLayoutPanelGeneral
            .Size =
            new System.Drawing.Size
            (380, 25);
            m_tableLayoutPanelGeneral
            .TabIndex =
            0;
            //
            // m_checkEditWaveforms
            //
            m_checkEditWaveforms
            .AutoSizeInLayoutControl =
            true;
            m_checkEditWaveforms
            .Dock =
            DockStyle.Fill;
            m_checkEditWaveforms
            .Location =
            new System.Drawing.Point
            (3, 3);
            m_checkEditWaveforms.Name =
            "m_checkEditWaveforms";
            m_checkEditWaveforms
            .Properties
            .AutoWidth =
            true;
            m_checkEditWaveforms
            .Properties
            .Caption =
            "Display seconds, minute averages as lines";
            m_checkEditWaveforms
            .Size =
            new System.Drawing
            .Size
            (77,
             19);
            m_checkEditWaveforms
            .TabIndex =
            1;
            //
            // m_groupControlAxis
            //
            m_groupControlAxis
            .AutoSize =
            true;
            m_groupControlAxis
            .Controls
            .Add
            (m_tableLayoutPanelAxis);
            m_groupControlAxis
            .Dock =
            DockStyle.Fill;
            m_groupControlAxis
            .Location =
            new System.Drawing
            .Point
            (3, 56);
            m_groupControlAxis
            .Name =
            "m_groupControlAxis";
            m_groupControlAxis
            .Size =
            new System.Drawing
            .Size
            (384, 73);
            m_groupControlAxis
            .TabIndex =
            1;
            m_groupControlAxis
            .Text =
            "X Axis";
            //
            // m_tableLayoutPanelAxis
            //
            m_tableLayoutPanelAxis.AutoSize =
            true;
            m_tableLayoutPanelAxis.ColumnCount =
            3;
            m_tableLayoutPanelAxis.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelAxis.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelAxis.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelAxis
            .Controls
            .Add
            (m_labelControlQuantity,
             0,
             0);
            m_tableLayoutPanelAxis
            .Controls
            .Add
            (m_imageComboBoxEditQuantity,
             1,
             0);
            m_tableLayoutPanelAxis
            .Controls
            .Add
            (m_labelControlRange,
             0,
             1);
            m_tableLayoutPanelAxis
            .Controls
            .Add
            (m_tableLayoutPanelRange,
             1,
             1);
            m_tableLayoutPanelAxis
            .Dock =
            DockStyle.Fill;
            m_tableLayoutPanelAxis
            .Location =
            new System.Drawing.Point
            (2,
             20);
            m_tableLayoutPanelAxis
            .Name =
            "m_tableLayoutPanelAxis";
            m_tableLayoutPanelAxis
            .RowCount =
            2;
            m_tableLayoutPanelAxis.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelAxis
            .RowStyles
            .Add(new
                 RowStyle());
            m_tableLayoutPanelAxis.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelAxis.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelAxis.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelAxis.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelAxis
            .Size =
            new System.Drawing
            .Size
            (380, 51);
            m_tableLayoutPanelAxis
            .TabIndex =
            0;
            //
            // m_labelControlQuantity
            //
            m_labelControlQuantity
            .Anchor =
            AnchorStyles.Left;
            m_labelControlQuantity
            .Location =
            new System.Drawing
            .Point
            (3, 6);
            m_labelControlQuantity.Name =
            "m_labelControlQuantity";
            m_labelControlQuantity
            .Size =
            new System.Drawing.Size
            (49, 13);
            m_labelControlQuantity
            .TabIndex =
            2;
            m_labelControlQuantity
            .Text =
            "Quantity:";
            //
            // m_imageComboBoxEditQuantity
            //
            m_imageComboBoxEditQuantity
            .Dock =
            DockStyle.Fill;
            m_imageComboBoxEditQuantity
            .Location =
            new System.Drawing.Point
            (58, 3);
            m_imageComboBoxEditQuantity
            .Name =
            "m_imageComboBoxEditQuantity";
            m_imageComboBoxEditQuantity
            .Properties
            .Appearance
            .BackColor =
            System.Drawing
            .Color
            .White;
            m_imageComboBoxEditQuantity
            .Properties
            .Appearance
            .Options
            .UseBackColor =
            true;
            m_imageComboBoxEditQuantity
            .Properties
            .Buttons
            .AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_imageComboBoxEditQuantity
            .Size =
            new System.Drawing.Size
            (115, 20);
            m_imageComboBoxEditQuantity
            .TabIndex =
            3;
            //
            // m_labelControlRange
            //
            m_labelControlRange
            .Anchor =
            AnchorStyles.Left;
            m_labelControlRange
            .Location =
            new System.Drawing
            .Point
            (3, 32);
            m_labelControlRange.Name =
            "m_labelControlRange";
            m_labelControlRange
            .Size =
            new System.Drawing.Size
            (35, 13);
            m_labelControlRange
            .TabIndex =
            4;
            m_labelControlRange
            .Text =
            "Range:";
            //
            // m_tableLayoutPanelRange
            //
            m_tableLayoutPanelRange
            .AutoSize =
            true;
            m_tableLayoutPanelRange
            .ColumnCount =
            3;
            m_tableLayoutPanelAxis
            .SetColumnSpan
            (m_tableLayoutPanelRange,
             2);
            m_tableLayoutPanelRange.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelRange.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelRange.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelRange
            .Controls
            .Add
            (m_labelControlRevolutionIcon,
             2,
             0);
            m_tableLayoutPanelRange
            .Controls
            .Add
            (m_checkEditAxisRangeAuto,
             0,
             0);
            m_tableLayoutPanelRange
            .Controls
            .Add
            (m_checkEditAxisRangeRevolution,
             1,
             0);
            m_tableLayoutPanelRange
            .Dock =
            DockStyle.Fill;
            m_tableLayoutPanelRange
            .Location =
            new System.Drawing
            .Point
            (55,
             26);
            m_tableLayoutPanelRange
            .Margin =
            new Padding(0);
            m_tableLayoutPanelRange
            .Name =
            "m_tableLayoutPanelRange";
            m_tableLayoutPanelRange
            .RowCount =
            1;
            m_tableLayoutPanelRange.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelRange
            .Size =
            new System
            .Drawing
            .Size
            (325,
             25);
            m_tableLayoutPanelRange
            .TabIndex =
            5;
            //
            // m_labelControlRevolutionIcon
            //
            m_labelControlRevolutionIcon
            .AllowHtmlTextInToolTip =
            DevExpress.Utils
            .DefaultBoolean
            .True;
            m_labelControlRevolutionIcon
            .Appearance
            .ImageAlign =
            System.Drawing
            .ContentAlignment
            .TopCenter;
            m_labelControlRevolutionIcon
            .Location =
            new System.Drawing
            .Point
            (160, 3);
            m_labelControlRevolutionIcon
            .Margin =
            new Padding(0,
                        3,
                        3,
                        3);
            m_labelControlRevolutionIcon
            .MaximumSize =
            new System.Drawing
            .Size
            (20,
             20);
            m_labelControlRevolutionIcon
            .MinimumSize =
            new System.Drawing
            .Size
            (18,
             18);
            m_labelControlRevolutionIcon.Name =
            "m_labelControlRevolutionIcon";
            m_labelControlRevolutionIcon
            .Size =
            new System.Drawing.Size
            (18,
             18);
            m_labelControlRevolutionIcon
            .TabIndex =
            46;
            m_labelControlRevolutionIcon
            .ToolTip =
            "Not used acutally";
            //
            // m_checkEditAxisRangeAuto
            //
            m_checkEditAxisRangeAuto
            .Dock =
            DockStyle.Fill;
            m_checkEditAxisRangeAuto
            .Location =
            new System.Drawing.Point
            (3,
             3);
            m_checkEditAxisRangeAuto
            .Name =
            "m_checkEditAxisRangeAuto";
            m_checkEditAxisRangeAuto
            .Properties
            .AutoWidth =
            true;
            m_checkEditAxisRangeAuto
            .Properties
            .Caption =
            "Auto";
            m_checkEditAxisRangeAuto
            .Properties
            .CheckStyle =
            DevExpress
            .XtraEditors
            .Controls
            .CheckStyles.Radio;
            m_checkEditAxisRangeAuto
            .Properties
            .RadioGroupIndex =
            0;
            m_checkEditAxisRangeAuto
            .Size =
            new System.Drawing.Size
            (45,
             19);
            m_checkEditAxisRangeAuto
            .TabIndex =
            30;
            m_checkEditAxisRangeAuto
            .TabStop =
            false;
            m_checkEditAxisRangeAuto
            .CheckedChanged +=
            OnCheckEditAxisRangeScaleModeCheckedChanged;
            //
            // m_checkEditAxisRangeRevolution
            //
            m_checkEditAxisRangeRevolution
            .Dock =
            DockStyle.Fill;
            m_checkEditAxisRangeRevolution
            .Location =
            new System.Drawing
            .Point
            (54,
             3);
            m_checkEditAxisRangeRevolution
            .Margin =
            new Padding(3,
                        3,
                        0,
                        3);
            m_checkEditAxisRangeRevolution
            .Name =
            "m_checkEditAxisRangeRevolution";
            m_checkEditAxisRangeRevolution
            .Properties
            .AutoWidth =
            true;
            m_checkEditAxisRangeRevolution
            .Properties
            .Caption =
            "Revolution centered (not impl.)";
            m_checkEditAxisRangeRevolution
            .Properties
            .CheckStyle =
            DevExpress.XtraEditors
            .Controls
            .CheckStyles.Radio;
            m_checkEditAxisRangeRevolution
            .Properties
            .RadioGroupIndex =
            0;
            m_checkEditAxisRangeRevolution.Size =
            new System.Drawing
            .Size
            (106,
             19);
            m_checkEditAxisRangeRevolution
            .TabIndex =
            31;
            m_checkEditAxisRangeRevolution
            .TabStop =
            false;
            m_checkEditAxisRangeRevolution
            .CheckedChanged +=
            OnCheckEditAxisRangeScaleModeCheckedChanged;
            //
            // m_linkLabelCommonPlotSettings
            //
            m_linkLabelCommonPlotSettings
            .Anchor =
            AnchorStyles.Left;
            m_linkLabelCommonPlotSettings
            .AutoSize =
            true;
            m_linkLabelCommonPlotSettings
            .Location =
            new System.Drawing
            .Point
            (3, 135);
            m_linkLabelCommonPlotSettings
            .Name =
            "m_linkLabelCommonPlotSettings";
            m_linkLabelCommonPlotSettings
            .Size =
            new System.Drawing
            .Size
            (111, 13);
            m_linkLabelCommonPlotSettings
            .TabIndex =
            2;
            m_linkLabelCommonPlotSettings
            .TabStop =
            true;
            m_linkLabelCommonPlotSettings
            .Text =
            "common plot settings";
            m_linkLabelCommonPlotSettings
            .TextAlign =
            System.Drawing
            .ContentAlignment
            .MiddleLeft;
            m_linkLabelCommonPlotSettings
            .LinkClicked +=
            OnLinkLabelCommonPlotSettingsLinkClicked;
            //
            // OrbitPlotSettingsPane
            //
            AutoScaleDimensions =
            new System.Drawing.SizeF
            (6F,
             13F);
            AutoScaleMode =
            System.Windows.Forms
            .AutoScaleMode
            .Font;
            AutoSize =
            true;
            Controls.Add(m_tableLayoutPanelBase);
            GroupName =
            "Applications";
            Name =
            "OrbitPlotSettingsPane";
            SettingsItemName =
            "Orbit Plot";
            m_tableLayoutPanelBase
            .ResumeLayout
            (false);
            m_tableLayoutPanelBase
            .PerformLayout();
            ((ISupportInitialize)(m_groupControlGeneral)).EndInit();
            m_groupControlGeneral.ResumeLayout(false);
            m_groupControlGeneral.PerformLayout();
            m_tableLayoutPanelGeneral.ResumeLayout(false);
            m_tableLayoutPanelGeneral.PerformLayout();
            ((ISupportInitialize)(m_checkEditWaveforms.Properties)).EndInit();
            ((ISupportInitialize)(m_groupControlAxis)).EndInit();
            m_groupControlAxis.ResumeLayout(false);
            m_groupControlAxis.PerformLayout();
            m_tableLayoutPanelAxis.ResumeLayout(false);
            m_tableLayoutPanelAxis.PerformLayout();
            ((ISupportInitialize)(m_imageComboBoxEditQuantity.Properties)).EndInit();
            m_tableLayoutPanelRange.ResumeLayout(false);
            m_tableLayoutPanelRange.PerformLayout();
            ((ISupportInitialize)(m_checkEditAxisRangeAuto.Properties)).EndInit();
            ((ISupportInitialize)(m_checkEditAxisRangeRevolution.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelBase;
        private DevExpress.XtraEditors.GroupControl m_groupControlGeneral;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelGeneral;
        private DevExpress.XtraEditors.CheckEdit m_checkEditWaveforms;
        private DevExpress.XtraEditors.GroupControl m_groupControlAxis;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelAxis;
        private DevExpress.XtraEditors.LabelControl m_labelControlQuantity;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditQuantity;
        private DevExpress.XtraEditors.LabelControl m_labelControlRange;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelRange;
        private DevExpress.XtraEditors.LabelControl m_labelControlRevolutionIcon;
        private DevExpress.XtraEditors.CheckEdit m_checkEditAxisRangeAuto;
        private DevExpress.XtraEditors.CheckEdit m_checkEditAxisRangeRevolution;
        private System.Windows.Forms.LinkLabel m_linkLabelCommonPlotSettings;
        /// <summary>
        /// The range scale mode shared by LoadValues, the CheckedChanged handler and
        /// ProcessChanges.
        /// </summary>
        private ScaleMode m_scaleMode;
        #endregion
    }
}
