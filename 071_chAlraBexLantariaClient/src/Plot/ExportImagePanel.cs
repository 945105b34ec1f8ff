/*
 * A WinForms panel where the user picks an image export format, a pixel width and height, and a
 * JPEG quality, and reads or writes them as one ImagePlotExportConfiguration. The public
 * properties wrap every control access in InvokeIfRequired. While the link picture shows closed,
 * width and height follow each other through a stored height-to-width ratio, and each size handler
 * detaches the opposite handler so the two edits don't re-trigger each other. Validation writes
 * ErrorText onto the spin edits, and CheckErrors reports the result. The quality group is visible
 * only while JPEG is selected.
 */
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot;
using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

public class ExportImagePanel : XtraUserControl
{
	#region Controls

	private IContainer? components
		= null;
	private TableLayoutPanel? m_tableLayoutPanelData;
	private GroupBox? m_groupBoxFormat;
	private FlowLayoutPanel? m_flowLayoutPanelFormat;
	private RadioButton? m_radioButtonJpeg;
	private RadioButton? m_radioButtonBmp;
	private RadioButton? m_radioButtonPng;
	private RadioButton? m_radioButtonGif;
	private GroupBox? m_groupBoxSize;
	private TableLayoutPanel? m_tableLayoutPanelSize;
	private LabelControl? m_labelControlImageWidth;
	private LabelControl? m_labelControlHeight;
	private SpinEdit? m_spinEditWidth;
	private SpinEdit? m_spinEditHeight;
	private PictureBox? m_pictureBoxSizeLinked;
	private GroupBox? m_groupBoxOptions;
	private TableLayoutPanel? m_tableLayoutPanelOptions;
	private LabelControl? m_labelControlQuality;
	private SpinEdit? m_spinEditQuality;

	#endregion Controls

	#region Fields

	/// <summary>
	/// Height divided by width, written only by the ImageSize setter. It is 1.0 when that width is
	/// not positive and 0 before the first assignment.
	/// </summary>
	private decimal _imageAspectRatio;
	/// <summary>
	/// Result of the last quality check, kept so that switching away from JPEG can reset a bad
	/// quality value.
	/// </summary>
	private bool _imageQualityHasError;
	/// <summary>
	/// Flipped by clicking the link picture; while true, editing one size field recomputes the
	/// other.
	/// </summary>
	private bool _keepImageAspectRatio = true;

	#endregion Fields

	#region Properties

	public ImageFormat ImageFormat
	{
		get
		{
			// Overwritten inside the lambda; when none of the first three buttons is checked, the
			// result falls back to GIF.
			ImageFormat format = null!;
			this.InvokeIfRequired(() =>
			{
				if (m_radioButtonJpeg!.Checked)
				{
					format = ImageFormat.Jpeg;
				}
				else
				{
					if (m_radioButtonBmp!.Checked)
					{
						format = ImageFormat.Bmp;
					}
					else
					{
						if (m_radioButtonPng!.Checked)
						{
							format = ImageFormat.Png;
						}
						else
						{
							format = ImageFormat.Gif;
						}
					}
				}
			});
			return format;
		}
		set
		{
			this.InvokeIfRequired(() =>
			{
				// Only the four listed formats map to a button; any other value throws
				// NotSupportedException from inside the invoked lambda.
				if (object.Equals(value, ImageFormat.Jpeg))
				{
					m_radioButtonJpeg!.Checked = true;
				}
				else
				{
					if (object.Equals(value, ImageFormat.Bmp))
					{
						m_radioButtonBmp!.Checked = true;
					}
					else
					{
						if (object.Equals(value, ImageFormat.Png))
						{
							m_radioButtonPng!.Checked = true;
						}
						else
						{
							if (object.Equals(value, ImageFormat.Gif))
							{
								m_radioButtonGif!.Checked = true;
							}
							else
							{
								throw new NotSupportedException($"The {value} format is not supported as image export format.");
							}
						}
					}
				}
			});
		}
	}

