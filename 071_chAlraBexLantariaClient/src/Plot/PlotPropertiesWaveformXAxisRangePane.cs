/*
 * A user control that edits the minimum and maximum of a waveform X-axis range. Each row offers
 * Manual, Auto or zero-to-eight-revolutions mode, plus a numeric text box. Radio changes and
 * typing go through handlers that, when the rows are linked, copy one row's mode to the other. The
 * handlers then refresh enablement and clearing through UpdateControlStates and raise the matching
 * change event. Text boxes are editable only in Manual mode, and typing into one switches its row
 * to Manual. A host calls CheckErrors to validate, then SetFocusToFirstFieldWithError to focus the
 * first faulty box.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    using ch.AlraBex.Lantaria.Client.AxisSystem;
    using ch.AlraBex.Lantaria.Client.Plot.Properties;
    using ch.AlraBex.Lantaria.Events;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class PlotPropertiesWaveformXAxisRangePane : DevExpress.XtraEditors.XtraUserControl
    {
        private IContainer components;
        /// <summary>
        /// When true, a mode change on either row is copied to the other row, and the link picture
        /// shows the closed image.
        /// </summary>
        private bool m_minMaxLinked;
        /// <summary>
        /// Messages computed by CheckErrors and pushed to the text boxes' ErrorText; an empty
        /// string means no error.
        /// </summary>
        private string m_textEditMinimumErrorText;
        private string m_textEditMaximumErrorText;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private DevExpress.XtraEditors.LabelControl m_labelControlMinimum;
        private ch.AlraBex.Lantaria.Winform.Controls.LantariaFloatTextEdit m_textEditMinimum;
        private DevExpress.XtraEditors.CheckEdit m_checkEditMinManual;
        private DevExpress.XtraEditors.CheckEdit m_checkEditMinAuto;
        private DevExpress.XtraEditors.CheckEdit m_checkEditMinRevolutions;
        private PictureBox m_pictureBoxLink;
        private DevExpress.XtraEditors.CheckEdit m_checkEditMaxAuto;
        private DevExpress.XtraEditors.CheckEdit m_checkEditMaxManual;
        private DevExpress.XtraEditors.LabelControl m_labelControlMaximum;
        private ch.AlraBex.Lantaria.Winform.Controls.LantariaFloatTextEdit m_textEditMaximum;
        private DevExpress.XtraEditors.CheckEdit m_checkEditMaxRevolutions;
        private DevExpress.XtraEditors.LabelControl m_labelControlRevolutionsHelpIcon;

        /// <summary>
        /// The scale-mode events are raised from the radios' CheckedChanged handlers. The value
        /// events fire only when the edited text parses as a float. MinMaxLinkedChanged fires only
        /// from the link picture click.
        /// </summary>
        public event System.EventHandler MinScaleModeChanged;

        public event System.EventHandler MaxScaleModeChanged;

        public event System.EventHandler MinValueChanged;

        public event System.EventHandler MaxValueChanged;

        public event System.EventHandler MinMaxLinkedChanged;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScaleMode MaxScaleMode
        {
            get
            {
                // Revolutions is tested first; if neither Revolutions nor Manual is checked, the
                // row reports Auto.
                if (m_checkEditMaxRevolutions.Checked)
                    return ScaleMode.EightRevolutions;
                return m_checkEditMaxManual.Checked ? ScaleMode.Manual : ScaleMode.Auto;
            }

            set
            {
                // Checking one radio relies on its radio group to clear the others in the same
                // row. Any other enum value throws NotSupportedException before any radio changes.
                if (value == ScaleMode.Auto)
                {
                    m_checkEditMaxAuto.Checked = true;
                }
                else if (value == ScaleMode.EightRevolutions)
                {
                    m_checkEditMaxRevolutions.Checked = true;
                }
                else
                {
                    if (value != ScaleMode.Manual)
                        throw new NotSupportedException(string.Format("Value of {0} is not supported", value));
                    m_checkEditMaxManual.Checked = true;
                }

                // Refreshes enablement, so switching to Auto, for example, disables and empties
                // the maximum text box.
                UpdateControlStates();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScaleMode MinScaleMode
        {
            get
            {
                if (m_checkEditMinRevolutions.Checked)
                    return ScaleMode.EightRevolutions;
                return m_checkEditMinManual.Checked ? ScaleMode.Manual : ScaleMode.Auto;
            }

            set
            {
                if (value == ScaleMode.Auto)
                {
                    m_checkEditMinAuto.Checked = true;
                }
                else if (value == ScaleMode.EightRevolutions)
                {
                    m_checkEditMinRevolutions.Checked = true;
                }
                else
                {
                    if (value != ScaleMode.Manual)
                        throw new NotSupportedException(string.Format("Value of {0} is not supported", value));
                    m_checkEditMinManual.Checked = true;
                }

                UpdateControlStates();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float MinValue
        {
            get
            {
                // Unparsable or empty text, as left by Auto or revolutions mode, reads as 0.
                // Parsing uses the current culture.
                if (!float.TryParse(m_textEditMinimum.Text, out var num))
                    return 0.0f;
                return num;
            }

            // Writes through SetMinimumValueText so the change handler does not fire and force
            // Manual mode; with "g", 2.5f becomes "2.5".
            set => SetMinimumValueText(value.ToString("g"));
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float MaxValue
        {
            get
            {
                if (!float.TryParse(m_textEditMaximum.Text, out var num))
                    return 0.0f;
                return num;
            }

            set => SetMaximumValueText(value.ToString("g"));
        }

        public bool ShowZeroToEightRevolutionsOption
        {
            // True only when all three controls report visible. Control.Visible also reflects
            // parent visibility, so this can read false before the pane is shown, even after
            // setting true.
            get => m_checkEditMaxRevolutions.Visible && m_checkEditMinRevolutions.Visible && m_labelControlRevolutionsHelpIcon.Visible;
            set
            {
                m_checkEditMinRevolutions.Visible = value;
                m_checkEditMaxRevolutions.Visible = value;
                m_labelControlRevolutionsHelpIcon.Visible = value;
            }
        }

        public bool MinMaxLinked
        {
            get => m_minMaxLinked;
            // Unlike the link click, setting this does not copy modes between rows and raises no
            // MinMaxLinkedChanged.
            set
            {
                m_minMaxLinked = value;
                UpdateControlStates();
            }
        }

        public PlotPropertiesWaveformXAxisRangePane()
        {
            InitializeComponent();
            // Replaces the help label's image with a 16 by 16 question icon and attaches the
            // revolutions tooltip.
            m_labelControlRevolutionsHelpIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
            m_labelControlRevolutionsHelpIcon.ToolTip = Resources.PlotPropertiesWaveformXAxisRangePane_RevolutionsToolTip;
            // Runs once the controls exist, so the text boxes' enabled state and the link image
            // match the initial radio and link state.
            UpdateControlStates();
        }

        internal bool CheckErrors()
        {
            // A box counts as faulty only while it is enabled, i.e. while its row is in Manual
            // mode.
            bool flag1 = m_textEditMinimum.Enabled && !float.TryParse(m_textEditMinimum.Text, out _);
            bool flag2 = m_textEditMaximum.Enabled && !float.TryParse(m_textEditMaximum.Text, out _);
            // Parse errors take precedence: if either box fails to parse, the range check is
            // skipped and only the parse messages are set.
            if (flag1 | flag2)
            {
                m_textEditMinimumErrorText = flag1 ? Resources.PlotProperties_Error_InvalidMinValue : string.Empty;
                m_textEditMaximumErrorText = flag2 ? Resources.PlotProperties_Error_InvalidMaxValue : string.Empty;
            }
            else
            {
                // The range check needs both boxes enabled. Equal values flag both boxes: min 5
                // and max 5 sets both messages, while min 3 and max 5 sets neither.
                m_textEditMinimumErrorText = m_textEditMinimum.Enabled && m_textEditMaximum.Enabled && MinValue >= (double) MaxValue ? Resources.PlotPropertiesGeneralPane_Error_MinValueBiggerThanMaxValue : string.Empty;
                m_textEditMaximumErrorText = m_textEditMinimum.Enabled && m_textEditMaximum.Enabled && MaxValue <= (double) MinValue ? Resources.PlotPropertiesGeneralPane_Error_MaxValueSmallerThanMinValue : string.Empty;
            }

            m_textEditMinimum.ErrorText = m_textEditMinimumErrorText;
            m_textEditMaximum.ErrorText = m_textEditMaximumErrorText;
            // Returns true if any error text is now set.
            return !string.IsNullOrEmpty(m_textEditMinimum.ErrorText) || !string.IsNullOrEmpty(m_textEditMaximum.ErrorText);
        }

        internal void SetFocusToFirstFieldWithError()
        {
            // Reads ErrorText, so it reflects the last CheckErrors call; the minimum box wins when
            // both are faulty.
            if (!string.IsNullOrEmpty(m_textEditMinimum.ErrorText))
                m_textEditMinimum.Focus();
            else if (!string.IsNullOrEmpty(m_textEditMaximum.ErrorText))
                m_textEditMaximum.Focus();
        }

        private void UpdateControlStates()
        {
            // Text boxes are editable only when their row is in Manual mode.
            m_textEditMaximum.Enabled = !m_checkEditMaxAuto.Checked && !m_checkEditMaxRevolutions.Checked;
            m_textEditMinimum.Enabled = !m_checkEditMinAuto.Checked && !m_checkEditMinRevolutions.Checked;
            m_pictureBoxLink.Image = m_minMaxLinked ? Resources.LinkClosed : Resources.LinkOpen;
            // Switching a row out of Manual empties its box, so MinValue or MaxValue then reads 0.
            if (m_checkEditMinAuto.Checked || m_checkEditMinRevolutions.Checked)
                SetMinimumValueText(string.Empty);
            if (!m_checkEditMaxAuto.Checked && !m_checkEditMaxRevolutions.Checked)
                return;
            SetMaximumValueText(string.Empty);
        }

        private void NotifyMinScaleModeChanged() => MinScaleModeChanged?.Invoke(this, System.EventArgs.Empty);

        private void NotifyMaxScaleModeChanged() => MaxScaleModeChanged?.Invoke(this, System.EventArgs.Empty);

        private void NotifyMinValueChanged() => MinValueChanged?.Invoke(this, System.EventArgs.Empty);

        private void NotifyMaxValueChanged() => MaxValueChanged?.Invoke(this, System.EventArgs.Empty);

        private void NotifyMinMaxLinkedChanged() => MinMaxLinkedChanged?.Invoke(this, System.EventArgs.Empty);

        private void SetMaximumValueText(string text)
        {
            // Detaching the handler around the write keeps programmatic text from switching the
            // row to Manual and raising MaxValueChanged.
            m_textEditMaximum.EditValueChanged -= new System.EventHandler(OnTextEditMaximumEditValueChanged);
            m_textEditMaximum.Text = text;
            m_textEditMaximum.EditValueChanged += new System.EventHandler(OnTextEditMaximumEditValueChanged);
        }

        private void SetMinimumValueText(string text)
        {
            m_textEditMinimum.EditValueChanged -= new System.EventHandler(OnTextEditMinimumEditValueChanged);
            m_textEditMinimum.Text = text;
            m_textEditMinimum.EditValueChanged += new System.EventHandler(OnTextEditMinimumEditValueChanged);
        }

        private void OnRbMinCheckedChanged(object sender, System.EventArgs e)
        {
            // When linked, the maximum row adopts the new minimum mode. If that changes a maximum
            // radio, its handler copies the same mode back, which leaves the minimum row as it is.
            if (m_minMaxLinked)
                MaxScaleMode = MinScaleMode;
            UpdateControlStates();
            NotifyMinScaleModeChanged();
        }

        private void OnRbMaxCheckedChanged(object sender, System.EventArgs e)
        {
            if (m_minMaxLinked)
                MinScaleMode = MaxScaleMode;
            UpdateControlStates();
            NotifyMaxScaleModeChanged();
        }

        private void OnPicLinkClick(object sender, System.EventArgs e)
        {
            m_minMaxLinked = !m_minMaxLinked;
            // On linking, the maximum row's mode wins: min Auto with max Manual leaves both
            // Manual. Unlinking leaves both modes as they are.
            if (m_minMaxLinked && MinScaleMode != MaxScaleMode)
                MinScaleMode = MaxScaleMode;
            UpdateControlStates();
            NotifyMinMaxLinkedChanged();
        }

        private void OnTextEditMaximumEditValueChanged(object sender, EventArgs e)
        {
            // Any edit, even one that fails to parse, switches the row to Manual first. That runs
            // UpdateControlStates, which keeps the text because the row is now Manual.
            MaxScaleMode = ScaleMode.Manual;
            // Partial input such as "-" or "1e" raises no MaxValueChanged.
            if (!float.TryParse(m_textEditMaximum.Text, out var num))
                return;
            NotifyMaxValueChanged();
        }

        private void OnTextEditMinimumEditValueChanged(object sender, EventArgs e)
        {
            // Same order as the maximum handler: Manual first, then the event only for parseable
            // text.
            MinScaleMode = ScaleMode.Manual;
            if (!float.TryParse(m_textEditMinimum.Text, out var num))
                return;
            NotifyMinValueChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Row 0 holds the minimum controls and row 1 the maximum ones, across columns 0 to 4; the
        /// link picture and help icon span both rows in column 5. Each row's three radios share a
        /// RadioGroupIndex (1 for minimum, 0 for maximum) and one CheckedChanged handler. The text
        /// boxes have CausesValidation off, leaving checks to CheckErrors.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PlotPropertiesWaveformXAxisRangePane));
            m_tableLayoutPanelMain = new TableLayoutPanel();
            m_labelControlRevolutionsHelpIcon = new DevExpress.XtraEditors.LabelControl();
            m_checkEditMaxAuto = new DevExpress.XtraEditors.CheckEdit();
            m_checkEditMaxManual = new DevExpress.XtraEditors.CheckEdit();
            m_labelControlMaximum = new DevExpress.XtraEditors.LabelControl();
            m_labelControlMinimum = new DevExpress.XtraEditors.LabelControl();
            m_textEditMaximum = new ch.AlraBex.Lantaria.Winform.Controls.LantariaFloatTextEdit();
            m_textEditMinimum = new ch.AlraBex.Lantaria.Winform.Controls.LantariaFloatTextEdit();
            m_checkEditMaxRevolutions = new DevExpress.XtraEditors.CheckEdit();
            m_checkEditMinManual = new DevExpress.XtraEditors.CheckEdit();
            m_checkEditMinAuto = new DevExpress.XtraEditors.CheckEdit();
            m_checkEditMinRevolutions = new DevExpress.XtraEditors.CheckEdit();
            m_pictureBoxLink = new PictureBox();
            m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (m_checkEditMaxAuto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (m_checkEditMaxManual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (m_textEditMaximum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (m_textEditMinimum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (m_checkEditMaxRevolutions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (m_checkEditMinManual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (m_checkEditMinAuto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (m_checkEditMinRevolutions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (m_pictureBoxLink)).BeginInit();
            SuspendLayout();
            m_tableLayoutPanelMain.AutoSize = true;
            m_tableLayoutPanelMain.ColumnCount = 7;
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            m_tableLayoutPanelMain.Controls.Add(m_labelControlRevolutionsHelpIcon, 5, 0);
            m_tableLayoutPanelMain.Controls.Add(m_checkEditMaxAuto, 3, 1);
            m_tableLayoutPanelMain.Controls.Add(m_checkEditMaxManual, 2, 1);
            m_tableLayoutPanelMain.Controls.Add(m_labelControlMaximum, 0, 1);
            m_tableLayoutPanelMain.Controls.Add(m_labelControlMinimum, 0, 0);
            m_tableLayoutPanelMain.Controls.Add(m_textEditMaximum, 1, 1);
            m_tableLayoutPanelMain.Controls.Add(m_textEditMinimum, 1, 0);
            m_tableLayoutPanelMain.Controls.Add(m_checkEditMaxRevolutions, 4, 1);
            m_tableLayoutPanelMain.Controls.Add(m_checkEditMinManual, 2, 0);
            m_tableLayoutPanelMain.Controls.Add(m_checkEditMinAuto, 3, 0);
            m_tableLayoutPanelMain.Controls.Add(m_checkEditMinRevolutions, 4, 0);
            m_tableLayoutPanelMain.Controls.Add(m_pictureBoxLink, 5, 0);
            m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            m_tableLayoutPanelMain.Location = new Point(0, 0);
            m_tableLayoutPanelMain.Margin = new Padding(0);
            m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            m_tableLayoutPanelMain.RowCount = 2;
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            m_tableLayoutPanelMain.Size = new Size(453, 52);
            m_tableLayoutPanelMain.TabIndex = 0;
            m_labelControlRevolutionsHelpIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.False;
            m_labelControlRevolutionsHelpIcon.Anchor = AnchorStyles.Left;
            m_labelControlRevolutionsHelpIcon.Location = new Point(366, 16);
            m_labelControlRevolutionsHelpIcon.Margin = new Padding(0);
            m_labelControlRevolutionsHelpIcon.MaximumSize = new Size(20, 20);
            m_labelControlRevolutionsHelpIcon.MinimumSize = new Size(20, 20);
            m_labelControlRevolutionsHelpIcon.Name = "m_labelControlRevolutionsHelpIcon";
            m_tableLayoutPanelMain.SetRowSpan(m_labelControlRevolutionsHelpIcon, 2);
            m_labelControlRevolutionsHelpIcon.Size = new Size(20, 20);
            m_labelControlRevolutionsHelpIcon.TabIndex = 12;
            m_checkEditMaxAuto.Anchor = AnchorStyles.Left;
            m_checkEditMaxAuto.Location = new Point(206, 29);
            m_checkEditMaxAuto.Name = "m_checkEditMaxAuto";
            m_checkEditMaxAuto.Properties.AutoWidth = true;
            m_checkEditMaxAuto.Properties.Caption = "Auto";
            m_checkEditMaxAuto.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            m_checkEditMaxAuto.Properties.RadioGroupIndex = 0;
            m_checkEditMaxAuto.Size = new Size(46, 19);
            m_checkEditMaxAuto.TabIndex = 7;
            m_checkEditMaxAuto.TabStop = false;
            m_checkEditMaxAuto.CheckedChanged += new System.EventHandler(OnRbMaxCheckedChanged);
            m_checkEditMaxManual.Anchor = AnchorStyles.Left;
            m_checkEditMaxManual.Location = new Point(143, 29);
            m_checkEditMaxManual.Name = "m_checkEditMaxManual";
            m_checkEditMaxManual.Properties.AutoWidth = true;
            m_checkEditMaxManual.Properties.Caption = "Manual";
            m_checkEditMaxManual.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            m_checkEditMaxManual.Properties.RadioGroupIndex = 0;
            m_checkEditMaxManual.Size = new Size(57, 19);
            m_checkEditMaxManual.TabIndex = 6;
            m_checkEditMaxManual.TabStop = false;
            m_checkEditMaxManual.CheckedChanged += new System.EventHandler(OnRbMaxCheckedChanged);
            m_labelControlMaximum.Anchor = AnchorStyles.Left;
            m_labelControlMaximum.Location = new Point(3, 32);
            m_labelControlMaximum.Name = "m_labelControlMaximum";
            m_labelControlMaximum.Size = new Size(48, 13);
            m_labelControlMaximum.TabIndex = 0;
            m_labelControlMaximum.Text = "Maximum:";
            m_labelControlMinimum.Anchor = AnchorStyles.Left;
            m_labelControlMinimum.Location = new Point(3, 6);
            m_labelControlMinimum.Name = "m_labelControlMinimum";
            m_labelControlMinimum.Size = new Size(44, 13);
            m_labelControlMinimum.TabIndex = 1;
            m_labelControlMinimum.Text = "Minimum:";
            m_textEditMaximum.CausesValidation = false;
            m_textEditMaximum.Dock = DockStyle.Fill;
            m_textEditMaximum.Location = new Point(57, 29);
            m_textEditMaximum.Name = "m_textEditMaximum";
            m_textEditMaximum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            m_textEditMaximum.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            m_textEditMaximum.Size = new Size(80, 20);
            m_textEditMaximum.TabIndex = 5;
            m_textEditMaximum.EditValueChanged += new System.EventHandler(OnTextEditMaximumEditValueChanged);
            m_textEditMinimum.CausesValidation = false;
            m_textEditMinimum.Dock = DockStyle.Fill;
            m_textEditMinimum.Location = new Point(57, 3);
            m_textEditMinimum.Name = "m_textEditMinimum";
            m_textEditMinimum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            m_textEditMinimum.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            m_textEditMinimum.Size = new Size(80, 20);
            m_textEditMinimum.TabIndex = 1;
            m_textEditMinimum.EditValueChanged += new System.EventHandler(OnTextEditMinimumEditValueChanged);
            m_checkEditMaxRevolutions.Anchor = AnchorStyles.Left;
            m_checkEditMaxRevolutions.Location = new Point(258, 29);
            m_checkEditMaxRevolutions.Name = "m_checkEditMaxRevolutions";
            m_checkEditMaxRevolutions.Properties.AutoWidth = true;
            m_checkEditMaxRevolutions.Properties.Caption = "0..8 rev.";
            m_checkEditMaxRevolutions.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            m_checkEditMaxRevolutions.Properties.RadioGroupIndex = 0;
            m_checkEditMaxRevolutions.Size = new Size(85, 19);
            m_checkEditMaxRevolutions.TabIndex = 8;
            m_checkEditMaxRevolutions.TabStop = false;
            m_checkEditMaxRevolutions.CheckedChanged += new System.EventHandler(OnRbMaxCheckedChanged);
            m_checkEditMinManual.Anchor = AnchorStyles.Left;
            m_checkEditMinManual.Location = new Point(143, 3);
            m_checkEditMinManual.Name = "m_checkEditMinManual";
            m_checkEditMinManual.Properties.AutoWidth = true;
            m_checkEditMinManual.Properties.Caption = "Manual";
            m_checkEditMinManual.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            m_checkEditMinManual.Properties.RadioGroupIndex = 1;
            m_checkEditMinManual.Size = new Size(57, 19);
            m_checkEditMinManual.TabIndex = 2;
            m_checkEditMinManual.TabStop = false;
            m_checkEditMinManual.CheckedChanged += new System.EventHandler(OnRbMinCheckedChanged);
            m_checkEditMinAuto.Anchor = AnchorStyles.Left;
            m_checkEditMinAuto.Location = new Point(206, 3);
            m_checkEditMinAuto.Name = "m_checkEditMinAuto";
            m_checkEditMinAuto.Properties.AutoWidth = true;
            m_checkEditMinAuto.Properties.Caption = "Auto";
            m_checkEditMinAuto.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            m_checkEditMinAuto.Properties.RadioGroupIndex = 1;
            m_checkEditMinAuto.Size = new Size(46, 19);
            m_checkEditMinAuto.TabIndex = 3;
            m_checkEditMinAuto.TabStop = false;
            m_checkEditMinAuto.CheckedChanged += new System.EventHandler(OnRbMinCheckedChanged);
            m_checkEditMinRevolutions.Anchor = AnchorStyles.Left;
            m_checkEditMinRevolutions.Location = new Point(258, 3);
            m_checkEditMinRevolutions.Name = "m_checkEditMinRevolutions";
            m_checkEditMinRevolutions.Properties.AutoWidth = true;
            m_checkEditMinRevolutions.Properties.Caption = "0..8 Rev";
            m_checkEditMinRevolutions.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            m_checkEditMinRevolutions.Properties.RadioGroupIndex = 1;
            m_checkEditMinRevolutions.Size = new Size(85, 19);
            m_checkEditMinRevolutions.TabIndex = 4;
            m_checkEditMinRevolutions.TabStop = false;
            m_checkEditMinRevolutions.CheckedChanged += new System.EventHandler(OnRbMinCheckedChanged);
            m_pictureBoxLink.Anchor = AnchorStyles.None;
            m_pictureBoxLink.Image = (Image)resources.GetObject("m_pictureBoxLink.Image");
            m_pictureBoxLink.Location = new Point(349, 6);
            m_pictureBoxLink.Name = "m_pictureBoxLink";
            m_tableLayoutPanelMain.SetRowSpan(m_pictureBoxLink, 2);
            m_pictureBoxLink.Size = new Size(14, 40);
            m_pictureBoxLink.TabIndex = 10;
            m_pictureBoxLink.TabStop = false;
            m_pictureBoxLink.Click += new System.EventHandler(OnPicLinkClick);
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(m_tableLayoutPanelMain);
            Name = "PlotPropertiesWaveformXAxisRangePane";
            Size = new Size(453, 52);
            m_tableLayoutPanelMain.ResumeLayout(false);
            m_tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (m_checkEditMaxAuto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (m_checkEditMaxManual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (m_textEditMaximum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (m_textEditMinimum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (m_checkEditMaxRevolutions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (m_checkEditMinManual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (m_checkEditMinAuto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (m_checkEditMinRevolutions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (m_pictureBoxLink)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
