/*
 * A WinForms user control that edits one auxiliary dynamic processing block: its output state,
 * name, high-pass filter frequency and the demodulation spectrum's full-display minimum and
 * maximum. BindParameters stores the block and attaches each editor to one of its properties
 * through Binder, and UnbindParameters detaches them again from that stored block. The two range
 * boxes are bound either to the custom minimum and maximum or to the "Actual" pair, depending on
 * the spectrum's UseCustomFullDisplayValues flag. Ticking the check box swaps the pair.
 * RegisterControls hands the editors and their required roles to a controls manager.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;

public class XmcDemodulationProcessingBlockSetup : UserControl
{
	/// <summary>
	/// Stays null until BindParameters is called, and is null again after binding null. Spectrum
	/// reads through it.
	/// </summary>
	private XmcAuxiliaryDynamicProcessing _auxiliaryProcessing;

	private IContainer components;

	private GroupBox _groupBoxRoot;

	private TableLayoutPanel _tableLayoutPanelMain;

	private TableLayoutPanel _tableLayoutPanelLeft;

	private TableLayoutPanel _tableLayoutPanelRight;

	private LantariaPhysicalValueBox _physicalValueBoxMaxDisplayRange;

	private CheckBox _checkBoxCustomDisplayRange;

	private LantariaTextBox _textBoxName;

	private Label _labelMaxFullDisplay;

	private Label _labelUseCustom;

	private Label _labelName;

	private LantariaPhysicalValueBox _physicalValueBoxMinDisplayRange;

	private Label _labelMinFullDisplay;

	private LantariaPhysicalValueBox _physicalValueBoxHighPassFilter;

	private Label _labelHighPassFilter;

	private LantariaEnabledDisabledBox _lantariaEnabledDisabledBox;

	private Label _labelOutputState;

    /// <summary>
    /// Null when no block is stored or the block has no spectrum. Callers test this before calling
    /// the spectrum bind and unbind helpers, which do not check it themselves.
    /// </summary>
    private ch.AlraBex.Lantaria.Demodulation.Configuration.DemodulationSpectrumDataEntity Spectrum
    {
        get
        {
            return _auxiliaryProcessing?.DemodulationSpectrum;
        }
    }

    public XmcDemodulationProcessingBlockSetup()
	{
		InitializeComponent();
	}

	public void BindParameters(XmcAuxiliaryDynamicProcessing auxiliaryProcessing)
	{
		_auxiliaryProcessing = auxiliaryProcessing;
		// A null block is still stored, so a later UnbindParameters or check-box toggle acts on
		// null.
		if (_auxiliaryProcessing != null)
		{
			_physicalValueBoxHighPassFilter.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Frequency;
			Binder.Bind(_auxiliaryProcessing, "DSChannelEnabled", _lantariaEnabledDisabledBox);
			Binder.Bind(_auxiliaryProcessing, "DSName", _textBoxName);
			Binder.Bind(_auxiliaryProcessing, "DSHighPassFilter", _physicalValueBoxHighPassFilter);
			if (Spectrum != null)
			{
				BindSpectrumFullDisplayControls(onlyMinMax: false);
			}
		}
	}

	/// <summary>
	/// Detaches from the block stored by BindParameters. Call it before binding a different block.
	/// </summary>
	public void UnbindParameters(XmcAuxiliaryDynamicProcessing auxiliaryProcessing)
	{
		// Unbinds the range pair chosen by the flag's current value, which matches what
		// BindSpectrumFullDisplayControls bound.
		if (Spectrum != null)
		{
			UnbindSpectrumFullDisplayControls(onlyMinMax: false);
		}
		Binder.Unbind(_auxiliaryProcessing, "DSChannelEnabled", _lantariaEnabledDisabledBox);
		Binder.Unbind(_auxiliaryProcessing, "DSName", _textBoxName);
		Binder.Unbind(_auxiliaryProcessing, "DSHighPassFilter", _physicalValueBoxHighPassFilter);
		_physicalValueBoxHighPassFilter.PhysicalQuantity = null;
	}

	/// <summary>
	/// Each control is registered under prefix plus its property name. For example, prefix "B1."
	/// gives "B1.DSName". The output-state box also admits the Admin role; the others list only
	/// Service.
	/// </summary>
	public void RegisterControls(IControlsManager controlsManager, Type type, string prefix)
	{
		controlsManager.RegisterControl(_textBoxName, prefix + "DSName", type, BindingType.None, LantariaAccessRightsDefinitions.LantariaRole.Service);
		controlsManager.RegisterControl(_lantariaEnabledDisabledBox, prefix + "DSChannelEnabled", type, BindingType.None, LantariaAccessRightsDefinitions.LantariaRole.Service, LantariaAccessRightsDefinitions.LantariaRole.Admin);
		controlsManager.RegisterControl(_physicalValueBoxHighPassFilter, prefix + "DSHighPassFilter", type, BindingType.None, LantariaAccessRightsDefinitions.LantariaRole.Service);
		controlsManager.RegisterControl(_checkBoxCustomDisplayRange, prefix + "DSUseCustomFullDisplayValues", type, BindingType.None, LantariaAccessRightsDefinitions.LantariaRole.Service);
		controlsManager.RegisterControl(_physicalValueBoxMinDisplayRange, prefix + "DSFullDisplayMinimum", type, BindingType.None, LantariaAccessRightsDefinitions.LantariaRole.Service);
		controlsManager.RegisterControl(_physicalValueBoxMaxDisplayRange, prefix + "DSFullDisplayMaximum", type, BindingType.None, LantariaAccessRightsDefinitions.LantariaRole.Service);
	}

    /// <summary>
    /// With onlyMinMax true, only the range pair is rebound. With false, the check box, the enabled
    /// state and the physical quantities are first synced from the spectrum.
    /// </summary>
    private void BindSpectrumFullDisplayControls(bool onlyMinMax)
    {
        if (!onlyMinMax)
        {
            // The handler is detached while Checked is set, so that loading the value does not run
            // the toggle handler and rebind a second time.
            _checkBoxCustomDisplayRange.CheckedChanged -= OnSpectrumUseCustomFullDisplayRangeCheckedChanged;
            _checkBoxCustomDisplayRange.Checked = Spectrum.UseCustomFullDisplayValues;
            UpdateSpectrumFullDisplayControlsEnabled(_checkBoxCustomDisplayRange.Checked);
            _checkBoxCustomDisplayRange.CheckedChanged += OnSpectrumUseCustomFullDisplayRangeCheckedChanged;
            _physicalValueBoxMaxDisplayRange.PhysicalQuantity = Spectrum.PhysicalQuantity;
            _physicalValueBoxMinDisplayRange.PhysicalQuantity = Spectrum.PhysicalQuantity;
            // Without a physical quantity the range boxes cannot be edited.
            _physicalValueBoxMaxDisplayRange.ReadOnly = Spectrum.PhysicalQuantity == null;
            _physicalValueBoxMinDisplayRange.ReadOnly = Spectrum.PhysicalQuantity == null;
        }
        // True binds the editable custom pair. False binds the "Actual" pair with an extra true
        // argument.
        if (Spectrum.UseCustomFullDisplayValues)
        {
            Binder.Bind(_auxiliaryProcessing, "DSFullDisplayMaximum", _physicalValueBoxMaxDisplayRange);
            Binder.Bind(_auxiliaryProcessing, "DSFullDisplayMinimum", _physicalValueBoxMinDisplayRange);
        }
        else
        {
            Binder.Bind(_auxiliaryProcessing, "DSFullDisplayMaximumActual", _physicalValueBoxMaxDisplayRange, true);
            Binder.Bind(_auxiliaryProcessing, "DSFullDisplayMinimumActual", _physicalValueBoxMinDisplayRange, true);
        }
    }

    /// <summary>
    /// This must run while UseCustomFullDisplayValues still holds the value used at bind time.
    /// Otherwise it unbinds the pair that was never bound.
    /// </summary>
    private void UnbindSpectrumFullDisplayControls(bool onlyMinMax)
    {
        if (Spectrum.UseCustomFullDisplayValues)
        {
            Binder.Unbind(_auxiliaryProcessing, "DSFullDisplayMaximum", _physicalValueBoxMaxDisplayRange);
            Binder.Unbind(_auxiliaryProcessing, "DSFullDisplayMinimum", _physicalValueBoxMinDisplayRange);
        }
        else
        {
            Binder.Unbind(_auxiliaryProcessing, "DSFullDisplayMaximumActual", _physicalValueBoxMaxDisplayRange);
            Binder.Unbind(_auxiliaryProcessing, "DSFullDisplayMinimumActual", _physicalValueBoxMinDisplayRange);
        }
        // Resets the check box without firing the toggle handler, which leaves the range boxes
        // disabled with no quantity.
        if (!onlyMinMax)
        {
            _checkBoxCustomDisplayRange.CheckedChanged -= OnSpectrumUseCustomFullDisplayRangeCheckedChanged;
            _checkBoxCustomDisplayRange.Checked = false;
            UpdateSpectrumFullDisplayControlsEnabled(_checkBoxCustomDisplayRange.Checked);
            _checkBoxCustomDisplayRange.CheckedChanged += OnSpectrumUseCustomFullDisplayRangeCheckedChanged;
            _physicalValueBoxMaxDisplayRange.PhysicalQuantity = null;
            _physicalValueBoxMinDisplayRange.PhysicalQuantity = null;
        }
    }

    private void UpdateSpectrumFullDisplayControlsEnabled(bool enabled)
    {
        _physicalValueBoxMaxDisplayRange.Enabled = enabled;
        _physicalValueBoxMinDisplayRange.Enabled = enabled;
    }

    /// <summary>
    /// The order matters: unbind using the old flag, store the new flag, then bind the pair it
    /// selects.
    /// </summary>
    private void OnSpectrumUseCustomFullDisplayRangeCheckedChanged(object sender, EventArgs e)
    {
        bool useCustomValues = (_checkBoxCustomDisplayRange.Checked);
        if (_auxiliaryProcessing != null && Spectrum != null)
        {
            UnbindSpectrumFullDisplayControls(onlyMinMax: true);
            Spectrum.UseCustomFullDisplayValues = useCustomValues;
            BindSpectrumFullDisplayControls(onlyMinMax: true);
        }
        // Enabling follows the check box even when no block or spectrum is bound.
        UpdateSpectrumFullDisplayControlsEnabled(useCustomValues);
    }

    /// <summary>
    /// Only the designer's component container is disposed here. The base class disposes the child
    /// controls.
    /// </summary>
    protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// The left table holds name, custom-range check box and maximum. The right table holds output
	/// state, high-pass filter and minimum. A 20-pixel column separates the two tables.
	/// </summary>
	private void InitializeComponent()
	{
		this._groupBoxRoot = new System.Windows.Forms.GroupBox();
		this._tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
		this._tableLayoutPanelLeft = new System.Windows.Forms.TableLayoutPanel();
		this._physicalValueBoxMaxDisplayRange = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
		this._checkBoxCustomDisplayRange = new System.Windows.Forms.CheckBox();
		this._textBoxName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
		this._labelMaxFullDisplay = new System.Windows.Forms.Label();
		this._labelUseCustom = new System.Windows.Forms.Label();
		this._labelName = new System.Windows.Forms.Label();
		this._tableLayoutPanelRight = new System.Windows.Forms.TableLayoutPanel();
		this._physicalValueBoxMinDisplayRange = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
		this._labelMinFullDisplay = new System.Windows.Forms.Label();
		this._physicalValueBoxHighPassFilter = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
		this._labelHighPassFilter = new System.Windows.Forms.Label();
		this._lantariaEnabledDisabledBox = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
		this._labelOutputState = new System.Windows.Forms.Label();
		this._groupBoxRoot.SuspendLayout();
		this._tableLayoutPanelMain.SuspendLayout();
		this._tableLayoutPanelLeft.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this._physicalValueBoxMaxDisplayRange.Properties).BeginInit();
		this._tableLayoutPanelRight.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this._physicalValueBoxMinDisplayRange.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)this._physicalValueBoxHighPassFilter.Properties).BeginInit();
		base.SuspendLayout();
		this._groupBoxRoot.AutoSize = true;
		this._groupBoxRoot.Controls.Add(this._tableLayoutPanelMain);
		this._groupBoxRoot.Dock = System.Windows.Forms.DockStyle.Fill;
		this._groupBoxRoot.Location = new System.Drawing.Point(0, 0);
		this._groupBoxRoot.Name = "_groupBoxRoot";
		this._groupBoxRoot.Size = new System.Drawing.Size(856, 92);
		this._groupBoxRoot.TabIndex = 0;
		this._groupBoxRoot.TabStop = false;
		this._groupBoxRoot.Text = "Processing block 1";
		this._tableLayoutPanelMain.AutoSize = true;
		this._tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this._tableLayoutPanelMain.ColumnCount = 3;
		this._tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
		this._tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		this._tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
		this._tableLayoutPanelMain.Controls.Add(this._tableLayoutPanelLeft, 0, 0);
		this._tableLayoutPanelMain.Controls.Add(this._tableLayoutPanelRight, 2, 0);
		this._tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
		this._tableLayoutPanelMain.Location = new System.Drawing.Point(3, 16);
		this._tableLayoutPanelMain.Name = "_tableLayoutPanelMain";
		this._tableLayoutPanelMain.RowCount = 1;
		this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this._tableLayoutPanelMain.Size = new System.Drawing.Size(850, 73);
		this._tableLayoutPanelMain.TabIndex = 0;
		this._tableLayoutPanelLeft.AutoSize = true;
		this._tableLayoutPanelLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this._tableLayoutPanelLeft.ColumnCount = 2;
		this._tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this._tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this._tableLayoutPanelLeft.Controls.Add(this._physicalValueBoxMaxDisplayRange, 1, 2);
		this._tableLayoutPanelLeft.Controls.Add(this._checkBoxCustomDisplayRange, 1, 1);
		this._tableLayoutPanelLeft.Controls.Add(this._textBoxName, 1, 0);
		this._tableLayoutPanelLeft.Controls.Add(this._labelMaxFullDisplay, 0, 2);
		this._tableLayoutPanelLeft.Controls.Add(this._labelUseCustom, 0, 1);
		this._tableLayoutPanelLeft.Controls.Add(this._labelName, 0, 0);
		this._tableLayoutPanelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
		this._tableLayoutPanelLeft.Location = new System.Drawing.Point(0, 0);
		this._tableLayoutPanelLeft.Margin = new System.Windows.Forms.Padding(0);
		this._tableLayoutPanelLeft.Name = "_tableLayoutPanelLeft";
		this._tableLayoutPanelLeft.RowCount = 3;
		this._tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		this._tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		this._tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		this._tableLayoutPanelLeft.Size = new System.Drawing.Size(415, 73);
		this._tableLayoutPanelLeft.TabIndex = 14;
		this._physicalValueBoxMaxDisplayRange.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
		this._physicalValueBoxMaxDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
		this._physicalValueBoxMaxDisplayRange.HideAngleConventionPart = false;
		this._physicalValueBoxMaxDisplayRange.Location = new System.Drawing.Point(166, 51);
		this._physicalValueBoxMaxDisplayRange.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		this._physicalValueBoxMaxDisplayRange.Name = "_physicalValueBoxMaxDisplayRange";
		this._physicalValueBoxMaxDisplayRange.PhysicalQuantity = null;
		this._physicalValueBoxMaxDisplayRange.Size = new System.Drawing.Size(246, 20);
		this._physicalValueBoxMaxDisplayRange.TabIndex = 14;
		this._physicalValueBoxMaxDisplayRange.TabStop = false;
		this._physicalValueBoxMaxDisplayRange.UseDefaultLookAndFeel = true;
		this._checkBoxCustomDisplayRange.AutoSize = true;
		this._checkBoxCustomDisplayRange.Dock = System.Windows.Forms.DockStyle.Left;
		this._checkBoxCustomDisplayRange.Location = new System.Drawing.Point(167, 27);
		this._checkBoxCustomDisplayRange.Name = "_checkBoxCustomDisplayRange";
		this._checkBoxCustomDisplayRange.Size = new System.Drawing.Size(15, 18);
		this._checkBoxCustomDisplayRange.TabIndex = 12;
		this._checkBoxCustomDisplayRange.UseVisualStyleBackColor = true;
		this._textBoxName.AutoSize = true;
		this._textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
		this._textBoxName.Enabled = true;
		this._textBoxName.FieldReadOnly = false;
		this._textBoxName.InformationMessage = "";
		this._textBoxName.IsForwardNavigation = false;
		this._textBoxName.Location = new System.Drawing.Point(166, 3);
		this._textBoxName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		this._textBoxName.Name = "_textBoxName";
		this._textBoxName.NavigationName = null;
		this._textBoxName.ReadOnly = false;
		this._textBoxName.ShowNavigation = false;
		this._textBoxName.Size = new System.Drawing.Size(246, 20);
		this._textBoxName.TabIndex = 8;
		this._textBoxName.UseDefaultLookAndFeel = true;
		this._textBoxName.UseSystemPasswordChar = false;
		this._labelMaxFullDisplay.AutoSize = true;
		this._labelMaxFullDisplay.Dock = System.Windows.Forms.DockStyle.Left;
		this._labelMaxFullDisplay.Location = new System.Drawing.Point(3, 48);
		this._labelMaxFullDisplay.Name = "_labelMaxFullDisplay";
		this._labelMaxFullDisplay.Size = new System.Drawing.Size(86, 25);
		this._labelMaxFullDisplay.TabIndex = 6;
		this._labelMaxFullDisplay.Text = "Maximum";
		this._labelMaxFullDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this._labelUseCustom.AutoSize = true;
		this._labelUseCustom.Dock = System.Windows.Forms.DockStyle.Left;
		this._labelUseCustom.Location = new System.Drawing.Point(3, 24);
		this._labelUseCustom.Name = "_labelUseCustom";
		this._labelUseCustom.Size = new System.Drawing.Size(158, 24);
		this._labelUseCustom.TabIndex = 5;
		this._labelUseCustom.Text = "Custom display full range";
		this._labelUseCustom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this._labelName.AutoSize = true;
		this._labelName.Dock = System.Windows.Forms.DockStyle.Left;
		this._labelName.Location = new System.Drawing.Point(3, 0);
		this._labelName.Name = "_labelName";
		this._labelName.Size = new System.Drawing.Size(38, 24);
		this._labelName.TabIndex = 1;
		this._labelName.Text = "Name";
		this._labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this._tableLayoutPanelRight.AutoSize = true;
		this._tableLayoutPanelRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this._tableLayoutPanelRight.ColumnCount = 2;
		this._tableLayoutPanelRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		this._tableLayoutPanelRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		this._tableLayoutPanelRight.Controls.Add(this._physicalValueBoxMinDisplayRange, 1, 2);
		this._tableLayoutPanelRight.Controls.Add(this._labelMinFullDisplay, 0, 2);
		this._tableLayoutPanelRight.Controls.Add(this._physicalValueBoxHighPassFilter, 1, 1);
		this._tableLayoutPanelRight.Controls.Add(this._labelHighPassFilter, 0, 1);
		this._tableLayoutPanelRight.Controls.Add(this._lantariaEnabledDisabledBox, 1, 0);
		this._tableLayoutPanelRight.Controls.Add(this._labelOutputState, 0, 0);
		this._tableLayoutPanelRight.Dock = System.Windows.Forms.DockStyle.Fill;
		this._tableLayoutPanelRight.Location = new System.Drawing.Point(435, 0);
		this._tableLayoutPanelRight.Margin = new System.Windows.Forms.Padding(0);
		this._tableLayoutPanelRight.Name = "_tableLayoutPanelRight";
		this._tableLayoutPanelRight.RowCount = 3;
		this._tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		this._tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		this._tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		this._tableLayoutPanelRight.Size = new System.Drawing.Size(415, 73);
		this._tableLayoutPanelRight.TabIndex = 15;
		this._physicalValueBoxMinDisplayRange.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
		this._physicalValueBoxMinDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
		this._physicalValueBoxMinDisplayRange.HideAngleConventionPart = false;
		this._physicalValueBoxMinDisplayRange.Location = new System.Drawing.Point(91, 51);
		this._physicalValueBoxMinDisplayRange.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		this._physicalValueBoxMinDisplayRange.Name = "_physicalValueBoxMinDisplayRange";
		this._physicalValueBoxMinDisplayRange.PhysicalQuantity = null;
		this._physicalValueBoxMinDisplayRange.Size = new System.Drawing.Size(321, 20);
		this._physicalValueBoxMinDisplayRange.TabIndex = 16;
		this._physicalValueBoxMinDisplayRange.TabStop = false;
		this._physicalValueBoxMinDisplayRange.UseDefaultLookAndFeel = true;
		this._labelMinFullDisplay.AutoSize = true;
		this._labelMinFullDisplay.Dock = System.Windows.Forms.DockStyle.Left;
		this._labelMinFullDisplay.Location = new System.Drawing.Point(3, 48);
		this._labelMinFullDisplay.Name = "_labelMinFullDisplay";
		this._labelMinFullDisplay.Size = new System.Drawing.Size(83, 25);
		this._labelMinFullDisplay.TabIndex = 15;
		this._labelMinFullDisplay.Text = "Minimum";
		this._labelMinFullDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this._physicalValueBoxHighPassFilter.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
		this._physicalValueBoxHighPassFilter.Dock = System.Windows.Forms.DockStyle.Fill;
		this._physicalValueBoxHighPassFilter.HideAngleConventionPart = false;
		this._physicalValueBoxHighPassFilter.Location = new System.Drawing.Point(91, 27);
		this._physicalValueBoxHighPassFilter.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		this._physicalValueBoxHighPassFilter.Name = "_physicalValueBoxHighPassFilter";
		this._physicalValueBoxHighPassFilter.PhysicalQuantity = null;
		this._physicalValueBoxHighPassFilter.Size = new System.Drawing.Size(321, 20);
		this._physicalValueBoxHighPassFilter.TabIndex = 14;
		this._physicalValueBoxHighPassFilter.TabStop = false;
		this._physicalValueBoxHighPassFilter.UseDefaultLookAndFeel = true;
		this._labelHighPassFilter.AutoSize = true;
		this._labelHighPassFilter.Dock = System.Windows.Forms.DockStyle.Left;
		this._labelHighPassFilter.Location = new System.Drawing.Point(3, 24);
		this._labelHighPassFilter.Name = "_labelHighPassFilter";
		this._labelHighPassFilter.Size = new System.Drawing.Size(83, 24);
		this._labelHighPassFilter.TabIndex = 12;
		this._labelHighPassFilter.Text = "High-pass filter";
		this._labelHighPassFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this._lantariaEnabledDisabledBox.AutoSize = true;
		this._lantariaEnabledDisabledBox.Dock = System.Windows.Forms.DockStyle.Fill;
		this._lantariaEnabledDisabledBox.Location = new System.Drawing.Point(91, 3);
		this._lantariaEnabledDisabledBox.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		this._lantariaEnabledDisabledBox.Name = "_lantariaEnabledDisabledBox";
		this._lantariaEnabledDisabledBox.Size = new System.Drawing.Size(321, 20);
		this._lantariaEnabledDisabledBox.TabIndex = 11;
		this._lantariaEnabledDisabledBox.Value = false;
		this._labelOutputState.AutoSize = true;
		this._labelOutputState.Dock = System.Windows.Forms.DockStyle.Left;
		this._labelOutputState.Location = new System.Drawing.Point(3, 0);
		this._labelOutputState.Name = "_labelOutputState";
		this._labelOutputState.Size = new System.Drawing.Size(70, 24);
		this._labelOutputState.TabIndex = 4;
		this._labelOutputState.Text = "Output state";
		this._labelOutputState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.AutoSize = true;
		base.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		base.Controls.Add(this._groupBoxRoot);
		base.MinimumSize = new System.Drawing.Size(856, 92);
		base.Name = "XmcDemodulationProcessingBlockSetup";
		base.Size = new System.Drawing.Size(856, 92);
		this._groupBoxRoot.ResumeLayout(false);
		this._groupBoxRoot.PerformLayout();
		this._tableLayoutPanelMain.ResumeLayout(false);
		this._tableLayoutPanelMain.PerformLayout();
		this._tableLayoutPanelLeft.ResumeLayout(false);
		this._tableLayoutPanelLeft.PerformLayout();
		((System.ComponentModel.ISupportInitialize)this._physicalValueBoxMaxDisplayRange.Properties).EndInit();
		this._tableLayoutPanelRight.ResumeLayout(false);
		this._tableLayoutPanelRight.PerformLayout();
		((System.ComponentModel.ISupportInitialize)this._physicalValueBoxMinDisplayRange.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)this._physicalValueBoxHighPassFilter.Properties).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