	public System.Drawing.Size ImageSize
	{
		get
		{
			System.Drawing.Size res = default;
			// Spin values are decimals and are truncated to int here.
			this.InvokeIfRequired(() => { res = new System.Drawing.Size((int)m_spinEditWidth!.Value, (int)m_spinEditHeight!.Value); });
			return res;
		}
		set
		{
			this.InvokeIfRequired(() =>
										{
											// The ratio is stored before the spin values are set,
											// because setting width fires the width handler, which
											// recomputes height from the ratio. For example,
											// 800x600 gives 0.75, so width 800 yields height 600
											// before height is set to 600 explicitly.
											if (value.Width > 0)
											{
												_imageAspectRatio = value.Height / ((decimal)value.Width);
											}
											else
											{
												_imageAspectRatio = 1.0m;
											}
											m_spinEditWidth!.Value = value.Width;
											m_spinEditHeight!.Value = value.Height;
										});
		}
	}

	public int ImageQualityPercent
	{
		get
		{
			int res = 100;
			this.InvokeIfRequired(() => res = (int)m_spinEditQuality!.Value);
			return res;
		}
		set => this.InvokeIfRequired(() => m_spinEditQuality!.Value = value);
	}

	public ImagePlotExportConfiguration PlotExportConfiguration
	{
		get
		{
			return new ImagePlotExportConfiguration
			{
				ImageFormat = ImageFormat,
				ImageQualityPercent = ImageQualityPercent,
				ImageSize = ImageSize
			};
		}
		// Applied in order: format, then quality, then size. Null is rejected before any control
		// changes.
		set
		{
			if (value == null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			ImageFormat = value.ImageFormat;
			ImageQualityPercent = value.ImageQualityPercent;
			ImageSize = value.ImageSize;
		}
	}

	public PlotExportProperties ExportProperties { set { } }
	#endregion Properties

	#region Constructors and initializers

	/// <summary>
	/// Runs after the controls exist so the link picture and the height field match the initial
	/// linked state.
	/// </summary>
	public ExportImagePanel()
	{
		InitializeComponent();
		UpdateComponentStates();
	}
	#endregion Constructors and initializers

	#region Methods

	/// <summary>
	/// True when any field is invalid. Because of the short-circuit, the quality field's error text
	/// is not refreshed while the size is already in error.
	/// </summary>
	public bool CheckErrors()
	{
		return CheckImageSizeError() || CheckImageQualityError();
	}

	private void UpdateComponentStates()
	{
		m_pictureBoxSizeLinked!.Image = (_keepImageAspectRatio ? Resources.LinkClosed : Resources.LinkOpen)!;
		UpdateHeightValue();
	}

	private void UpdateWidthValue()
	{
		// Inverse of the height rule, truncated: with ratio 0.75, height 300 gives width 400. A
		// zero ratio is skipped to avoid dividing by zero.
		if (_keepImageAspectRatio && _imageAspectRatio != 0)
		{
			m_spinEditWidth!.Value = (int)(m_spinEditHeight!.Value / _imageAspectRatio);
		}
	}

	private void UpdateHeightValue()
	{
		if (_keepImageAspectRatio)
		{
			// Truncated product: width 1000 with ratio 0.75 gives height 750.
			m_spinEditHeight!.Value = (int)(m_spinEditWidth!.Value * _imageAspectRatio);
		}
	}

	/// <summary>
	/// Both fields are checked every time so each field's error text is set or cleared, even when
	/// the first one already fails.
	/// </summary>
	private bool CheckImageSizeError()
	{
		bool isError = false;
		if (m_spinEditHeight!.Value <= 0)
		{
			isError = true;
			m_spinEditHeight.ErrorText = Resources.ExportImageHeightPropertyError;
		}
		else
		{
			m_spinEditHeight.ErrorText = null;
		}

		if (m_spinEditWidth!.Value <= 0)
		{
			isError = true;
			m_spinEditWidth.ErrorText = Resources.ExportImageWidthPropertyError;
		}
		else
		{
			m_spinEditWidth.ErrorText = null;
		}
		return isError;
	}

	private bool CheckImageQualityError()
	{
		bool isError = false;
		if (m_spinEditQuality!.Value < 1)
		{
			_imageQualityHasError = true;
			isError = true;
			m_spinEditQuality.ErrorText = Resources.ExportImageQualityPropertyErrorMinValue;
		}
		else if (m_spinEditQuality!.Value > 100)
		{
			_imageQualityHasError = true;
			isError = true;
			m_spinEditQuality.ErrorText = Resources.ExportImageQualityPropertyErrorMaxValue;
		}
		else
		{
			_imageQualityHasError = false;
			m_spinEditQuality.ErrorText = null;
		}
		return isError;
	}
	#endregion Methods

	#region EventHandlers

	private void OnPictureBoxSizeLinkedClick(object sender, EventArgs e)
	{
		_keepImageAspectRatio = !_keepImageAspectRatio;
		UpdateComponentStates();
	}

	private void OnSpinEditWidthValueChanged(object sender, EventArgs e)
	{
		// Detaching the height handler stops the recomputed height from recomputing width in turn.
		// It is reattached after validation.
		m_spinEditHeight!.EditValueChanged -= OnSpinEditHeightValueChanged;
		UpdateHeightValue();
		CheckImageSizeError();
		m_spinEditHeight.EditValueChanged += OnSpinEditHeightValueChanged;
	}

	private void OnSpinEditHeightValueChanged(object sender, EventArgs e)
	{
		m_spinEditWidth!.EditValueChanged -= OnSpinEditWidthValueChanged;
		UpdateWidthValue();
		CheckImageSizeError();
		m_spinEditWidth.EditValueChanged += OnSpinEditWidthValueChanged;
	}

	private void OnSpinEditQualityValueChanged(object sender, EventArgs e)
	{
		m_spinEditQuality!.EditValueChanged -= OnSpinEditQualityValueChanged;
		CheckImageQualityError();
		m_spinEditQuality.EditValueChanged += OnSpinEditQualityValueChanged;
	}

	/// <summary>
	/// Reads the pending value as text or decimal, where empty or unparsable text counts as 0. A
	/// value outside MinValue..MaxValue (1..100 from the designer) is pushed straight into
	/// EditValue with this handler detached, and validation runs at once so the error shows.
	/// </summary>
	private void OnSpinEditQualityValueChanging(object sender, ChangingEventArgs e)
	{
		decimal value = 0;
		//obtain the value taking into account its possible new
		//value that is assigned to the event arguments
		var temp = e.NewValue;

		switch (temp)
		{
			case string newValue:
				if (string.IsNullOrEmpty(newValue))
				{
					value = 0;
				}
				else
				{
					decimal.TryParse(newValue, out value);
				}
				break;
			case decimal newValue:
				value = newValue;
				break;
		}
		var properties = m_spinEditQuality!.Properties;
		//check the minimum and maximum property restrictions
		if (value < properties.MinValue)
		{
			m_spinEditQuality.EditValueChanging -= OnSpinEditQualityValueChanging;
			m_spinEditQuality.EditValue = value;
			OnSpinEditQualityValueChanged(sender, e);
			m_spinEditQuality.EditValueChanging += OnSpinEditQualityValueChanging;
		}

		if (value > properties.MaxValue)
		{
			m_spinEditQuality.EditValueChanging -= OnSpinEditQualityValueChanging;
			m_spinEditQuality.EditValue = value;
			OnSpinEditQualityValueChanged(sender, e);
			m_spinEditQuality.EditValueChanging += OnSpinEditQualityValueChanging;
		}
	}

	/// <summary>
	/// CheckedChanged fires both for the button being unchecked and for the one being checked.
	/// Leaving JPEG with a bad quality restores the designer default of 95 and clears the error.
	/// </summary>
	private void OnRadioButtonImageFormatCheckedChanged(object sender, EventArgs e)
	{
		var isJpg = m_radioButtonJpeg!.Checked;
		if (!isJpg && _imageQualityHasError)
		{
			// Setting Value raises the quality handler, which re-validates 95 and clears
			// _imageQualityHasError.
			m_spinEditQuality!.Value = 95;
			m_spinEditQuality.ErrorText = null;
		}
		m_groupBoxOptions!.Visible = isJpg;
	}

	#endregion EventHandlers

	#region Dispose

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#endregion Dispose

	#region Windows Form Designer generated code

	/// <summary>
	/// This method is required for Windows Forms designer support.
	/// Do not change the method contents inside the source code editor. The Forms designer might
	/// not be able to load this method if it was changed manually.
	/// </summary>
	private void InitializeComponent()
	{
		m_tableLayoutPanelData = new TableLayoutPanel();
		m_groupBoxFormat = new GroupBox();
		m_flowLayoutPanelFormat = new FlowLayoutPanel();
		m_radioButtonJpeg = new RadioButton();
		m_radioButtonBmp = new RadioButton();
		m_radioButtonPng = new RadioButton();
		m_radioButtonGif = new RadioButton();
		m_groupBoxSize = new GroupBox();
		m_tableLayoutPanelSize = new TableLayoutPanel();
		m_labelControlImageWidth = new LabelControl();
		m_labelControlHeight = new LabelControl();
		m_spinEditWidth = new SpinEdit();
		m_spinEditHeight = new SpinEdit();
		m_pictureBoxSizeLinked = new PictureBox();
		m_groupBoxOptions = new GroupBox();
		m_tableLayoutPanelOptions = new TableLayoutPanel();
		m_labelControlQuality = new LabelControl();
		m_spinEditQuality = new SpinEdit();
		m_tableLayoutPanelData.SuspendLayout();
		m_groupBoxFormat.SuspendLayout();
		m_flowLayoutPanelFormat.SuspendLayout();
		m_groupBoxSize.SuspendLayout();
		m_tableLayoutPanelSize.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)m_spinEditWidth.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)m_spinEditHeight.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)m_pictureBoxSizeLinked).BeginInit();
		m_groupBoxOptions.SuspendLayout();
		m_tableLayoutPanelOptions.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)m_spinEditQuality.Properties).BeginInit();
		SuspendLayout();
		//
		// m_tableLayoutPanelData
		//
		m_tableLayoutPanelData.AutoSize = true;
		m_tableLayoutPanelData.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		m_tableLayoutPanelData.ColumnCount = 2;
		m_tableLayoutPanelData.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
		m_tableLayoutPanelData.ColumnStyles.Add(new ColumnStyle());
		m_tableLayoutPanelData.Controls.Add(m_groupBoxFormat, 0, 0);
		m_tableLayoutPanelData.Controls.Add(m_groupBoxSize, 1, 0);
		m_tableLayoutPanelData.Controls.Add(m_groupBoxOptions, 1, 1);
		m_tableLayoutPanelData.Dock = DockStyle.Fill;
		m_tableLayoutPanelData.Location = new System.Drawing.Point(0, 0);
		m_tableLayoutPanelData.Margin = new Padding(0);
		m_tableLayoutPanelData.Name = "m_tableLayoutPanelData";
		m_tableLayoutPanelData.RowCount = 2;
		m_tableLayoutPanelData.RowStyles.Add(new RowStyle());
		m_tableLayoutPanelData.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
		m_tableLayoutPanelData.Size = new System.Drawing.Size(319, 162);
		m_tableLayoutPanelData.TabIndex = 2;
		//
		// m_groupBoxFormat
		//
		m_groupBoxFormat.AutoSize = true;
		m_groupBoxFormat.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		m_groupBoxFormat.Controls.Add(m_flowLayoutPanelFormat);
		m_groupBoxFormat.Dock = DockStyle.Fill;
		m_groupBoxFormat.Location = new System.Drawing.Point(10, 10);
		m_groupBoxFormat.Margin = new Padding(10);
		m_groupBoxFormat.Name = "m_groupBoxFormat";
		m_groupBoxFormat.Padding = new Padding(9, 3, 9, 10);
		m_tableLayoutPanelData.SetRowSpan(m_groupBoxFormat, 2);
		m_groupBoxFormat.Size = new System.Drawing.Size(130, 142);
		m_groupBoxFormat.TabIndex = 0;
		m_groupBoxFormat.TabStop = false;
		m_groupBoxFormat.Text = "Format";
		//
		// m_flowLayoutPanelFormat
		//
		m_flowLayoutPanelFormat.Controls.Add(m_radioButtonJpeg);
		m_flowLayoutPanelFormat.Controls.Add(m_radioButtonBmp);
		m_flowLayoutPanelFormat.Controls.Add(m_radioButtonPng);
		m_flowLayoutPanelFormat.Controls.Add(m_radioButtonGif);
		m_flowLayoutPanelFormat.Dock = DockStyle.Fill;
		m_flowLayoutPanelFormat.FlowDirection = FlowDirection.TopDown;
		m_flowLayoutPanelFormat.Location = new System.Drawing.Point(9, 17);
		m_flowLayoutPanelFormat.Name = "m_flowLayoutPanelFormat";
		m_flowLayoutPanelFormat.Size = new System.Drawing.Size(112, 115);
		m_flowLayoutPanelFormat.TabIndex = 0;
		//
		// m_radioButtonJpeg
		//
		m_radioButtonJpeg.AutoSize = true;
		m_radioButtonJpeg.Checked = true;
		m_radioButtonJpeg.Location = new System.Drawing.Point(3, 3);
		m_radioButtonJpeg.Name = "m_radioButtonJpeg";
		m_radioButtonJpeg.Size = new System.Drawing.Size(49, 17);
		m_radioButtonJpeg.TabIndex = 0;
		m_radioButtonJpeg.TabStop = true;
		m_radioButtonJpeg.Text = "JPEG";
		m_radioButtonJpeg.UseVisualStyleBackColor = true;
		m_radioButtonJpeg.CheckedChanged += OnRadioButtonImageFormatCheckedChanged;
		//
		// m_radioButtonBmp
		//
		m_radioButtonBmp.AutoSize = true;
		m_radioButtonBmp.Location = new System.Drawing.Point(3, 26);
		m_radioButtonBmp.Name = "m_radioButtonBmp";
		m_radioButtonBmp.Size = new System.Drawing.Size(45, 17);
		m_radioButtonBmp.TabIndex = 1;
		m_radioButtonBmp.Text = "BMP";
		m_radioButtonBmp.UseVisualStyleBackColor = true;
		m_radioButtonBmp.CheckedChanged += OnRadioButtonImageFormatCheckedChanged;
		//
		// m_radioButtonPng
		//
		m_radioButtonPng.AutoSize = true;
		m_radioButtonPng.Location = new System.Drawing.Point(3, 49);
		m_radioButtonPng.Name = "m_radioButtonPng";
		m_radioButtonPng.Size = new System.Drawing.Size(45, 17);
		m_radioButtonPng.TabIndex = 2;
		m_radioButtonPng.Text = "PNG";
		m_radioButtonPng.UseVisualStyleBackColor = true;
		m_radioButtonPng.CheckedChanged += OnRadioButtonImageFormatCheckedChanged;
		//
		// m_radioButtonGif
		//
		m_radioButtonGif.AutoSize = true;
		m_radioButtonGif.Location = new System.Drawing.Point(3, 72);
		m_radioButtonGif.Name = "m_radioButtonGif";
		m_radioButtonGif.Size = new System.Drawing.Size(42, 17);
		m_radioButtonGif.TabIndex = 3;
		m_radioButtonGif.Text = "GIF";
		m_radioButtonGif.UseVisualStyleBackColor = true;
		m_radioButtonGif.CheckedChanged += OnRadioButtonImageFormatCheckedChanged;
		//
		// m_groupBoxSize
		//
		m_groupBoxSize.AutoSize = true;
		m_groupBoxSize.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		m_groupBoxSize.Controls.Add(m_tableLayoutPanelSize);
		m_groupBoxSize.Dock = DockStyle.Fill;
		m_groupBoxSize.Location = new System.Drawing.Point(150, 10);
		m_groupBoxSize.Margin = new Padding(0, 10, 10, 10);
		m_groupBoxSize.Name = "m_groupBoxSize";
		m_groupBoxSize.Padding = new Padding(9, 3, 9, 10);
		m_groupBoxSize.Size = new System.Drawing.Size(159, 79);
		m_groupBoxSize.TabIndex = 1;
		m_groupBoxSize.TabStop = false;
		m_groupBoxSize.Text = "Size";
		//
		// m_tableLayoutPanelSize
		//
		m_tableLayoutPanelSize.AutoSize = true;
		m_tableLayoutPanelSize.ColumnCount = 3;
		m_tableLayoutPanelSize.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
		m_tableLayoutPanelSize.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		m_tableLayoutPanelSize.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
		m_tableLayoutPanelSize.Controls.Add(m_labelControlImageWidth, 0, 0);
		m_tableLayoutPanelSize.Controls.Add(m_labelControlHeight, 0, 1);
		m_tableLayoutPanelSize.Controls.Add(m_spinEditWidth, 1, 0);
		m_tableLayoutPanelSize.Controls.Add(m_spinEditHeight, 1, 1);
		m_tableLayoutPanelSize.Controls.Add(m_pictureBoxSizeLinked, 2, 0);
		m_tableLayoutPanelSize.Dock = DockStyle.Fill;
		m_tableLayoutPanelSize.Location = new System.Drawing.Point(9, 17);
		m_tableLayoutPanelSize.Name = "m_tableLayoutPanelSize";
		m_tableLayoutPanelSize.RowCount = 2;
		m_tableLayoutPanelSize.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
		m_tableLayoutPanelSize.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
		m_tableLayoutPanelSize.Size = new System.Drawing.Size(141, 52);
		m_tableLayoutPanelSize.TabIndex = 0;
		//
		// m_labelControlImageWidth
		//
		m_labelControlImageWidth.Anchor = AnchorStyles.Left;
		m_labelControlImageWidth.Location = new System.Drawing.Point(3, 6);
		m_labelControlImageWidth.Name = "m_labelControlImageWidth";
		m_labelControlImageWidth.Size = new System.Drawing.Size(32, 13);
		m_labelControlImageWidth.TabIndex = 0;
		m_labelControlImageWidth.Text = "Width:";
		//
		// m_labelControlHeight
		//
		m_labelControlHeight.Anchor = AnchorStyles.Left;
		m_labelControlHeight.Location = new System.Drawing.Point(3, 32);
		m_labelControlHeight.Name = "m_labelControlHeight";
		m_labelControlHeight.Size = new System.Drawing.Size(35, 13);
		m_labelControlHeight.TabIndex = 1;
		m_labelControlHeight.Text = "Height:";
		//
		// m_spinEditWidth
		//
		m_spinEditWidth.CausesValidation = false;
		m_spinEditWidth.Dock = DockStyle.Fill;
		m_spinEditWidth.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
		m_spinEditWidth.Location = new System.Drawing.Point(53, 3);
		m_spinEditWidth.Name = "m_spinEditWidth";
		m_spinEditWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
		m_spinEditWidth.Properties.IsFloatValue = false;
		m_spinEditWidth.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
		m_spinEditWidth.Properties.Mask.EditMask = "\\d\\d\\d\\d?";
		m_spinEditWidth.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
		m_spinEditWidth.Properties.Mask.UseMaskAsDisplayFormat = true;
		m_spinEditWidth.Size = new System.Drawing.Size(65, 20);
		m_spinEditWidth.TabIndex = 4;
		m_spinEditWidth.EditValueChanged += OnSpinEditWidthValueChanged;
		//
		// m_spinEditHeight
		//
		m_spinEditHeight.CausesValidation = false;
		m_spinEditHeight.Dock = DockStyle.Fill;
		m_spinEditHeight.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
		m_spinEditHeight.Location = new System.Drawing.Point(53, 29);
		m_spinEditHeight.Name = "m_spinEditHeight";
		m_spinEditHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
		m_spinEditHeight.Properties.IsFloatValue = false;
		m_spinEditHeight.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
		m_spinEditHeight.Properties.Mask.EditMask = "\\d\\d\\d\\d?";
		m_spinEditHeight.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
		m_spinEditHeight.Properties.Mask.UseMaskAsDisplayFormat = true;
		m_spinEditHeight.Size = new System.Drawing.Size(65, 20);
		m_spinEditHeight.TabIndex = 5;
		m_spinEditHeight.EditValueChanged += OnSpinEditHeightValueChanged;
		//
		// m_pictureBoxSizeLinked
		//
		m_pictureBoxSizeLinked.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
		m_pictureBoxSizeLinked.Image = Resources.LinkClosed!;
		m_pictureBoxSizeLinked.Location = new System.Drawing.Point(124, 3);
		m_pictureBoxSizeLinked.Name = "m_pictureBoxSizeLinked";
		m_tableLayoutPanelSize.SetRowSpan(m_pictureBoxSizeLinked, 2);
		m_pictureBoxSizeLinked.Size = new System.Drawing.Size(14, 46);
		m_pictureBoxSizeLinked.SizeMode = PictureBoxSizeMode.CenterImage;
		m_pictureBoxSizeLinked.TabIndex = 4;
		m_pictureBoxSizeLinked.TabStop = false;
		m_pictureBoxSizeLinked.Click += OnPictureBoxSizeLinkedClick;
		//
		// m_groupBoxOptions
		//
		m_groupBoxOptions.AutoSize = true;
		m_groupBoxOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		m_groupBoxOptions.Controls.Add(m_tableLayoutPanelOptions);
		m_groupBoxOptions.Dock = DockStyle.Fill;
		m_groupBoxOptions.Location = new System.Drawing.Point(150, 99);
		m_groupBoxOptions.Margin = new Padding(0, 0, 10, 10);
		m_groupBoxOptions.Name = "m_groupBoxOptions";
		m_groupBoxOptions.Padding = new Padding(9, 3, 9, 10);
		m_groupBoxOptions.Size = new System.Drawing.Size(159, 53);
		m_groupBoxOptions.TabIndex = 2;
		m_groupBoxOptions.TabStop = false;
		m_groupBoxOptions.Text = "Slave Options";
		//
		// m_tableLayoutPanelOptions
		//
		m_tableLayoutPanelOptions.AutoSize = true;
		m_tableLayoutPanelOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		m_tableLayoutPanelOptions.ColumnCount = 3;
		m_tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
		m_tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		m_tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
		m_tableLayoutPanelOptions.Controls.Add(m_labelControlQuality, 0, 0);
		m_tableLayoutPanelOptions.Controls.Add(m_spinEditQuality, 1, 0);
		m_tableLayoutPanelOptions.Dock = DockStyle.Top;
		m_tableLayoutPanelOptions.Location = new System.Drawing.Point(9, 17);
		m_tableLayoutPanelOptions.Name = "m_tableLayoutPanelOptions";
		m_tableLayoutPanelOptions.RowCount = 1;
		m_tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
		m_tableLayoutPanelOptions.Size = new System.Drawing.Size(141, 26);
		m_tableLayoutPanelOptions.TabIndex = 0;
		//
		// m_labelControlQuality
		//
		m_labelControlQuality.Anchor = AnchorStyles.Left;
		m_labelControlQuality.Location = new System.Drawing.Point(3, 6);
		m_labelControlQuality.Name = "m_labelControlQuality";
		m_labelControlQuality.Size = new System.Drawing.Size(38, 13);
		m_labelControlQuality.TabIndex = 0;
		m_labelControlQuality.Text = "Quality:";
		//
		// m_spinEditQuality
		//
		m_spinEditQuality.CausesValidation = false;
		m_spinEditQuality.Dock = DockStyle.Fill;
		m_spinEditQuality.EditValue = new decimal(new int[] { 95, 0, 0, 0 });
		m_spinEditQuality.Location = new System.Drawing.Point(53, 3);
		m_spinEditQuality.Name = "m_spinEditQuality";
		m_spinEditQuality.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
		m_spinEditQuality.Properties.IsFloatValue = false;
		m_spinEditQuality.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
		m_spinEditQuality.Properties.Mask.EditMask = "\\d\\d?\\d?";
		m_spinEditQuality.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
		m_spinEditQuality.Properties.Mask.UseMaskAsDisplayFormat = true;
		m_spinEditQuality.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
		m_spinEditQuality.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
		m_spinEditQuality.Size = new System.Drawing.Size(65, 20);
		m_spinEditQuality.TabIndex = 6;
		m_spinEditQuality.EditValueChanged += OnSpinEditQualityValueChanged;
		m_spinEditQuality.EditValueChanging += OnSpinEditQualityValueChanging;
		//
		// ExportImagePanel
		//
		Appearance.BackColor = System.Drawing.Color.Transparent;
		Appearance.Options.UseBackColor = true;
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		AutoSize = true;
		AutoSizeMode = AutoSizeMode.GrowAndShrink;
		Controls.Add(m_tableLayoutPanelData);
		Name = "ExportImagePanel";
		Size = new System.Drawing.Size(319, 162);
		m_tableLayoutPanelData.ResumeLayout(false);
		m_tableLayoutPanelData.PerformLayout();
		m_groupBoxFormat.ResumeLayout(false);
		m_flowLayoutPanelFormat.ResumeLayout(false);
		m_flowLayoutPanelFormat.PerformLayout();
		m_groupBoxSize.ResumeLayout(false);
		m_groupBoxSize.PerformLayout();
		m_tableLayoutPanelSize.ResumeLayout(false);
		m_tableLayoutPanelSize.PerformLayout();
		((System.ComponentModel.ISupportInitialize)m_spinEditWidth.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)m_spinEditHeight.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)m_pictureBoxSizeLinked).EndInit();
		m_groupBoxOptions.ResumeLayout(false);
		m_groupBoxOptions.PerformLayout();
		m_tableLayoutPanelOptions.ResumeLayout(false);
		m_tableLayoutPanelOptions.PerformLayout();
		((System.ComponentModel.ISupportInitialize)m_spinEditQuality.Properties).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}

	#endregion Windows Form Designer generated code
}
