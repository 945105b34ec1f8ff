/*
 * A WinForms pane for editing the minimum and maximum of a value axis range. Each bound has a
 * scale mode picked from radio-style check edits for Manual, Auto and Fdr, where Fdr is shown only
 * when AllowFdr is set, plus a numeric text box that is enabled unless Auto is picked. The radio,
 * text and link handlers keep mode and text consistent through UpdateControlStates and then raise
 * the matching change event. A clickable link picture can tie the two modes so that changing one
 * copies it to the other. Owners call CheckErrors before accepting input, then
 * SetFocusToFirstFieldWithError.
 */
using ch.AlraBex.Lantaria.Client.Plot.Properties;







using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
	/// <summary>
	/// Plot properties scale range pane.
	/// </summary>
	public class PlotPropertiesValueAxisRangePane : XtraUserControl
	{
		/// <summary>
		/// Scale mode events are raised from the radio handlers, so setting MinScaleMode or
		/// MaxScaleMode from code also raises them. Value events come from typed text, and
		/// MinMaxLinkedChanged comes only from the picture click.
		/// </summary>
		public event EventHandler MinScaleModeChanged;
		public event EventHandler MaxScaleModeChanged;
		public event EventHandler MinValueChanged;
		public event EventHandler MaxValueChanged;
		public event EventHandler MinMaxLinkedChanged;

		/// <summary>
		/// Gets or sets the max scale mode.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ScaleMode MaxScaleMode
		{
			get
			{
				if (!m_checkEditMaxFdr.Checked)
				{
					return m_checkEditMaxManual.Checked ? ScaleMode.Manual : ScaleMode.Auto;
				}
				return ScaleMode.Auto;
			}
			set
			{
				// All max check edits share RadioGroupIndex 0, so checking one unchecks the
				// others, and the resulting CheckedChanged runs OnRbMaxCheckedChanged.
				switch (value)
				{
					case ScaleMode.Auto:
						{
							m_checkEditMaxAuto.Checked = true;
							break;
						}
					case ScaleMode.FullDisplayRange:
						{
							// FullDisplayRange is rejected while AllowFdr is false, because its
							// radio is hidden then.
							if (!AllowFdr)
								throw new InvalidOperationException("Max scale mode Fdr not supported by this edit control.");
							m_checkEditMaxFdr.Checked = true;
							break;
						}
					case ScaleMode.Manual:
						{
							m_checkEditMaxManual.Checked = true;
							break;
						}
					default:
						{
							throw new NotSupportedException(String.Format("Max scale mode {0} not supported.", value));
						}
				}
				UpdateControlStates();
			}
		}

		/// <summary>
		/// Gets or sets the min scale mode.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ScaleMode MinScaleMode
		{
			get
			{
				if (!m_checkEditMinFdr.Checked)
				{
					return m_checkEditMinManual.Checked ? ScaleMode.Manual : ScaleMode.Auto;
				}
				return ScaleMode.Auto;
			}
			set
			{
				switch (value)
				{
					case ScaleMode.Auto:
						{
							m_checkEditMinAuto.Checked = true;
							break;
						}
					case ScaleMode.FullDisplayRange:
						{
							if (!AllowFdr)
								throw new InvalidOperationException("Min scale mode Fdr not supported by this edit control.");
							m_checkEditMinFdr.Checked = true;
							break;
						}
					case ScaleMode.Manual:
						{
							m_checkEditMinManual.Checked = true;
							break;
						}
					default:
						{
							throw new NotSupportedException(String.Format("Min scale mode {0} not supported.", value));
						}
				}
				UpdateControlStates();
			}
		}

		/// <summary>
		/// Gets or sets the min value.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public float MinValue
		{
			get
			{
				// Text that does not parse reads as 0, including the empty text written while Auto
				// is chosen.
				if (!float.TryParse(m_textEditMinimum.Text, out var value))
				{
					return 0f;
				}
				return value;
			}
			set
			{
				// Formats with one decimal, so 3.14159f is shown as "3.1" and reads back as 3.1.
				// Writing through SetMinimumValueText keeps the write from switching the mode to
				// Manual.
				SetMinimumValueText(value.ToString("f1"));
			}
		}

		/// <summary>
		/// Gets or sets the max value.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public float MaxValue
		{
			get
			{
				if (!float.TryParse(m_textEditMaximum.Text, out var value))
				{
					return 0f;
				}
				return value;
			}
			set
			{
				SetMaximumValueText(value.ToString("f1"));
			}
		}

		/// <summary>
		/// Gets or sets the min max linked status.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool MinMaxLinked
		{
			get
			{
				return m_minMaxLinked;
			}
			set
			{
				// Unlike a click on the link picture, this setter raises no MinMaxLinkedChanged
				// and does not align the two modes; it only refreshes the link image.
				m_minMaxLinked = value;
				UpdateControlStates();
			}
		}
		
		/// <summary>
		/// Gets or sets a value whether Fdr as min or max scale mode is allowed. Default is false.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AllowFdr
		{
			get
			{
				return m_allowFdr;
			}
			set
			{
				// An unchanged value returns early and skips the control refresh.
				if (m_allowFdr.Equals(value))
				{
					return;
				}
				m_allowFdr = value;
				UpdateControlStates();
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public PlotPropertiesValueAxisRangePane()
		{
			InitializeComponent();
			// These text handlers are attached here rather than in InitializeComponent, and the
			// Set*ValueText helpers detach and reattach exactly these handlers.
			m_textEditMaximum.EditValueChanged += OnTextEditMaximumNumberValidated;
			m_textEditMinimum.EditValueChanged += OnTextEditMinimumNumberValidated;
			m_textEditMaximum.Leave += OnNumericTextEditLeave;
			m_textEditMinimum.Leave += OnNumericTextEditLeave;
			// Applies the initial radio state to the box enablement, the Fdr visibility and the
			// link image.
			UpdateControlStates();
		}

		/// <summary>
		/// Check the user input for errors.
		/// </summary>
		/// <returns> <see langword="true"/>, if this tab has some erros; otherwise <see langword="false"/> </returns>
		internal bool CheckErrors()
		{
			// Validate commits pending edit text so the parse below sees what was typed. Disabled
			// boxes (Auto mode) are skipped and never get an error.
			if (m_textEditMinimum.Enabled)
				m_textEditMinimum.Validate();
			if (m_textEditMaximum.Enabled)
				m_textEditMaximum.Validate();
			
			var minIsNotValid = m_textEditMinimum.Enabled && !Single.TryParse(m_textEditMinimum.Text, out _);
			var maxIsNotValid = m_textEditMaximum.Enabled && !Single.TryParse(m_textEditMaximum.Text, out _);
			
			// A parse failure takes precedence over the order check, and only the unparseable box
			// gets a message.
			if (minIsNotValid || maxIsNotValid)
			{
				m_textEditMinimumErrorText = minIsNotValid ? Resources.PlotProperties_Error_InvalidMinValue : string.Empty;
				m_textEditMaximumErrorText = maxIsNotValid ? Resources.PlotProperties_Error_InvalidMaxValue : string.Empty;
			}
			else
			{
				// The order test is strict: min 5 with max 5 marks both boxes, while min 4 with
				// max 5 marks neither.
				m_textEditMinimumErrorText = m_textEditMinimum.Enabled && 
				                             m_textEditMaximum.Enabled &&
				                             MinValue >= MaxValue 
					? Resources.PlotPropertiesGeneralPane_Error_MinValueBiggerThanMaxValue
					: string.Empty;
				m_textEditMaximumErrorText = m_textEditMinimum.Enabled &&
				                             m_textEditMaximum.Enabled &&
				                             MaxValue <= MinValue
					? Resources.PlotPropertiesGeneralPane_Error_MaxValueSmallerThanMinValue
					: string.Empty;
			}

			m_textEditMinimum.ErrorText = m_textEditMinimumErrorText;
			m_textEditMaximum.ErrorText = m_textEditMaximumErrorText;

			// Returns true when either box carries an error message, which is the same state
			// SetFocusToFirstFieldWithError reads.
			return !string.IsNullOrEmpty(m_textEditMinimum.ErrorText) || !string.IsNullOrEmpty(m_textEditMaximum.ErrorText);
		}

		/// <summary>
		/// Depends on the ErrorText left by the last CheckErrors call. The minimum box wins when
		/// both have errors, and nothing happens when neither does.
		/// </summary>
		internal void SetFocusToFirstFieldWithError()
		{
			if (!string.IsNullOrEmpty(m_textEditMinimum.ErrorText))
			{
				m_textEditMinimum.Focus();
			}
			else if (!string.IsNullOrEmpty(m_textEditMaximum.ErrorText))
			{
				m_textEditMaximum.Focus();
			}
		}
		
		/// <summary>
		/// Update the visibility and states of this pane and all of its child controls.
		/// </summary>
		private void UpdateControlStates()
		{
			// A bound's box stays editable in Manual and Fdr modes; only Auto disables it.
			m_textEditMaximum.Enabled = !m_checkEditMaxAuto.Checked;
			m_textEditMinimum.Enabled = !m_checkEditMinAuto.Checked;
			m_checkEditMinFdr.Visible = m_allowFdr;
			m_checkEditMaxFdr.Visible = m_allowFdr;
			m_pictureBoxLink.Image = m_minMaxLinked ? Resources.LinkClosed : Resources.LinkOpen;

			// Clearing goes through the Set*ValueText helpers so the empty text does not fire the
			// edit handlers, which would force the mode back to Manual.
			if (m_checkEditMinAuto.Checked)
			{
				SetMinimumValueText(string.Empty);
			}

			if (m_checkEditMaxAuto.Checked)
			{
				SetMaximumValueText(string.Empty);
			}
		}

		/// <summary>
		/// Each Notify method raises its event only when a handler is subscribed, with this pane as
		/// sender.
		/// </summary>
		private void NotifyMinScaleModeChanged()
		{
			if (MinScaleModeChanged != null)
			{
				MinScaleModeChanged(this, EventArgs.Empty);
			}
		}

		private void NotifyMaxScaleModeChanged()
		{
			if (MaxScaleModeChanged != null)
			{
				MaxScaleModeChanged(this, EventArgs.Empty);
			}
		}

		private void NotifyMinValueChanged()
		{
			if (MinValueChanged != null)
			{
				MinValueChanged(this, EventArgs.Empty);
			}
		}

		private void NotifyMaxValueChanged()
		{
			if (MaxValueChanged != null)
			{
				MaxValueChanged(this, EventArgs.Empty);
			}
		}

		private void NotifyMinMaxLinkedChanged()
		{
			if (MinMaxLinkedChanged != null)
			{
				MinMaxLinkedChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Set text in the textbox of max scale value.
		/// </summary>
		/// <param name="text">The text to set.</param>
		private void SetMaximumValueText(string text)
		{
			// The handler is detached while writing, so a programmatic text change neither
			// switches MaxScaleMode to Manual nor raises MaxValueChanged.
			m_textEditMaximum.EditValueChanged -= OnTextEditMaximumNumberValidated;
			m_textEditMaximum.Text = text;
			m_textEditMaximum.EditValueChanged += OnTextEditMaximumNumberValidated;
		}

		/// <summary>
		/// Set text in the textbox of min scale value.
		/// </summary>
		/// <param name="text">The text to set.</param>
		private void SetMinimumValueText(string text)
		{
			// Same detach-write-reattach pattern as SetMaximumValueText, applied to the minimum
			// box.
			m_textEditMinimum.EditValueChanged -= OnTextEditMinimumNumberValidated;
			m_textEditMinimum.Text = text;
			m_textEditMinimum.EditValueChanged += OnTextEditMinimumNumberValidated;
		}

		#region Event handlers
		private void OnRbMinCheckedChanged(object sender, EventArgs e)
		{
			// While linked, the max group is given the same mode, which checks a max radio and
			// runs OnRbMaxCheckedChanged in turn.
			if (m_minMaxLinked)
			{
				MaxScaleMode = MinScaleMode;
			}
			
			UpdateControlStates();
			
			NotifyMinScaleModeChanged();
		}

		/// <summary>
		/// Mirror of OnRbMinCheckedChanged: while linked, the min group follows the max group.
		/// </summary>
		private void OnRbMaxCheckedChanged(object sender, EventArgs e)
		{
			if (m_minMaxLinked)
			{
				MinScaleMode = MaxScaleMode;
			}

			UpdateControlStates();
			
			NotifyMaxScaleModeChanged();
		}

		private void OnPicLinkClick(object sender, EventArgs e)
		{
			// Linking copies the max mode onto min, so max wins when the two differ; unlinking
			// leaves both modes as they are.
			m_minMaxLinked = !m_minMaxLinked;

			if (m_minMaxLinked && MinScaleMode != MaxScaleMode)
			{
				MinScaleMode = MaxScaleMode;
			}

			UpdateControlStates();

			NotifyMinMaxLinkedChanged();
		}

		private void OnTextEditMaximumNumberValidated(object sender, EventArgs e)
		{
			// Typing in the box implies a manual bound, so the mode is switched to Manual before
			// MaxValueChanged is raised.
			MaxScaleMode = ScaleMode.Manual;
			
			NotifyMaxValueChanged();
		}

		private void OnTextEditMinimumNumberValidated(object sender, EventArgs e)
		{
			// Same as the maximum handler: typing switches the minimum to Manual before
			// MinValueChanged is raised.
			MinScaleMode = ScaleMode.Manual;
			
			NotifyMinValueChanged();
		}

		private void OnNumericTextEditLeave(object sender, EventArgs e)
		{
			// A value might still be in edit mode while the OnLeave or OnValidating event runs.
			// Therefore, force validation now, before the control lost focus.
			// If the values were not validated, DevExpress would remove invalid characters like ","
			// from the displayed value when the control lost focus and thus indicate an incorrect
			// value.
			if (sender is ch.AlraBex.Lantaria.Winform.Controls.LantariaNumericTextEdit tb)
			{
				tb.Validate();
			}
		}
		#endregion

		/// <summary>
		/// Handler for disposing.
		/// </summary>
		/// <param name="disposing"><see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose, not from the finalizer path.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a 7-column, 2-row table with the minimum controls in row 0 and the maximum
		/// controls in row 1, ordered as label, text box, Manual, Auto and Fdr. The link picture
		/// sits in column 5 and spans both rows. Max radios use RadioGroupIndex 0 and min radios
		/// use index 1, and each radio's CheckedChanged goes to the handler for its own bound.
		/// </summary>
		private void InitializeComponent()
        {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PlotPropertiesValueAxisRangePane));
			this.m_tableLayoutPanelMain = new TableLayoutPanel();
			this.m_checkEditMaxAuto = new CheckEdit();
			this.m_checkEditMaxManual = new CheckEdit();
			this.m_labelControlMaximum = new LabelControl();
			this.m_labelControlMinimum = new LabelControl();
			this.m_textEditMaximum = new ch.AlraBex.Lantaria.Winform.Controls.LantariaFloatTextEdit();
			this.m_textEditMinimum = new ch.AlraBex.Lantaria.Winform.Controls.LantariaFloatTextEdit();
			this.m_checkEditMaxFdr = new CheckEdit();
			this.m_checkEditMinManual = new CheckEdit();
			this.m_checkEditMinAuto = new CheckEdit();
			this.m_checkEditMinFdr = new CheckEdit();
			this.m_pictureBoxLink = new PictureBox();
			this.m_tableLayoutPanelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditMaxAuto.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditMaxManual.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_textEditMaximum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_textEditMinimum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditMaxFdr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditMinManual.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditMinAuto.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditMinFdr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxLink)).BeginInit();
			this.SuspendLayout();
			// 
			// m_tableLayoutPanelMain
			// 
			this.m_tableLayoutPanelMain.AutoSize = true;
			this.m_tableLayoutPanelMain.ColumnCount = 7;
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize, 100F));
			this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditMaxAuto, 3, 1);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditMaxManual, 2, 1);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlMaximum, 0, 1);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlMinimum, 0, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_textEditMaximum, 1, 1);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_textEditMinimum, 1, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditMaxFdr, 4, 1);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditMinManual, 2, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditMinAuto, 3, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditMinFdr, 4, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_pictureBoxLink, 5, 0);
			this.m_tableLayoutPanelMain.Dock = DockStyle.Fill;
			this.m_tableLayoutPanelMain.Location = new Point(0, 0);
			this.m_tableLayoutPanelMain.Margin = new Padding(0);
			this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
			this.m_tableLayoutPanelMain.RowCount = 2;
			this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
			this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
			this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
			this.m_tableLayoutPanelMain.Size = new Size(453, 52);
			this.m_tableLayoutPanelMain.TabIndex = 0;
			// 
			// m_checkEditMaxAuto
			// 
			this.m_checkEditMaxAuto.Anchor = AnchorStyles.Left;
			this.m_checkEditMaxAuto.Location = new Point(206, 29);
			this.m_checkEditMaxAuto.Name = "m_checkEditMaxAuto";
			this.m_checkEditMaxAuto.Properties.AutoWidth = true;
			this.m_checkEditMaxAuto.Properties.Caption = "Auto";
			this.m_checkEditMaxAuto.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.m_checkEditMaxAuto.Properties.RadioGroupIndex = 0;
			this.m_checkEditMaxAuto.Size = new Size(46, 19);
			this.m_checkEditMaxAuto.TabIndex = 7;
			this.m_checkEditMaxAuto.TabStop = false;
			this.m_checkEditMaxAuto.CheckedChanged += new EventHandler(this.OnRbMaxCheckedChanged);
			// 
			// m_checkEditMaxManual
			// 
			this.m_checkEditMaxManual.Anchor = AnchorStyles.Left;
			this.m_checkEditMaxManual.Location = new Point(143, 29);
			this.m_checkEditMaxManual.Name = "m_checkEditMaxManual";
			this.m_checkEditMaxManual.Properties.AutoWidth = true;
			this.m_checkEditMaxManual.Properties.Caption = "Manual";
			this.m_checkEditMaxManual.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.m_checkEditMaxManual.Properties.RadioGroupIndex = 0;
			this.m_checkEditMaxManual.Size = new Size(57, 19);
			this.m_checkEditMaxManual.TabIndex = 6;
			this.m_checkEditMaxManual.TabStop = false;
			this.m_checkEditMaxManual.CheckedChanged += new EventHandler(this.OnRbMaxCheckedChanged);
			// 
			// m_labelControlMaximum
			// 
			this.m_labelControlMaximum.Anchor = AnchorStyles.Left;
			this.m_labelControlMaximum.Location = new Point(3, 32);
			this.m_labelControlMaximum.Name = "m_labelControlMaximum";
			this.m_labelControlMaximum.Size = new Size(48, 13);
			this.m_labelControlMaximum.TabIndex = 0;
			this.m_labelControlMaximum.Text = "Maximum";
			// 
			// m_labelControlMinimum
			// 
			this.m_labelControlMinimum.Anchor = AnchorStyles.Left;
			this.m_labelControlMinimum.Location = new Point(3, 6);
			this.m_labelControlMinimum.Name = "m_labelControlMinimum";
			this.m_labelControlMinimum.Size = new Size(44, 13);
			this.m_labelControlMinimum.TabIndex = 1;
			this.m_labelControlMinimum.Text = "Minimum";
			// 
			// m_textEditMaximum
			// 
			this.m_textEditMaximum.CausesValidation = false;
			this.m_textEditMaximum.Dock = DockStyle.Fill;
			this.m_textEditMaximum.Location = new Point(57, 29);
			this.m_textEditMaximum.Name = "m_textEditMaximum";
			this.m_textEditMaximum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.m_textEditMaximum.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.m_textEditMaximum.Size = new Size(80, 20);
			this.m_textEditMaximum.TabIndex = 5;
			// 
			// m_textEditMinimum
			// 
			this.m_textEditMinimum.CausesValidation = false;
			this.m_textEditMinimum.Dock = DockStyle.Fill;
			this.m_textEditMinimum.Location = new Point(57, 3);
			this.m_textEditMinimum.Name = "m_textEditMinimum";
			this.m_textEditMinimum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.m_textEditMinimum.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.m_textEditMinimum.Size = new Size(80, 20);
			this.m_textEditMinimum.TabIndex = 1;
			// 
			// m_checkEditMaxFdr
			// 
			this.m_checkEditMaxFdr.Anchor = AnchorStyles.Left;
			this.m_checkEditMaxFdr.Location = new Point(258, 29);
			this.m_checkEditMaxFdr.Name = "m_checkEditMaxFdr";
			this.m_checkEditMaxFdr.Properties.AutoWidth = true;
			this.m_checkEditMaxFdr.Properties.Caption = "Fdr";
			this.m_checkEditMaxFdr.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.m_checkEditMaxFdr.Properties.RadioGroupIndex = 0;
			this.m_checkEditMaxFdr.Size = new Size(106, 19);
			this.m_checkEditMaxFdr.TabIndex = 8;
			this.m_checkEditMaxFdr.TabStop = false;
			this.m_checkEditMaxFdr.CheckedChanged += new EventHandler(this.OnRbMaxCheckedChanged);
			// 
			// m_checkEditMinManual
			// 
			this.m_checkEditMinManual.Anchor = AnchorStyles.Left;
			this.m_checkEditMinManual.Location = new Point(143, 3);
			this.m_checkEditMinManual.Name = "m_checkEditMinManual";
			this.m_checkEditMinManual.Properties.AutoWidth = true;
			this.m_checkEditMinManual.Properties.Caption = "Manual";
			this.m_checkEditMinManual.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.m_checkEditMinManual.Properties.RadioGroupIndex = 1;
			this.m_checkEditMinManual.Size = new Size(57, 19);
			this.m_checkEditMinManual.TabIndex = 2;
			this.m_checkEditMinManual.TabStop = false;
			this.m_checkEditMinManual.CheckedChanged += new EventHandler(this.OnRbMinCheckedChanged);
			// 
			// m_checkEditMinAuto
			// 
			this.m_checkEditMinAuto.Anchor = AnchorStyles.Left;
			this.m_checkEditMinAuto.Location = new Point(206, 3);
			this.m_checkEditMinAuto.Name = "m_checkEditMinAuto";
			this.m_checkEditMinAuto.Properties.AutoWidth = true;
			this.m_checkEditMinAuto.Properties.Caption = "Auto";
			this.m_checkEditMinAuto.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.m_checkEditMinAuto.Properties.RadioGroupIndex = 1;
			this.m_checkEditMinAuto.Size = new Size(46, 19);
			this.m_checkEditMinAuto.TabIndex = 3;
			this.m_checkEditMinAuto.TabStop = false;
			this.m_checkEditMinAuto.CheckedChanged += new EventHandler(this.OnRbMinCheckedChanged);
			// 
			// m_checkEditMinFdr
			// 
			this.m_checkEditMinFdr.Anchor = AnchorStyles.Left;
			this.m_checkEditMinFdr.Location = new Point(258, 3);
			this.m_checkEditMinFdr.Name = "m_checkEditMinFdr";
			this.m_checkEditMinFdr.Properties.AutoWidth = true;
			this.m_checkEditMinFdr.Properties.Caption = "Fdr";
			this.m_checkEditMinFdr.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.m_checkEditMinFdr.Properties.RadioGroupIndex = 1;
			this.m_checkEditMinFdr.Size = new Size(106, 19);
			this.m_checkEditMinFdr.TabIndex = 4;
			this.m_checkEditMinFdr.TabStop = false;
			this.m_checkEditMinFdr.CheckedChanged += new EventHandler(this.OnRbMinCheckedChanged);
			// 
			// m_pictureBoxLink
			// 
			this.m_pictureBoxLink.Anchor = AnchorStyles.None;
			this.m_pictureBoxLink.Image = ((Image)(resources.GetObject("m_pictureBoxLink.Image")));
			this.m_pictureBoxLink.Location = new Point(370, 6);
			this.m_pictureBoxLink.Name = "m_pictureBoxLink";
			this.m_tableLayoutPanelMain.SetRowSpan(this.m_pictureBoxLink, 2);
			this.m_pictureBoxLink.Size = new Size(14, 40);
			this.m_pictureBoxLink.TabIndex = 10;
			this.m_pictureBoxLink.TabStop = false;
			this.m_pictureBoxLink.Click += new EventHandler(this.OnPicLinkClick);
			// 
			// LantariaPlotPropertiesScaleRangePane
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.m_tableLayoutPanelMain);
			this.Name = "LantariaPlotPropertiesScaleRangePane";
			this.Size = new Size(453, 52);
			this.m_tableLayoutPanelMain.ResumeLayout(false);
			this.m_tableLayoutPanelMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditMaxAuto.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditMaxManual.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_textEditMaximum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_textEditMinimum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditMaxFdr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditMinManual.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditMinAuto.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_checkEditMinFdr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxLink)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

        /// <summary>
        /// Whether the min and max scale modes are tied; read by the radio handlers and shown by
        /// the link picture.
        /// </summary>
        private bool m_minMaxLinked;
		/// <summary>
		/// Backs AllowFdr; it stays false unless set, which keeps both Fdr radios hidden.
		/// </summary>
		private bool m_allowFdr;
		/// <summary>
		/// Messages computed by CheckErrors before they are copied to the boxes' ErrorText; empty
		/// means no error.
		/// </summary>
		private string m_textEditMinimumErrorText;
        private string m_textEditMaximumErrorText;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private LabelControl m_labelControlMaximum;
        private LabelControl m_labelControlMinimum;
        private ch.AlraBex.Lantaria.Winform.Controls.LantariaFloatTextEdit m_textEditMaximum;
        private CheckEdit m_checkEditMaxAuto;
        private CheckEdit m_checkEditMaxManual;
        private ch.AlraBex.Lantaria.Winform.Controls.LantariaFloatTextEdit m_textEditMinimum;
        private CheckEdit m_checkEditMaxFdr;
        private CheckEdit m_checkEditMinManual;
        private CheckEdit m_checkEditMinAuto;
        private CheckEdit m_checkEditMinFdr;
        private PictureBox m_pictureBoxLink;
    }
}
