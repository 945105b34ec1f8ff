/*
 * Provides a DevExpress user control for choosing how a value axis is scaled: linear, logarithmic
 * or decibels, each a radio-style check edit in one radio group. In decibel mode it also takes a
 * reference level and a default-level check box. The pane creates its own
 * ValueAxisDisplayScaleAndDecibelModePaneController, hands it itself and the axis items, and
 * exposes it through Controller. Each user change runs a UI handler that refreshes which
 * reference-level controls are enabled and then raises the matching change event. CheckErrors
 * clears any shown error and reports whether one exists; SetFocusToFirstFieldWithError then shows
 * the message and focuses the reference box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Winform.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Plot

{

    public class PlotPropertiesValueAxisDisplayScaleAndDecibelModePane : DevExpress.XtraEditors.XtraUserControl
    {

        #region Fields

        /// <summary>
        /// Created once in the constructor, after the controls exist.
        /// </summary>
        private readonly ValueAxisDisplayScaleAndDecibelModePaneController m_controller;
        /// <summary>
        /// Stays null until a non-null unit is assigned through Unit.
        /// </summary>
        private Unit m_unit;

        private IContainer components;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private TableLayoutPanel m_tableLayoutPanelReferenceLevel;
        private DevExpress.XtraEditors.LabelControl m_labelControlReferenceLevel;
        private LantariaFloatTextEdit m_textEditReferenceLevel;
        private TableLayoutPanel m_tableLayoutPanelScaleType;
        private DevExpress.XtraEditors.CheckEdit m_checkEditScaleTypeDecibels;
        private DevExpress.XtraEditors.CheckEdit m_checkEditScaleTypeLinear;
        private DevExpress.XtraEditors.CheckEdit m_checkEditScaleTypeLogarithmic;
        private DevExpress.XtraEditors.CheckEdit m_checkEditDefault;
        private DevExpress.XtraEditors.LabelControl m_labelControlDefaultHelp;

        #endregion

        #region Events

        public event EventHandler UseDecibelsChanged;
        public event EventHandler AxisDisplayScaleChanged;
        public event EventHandler UseDefaultDecibelsManualReferenceLevelChanged;
        public event EventHandler DecibelsManualReferenceLevelChanged;
        public event EventHandler UnitChanged;

        #endregion

        #region Constructors

        public PlotPropertiesValueAxisDisplayScaleAndDecibelModePane(IEnumerable<AxisPropertiesItem> axisPropertiesItems, IPlotPropertiesController plotPropertiesController)
        {

            // Only the items are checked here; the plot properties controller is passed on as
            // given.
            if (axisPropertiesItems == null) throw new ArgumentNullException("axisPropertiesItems");

            // Must run first: the controller is handed this pane, and UpdateComponentsEnabledState
            // below reads the decibel check box.
            InitializeComponent();

            m_controller = new ValueAxisDisplayScaleAndDecibelModePaneController(this, axisPropertiesItems, plotPropertiesController);

            // The help label shows the system question icon scaled to 16 by 16 pixels.
            Image helpImage = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
            m_labelControlDefaultHelp.Appearance.Image = helpImage;

            // The designer checks linear at start, so the reference-level controls begin disabled
            // until decibels is chosen.
            UpdateComponentsEnabledState();

        }

        #endregion

        #region Public members

        public IPlotPropertiesController Controller
        {
            get
            {
                return m_controller;
            }
        }

        public Unit Unit
        {
            get
            {
                return m_unit;
            }
            set
            {
                // A null value is ignored, and an equal unit raises no UnitChanged; only a real
                // change notifies listeners.
                if (value == null || (m_unit != null && m_unit.Equals(value)))
                {
                    return;
                }

                m_unit = value;
                NotifyUnitChanged();
            }
        }

        public bool UseDecibels
        {
            get
            {
                return m_checkEditScaleTypeDecibels.Checked;
            }
            set
            {
                // Setting Checked goes through OnCheckEditScaleTypeDecibelsCheckedChanged, which
                // refreshes the enabled state and raises UseDecibelsChanged.
                m_checkEditScaleTypeDecibels.Checked = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxisDisplayScale AxisDisplayScale
        {
            get
            {
                // In decibel mode neither linear nor logarithmic is checked, so this reports
                // Linear.
                return m_checkEditScaleTypeLogarithmic.Checked ? AxisDisplayScale.Logarithmic : AxisDisplayScale.Linear;
            }
            set
            {
                switch (value)
                {
                    case AxisDisplayScale.Linear:
                        m_checkEditScaleTypeLinear.Checked = true;
                        break;
                    case AxisDisplayScale.Logarithmic:
                        m_checkEditScaleTypeLogarithmic.Checked = true;
                        break;
                    default:
                        // Only the two listed values are accepted; any other value throws before
                        // the enabled state is refreshed.
                        throw new NotSupportedException(string.Format("Not supported axis display scale '{0}'.", value));

                }

                UpdateComponentsEnabledState();
            }
        }

        public bool UseDefaultDecibelsManualReferenceLevel
        {
            get
            {
                return m_checkEditDefault.Checked;
            }
            set
            {
                // The check edit's handler raises UseDefaultDecibelsManualReferenceLevelChanged
                // when Checked changes.
                m_checkEditDefault.Checked = value;
                UpdateComponentsEnabledState();
            }
        }

        public float DecibelsManualReferenceLevel
        {
            get
            {
                float referenceLevel;
                // Unparseable text falls back to 1, so an empty box or "abc" reads as 1; parsing
                // follows the current culture.
                if (!float.TryParse(m_textEditReferenceLevel.Text, out referenceLevel))
                {
                    referenceLevel = 1f;
                }

                return referenceLevel;
            }
            set
            {
                // Detaching the handler keeps a programmatic value from unchecking the default box
                // and raising the level events; finally re-attaches it even if the assignment
                // throws.
                m_textEditReferenceLevel.TextChanged -= OnTextEditReferenceLevelTextChanged;

                try
                {
                    m_textEditReferenceLevel.EditValue = value;
                }
                finally
                {
                    m_textEditReferenceLevel.TextChanged += OnTextEditReferenceLevelTextChanged;
                }
            }
        }

        public string SeparatorText
        {
            get
            {
                return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotPropertiesSeparatorScale;
            }
        }

        public bool CheckErrors()
        {
            // Any error shown earlier is cleared before the new check.
            m_textEditReferenceLevel.ErrorText = string.Empty;

            // Outside decibel mode the box is disabled and never counts as an error.
            if (!m_textEditReferenceLevel.Enabled)
            {
                return false;
            }

            float referenceLevel;
            // Returns true when there is an error: "abc" or "0" gives true, "2.5" gives false.
            return !float.TryParse(m_textEditReferenceLevel.Text, out referenceLevel) || referenceLevel.Equals(0.0f);
        }

        public void SetFocusToFirstFieldWithError()
        {
             // This text stays until the next CheckErrors call clears it.
             m_textEditReferenceLevel.ErrorText = global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotPropertiesValueAxisDisplayScaleAndDecibelModePane_ReferenceLevelError;
             m_textEditReferenceLevel.Focus();
        }

        #endregion

        #region Notification

        /// <summary>
        /// Each Notify method raises its event only when it has subscribers, with this pane as
        /// sender.
        /// </summary>
        private void NotifyAxisDisplayScaleChanged()
        {
            if (AxisDisplayScaleChanged != null)
            {
                AxisDisplayScaleChanged(this, EventArgs.Empty);
            }
        }

        private void NotifyUseDefaultDecibelsManualReferenceLevelChanged()
        {

            if (UseDefaultDecibelsManualReferenceLevelChanged != null)
            {
                UseDefaultDecibelsManualReferenceLevelChanged(this, EventArgs.Empty);
            }
        }

        private void NotifyDecibelsManualReferenceLevelChanged()
        {
            if (DecibelsManualReferenceLevelChanged != null)
            {
                DecibelsManualReferenceLevelChanged(this, EventArgs.Empty);
            }
        }

        private void NotifyUseDecibelsChanged()
        {
            if (UseDecibelsChanged != null)
            {
                UseDecibelsChanged(this, EventArgs.Empty);
            }
        }

        private void NotifyUnitChanged()
        {
            if (UnitChanged != null)
            {
                UnitChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region UI Events

        private void OnCheckEditDefaultCheckedChanged(object sender, EventArgs e)
        {
            NotifyUseDefaultDecibelsManualReferenceLevelChanged();
        }

        private void OnCheckEditScaleTypeLinearCheckedChanged(object sender, EventArgs e)
        {
            // Switching radios can run more than one scale handler, so listeners may see these
            // events more than once per click.
            UpdateComponentsEnabledState();
            NotifyAxisDisplayScaleChanged();
        }

        private void OnCheckEditScaleTypeLogarithmicCheckedChanged(object sender, EventArgs e)
        {
            UpdateComponentsEnabledState();
            NotifyAxisDisplayScaleChanged();
        }

        private void OnCheckEditScaleTypeDecibelsCheckedChanged(object sender, EventArgs e)
        {
            UpdateComponentsEnabledState();
            NotifyUseDecibelsChanged();
        }

        private void OnTextEditReferenceLevelTextChanged(object sender, EventArgs e)
        {
            // Typing a level switches off the default option; unchecking also runs
            // OnCheckEditDefaultCheckedChanged, so UseDefaultDecibelsManualReferenceLevelChanged
            // can fire twice.
            m_checkEditDefault.Checked = false;
            NotifyUseDefaultDecibelsManualReferenceLevelChanged();
            NotifyDecibelsManualReferenceLevelChanged();
        }
        #endregion

        #region UI update

        private void UpdateComponentsEnabledState()
        {
            // Every reference-level control follows UseDecibels, and the help tooltip is removed
            // when decibels is off.
            m_checkEditDefault.Enabled = UseDecibels;
            m_labelControlReferenceLevel.Enabled = UseDecibels;
            m_labelControlDefaultHelp.Enabled = UseDecibels;
            m_labelControlDefaultHelp.ToolTip = UseDecibels ? global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotPropertiesDecibelsValuePaneHelpMessage : null;
            m_textEditReferenceLevel.Enabled = UseDecibels;
           
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Releases the designer container when disposing managed resources, then lets the base
        /// control dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Lays out two rows: the three scale radios, then the reference label, the numeric text
        /// box, the default check box and the help label.
        /// </summary>
        private void InitializeComponent()
        {
            m_tableLayoutPanelMain = new TableLayoutPanel();
            m_tableLayoutPanelScaleType = new TableLayoutPanel();
            m_checkEditScaleTypeLinear = new DevExpress.XtraEditors.CheckEdit();
            m_checkEditScaleTypeLogarithmic = new DevExpress.XtraEditors.CheckEdit();
            m_checkEditScaleTypeDecibels = new DevExpress.XtraEditors.CheckEdit();
            m_tableLayoutPanelReferenceLevel = new TableLayoutPanel();
            m_labelControlReferenceLevel = new DevExpress.XtraEditors.LabelControl();
            m_textEditReferenceLevel = new LantariaFloatTextEdit();
            m_checkEditDefault = new DevExpress.XtraEditors.CheckEdit();
            m_labelControlDefaultHelp = new DevExpress.XtraEditors.LabelControl();
            m_tableLayoutPanelMain.SuspendLayout();
            m_tableLayoutPanelScaleType.SuspendLayout();
            ((ISupportInitialize)m_checkEditScaleTypeLinear.Properties).BeginInit();
            ((ISupportInitialize)m_checkEditScaleTypeLogarithmic.Properties).BeginInit();
            ((ISupportInitialize)m_checkEditScaleTypeDecibels.Properties).BeginInit();
            m_tableLayoutPanelReferenceLevel.SuspendLayout();
            ((ISupportInitialize)m_textEditReferenceLevel.Properties).BeginInit();
            ((ISupportInitialize)m_checkEditDefault.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            m_tableLayoutPanelMain.AutoSize = true;
            m_tableLayoutPanelMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_tableLayoutPanelMain.ColumnCount = 1;
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelScaleType, 0, 0);
            m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelReferenceLevel, 0, 1);
            m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            m_tableLayoutPanelMain.Location = new Point(0, 0);
            m_tableLayoutPanelMain.Name = nameof(m_tableLayoutPanelMain);
            m_tableLayoutPanelMain.RowCount = 2;
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelMain.Size = new Size(422, 70);
            m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_tableLayoutPanelScaleType
            // 
            m_tableLayoutPanelScaleType.AutoSize = true;
            m_tableLayoutPanelScaleType.ColumnCount = 4;
            m_tableLayoutPanelScaleType.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelScaleType.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelScaleType.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelScaleType.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelScaleType.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelScaleType.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelScaleType.Controls.Add(m_checkEditScaleTypeLinear, 0, 0);
            m_tableLayoutPanelScaleType.Controls.Add(m_checkEditScaleTypeLogarithmic, 2, 0);
            m_tableLayoutPanelScaleType.Controls.Add(m_checkEditScaleTypeDecibels, 3, 0);
            m_tableLayoutPanelScaleType.Dock = DockStyle.Fill;
            m_tableLayoutPanelScaleType.Location = new Point(0, 0);
            m_tableLayoutPanelScaleType.Margin = new Padding(0);
            m_tableLayoutPanelScaleType.Name = nameof(m_tableLayoutPanelScaleType);
            m_tableLayoutPanelScaleType.RowCount = 1;
            m_tableLayoutPanelScaleType.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelScaleType.Size = new Size(422, 25);
            m_tableLayoutPanelScaleType.TabIndex = 2;
            // 
            // m_checkEditScaleTypeLinear
            // 
            m_checkEditScaleTypeLinear.Anchor = AnchorStyles.Left;
            m_checkEditScaleTypeLinear.EditValue = true;
            m_checkEditScaleTypeLinear.Location = new Point(3, 3);
            m_checkEditScaleTypeLinear.Name = nameof(m_checkEditScaleTypeLinear);
            m_checkEditScaleTypeLinear.Properties.AutoWidth = true;
            m_checkEditScaleTypeLinear.Properties.Caption = string.Empty;
            m_checkEditScaleTypeLinear.Properties.CheckStyle = CheckStyles.Radio;
            m_checkEditScaleTypeLinear.Properties.RadioGroupIndex = 1;
            m_checkEditScaleTypeLinear.Size = new Size(51, 19);
            m_checkEditScaleTypeLinear.TabIndex = 2;
            m_checkEditScaleTypeLinear.CheckedChanged += OnCheckEditScaleTypeLinearCheckedChanged;
            // 
            // m_checkEditScaleTypeLogarithmic
            // 
            m_checkEditScaleTypeLogarithmic.Anchor = AnchorStyles.Left;
            m_checkEditScaleTypeLogarithmic.Location = new Point(60, 3);
            m_checkEditScaleTypeLogarithmic.Name = nameof(m_checkEditScaleTypeLogarithmic);
            m_checkEditScaleTypeLogarithmic.Properties.AutoWidth = true;
            m_checkEditScaleTypeLogarithmic.Properties.Caption = string.Empty;
            m_checkEditScaleTypeLogarithmic.Properties.CheckStyle = CheckStyles.Radio;
            m_checkEditScaleTypeLogarithmic.Properties.RadioGroupIndex = 1;
            m_checkEditScaleTypeLogarithmic.Size = new Size(76, 19);
            m_checkEditScaleTypeLogarithmic.TabIndex = 3;
            m_checkEditScaleTypeLogarithmic.TabStop = false;
            m_checkEditScaleTypeLogarithmic.CheckedChanged += OnCheckEditScaleTypeLogarithmicCheckedChanged;
            // 
            // m_checkEditScaleTypeDecibels
            // 
            m_checkEditScaleTypeDecibels.Anchor = AnchorStyles.Left;
            m_checkEditScaleTypeDecibels.Location = new Point(142, 3);
            m_checkEditScaleTypeDecibels.Name = nameof(m_checkEditScaleTypeDecibels);
            m_checkEditScaleTypeDecibels.Properties.AutoWidth = true;
            m_checkEditScaleTypeDecibels.Properties.Caption = string.Empty;
            m_checkEditScaleTypeDecibels.Properties.CheckStyle = CheckStyles.Radio;
            m_checkEditScaleTypeDecibels.Properties.RadioGroupIndex = 1;
            m_checkEditScaleTypeDecibels.Size = new Size(61, 19);
            m_checkEditScaleTypeDecibels.TabIndex = 14;
            m_checkEditScaleTypeDecibels.TabStop = false;
            m_checkEditScaleTypeDecibels.CheckedChanged += OnCheckEditScaleTypeDecibelsCheckedChanged;
            // 
            // m_tableLayoutPanelReferenceLevel
            // 
            m_tableLayoutPanelReferenceLevel.AutoSize = true;
            m_tableLayoutPanelReferenceLevel.ColumnCount = 5;
            m_tableLayoutPanelReferenceLevel.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelReferenceLevel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            m_tableLayoutPanelReferenceLevel.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelReferenceLevel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelReferenceLevel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelReferenceLevel.Controls.Add(m_labelControlReferenceLevel, 0, 0);
            m_tableLayoutPanelReferenceLevel.Controls.Add(m_textEditReferenceLevel, 1, 0);
            m_tableLayoutPanelReferenceLevel.Controls.Add(m_checkEditDefault, 2, 0);
            m_tableLayoutPanelReferenceLevel.Controls.Add(m_labelControlDefaultHelp, 3, 0);
            m_tableLayoutPanelReferenceLevel.Dock = DockStyle.Fill;
            m_tableLayoutPanelReferenceLevel.Location = new Point(0, 25);
            m_tableLayoutPanelReferenceLevel.Margin = new Padding(0);
            m_tableLayoutPanelReferenceLevel.Name = nameof(m_tableLayoutPanelReferenceLevel);
            m_tableLayoutPanelReferenceLevel.RowCount = 1;
            m_tableLayoutPanelReferenceLevel.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelReferenceLevel.Size = new Size(422, 45);
            m_tableLayoutPanelReferenceLevel.TabIndex = 1;
            // 
            // m_labelControlReferenceLevel
            // 
            m_labelControlReferenceLevel.Anchor = AnchorStyles.Left;
            m_labelControlReferenceLevel.Location = new Point(3, 16);
            m_labelControlReferenceLevel.Name = nameof(m_labelControlReferenceLevel);
            m_labelControlReferenceLevel.Size = new Size(50, 13);
            m_labelControlReferenceLevel.TabIndex = 0;
            m_labelControlReferenceLevel.Text = string.Empty;
            // 
            // m_textEditReferenceLevel
            // 
            m_textEditReferenceLevel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            m_textEditReferenceLevel.CausesValidation = false;
            m_textEditReferenceLevel.EnterValue = 0F;
            m_textEditReferenceLevel.Location = new Point(59, 12);
            m_textEditReferenceLevel.Name = nameof(m_textEditReferenceLevel);
            m_textEditReferenceLevel.NotAllowedKeys = null;
            m_textEditReferenceLevel.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            m_textEditReferenceLevel.Properties.EditFormat.FormatType = FormatType.Numeric;
            m_textEditReferenceLevel.ScientificNotationDisplayOption = ScientificNotationOption.NoScientificNotation;
            m_textEditReferenceLevel.Size = new Size(64, 20);
            m_textEditReferenceLevel.TabIndex = 1;
            m_textEditReferenceLevel.UseDefaultLookAndFeel = true;
            m_textEditReferenceLevel.TextChanged += OnTextEditReferenceLevelTextChanged;
            // 
            // m_checkEditDefault
            // 
            m_checkEditDefault.Location = new Point(129, 3);
            m_checkEditDefault.Name = nameof(m_checkEditDefault);
            m_checkEditDefault.Properties.Caption = string.Empty;
            m_checkEditDefault.Size = new Size(75, 19);
            m_checkEditDefault.TabIndex = 2;
            m_checkEditDefault.CheckedChanged += OnCheckEditDefaultCheckedChanged;
            // 
            // m_labelControlDefaultHelp
            // 
            m_labelControlDefaultHelp.AllowHtmlTextInToolTip = DefaultBoolean.True;
            m_labelControlDefaultHelp.Location = new Point(207, 0);
            m_labelControlDefaultHelp.Margin = new Padding(0);
            m_labelControlDefaultHelp.MinimumSize = new Size(20, 20);
            m_labelControlDefaultHelp.Name = nameof(m_labelControlDefaultHelp);
            m_labelControlDefaultHelp.Size = new Size(20, 20);
            m_labelControlDefaultHelp.TabIndex = 3;
            // 
            // PlotPropertiesValueAxisDisplayScaleAndDecibelModePane
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(m_tableLayoutPanelMain);
            Name = nameof(PlotPropertiesValueAxisDisplayScaleAndDecibelModePane);
            Size = new Size(422, 70);
            m_tableLayoutPanelMain.ResumeLayout(false);
            m_tableLayoutPanelMain.PerformLayout();
            m_tableLayoutPanelScaleType.ResumeLayout(false);
            ((ISupportInitialize)m_checkEditScaleTypeLinear.Properties).EndInit();
            ((ISupportInitialize)m_checkEditScaleTypeLogarithmic.Properties).EndInit();
            ((ISupportInitialize)m_checkEditScaleTypeDecibels.Properties).EndInit();
            m_tableLayoutPanelReferenceLevel.ResumeLayout(false);
            m_tableLayoutPanelReferenceLevel.PerformLayout();
            ((ISupportInitialize)m_textEditReferenceLevel.Properties).EndInit();
            ((ISupportInitialize)m_checkEditDefault.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

    }
}
