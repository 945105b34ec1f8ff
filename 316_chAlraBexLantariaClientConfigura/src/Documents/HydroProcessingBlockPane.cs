/*
 * Provides the editor pane for a hydro processing block's parameters: name, state, pole pairs,
 * frequency, airgaps, magnetic flux, pole numbering direction, notch offset and update rate. The
 * constructor builds the controls and then fills their choice lists. RegisterControls binds each
 * editable control to a property of OldHydroProcessingBlock through the base ControlsManager and
 * attaches listeners. The listeners refresh the derived, read-only fields (nominal speed, pole
 * pair count) and toggle the magnetic flux box from the current edited object.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Hydro.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Extension;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ConfiguratorControls = ch.AlraBex.Lantaria.Client.Configurator.Controls;
using LantariaControls = ch.AlraBex.Lantaria.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Documents;

/// <summary>
/// This is the pane to edit the parameter of the processing block
/// </summary>
public class HydroProcessingBlockPane : ParameterBasePane
{
    #region Fields

    private IContainer components;
    private TableLayoutPanel _tableLayoutPanelAirgap;
    private LabelControl _labelControl1;
    private ConfiguratorControls.ComboBox.LantariaComboBox _lantariaComboBoxFrequency;
    private ConfiguratorControls.ComboBox.LantariaComboBox _lantariaComboBoxPoles;
    private ConfiguratorControls.ComboBox.LantariaEnabledDisabledBox _cbxState;
    private ConfiguratorControls.TextBox.LantariaTextBox _lantariaTextBoxName;
    private LabelControl _labelControlSpeed;
    private LabelControl _labelControlFrequency;
    private LabelControl _labelControlPoles;
    private LabelControl _labelControlState;
    private LabelControl _labelControlName;
    private LabelControl _labelControlAirgap;
    private LabelControl _labelControlNominalMagneticFlux;
    private LabelControl _labelControlMaximumAirgap;
    private TableLayoutPanel _tableLayoutPanel;
    private ConfiguratorControls.PhysicalValueBox.LantariaPhysicalValueBox _lantariaPhysicalValueNominalAirgap;
    private ConfiguratorControls.PhysicalValueBox.LantariaPhysicalValueBox _lantariaPhysicalValueNominalMagneticFlux;
    private ConfiguratorControls.PhysicalValueBox.LantariaPhysicalValueBox _lantariaPhysicalValueMaximalAirgap;
    private LantariaControls.LantariaTextBox _lantariaTextBoxNominalSpeed;
    private LantariaControls.LantariaTextBox _lantariaTextBoxPolesPairCount;
    private LabelControl _labelControl2;
    private GroupBox _groupBoxPoleNumbering;
    private TableLayoutPanel _tableLayoutPanelPoleNumbering;
    private ConfiguratorControls.ComboBox.LantariaComboBox _lantariaComboBoxNumerotationDirection;
    private Label _labelNumberingDirection;
    private Label _labelAngleOfNotch;
    private ConfiguratorControls.TextBox.LantariaEnablablePhysicalValueBox _lantariaEnablablePhysicalValueBoxNotchPole;
    private ConfiguratorControls.ComboBox.LantariaComboBox _cbxUpdateRate;
    private LabelControl _lblUpdateRate;
    private LabelControl _labelControlHelpImage;

    #endregion

    #region Constructor

    /// <summary>
    /// InitializeComponent must run first because InitializeValues configures controls that only
    /// exist once InitializeComponent has created them.
    /// </summary>
    public HydroProcessingBlockPane()
    {
        InitializeComponent();
        InitializeValues();
    }

    protected override void RegisterControls()
    {
        // Each RegisterControl call ties a control to the model property named through nameof,
        // together with the Configurator role, so renaming a property on OldHydroProcessingBlock
        // keeps these bindings compiling and consistent.
        base.ControlsManager.RegisterControl(_lantariaTextBoxName,
                                             nameof(OldHydroProcessingBlock.Name),
                                             LantariaRole.Configurator);
        base.ControlsManager.RegisterControl(_cbxState,
                                             nameof(OldHydroProcessingBlock.IsActive),
                                             LantariaRole.Configurator,
                                             LantariaRole.Configurator);
        base.ControlsManager.RegisterControl(_lantariaComboBoxPoles,
                                             nameof(OldHydroProcessingBlock.PolePairsCount),
                                             LantariaRole.Configurator);
        base.ControlsManager.RegisterControl(_lantariaComboBoxFrequency,
                                             nameof(OldHydroProcessingBlock.Frequency),
                                             LantariaRole.Configurator);
        base.ControlsManager.RegisterControl(_lantariaPhysicalValueNominalAirgap,
                                             nameof(OldHydroProcessingBlock.NominalAirgap),
                                             LantariaRole.Configurator);
        base.ControlsManager.RegisterControl(_lantariaPhysicalValueMaximalAirgap,
                                             nameof(OldHydroProcessingBlock.MaximalAirgap),
                                             LantariaRole.Configurator);
        base.ControlsManager.RegisterControl(_lantariaPhysicalValueNominalMagneticFlux,
                                             nameof(OldHydroProcessingBlock.NominalMagneticFlux),
                                             LantariaRole.Configurator);
        // The nested path "FluxProbe.IsActive" catches changes to the probe's active flag, while
        // the next registration catches replacement of the whole probe; both lead to the same
        // update, so the flux box's enabled state follows either change.
        base.ControlsManager.RegisterBindingConsumer(
            new BindingListener<bool>(HandleFluxProbeIsActivePropertyChanged),
            $"{nameof(OldHydroProcessingBlock.FluxProbe)}.{nameof(OldHydroFluxProbe.IsActive)}");
        base.ControlsManager.RegisterBindingConsumer(
            new BindingListener<OldHydroFluxProbe>(HandleFluxProbeChanged),
            nameof(OldHydroProcessingBlock.FluxProbe));
        base.ControlsManager.RegisterControl(_lantariaComboBoxNumerotationDirection,
                                             nameof(OldHydroProcessingBlock.NumerotationDirection),
                                             LantariaRole.Configurator);
        // The notch box is registered without a property name; its three inner bindables are bound
        // separately below, to the use-auto flag, the auto offset and the custom offset keys of
        // the graph node in that order.
        base.ControlsManager.RegisterControl(
            _lantariaEnablablePhysicalValueBoxNotchPole,
            LantariaRole.Configurator);
        base.ControlsManager.RegisterBindingConsumer(
            _lantariaEnablablePhysicalValueBoxNotchPole.EnabledBindableObj,
            Nodes.Hardware.GraphNodes.HydroProcessingBlockGraphNode.USE_AUTO_REFERENCE_TO_NOTCH_OFFSET);
        base.ControlsManager.RegisterBindingConsumer(
            _lantariaEnablablePhysicalValueBoxNotchPole.DisabledPhysicalValueBindableObj,
            Nodes.Hardware.GraphNodes.HydroProcessingBlockGraphNode.AUTO_REFERENCE_TO_NOTCH_OFFSET);
        base.ControlsManager.RegisterBindingConsumer(
            _lantariaEnablablePhysicalValueBoxNotchPole.EnabledPhysicalValueBindableObj,
            Nodes.Hardware.GraphNodes.HydroProcessingBlockGraphNode.CUSTOM_REFERENCE_TO_NOTCH_OFFSET);
        // PolePairsCount and Frequency are bound to their combo boxes above and are also listened
        // to here, so the derived read-only fields are recomputed whenever either value changes.
        base.ControlsManager.RegisterBindingConsumer(
            new BindingListener<int>(HandlePoleCountChanged),
            nameof(OldHydroProcessingBlock.PolePairsCount));
        base.ControlsManager.RegisterBindingConsumer(
            new BindingListener<float>(HandleFrequencyChanged),
            nameof(OldHydroProcessingBlock.Frequency));
        base.ControlsManager.RegisterControl(_cbxUpdateRate,
                                             nameof(OldHydroProcessingBlock.UpdateRate),
                                             LantariaRole.Configurator,
                                             LantariaRole.Configurator);
    }

    /// <summary>
    /// A pole change affects both derived fields, while a frequency change affects only the nominal
    /// speed.
    /// </summary>
    private void HandlePoleCountChanged(int newValue)
    {
        UpdateNominalSpeed();
        UpdatePolePairCount();
    }

    private void HandleFrequencyChanged(float newValue)
    {
        UpdateNominalSpeed();
    }

    /// <summary>
    /// The new probe value is not used; UpdateNominalMagneticFluxEnabled reads the probe from the
    /// edited object instead.
    /// </summary>
    private void HandleFluxProbeChanged(OldHydroFluxProbe? newValue)
    {
        UpdateNominalMagneticFluxEnabled();
    }

    private void HandleFluxProbeIsActivePropertyChanged(bool newValue)
    {
        UpdateNominalMagneticFluxEnabled();
    }

    #endregion

    #region Methods

    /// <summary>
    /// NominalSpeed is computed by the model, not here; this only formats it with the
    /// NominalSpeedFormat resource string into the read-only speed box.
    /// </summary>
    private void UpdateNominalSpeed()
    {
        OldHydroProcessingBlock hydroProcessingBlock = GetObject<OldHydroProcessingBlock>();

        _lantariaTextBoxNominalSpeed.Text = string.Format(Properties.Resources.NominalSpeedFormat,
                                                     hydroProcessingBlock.NominalSpeed);
    }

    private void UpdatePolePairCount()
    {
        OldHydroProcessingBlock hydroProcessingBlock = GetObject<OldHydroProcessingBlock>();

        // Invariant culture keeps the displayed count free of culture-specific formatting.
        _lantariaTextBoxPolesPairCount.Text = hydroProcessingBlock.PolePairsCount.ToString(
            System.Globalization.CultureInfo.InvariantCulture);
    }

    private void UpdateNominalMagneticFluxEnabled()
    {
        OldHydroProcessingBlock hydroProcessingBlock = GetObject<OldHydroProcessingBlock>();

        // A missing probe counts as inactive: with FluxProbe null the expression yields false and
        // the box is disabled, and it is enabled only for an existing, active probe.
        _lantariaPhysicalValueNominalMagneticFlux.Enabled = hydroProcessingBlock.FluxProbe?.IsActive ?? false;
    }

    private void InitializeValues()
    {
        //Initialize boxes then set items

        //Set poles
        _lantariaComboBoxPoles.Initialize<int>(GetIntText);
        // Range(2, 136) yields 2 through 137, and the even filter keeps 2, 4, ..., 136, giving 68
        // choices.
        _lantariaComboBoxPoles.SetItems(Enumerable.Range(2, 136).Where(i => i % 2 == 0));

        //Notch Pole
        _lantariaEnablablePhysicalValueBoxNotchPole.HideAngleConventionPart = true;
        // Setting the quantity to Angle makes the notch box show angles in the units the system
        // provides for that quantity.
        _lantariaEnablablePhysicalValueBoxNotchPole.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Angle;

        //Set Frequency
        _lantariaComboBoxFrequency.Initialize<float>(GetFrequencyTexts);
        // The three choices are 50, 60 and 16.666666; GetFrequencyTexts appends the frequency unit
        // to each for display.
        _lantariaComboBoxFrequency.SetItems(new[] { 50f, 60f, 16.666666f });

        //Set NumerotationDirection
        _lantariaComboBoxNumerotationDirection.Initialize<RotationDirection>(GetRotationTexts);
        // The numbering choices come from the model's AVAILABLE_NUMEROTATION_DIRECTIONS, so the
        // pane offers exactly what that list holds.
        _lantariaComboBoxNumerotationDirection.SetItems(
            OldHydroProcessingBlock.AVAILABLE_NUMEROTATION_DIRECTIONS);

        //Set physical value quantity
        _lantariaPhysicalValueNominalAirgap.Properties.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Airgap;

        // Each physical value box needs its quantity to pick the matching unit; the designer
        // leaves PhysicalQuantity null.
        _lantariaPhysicalValueNominalMagneticFlux.Properties.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities
            .MagneticFlux;

        _lantariaPhysicalValueMaximalAirgap.Properties.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Airgap;

        //Set update rate
        _cbxUpdateRate.Initialize<TimeSpan>(timeSpan => timeSpan.ToLocalizedString());
        // Rates come from the model's SupportedUpdateRates and are shown through
        // ToLocalizedString.
        _cbxUpdateRate.SetItems(OldHydroProcessingBlock.SupportedUpdateRates);
    }

    private string GetRotationTexts(RotationDirection rotationDirection)
    {
        return rotationDirection.GetLocalizedString();
    }

    /// <summary>
    /// The interpolation formats the float with the current culture, unlike GetIntText, so the
    /// decimal separator of 16.666666 follows the user's locale; 50 becomes "50" followed by a
    /// space and the unit resource.
    /// </summary>
    private string GetFrequencyTexts(float arg)
    {
        return $"{arg} {Properties.Resources.FrequencyUnit}";
    }

    private string GetIntText(int arg)
    {
        // Pole counts are formatted with invariant culture.
        return arg.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    protected override void Dispose(bool disposing)
    {
        // The components container is disposed only on an explicit dispose and only when it
        // exists; the base dispose runs in every case.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion Method

    #region form generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        _tableLayoutPanelAirgap = new TableLayoutPanel();
        _lantariaPhysicalValueNominalAirgap = new ConfiguratorControls.PhysicalValueBox.LantariaPhysicalValueBox();
        _labelControl1 = new LabelControl();
        _lantariaPhysicalValueNominalMagneticFlux = new ConfiguratorControls.PhysicalValueBox.LantariaPhysicalValueBox();
        _lantariaPhysicalValueMaximalAirgap = new ConfiguratorControls.PhysicalValueBox.LantariaPhysicalValueBox();
        _lantariaComboBoxFrequency = new ConfiguratorControls.ComboBox.LantariaComboBox();
        _lantariaComboBoxPoles = new ConfiguratorControls.ComboBox.LantariaComboBox();
        _cbxState = new ConfiguratorControls.ComboBox.LantariaEnabledDisabledBox();
        _lantariaTextBoxName = new ConfiguratorControls.TextBox.LantariaTextBox();
        _lblUpdateRate = new LabelControl();
        _cbxUpdateRate = new ConfiguratorControls.ComboBox.LantariaComboBox();
        _labelControlSpeed = new LabelControl();
        _labelControlFrequency = new LabelControl();
        _labelControlPoles = new LabelControl();
        _labelControlState = new LabelControl();
        _labelControlName = new LabelControl();
        _labelControlAirgap = new LabelControl();
        _labelControlNominalMagneticFlux = new LabelControl();
        _labelControlMaximumAirgap = new LabelControl();
        _tableLayoutPanel = new TableLayoutPanel();
        _lantariaTextBoxPolesPairCount = new LantariaControls.LantariaTextBox();
        _labelControl2 = new LabelControl();
        _lantariaTextBoxNominalSpeed = new LantariaControls.LantariaTextBox();
        _groupBoxPoleNumbering = new GroupBox();
        _tableLayoutPanelPoleNumbering = new TableLayoutPanel();
        _lantariaComboBoxNumerotationDirection = new ConfiguratorControls.ComboBox.LantariaComboBox();
        _labelNumberingDirection = new Label();
        _labelAngleOfNotch = new Label();
        _lantariaEnablablePhysicalValueBoxNotchPole = new ConfiguratorControls.TextBox.LantariaEnablablePhysicalValueBox();
        _labelControlHelpImage = new LabelControl();
        _tableLayoutPanelAirgap.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)_lantariaPhysicalValueNominalAirgap.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_lantariaPhysicalValueNominalMagneticFlux.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_lantariaPhysicalValueMaximalAirgap.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_lantariaComboBoxFrequency.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_lantariaComboBoxPoles.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_cbxState.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_lantariaTextBoxName.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_cbxUpdateRate.Properties).BeginInit();
        _tableLayoutPanel.SuspendLayout();
        _groupBoxPoleNumbering.SuspendLayout();
        _tableLayoutPanelPoleNumbering.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)_lantariaComboBoxNumerotationDirection.Properties).BeginInit();
        SuspendLayout();
        // 
        // _tableLayoutPanelAirgap
        // 
        _tableLayoutPanelAirgap.AutoSize = true;
        _tableLayoutPanelAirgap.ColumnCount = 2;
        _tableLayoutPanelAirgap.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        _tableLayoutPanelAirgap.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 27F));
        _tableLayoutPanelAirgap.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
        _tableLayoutPanelAirgap.Controls.Add(_lantariaPhysicalValueNominalAirgap, 0, 0);
        _tableLayoutPanelAirgap.Controls.Add(_labelControl1, 1, 0);
        _tableLayoutPanelAirgap.Dock = DockStyle.Fill;
        _tableLayoutPanelAirgap.Location = new System.Drawing.Point(114, 152);
        _tableLayoutPanelAirgap.Margin = new Padding(0);
        _tableLayoutPanelAirgap.Name = "_tableLayoutPanelAirgap";
        _tableLayoutPanelAirgap.RowCount = 1;
        _tableLayoutPanelAirgap.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        _tableLayoutPanelAirgap.Size = new System.Drawing.Size(292, 26);
        _tableLayoutPanelAirgap.TabIndex = 13;
        // 
        // _lantariaPhysicalValueNominalAirgap
        // 
        _lantariaPhysicalValueNominalAirgap.AllowScientificNotationDisplay = Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
        _lantariaPhysicalValueNominalAirgap.BindingPropertyName = null;
        _lantariaPhysicalValueNominalAirgap.Dock = DockStyle.Fill;
        _lantariaPhysicalValueNominalAirgap.HideAngleConventionPart = false;
        _lantariaPhysicalValueNominalAirgap.Location = new System.Drawing.Point(2, 3);
        _lantariaPhysicalValueNominalAirgap.Margin = new Padding(2, 3, 3, 1);
        _lantariaPhysicalValueNominalAirgap.Name = "_lantariaPhysicalValueNominalAirgap";
        _lantariaPhysicalValueNominalAirgap.PhysicalQuantity = null;
        _lantariaPhysicalValueNominalAirgap.Size = new System.Drawing.Size(260, 20);
        _lantariaPhysicalValueNominalAirgap.TabIndex = 4;
        _lantariaPhysicalValueNominalAirgap.TabStop = false;
        _lantariaPhysicalValueNominalAirgap.UseDefaultLookAndFeel = true;
        // 
        // _labelControl1
        // 
        _labelControl1.Appearance.Image = global::ch.AlraBex.Lantaria.Client.Configurator.Hydro.Properties.Resources.help;
        _labelControl1.Appearance.Options.UseImage = true;
        _labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
        _labelControl1.Dock = DockStyle.Fill;
        _labelControl1.Location = new System.Drawing.Point(268, 3);
        _labelControl1.Name = "_labelControl1";
        _labelControl1.Size = new System.Drawing.Size(21, 20);
        _labelControl1.TabIndex = 3;
        _labelControl1.ToolTip = "If a flux probe is used to configure this hydro processing block, the revolution speed is not configurable because set to 0.";
        // 
        // _lantariaPhysicalValueNominalMagneticFlux
        // 
        _lantariaPhysicalValueNominalMagneticFlux.AllowScientificNotationDisplay = Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
        _lantariaPhysicalValueNominalMagneticFlux.BindingPropertyName = null;
        _lantariaPhysicalValueNominalMagneticFlux.Dock = DockStyle.Fill;
        _lantariaPhysicalValueNominalMagneticFlux.HideAngleConventionPart = false;
        _lantariaPhysicalValueNominalMagneticFlux.Location = new System.Drawing.Point(116, 181);
        _lantariaPhysicalValueNominalMagneticFlux.Margin = new Padding(2, 3, 3, 1);
        _lantariaPhysicalValueNominalMagneticFlux.Name = "_lantariaPhysicalValueNominalMagneticFlux";
        _lantariaPhysicalValueNominalMagneticFlux.PhysicalQuantity = null;
        _lantariaPhysicalValueNominalMagneticFlux.Size = new System.Drawing.Size(287, 20);
        _lantariaPhysicalValueNominalMagneticFlux.TabIndex = 4;
        _lantariaPhysicalValueNominalMagneticFlux.TabStop = false;
        _lantariaPhysicalValueNominalMagneticFlux.UseDefaultLookAndFeel = true;
        // 
        // _lantariaPhysicalValueMaximalAirgap
        // 
        _lantariaPhysicalValueMaximalAirgap.AllowScientificNotationDisplay = Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
        _lantariaPhysicalValueMaximalAirgap.BindingPropertyName = null;
        _lantariaPhysicalValueMaximalAirgap.Dock = DockStyle.Fill;
        _lantariaPhysicalValueMaximalAirgap.HideAngleConventionPart = false;
        _lantariaPhysicalValueMaximalAirgap.Location = new System.Drawing.Point(116, 131);
        _lantariaPhysicalValueMaximalAirgap.Margin = new Padding(2, 3, 3, 1);
        _lantariaPhysicalValueMaximalAirgap.Name = "_lantariaPhysicalValueMaximalAirgap";
        _lantariaPhysicalValueMaximalAirgap.PhysicalQuantity = null;
        _lantariaPhysicalValueMaximalAirgap.Size = new System.Drawing.Size(287, 20);
        _lantariaPhysicalValueMaximalAirgap.TabIndex = 4;
        _lantariaPhysicalValueMaximalAirgap.TabStop = false;
        _lantariaPhysicalValueMaximalAirgap.UseDefaultLookAndFeel = true;
        // 
        // _lantariaComboBoxFrequency
        // 
        _lantariaComboBoxFrequency.BindingPropertyName = null;
        _lantariaComboBoxFrequency.Dock = DockStyle.Fill;
        _lantariaComboBoxFrequency.Location = new System.Drawing.Point(117, 91);
        _lantariaComboBoxFrequency.Name = "_lantariaComboBoxFrequency";
        _lantariaComboBoxFrequency.Properties.AutoComplete = false;
        _lantariaComboBoxFrequency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        _lantariaComboBoxFrequency.SelectedValue = null;
        _lantariaComboBoxFrequency.Size = new System.Drawing.Size(286, 20);
        _lantariaComboBoxFrequency.TabIndex = 11;
        // 
        // _lantariaComboBoxPoles
        // 
        _lantariaComboBoxPoles.BindingPropertyName = null;
        _lantariaComboBoxPoles.Dock = DockStyle.Fill;
        _lantariaComboBoxPoles.Location = new System.Drawing.Point(117, 65);
        _lantariaComboBoxPoles.Name = "_lantariaComboBoxPoles";
        _lantariaComboBoxPoles.Properties.AutoComplete = false;
        _lantariaComboBoxPoles.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        _lantariaComboBoxPoles.SelectedValue = null;
        _lantariaComboBoxPoles.Size = new System.Drawing.Size(286, 20);
        _lantariaComboBoxPoles.TabIndex = 10;
        // 
        // _cbxState
        // 
        _cbxState.BindingPropertyName = null;
        _cbxState.Dock = DockStyle.Fill;
        _cbxState.Location = new System.Drawing.Point(531, 3);
        _cbxState.Margin = new Padding(2, 3, 3, 1);
        _cbxState.Name = "_cbxState";
        _cbxState.Properties.AutoComplete = false;
        _cbxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        _cbxState.SelectedValue = null;
        _cbxState.Size = new System.Drawing.Size(287, 20);
        _cbxState.TabIndex = 8;
        // 
        // _lantariaTextBoxName
        // 
        _lantariaTextBoxName.BindingPropertyName = null;
        _lantariaTextBoxName.Dock = DockStyle.Fill;
        _lantariaTextBoxName.Location = new System.Drawing.Point(116, 3);
        _lantariaTextBoxName.Margin = new Padding(2, 3, 3, 1);
        _lantariaTextBoxName.Name = "_lantariaTextBoxName";
        _lantariaTextBoxName.Size = new System.Drawing.Size(287, 20);
        _lantariaTextBoxName.TabIndex = 7;
        // 
        // _lblUpdateRate
        // 
        _lblUpdateRate.Anchor = AnchorStyles.Left;
        _lblUpdateRate.Location = new System.Drawing.Point(429, 29);
        _lblUpdateRate.Name = "_lblUpdateRate";
        _lblUpdateRate.Size = new System.Drawing.Size(61, 13);
        _lblUpdateRate.TabIndex = 28;
        _lblUpdateRate.Text = "Update rate:";
        // 
        // _cbxUpdateRate
        // 
        _cbxUpdateRate.BindingPropertyName = null;
        _cbxUpdateRate.Dock = DockStyle.Fill;
        _cbxUpdateRate.Location = new System.Drawing.Point(531, 27);
        _cbxUpdateRate.Margin = new Padding(2, 3, 3, 1);
        _cbxUpdateRate.Name = "_cbxUpdateRate";
        _cbxUpdateRate.Properties.AutoComplete = false;
        _cbxUpdateRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        _cbxUpdateRate.SelectedValue = null;
        _cbxUpdateRate.Size = new System.Drawing.Size(287, 20);
        _cbxUpdateRate.TabIndex = 3;
        // 
        // _labelControlSpeed
        // 
        _labelControlSpeed.Anchor = AnchorStyles.Left;
        _labelControlSpeed.Location = new System.Drawing.Point(429, 94);
        _labelControlSpeed.Name = "_labelControlSpeed";
        _labelControlSpeed.Size = new System.Drawing.Size(73, 13);
        _labelControlSpeed.TabIndex = 5;
        _labelControlSpeed.Text = "Nominal speed:";
        // 
        // _labelControlFrequency
        // 
        _labelControlFrequency.Anchor = AnchorStyles.Left;
        _labelControlFrequency.Location = new System.Drawing.Point(3, 94);
        _labelControlFrequency.Name = "_labelControlFrequency";
        _labelControlFrequency.Size = new System.Drawing.Size(75, 13);
        _labelControlFrequency.TabIndex = 4;
        _labelControlFrequency.Text = "Nominal freq.:";
        // 
        // _labelControlPoles
        // 
        _labelControlPoles.Anchor = AnchorStyles.Left;
        _labelControlPoles.Location = new System.Drawing.Point(3, 68);
        _labelControlPoles.Name = "_labelControlPoles";
        _labelControlPoles.Size = new System.Drawing.Size(29, 13);
        _labelControlPoles.TabIndex = 3;
        _labelControlPoles.Text = "Poles:";
        // 
        // _labelControlState
        // 
        _labelControlState.Anchor = AnchorStyles.Left;
        _labelControlState.Location = new System.Drawing.Point(429, 5);
        _labelControlState.Name = "_labelControlState";
        _labelControlState.Size = new System.Drawing.Size(30, 13);
        _labelControlState.TabIndex = 1;
        _labelControlState.Text = "State:";
        // 
        // _labelControlName
        // 
        _labelControlName.Anchor = AnchorStyles.Left;
        _labelControlName.Location = new System.Drawing.Point(3, 5);
        _labelControlName.Name = "_labelControlName";
        _labelControlName.Size = new System.Drawing.Size(31, 13);
        _labelControlName.TabIndex = 0;
        _labelControlName.Text = "Name:";
        // 
        // _labelControlAirgap
        // 
        _labelControlAirgap.Anchor = AnchorStyles.Left;
        _labelControlAirgap.Location = new System.Drawing.Point(3, 158);
        _labelControlAirgap.Name = "_labelControlAirgap";
        _labelControlAirgap.Size = new System.Drawing.Size(74, 13);
        _labelControlAirgap.TabIndex = 6;
        _labelControlAirgap.Text = "Nominal airgap:";
        // 
        // _labelControlNominalMagneticFlux
        // 
        _labelControlNominalMagneticFlux.Anchor = AnchorStyles.Left;
        _labelControlNominalMagneticFlux.Location = new System.Drawing.Point(3, 183);
        _labelControlNominalMagneticFlux.Name = "_labelControlNominalMagneticFlux";
        _labelControlNominalMagneticFlux.Size = new System.Drawing.Size(108, 13);
        _labelControlNominalMagneticFlux.TabIndex = 6;
        _labelControlNominalMagneticFlux.Text = "Nominal magnetic flux:";
        // 
        // _labelControlMaximumAirgap
        // 
        _labelControlMaximumAirgap.Anchor = AnchorStyles.Left;
        _labelControlMaximumAirgap.Location = new System.Drawing.Point(3, 133);
        _labelControlMaximumAirgap.Name = "_labelControlMaximumAirgap";
        _labelControlMaximumAirgap.Size = new System.Drawing.Size(81, 13);
        _labelControlMaximumAirgap.TabIndex = 6;
        _labelControlMaximumAirgap.Text = "Max airgap hint:";
        // 
        // _tableLayoutPanel
        // 
        _tableLayoutPanel.AutoSize = true;
        _tableLayoutPanel.ColumnCount = 6;
        _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
        _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
        _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
        _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24F));
        _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        _tableLayoutPanel.Controls.Add(_lantariaTextBoxPolesPairCount, 5, 3);
        _tableLayoutPanel.Controls.Add(_labelControlMaximumAirgap, 0, 6);
        _tableLayoutPanel.Controls.Add(_labelControlAirgap, 0, 7);
        _tableLayoutPanel.Controls.Add(_labelControlNominalMagneticFlux, 0, 8);
        _tableLayoutPanel.Controls.Add(_labelControlName, 0, 0);
        _tableLayoutPanel.Controls.Add(_labelControlPoles, 0, 3);
        _tableLayoutPanel.Controls.Add(_labelControlFrequency, 0, 4);
        _tableLayoutPanel.Controls.Add(_lantariaTextBoxName, 1, 0);
        _tableLayoutPanel.Controls.Add(_lantariaComboBoxPoles, 1, 3);
        _tableLayoutPanel.Controls.Add(_lantariaComboBoxFrequency, 1, 4);
        _tableLayoutPanel.Controls.Add(_lantariaPhysicalValueMaximalAirgap, 1, 6);
        _tableLayoutPanel.Controls.Add(_tableLayoutPanelAirgap, 1, 7);
        _tableLayoutPanel.Controls.Add(_lantariaPhysicalValueNominalMagneticFlux, 1, 8);
        _tableLayoutPanel.Controls.Add(_labelControlState, 3, 0);
        _tableLayoutPanel.Controls.Add(_cbxState, 5, 0);
        _tableLayoutPanel.Controls.Add(_labelControl2, 3, 3);
        _tableLayoutPanel.Controls.Add(_labelControlSpeed, 3, 4);
        _tableLayoutPanel.Controls.Add(_lantariaTextBoxNominalSpeed, 5, 4);
        _tableLayoutPanel.Controls.Add(_groupBoxPoleNumbering, 0, 10);
        _tableLayoutPanel.Controls.Add(_lblUpdateRate, 3, 1);
        _tableLayoutPanel.Controls.Add(_cbxUpdateRate, 5, 1);
        _tableLayoutPanel.Controls.Add(_labelControlHelpImage, 4, 1);
        _tableLayoutPanel.Dock = DockStyle.Fill;
        _tableLayoutPanel.Location = new System.Drawing.Point(15, 15);
        _tableLayoutPanel.Margin = new Padding(8);
        _tableLayoutPanel.Name = "_tableLayoutPanel";
        _tableLayoutPanel.RowCount = 12;
        _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 14F));
        _tableLayoutPanel.RowStyles.Add(new RowStyle());
        _tableLayoutPanel.RowStyles.Add(new RowStyle());
        _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 14F));
        _tableLayoutPanel.RowStyles.Add(new RowStyle());
        _tableLayoutPanel.RowStyles.Add(new RowStyle());
        _tableLayoutPanel.RowStyles.Add(new RowStyle());
        _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 14F));
        _tableLayoutPanel.RowStyles.Add(new RowStyle());
        _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        _tableLayoutPanel.Size = new System.Drawing.Size(821, 464);
        _tableLayoutPanel.TabIndex = 0;
        // 
        // _lantariaTextBoxPolesPairCount
        // 
        _lantariaTextBoxPolesPairCount.Dock = DockStyle.Fill;
        _lantariaTextBoxPolesPairCount.Enabled = true;
        _lantariaTextBoxPolesPairCount.FieldReadOnly = false;
        _lantariaTextBoxPolesPairCount.InformationMessage = "";
        _lantariaTextBoxPolesPairCount.IsForwardNavigation = false;
        _lantariaTextBoxPolesPairCount.Location = new System.Drawing.Point(531, 65);
        _lantariaTextBoxPolesPairCount.Margin = new Padding(2, 3, 2, 1);
        _lantariaTextBoxPolesPairCount.Name = "_lantariaTextBoxPolesPairCount";
        _lantariaTextBoxPolesPairCount.NavigationName = null;
        _lantariaTextBoxPolesPairCount.ReadOnly = true;
        _lantariaTextBoxPolesPairCount.ShowNavigation = true;
        _lantariaTextBoxPolesPairCount.Size = new System.Drawing.Size(288, 22);
        _lantariaTextBoxPolesPairCount.TabIndex = 24;
        _lantariaTextBoxPolesPairCount.TabStop = false;
        _lantariaTextBoxPolesPairCount.UseDefaultLookAndFeel = true;
        _lantariaTextBoxPolesPairCount.UseSystemPasswordChar = false;
        // 
        // _labelControl2
        // 
        _labelControl2.Anchor = AnchorStyles.Left;
        _labelControl2.Location = new System.Drawing.Point(429, 68);
        _labelControl2.Name = "_labelControl2";
        _labelControl2.Size = new System.Drawing.Size(55, 13);
        _labelControl2.TabIndex = 26;
        _labelControl2.Text = "Pole pairs:";
        // 
        // _lantariaTextBoxNominalSpeed
        // 
        _lantariaTextBoxNominalSpeed.Dock = DockStyle.Fill;
        _lantariaTextBoxNominalSpeed.Enabled = true;
        _lantariaTextBoxNominalSpeed.FieldReadOnly = false;
        _lantariaTextBoxNominalSpeed.InformationMessage = "";
        _lantariaTextBoxNominalSpeed.IsForwardNavigation = false;
        _lantariaTextBoxNominalSpeed.Location = new System.Drawing.Point(531, 91);
        _lantariaTextBoxNominalSpeed.Margin = new Padding(2, 3, 2, 1);
        _lantariaTextBoxNominalSpeed.Name = "_lantariaTextBoxNominalSpeed";
        _lantariaTextBoxNominalSpeed.NavigationName = null;
        _lantariaTextBoxNominalSpeed.ReadOnly = true;
        _lantariaTextBoxNominalSpeed.ShowNavigation = true;
        _lantariaTextBoxNominalSpeed.Size = new System.Drawing.Size(288, 22);
        _lantariaTextBoxNominalSpeed.TabIndex = 25;
        _lantariaTextBoxNominalSpeed.TabStop = false;
        _lantariaTextBoxNominalSpeed.UseDefaultLookAndFeel = true;
        _lantariaTextBoxNominalSpeed.UseSystemPasswordChar = false;
        // 
        // _groupBoxPoleNumbering
        // 
        _groupBoxPoleNumbering.AutoSize = true;
        _tableLayoutPanel.SetColumnSpan(_groupBoxPoleNumbering, 6);
        _groupBoxPoleNumbering.Controls.Add(_tableLayoutPanelPoleNumbering);
        _groupBoxPoleNumbering.Dock = DockStyle.Fill;
        _groupBoxPoleNumbering.Location = new System.Drawing.Point(3, 219);
        _groupBoxPoleNumbering.Name = "_groupBoxPoleNumbering";
        _groupBoxPoleNumbering.Size = new System.Drawing.Size(815, 45);
        _groupBoxPoleNumbering.TabIndex = 27;
        _groupBoxPoleNumbering.TabStop = false;
        _groupBoxPoleNumbering.Text = "Pole numbering";
        // 
        // _tableLayoutPanelPoleNumbering
        // 
        _tableLayoutPanelPoleNumbering.AutoSize = true;
        _tableLayoutPanelPoleNumbering.ColumnCount = 4;
        _tableLayoutPanelPoleNumbering.ColumnStyles.Add(new ColumnStyle());
        _tableLayoutPanelPoleNumbering.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 49.47735F));
        _tableLayoutPanelPoleNumbering.ColumnStyles.Add(new ColumnStyle());
        _tableLayoutPanelPoleNumbering.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.52265F));
        _tableLayoutPanelPoleNumbering.Controls.Add(_lantariaComboBoxNumerotationDirection, 1, 0);
        _tableLayoutPanelPoleNumbering.Controls.Add(_labelNumberingDirection, 0, 0);
        _tableLayoutPanelPoleNumbering.Controls.Add(_labelAngleOfNotch, 2, 0);
        _tableLayoutPanelPoleNumbering.Controls.Add(_lantariaEnablablePhysicalValueBoxNotchPole, 3, 0);
        _tableLayoutPanelPoleNumbering.Dock = DockStyle.Fill;
        _tableLayoutPanelPoleNumbering.Location = new System.Drawing.Point(3, 16);
        _tableLayoutPanelPoleNumbering.Margin = new Padding(0);
        _tableLayoutPanelPoleNumbering.Name = "_tableLayoutPanelPoleNumbering";
        _tableLayoutPanelPoleNumbering.RowCount = 1;
        _tableLayoutPanelPoleNumbering.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        _tableLayoutPanelPoleNumbering.Size = new System.Drawing.Size(809, 26);
        _tableLayoutPanelPoleNumbering.TabIndex = 0;
        // 
        // _lantariaComboBoxNumerotationDirection
        // 
        _lantariaComboBoxNumerotationDirection.BindingPropertyName = null;
        _lantariaComboBoxNumerotationDirection.Dock = DockStyle.Fill;
        _lantariaComboBoxNumerotationDirection.Location = new System.Drawing.Point(115, 3);
        _lantariaComboBoxNumerotationDirection.Name = "_lantariaComboBoxNumerotationDirection";
        _lantariaComboBoxNumerotationDirection.Properties.AutoComplete = false;
        _lantariaComboBoxNumerotationDirection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        _lantariaComboBoxNumerotationDirection.SelectedValue = null;
        _lantariaComboBoxNumerotationDirection.Size = new System.Drawing.Size(269, 20);
        _lantariaComboBoxNumerotationDirection.TabIndex = 11;
        // 
        // _labelNumberingDirection
        // 
        _labelNumberingDirection.Anchor = AnchorStyles.Left;
        _labelNumberingDirection.AutoSize = true;
        _labelNumberingDirection.Location = new System.Drawing.Point(3, 6);
        _labelNumberingDirection.Name = "_labelNumberingDirection";
        _labelNumberingDirection.Size = new System.Drawing.Size(106, 13);
        _labelNumberingDirection.TabIndex = 0;
        _labelNumberingDirection.Text = "Pole for the flux probe:";
        // 
        // _labelAngleOfNotch
        // 
        _labelAngleOfNotch.Anchor = AnchorStyles.Left;
        _labelAngleOfNotch.AutoSize = true;
        _labelAngleOfNotch.Location = new System.Drawing.Point(390, 6);
        _labelAngleOfNotch.Name = "_labelAngleOfNotch";
        _labelAngleOfNotch.Size = new System.Drawing.Size(135, 13);
        _labelAngleOfNotch.TabIndex = 1;
        _labelAngleOfNotch.Text = "Notch angle | pole offset:";
        // 
        // _lantariaEnablablePhysicalValueBoxNotchPole
        // 
        _lantariaEnablablePhysicalValueBoxNotchPole.Dock = DockStyle.Fill;
        _lantariaEnablablePhysicalValueBoxNotchPole.EnabledToolTip = "";
        _lantariaEnablablePhysicalValueBoxNotchPole.HideAngleConventionPart = false;
        _lantariaEnablablePhysicalValueBoxNotchPole.Location = new System.Drawing.Point(528, 0);
        _lantariaEnablablePhysicalValueBoxNotchPole.Margin = new Padding(0);
        _lantariaEnablablePhysicalValueBoxNotchPole.Name = "_lantariaEnablablePhysicalValueBoxNotchPole";
        _lantariaEnablablePhysicalValueBoxNotchPole.PhysicalQuantity = null;
        _lantariaEnablablePhysicalValueBoxNotchPole.Size = new System.Drawing.Size(281, 26);
        _lantariaEnablablePhysicalValueBoxNotchPole.TabIndex = 12;
        // 
        // _labelControlHelpImage
        // 
        _labelControlHelpImage.Appearance.Image = global::ch.AlraBex.Lantaria.Client.Configurator.Hydro.Properties.Resources.help;
        _labelControlHelpImage.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        _labelControlHelpImage.Appearance.Options.UseImage = true;
        _labelControlHelpImage.Appearance.Options.UseImageAlign = true;
        _labelControlHelpImage.Dock = DockStyle.Fill;
        _labelControlHelpImage.Location = new System.Drawing.Point(508, 27);
        _labelControlHelpImage.Name = "_labelControlHelpImage";
        _labelControlHelpImage.Size = new System.Drawing.Size(18, 18);
        _labelControlHelpImage.TabIndex = 29;
        _labelControlHelpImage.ToolTip = "The minimum update rate is imposed due to voltage limit on output voltage. ";
        // 
        // HydroProcessingBlockPane
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(_tableLayoutPanel);
        Margin = new Padding(15);
        Name = "HydroProcessingBlockPane";
        Padding = new Padding(15);
        Size = new System.Drawing.Size(851, 494);
        _tableLayoutPanelAirgap.ResumeLayout(false);
        _tableLayoutPanelAirgap.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)_lantariaPhysicalValueNominalAirgap.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)_lantariaPhysicalValueNominalMagneticFlux.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)_lantariaPhysicalValueMaximalAirgap.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)_lantariaComboBoxFrequency.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)_lantariaComboBoxPoles.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)_cbxState.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)_lantariaTextBoxName.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)_cbxUpdateRate.Properties).EndInit();
        _tableLayoutPanel.ResumeLayout(false);
        _tableLayoutPanel.PerformLayout();
        _groupBoxPoleNumbering.ResumeLayout(false);
        _groupBoxPoleNumbering.PerformLayout();
        _tableLayoutPanelPoleNumbering.ResumeLayout(false);
        _tableLayoutPanelPoleNumbering.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)_lantariaComboBoxNumerotationDirection.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
