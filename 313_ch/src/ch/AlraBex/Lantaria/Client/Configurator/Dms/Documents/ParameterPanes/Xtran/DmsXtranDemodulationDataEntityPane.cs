/*
 * A WinForms parameter pane edits a demodulation extraction scalar data entity: its name, enabled
 * state, rectifier, main and side-band frequencies with their units, harmonic and side-band
 * counts, a custom full-display range, its alarms and a description. The base pane calls
 * RegisterControls to tie each control to a property path and the roles allowed to edit it.
 * BindParameters fills the rectifier and unit combo boxes, then runs the base binding, then binds
 * the alarms. UnbindParameters undoes those steps in reverse order. Three binding listeners react
 * to property changes instead of editing values, adjusting other controls or re-pulsing
 * DomainParameters.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Winform.Controls;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Nevron.UI.WinForm.Controls;

using LantariaPhysicalValueBox = ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    [ToolboxItem(false)]
    public class DmsXtranDemodulationDataEntityPane : ParameterBasePane
    {
        /// <summary>
        /// Created in the constructor and registered in RegisterControls as binding consumers, so
        /// they are told of values rather than editing them.
        /// </summary>
        readonly BindingListener<bool> _useCustomFullDisplayRangeListener;
        readonly BindingListener<PhysicalQuantity> _physicalQuantityListener;
        readonly BindingListener<Rectifier> _rectifierListener;

        IContainer components;
        TableLayoutPanel _tlpMainLayout;
        LantariaPhysicalValueBox _pvbBandStop;
        LantariaPhysicalValueBox _pvbMainFrequency;
        NGroupBox _grpExtraction;
        TableLayoutPanel _tlpExtraction;
        TableLayoutPanel _tlpRight;
        LantariaIntegerTextBox _txtSideBands;
        LantariaIntegerTextBox _txtHarmonics;
        LantariaEnabledDisabledBox _edbState;
        Label _lblState;
        Label _lblSideBands;
        Label _lblHarmonics;
        TableLayoutPanel _tlpLeft;
        TableLayoutPanel _tlpMainFrequency;
        LantariaComboBox _cbxMainFrequencyUnit;
        LantariaFloatTextBox _txtMainFrequency;
        Label _lblName;
        LantariaTextBox _txtName;
        Label _lblMainFrequency;
        Label _lblSideBandsAt;
        TableLayoutPanel _tlpSideBandsAt;
        LantariaComboBox _cbxSideBandsAtUnit;
        LantariaFloatTextBox _txtSideBandsAt;
        Label _lblRectifier;
        LantariaRectifierComboBox _cbxRectifier;
        GroupControl _grpFullDisplayMode;
        TableLayoutPanel _tableFullDisplay;
        TableLayoutPanel _tableFullDisplayRight;
        LantariaCheckBox _ckbUseCustomFullDisplayRange;
        LantariaPhysicalValueBox _pvxFullDisplayMin;
        LabelControl _lblUseCustomFullDisplayRange;
        LabelControl _lblFullDisplayMin;
        TableLayoutPanel _tableFullDisplayLeft;
        LantariaPhysicalValueBox _pvxFullDisplayMax;
        LabelControl _lblFullDisplayMax;
        GroupControl _grpAlarms;
        AlarmsSetupControl _alarmControl;
        LantariaMemoBox _txtDescription;
        LabelControl _lblDescription;

        public DmsXtranDemodulationDataEntityPane()
        {
            // The listeners are built before InitializeComponent because readonly fields can only
            // be assigned in the constructor.
            _useCustomFullDisplayRangeListener = new BindingListener<bool>(OnUseCustomFullDisplayRangeCheckedChanged);
            _physicalQuantityListener = new BindingListener<PhysicalQuantity>(OnPhysicalQuantityChanged);
            _rectifierListener = new BindingListener<Rectifier>(OnRectifierChanged);

            InitializeComponent();

            // Unit items in both unit combo boxes are shown by their ToString text.
            _cbxMainFrequencyUnit.Initialize<Unit>(u => u.ToString());
            _cbxSideBandsAtUnit.Initialize<Unit>(u => u.ToString());
        }

        #region ParameterBasePane

        /// <summary>
        /// The combo box lists are filled before base.BindParameters, so their items are present
        /// when the base binding sets the bound values.
        /// </summary>
        protected override void BindParameters()
        {
            PopulateCbxRectifier();
            PopulateCbxUnit(_cbxMainFrequencyUnit);
            PopulateCbxUnit(_cbxSideBandsAtUnit);

            base.BindParameters();

            // The alarm control is bound separately, after the base binding, with the same entity
            // the pane edits.
            var demodulationDataEntity = GetObject<DemodulationExtractionScalarDataEntity>();
            _alarmControl.BindAlarms(demodulationDataEntity);
        }

        protected override void UnbindParameters()
        {
            // Teardown mirrors BindParameters in reverse: alarms first, then the combo lists are
            // emptied, then the base unbinding.
            var demodulationDataEntity = GetObject<DemodulationExtractionScalarDataEntity>();
            _alarmControl.UnbindAlarms(demodulationDataEntity);

            _cbxRectifier.Properties.Items.Clear();
            _cbxMainFrequencyUnit.Properties.Items.Clear();
            _cbxSideBandsAtUnit.Properties.Items.Clear();

            base.UnbindParameters();
        }

        protected override void RegisterControls()
        {
            // Consumers get the value at a property path; the rectifier path is the dotted
            // "DomainParameters.Rectifier", so it reaches into the nested parameters object.
            ControlsManager.RegisterBindingConsumer(_physicalQuantityListener, nameof(DemodulationDataEntity.PhysicalQuantity));
            ControlsManager.RegisterBindingConsumer(_useCustomFullDisplayRangeListener, nameof(DemodulationDataEntity.UseCustomFullDisplayValues));
            ControlsManager.RegisterBindingConsumer(_rectifierListener, nameof(DemodulationExtractionScalarDataEntity.DomainParameters) + "." + nameof(IDomainParameters.Rectifier));


            ControlsManager.RegisterControl(_txtName, nameof(DemodulationDataEntity.Name));
            // The state box accepts two roles, SystemOperator and Installer; the name box lists no
            // role; every other control lists SystemOperator alone.
            ControlsManager.RegisterControl(_edbState, nameof(DemodulationExtractionScalarDataEntity.IsDisabled),
                LantariaAccessRightsDefinitions.LantariaRole.SystemOperator, LantariaAccessRightsDefinitions.LantariaRole.Installer);
            ControlsManager.RegisterControl(_cbxRectifier, nameof(DemodulationExtractionScalarDataEntity.DomainParameters) + "." + nameof(IDomainParameters.Rectifier), LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            // The path is "DomainParameters.MainFrequency", with the member name taken from
            // FrequencyDomainHarmonicsParameters while the Rectifier path uses IDomainParameters.
            ControlsManager.RegisterControl(_txtMainFrequency, nameof(DemodulationExtractionScalarDataEntity.DomainParameters) + "." + nameof(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters.FrequencyDomainHarmonicsParameters.MainFrequency), LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            // Binding "DomainParameters.MainFrequency.Unit" lets the unit combo edit the unit of
            // the same value whose number the text box edits; the side-band pair below follows the
            // same pattern.
            ControlsManager.RegisterControl(_cbxMainFrequencyUnit, nameof(DemodulationExtractionScalarDataEntity.DomainParameters) + "." + nameof(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters.FrequencyDomainHarmonicsParameters.MainFrequency) + "." + nameof(PhysicalValue.Unit), LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            ControlsManager.RegisterControl(_txtSideBandsAt, nameof(DemodulationExtractionScalarDataEntity.DomainParameters) + "." + nameof(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters.FrequencyDomainHarmonicsParameters.SideBandsAt), LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            ControlsManager.RegisterControl(_cbxSideBandsAtUnit, nameof(DemodulationExtractionScalarDataEntity.DomainParameters) + "." + nameof(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters.FrequencyDomainHarmonicsParameters.SideBandsAt) + "." + nameof(PhysicalValue.Unit), LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            ControlsManager.RegisterControl(_txtHarmonics, nameof(DemodulationExtractionScalarDataEntity.DomainParameters) + "." + nameof(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters.FrequencyDomainHarmonicsParameters.Harmonics), LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            ControlsManager.RegisterControl(_txtSideBands, nameof(DemodulationExtractionScalarDataEntity.DomainParameters) + "." + nameof(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters.FrequencyDomainHarmonicsParameters.SideBands), LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            ControlsManager.RegisterControl(_ckbUseCustomFullDisplayRange, nameof(DemodulationDataEntity.UseCustomFullDisplayValues), LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            ControlsManager.RegisterControl(_txtDescription, nameof(DemodulationExtractionScalarDataEntity.Description), LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);

            // These boxes are bound like the others, but whether they can be edited is set by
            // OnUseCustomFullDisplayRangeCheckedChanged, not by the binding.
            ControlsManager.RegisterControl(_pvxFullDisplayMin, nameof(DemodulationDataEntity.MinFullDisplayValue), LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            ControlsManager.RegisterControl(_pvxFullDisplayMax, nameof(DemodulationDataEntity.MaxFullDisplayValue), LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Clearing first means a repeated bind starts from an empty list; both frequency unit
        /// boxes get the same set of supported frequency units.
        /// </summary>
        static void PopulateCbxUnit(LantariaComboBox comboBox)
        {
            comboBox.Properties.Items.Clear();
            comboBox.SetItems(global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters.FrequencyDomainHarmonicsParameters.SupportedFrequencyUnit);
        }

        /// <summary>
        /// The rectifier choices depend on hardware: the entity's closest DmsXtranModule parent in
        /// the Hardware view selects the measurement qualifier provider, and its harmonics
        /// rectifiers become the combo items.
        /// </summary>
        void PopulateCbxRectifier()
        {
            DemodulationExtractionScalarDataEntity demodulationExtractionScalarDataEntity = GetObject<DemodulationExtractionScalarDataEntity>();
            DmsXtranModule xnpModule = demodulationExtractionScalarDataEntity.FindClosestParentOfType<DmsXtranModule>(ConfigurationView.Hardware);
            var frequencyDomainMeasurementQualifiers = FrequencyDomainMeasurementQualifiersProvider.GetProvider(xnpModule);

            var rectifiers = frequencyDomainMeasurementQualifiers.GetHarmonicsRectifiers();

            _cbxRectifier.Populate(rectifiers.Rectifiers, false);
        }

        /// <summary>
        /// Both range boxes get the entity's physical quantity, so the minimum and maximum are
        /// entered for the same quantity the entity measures.
        /// </summary>
        void OnPhysicalQuantityChanged(PhysicalQuantity physicalQuantity)
        {
            _pvxFullDisplayMin.Properties.PhysicalQuantity = physicalQuantity;
            _pvxFullDisplayMax.Properties.PhysicalQuantity = physicalQuantity;
        }

        /// <summary>
        /// After a rectifier change the whole DomainParameters property is pulsed through the
        /// Binder, not just Rectifier. Controls bound to paths under it, such as the frequencies,
        /// harmonics and side bands, are registered on that property.
        /// </summary>
        void OnRectifierChanged(Rectifier rectifier)
        {
            DemodulationExtractionScalarDataEntity demodulationExtractionScalarDataEntity = GetObject<DemodulationExtractionScalarDataEntity>();

            // Guards against the listener firing when GetObject returns null, in which case
            // nothing is pulsed.
            if (demodulationExtractionScalarDataEntity != null)
            {
                Binder.Pulse(demodulationExtractionScalarDataEntity, nameof(DemodulationExtractionScalarDataEntity.DomainParameters));
            }
        }

        /// <summary>
        /// The designer creates both range boxes disabled; they become editable only while the
        /// custom-range flag is true, and a false value disables them again.
        /// </summary>
        void OnUseCustomFullDisplayRangeCheckedChanged(bool useCustomFullDisplayRange)
        {
            _pvxFullDisplayMin.Enabled = useCustomFullDisplayRange;
            _pvxFullDisplayMax.Enabled = useCustomFullDisplayRange;
        }

        #endregion

        #region ParameterBasePane

        /// <summary>
        /// The alarm control is never registered with ControlsManager, so it gets its own
        /// access-rights call after the base pane has handled the registered controls.
        /// </summary>
        public override void ApplyAccessRights()
        {
            base.ApplyAccessRights();
            _alarmControl.ApplyAccessRights();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer's component container, which owns the check box created with it,
        /// before the base disposal.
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
        /// The main table stacks five rows: extraction group (auto size), full-display group (78
        /// px), alarms (75% of the rest), description label (24 px) and description box (25%). In
        /// the full-display table the minimum box sits in column 0 and the maximum box in column 2,
        /// with a 20 px gap between them. Label texts are not set here.
        /// </summary>
        void InitializeComponent()
        {
            components = new Container();
            _pvbBandStop = new LantariaPhysicalValueBox();
            _pvbMainFrequency = new LantariaPhysicalValueBox();
            _pvxFullDisplayMin = new LantariaPhysicalValueBox();
            _tlpMainLayout = new TableLayoutPanel();
            _lblDescription = new LabelControl();
            _txtDescription = new LantariaMemoBox();
            _grpAlarms = new GroupControl();
            _alarmControl = new AlarmsSetupControl();
            _grpFullDisplayMode = new GroupControl();
            _tableFullDisplay = new TableLayoutPanel();
            _tableFullDisplayRight = new TableLayoutPanel();
            _ckbUseCustomFullDisplayRange = new LantariaCheckBox(components);
            _lblUseCustomFullDisplayRange = new LabelControl();
            _lblFullDisplayMin = new LabelControl();
            _tableFullDisplayLeft = new TableLayoutPanel();
            _pvxFullDisplayMax = new LantariaPhysicalValueBox();
            _lblFullDisplayMax = new LabelControl();
            _grpExtraction = new NGroupBox();
            _tlpExtraction = new TableLayoutPanel();
            _tlpRight = new TableLayoutPanel();
            _txtSideBands = new LantariaIntegerTextBox();
            _txtHarmonics = new LantariaIntegerTextBox();
            _edbState = new LantariaEnabledDisabledBox();
            _lblState = new Label();
            _lblSideBands = new Label();
            _lblHarmonics = new Label();
            _tlpLeft = new TableLayoutPanel();
            _tlpMainFrequency = new TableLayoutPanel();
            _cbxMainFrequencyUnit = new LantariaComboBox();
            _txtMainFrequency = new LantariaFloatTextBox();
            _lblName = new Label();
            _txtName = new LantariaTextBox();
            _lblMainFrequency = new Label();
            _lblSideBandsAt = new Label();
            _tlpSideBandsAt = new TableLayoutPanel();
            _cbxSideBandsAtUnit = new LantariaComboBox();
            _txtSideBandsAt = new LantariaFloatTextBox();
            _lblRectifier = new Label();
            _cbxRectifier = new LantariaRectifierComboBox();
            ((ISupportInitialize)_pvbBandStop.Properties).BeginInit();
            ((ISupportInitialize)_pvbMainFrequency.Properties).BeginInit();
            ((ISupportInitialize)_pvxFullDisplayMin.Properties).BeginInit();
            _tlpMainLayout.SuspendLayout();
            ((ISupportInitialize)_txtDescription.Properties).BeginInit();
            ((ISupportInitialize)_grpAlarms).BeginInit();
            _grpAlarms.SuspendLayout();
            ((ISupportInitialize)_grpFullDisplayMode).BeginInit();
            _grpFullDisplayMode.SuspendLayout();
            _tableFullDisplay.SuspendLayout();
            _tableFullDisplayRight.SuspendLayout();
            ((ISupportInitialize)_ckbUseCustomFullDisplayRange.Properties).BeginInit();
            _tableFullDisplayLeft.SuspendLayout();
            ((ISupportInitialize)_pvxFullDisplayMax.Properties).BeginInit();
            _grpExtraction.SuspendLayout();
            _tlpExtraction.SuspendLayout();
            _tlpRight.SuspendLayout();
            ((ISupportInitialize)_txtSideBands.Properties).BeginInit();
            ((ISupportInitialize)_txtHarmonics.Properties).BeginInit();
            ((ISupportInitialize)_edbState.Properties).BeginInit();
            _tlpLeft.SuspendLayout();
            _tlpMainFrequency.SuspendLayout();
            ((ISupportInitialize)_cbxMainFrequencyUnit.Properties).BeginInit();
            ((ISupportInitialize)_txtMainFrequency.Properties).BeginInit();
            ((ISupportInitialize)_txtName.Properties).BeginInit();
            _tlpSideBandsAt.SuspendLayout();
            ((ISupportInitialize)_cbxSideBandsAtUnit.Properties).BeginInit();
            ((ISupportInitialize)_txtSideBandsAt.Properties).BeginInit();
            ((ISupportInitialize)_cbxRectifier.Properties).BeginInit();
            SuspendLayout();
            // 
            // _pvbBandStop
            // 
            _pvbBandStop.AllowScientificNotationDisplay = ScientificNotationOption.NoScientificNotation;
            _pvbBandStop.BindingPropertyName = null;
            _pvbBandStop.Dock = DockStyle.Fill;
            _pvbBandStop.HideAngleConventionPart = false;
            _pvbBandStop.Location = new Point(396, 54);
            _pvbBandStop.Margin = new Padding(2, 3, 3, 1);
            _pvbBandStop.Name = "_pvbBandStop";
            _pvbBandStop.PhysicalQuantity = null;
            _pvbBandStop.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            _pvbBandStop.Size = new Size(187, 20);
            _pvbBandStop.TabIndex = 24;
            _pvbBandStop.TabStop = false;
            _pvbBandStop.UseDefaultLookAndFeel = false;
            // 
            // _pvbMainFrequency
            // 
            _pvbMainFrequency.AllowScientificNotationDisplay = ScientificNotationOption.NoScientificNotation;
            _pvbMainFrequency.BindingPropertyName = null;
            _pvbMainFrequency.Dock = DockStyle.Fill;
            _pvbMainFrequency.HideAngleConventionPart = false;
            _pvbMainFrequency.Location = new Point(94, 28);
            _pvbMainFrequency.Margin = new Padding(2, 3, 3, 1);
            _pvbMainFrequency.Name = "_pvbMainFrequency";
            _pvbMainFrequency.PhysicalQuantity = null;
            _pvbMainFrequency.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            _pvbMainFrequency.Size = new Size(186, 20);
            _pvbMainFrequency.TabIndex = 23;
            _pvbMainFrequency.TabStop = false;
            _pvbMainFrequency.UseDefaultLookAndFeel = false;
            // 
            // _pvxFullDisplayMin
            // 
            _pvxFullDisplayMin.AllowScientificNotationDisplay = ScientificNotationOption.NoScientificNotation;
            _pvxFullDisplayMin.BindingPropertyName = null;
            _pvxFullDisplayMin.Dock = DockStyle.Fill;
            _pvxFullDisplayMin.Enabled = false;
            _pvxFullDisplayMin.HideAngleConventionPart = false;
            _pvxFullDisplayMin.Location = new Point(103, 26);
            _pvxFullDisplayMin.Margin = new Padding(2);
            _pvxFullDisplayMin.Name = "_pvxFullDisplayMin";
            _pvxFullDisplayMin.PhysicalQuantity = null;
            _pvxFullDisplayMin.Size = new Size(179, 20);
            _pvxFullDisplayMin.TabIndex = 0;
            _pvxFullDisplayMin.TabStop = false;
            _pvxFullDisplayMin.UseDefaultLookAndFeel = true;
            // 
            // _tlpMainLayout
            // 
            _tlpMainLayout.ColumnCount = 1;
            _tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tlpMainLayout.Controls.Add(_lblDescription, 0, 3);
            _tlpMainLayout.Controls.Add(_txtDescription, 0, 4);
            _tlpMainLayout.Controls.Add(_grpAlarms, 0, 2);
            _tlpMainLayout.Controls.Add(_grpFullDisplayMode, 0, 1);
            _tlpMainLayout.Controls.Add(_grpExtraction, 0, 0);
            _tlpMainLayout.Dock = DockStyle.Fill;
            _tlpMainLayout.Location = new Point(0, 0);
            _tlpMainLayout.Name = "_tlpMainLayout";
            _tlpMainLayout.Padding = new Padding(10);
            _tlpMainLayout.RowCount = 5;
            _tlpMainLayout.RowStyles.Add(new RowStyle());
            _tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 78F));
            _tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 75F));
            _tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            _tlpMainLayout.Size = new Size(618, 800);
            _tlpMainLayout.TabIndex = 1;
            // 
            // _lblDescription
            // 
            _lblDescription.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            _lblDescription.Dock = DockStyle.Fill;
            _lblDescription.Location = new Point(13, 634);
            _lblDescription.Name = "_lblDescription";
            _lblDescription.Size = new Size(592, 18);
            _lblDescription.TabIndex = 36;
            // 
            // _txtDescription
            // 
            _txtDescription.BindingPropertyName = null;
            _txtDescription.Dock = DockStyle.Fill;
            _txtDescription.EditValue = "";
            _txtDescription.Location = new Point(12, 658);
            _txtDescription.Margin = new Padding(2, 3, 3, 1);
            _txtDescription.Name = "_txtDescription";
            _txtDescription.Size = new Size(593, 20);
            _txtDescription.TabIndex = 35;
            // 
            // _grpAlarms
            // 
            _grpAlarms.Controls.Add(_alarmControl);
            _grpAlarms.Dock = DockStyle.Fill;
            _grpAlarms.Location = new Point(13, 232);
            _grpAlarms.Name = "_grpAlarms";
            _grpAlarms.Size = new Size(592, 396);
            _grpAlarms.TabIndex = 34;
            // 
            // _alarmControl
            // 
            _alarmControl.AutoSize = true;
            _alarmControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _alarmControl.Dock = DockStyle.Fill;
            _alarmControl.Location = new Point(2, 20);
            _alarmControl.Margin = new Padding(0);
            _alarmControl.MinimumSize = new Size(0, 200);
            _alarmControl.Name = "_alarmControl";
            _alarmControl.Size = new Size(588, 374);
            _alarmControl.TabIndex = 2;
            // 
            // _grpFullDisplayMode
            // 
            _grpFullDisplayMode.Controls.Add(_tableFullDisplay);
            _grpFullDisplayMode.Dock = DockStyle.Fill;
            _grpFullDisplayMode.Location = new Point(13, 154);
            _grpFullDisplayMode.Name = "_grpFullDisplayMode";
            _grpFullDisplayMode.Size = new Size(592, 72);
            _grpFullDisplayMode.TabIndex = 33;
            // 
            // _tableFullDisplay
            // 
            _tableFullDisplay.ColumnCount = 3;
            _tableFullDisplay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _tableFullDisplay.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            _tableFullDisplay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _tableFullDisplay.Controls.Add(_tableFullDisplayRight, 0, 0);
            _tableFullDisplay.Controls.Add(_tableFullDisplayLeft, 2, 0);
            _tableFullDisplay.Dock = DockStyle.Fill;
            _tableFullDisplay.Location = new Point(2, 20);
            _tableFullDisplay.Margin = new Padding(0);
            _tableFullDisplay.Name = "_tableFullDisplay";
            _tableFullDisplay.RowCount = 1;
            _tableFullDisplay.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            _tableFullDisplay.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            _tableFullDisplay.Size = new Size(588, 50);
            _tableFullDisplay.TabIndex = 0;
            // 
            // _tableFullDisplayRight
            // 
            _tableFullDisplayRight.ColumnCount = 2;
            _tableFullDisplayRight.ColumnStyles.Add(new ColumnStyle());
            _tableFullDisplayRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableFullDisplayRight.Controls.Add(_ckbUseCustomFullDisplayRange, 1, 0);
            _tableFullDisplayRight.Controls.Add(_pvxFullDisplayMin, 1, 1);
            _tableFullDisplayRight.Controls.Add(_lblUseCustomFullDisplayRange, 0, 0);
            _tableFullDisplayRight.Controls.Add(_lblFullDisplayMin, 0, 1);
            _tableFullDisplayRight.Dock = DockStyle.Fill;
            _tableFullDisplayRight.Location = new Point(0, 0);
            _tableFullDisplayRight.Margin = new Padding(0);
            _tableFullDisplayRight.Name = "_tableFullDisplayRight";
            _tableFullDisplayRight.RowCount = 2;
            _tableFullDisplayRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tableFullDisplayRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tableFullDisplayRight.Size = new Size(284, 50);
            _tableFullDisplayRight.TabIndex = 1;
            // 
            // _ckbUseCustomFullDisplayRange
            // 
            _ckbUseCustomFullDisplayRange.BindingPropertyName = null;
            _ckbUseCustomFullDisplayRange.Dock = DockStyle.Fill;
            _ckbUseCustomFullDisplayRange.Location = new Point(101, 3);
            _ckbUseCustomFullDisplayRange.Margin = new Padding(0, 3, 3, 1);
            _ckbUseCustomFullDisplayRange.Name = "_ckbUseCustomFullDisplayRange";
            _ckbUseCustomFullDisplayRange.Properties.Caption = "";
            _ckbUseCustomFullDisplayRange.Size = new Size(180, 20);
            _ckbUseCustomFullDisplayRange.TabIndex = 0;
            // 
            // _lblUseCustomFullDisplayRange
            // 
            _lblUseCustomFullDisplayRange.AutoSizeMode = LabelAutoSizeMode.Vertical;
            _lblUseCustomFullDisplayRange.Dock = DockStyle.Fill;
            _lblUseCustomFullDisplayRange.Location = new Point(3, 3);
            _lblUseCustomFullDisplayRange.Name = "_lblUseCustomFullDisplayRange";
            _lblUseCustomFullDisplayRange.Size = new Size(95, 18);
            _lblUseCustomFullDisplayRange.TabIndex = 1;
            // 
            // _lblFullDisplayMin
            // 
            _lblFullDisplayMin.AutoSizeMode = LabelAutoSizeMode.Vertical;
            _lblFullDisplayMin.Dock = DockStyle.Fill;
            _lblFullDisplayMin.Location = new Point(3, 27);
            _lblFullDisplayMin.Name = "_lblFullDisplayMin";
            _lblFullDisplayMin.Size = new Size(95, 20);
            _lblFullDisplayMin.TabIndex = 1;
            // 
            // _tableFullDisplayLeft
            // 
            _tableFullDisplayLeft.ColumnCount = 2;
            _tableFullDisplayLeft.ColumnStyles.Add(new ColumnStyle());
            _tableFullDisplayLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tableFullDisplayLeft.Controls.Add(_pvxFullDisplayMax, 1, 1);
            _tableFullDisplayLeft.Controls.Add(_lblFullDisplayMax, 0, 1);
            _tableFullDisplayLeft.Dock = DockStyle.Fill;
            _tableFullDisplayLeft.Location = new Point(304, 0);
            _tableFullDisplayLeft.Margin = new Padding(0);
            _tableFullDisplayLeft.Name = "_tableFullDisplayLeft";
            _tableFullDisplayLeft.RowCount = 2;
            _tableFullDisplayLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tableFullDisplayLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tableFullDisplayLeft.Size = new Size(284, 50);
            _tableFullDisplayLeft.TabIndex = 0;
            // 
            // _pvxFullDisplayMax
            // 
            _pvxFullDisplayMax.AllowScientificNotationDisplay = ScientificNotationOption.NoScientificNotation;
            _pvxFullDisplayMax.BindingPropertyName = null;
            _pvxFullDisplayMax.Dock = DockStyle.Fill;
            _pvxFullDisplayMax.Enabled = false;
            _pvxFullDisplayMax.HideAngleConventionPart = false;
            _pvxFullDisplayMax.Location = new Point(85, 26);
            _pvxFullDisplayMax.Margin = new Padding(2);
            _pvxFullDisplayMax.Name = "_pvxFullDisplayMax";
            _pvxFullDisplayMax.PhysicalQuantity = null;
            _pvxFullDisplayMax.Size = new Size(197, 20);
            _pvxFullDisplayMax.TabIndex = 0;
            _pvxFullDisplayMax.TabStop = false;
            _pvxFullDisplayMax.UseDefaultLookAndFeel = true;
            // 
            // _lblFullDisplayMax
            // 
            _lblFullDisplayMax.AutoSizeMode = LabelAutoSizeMode.Vertical;
            _lblFullDisplayMax.Dock = DockStyle.Fill;
            _lblFullDisplayMax.Location = new Point(3, 27);
            _lblFullDisplayMax.Name = "_lblFullDisplayMax";
            _lblFullDisplayMax.Size = new Size(77, 20);
            _lblFullDisplayMax.TabIndex = 1;
            // 
            // _grpExtraction
            // 
            _grpExtraction.AutoSize = true;
            _grpExtraction.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _grpExtraction.Controls.Add(_tlpExtraction);
            _grpExtraction.Dock = DockStyle.Fill;
            _grpExtraction.Location = new Point(13, 13);
            _grpExtraction.Name = "_grpExtraction";
            _grpExtraction.Size = new Size(592, 135);
            _grpExtraction.TabIndex = 3;
            _grpExtraction.TabStop = false;
            // 
            // _tlpExtraction
            // 
            _tlpExtraction.AutoSize = true;
            _tlpExtraction.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tlpExtraction.ColumnCount = 3;
            _tlpExtraction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _tlpExtraction.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            _tlpExtraction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _tlpExtraction.Controls.Add(_tlpRight, 2, 0);
            _tlpExtraction.Controls.Add(_tlpLeft, 0, 0);
            _tlpExtraction.Dock = DockStyle.Fill;
            _tlpExtraction.Location = new Point(3, 16);
            _tlpExtraction.Name = "_tlpExtraction";
            _tlpExtraction.Padding = new Padding(10);
            _tlpExtraction.RowCount = 2;
            _tlpExtraction.RowStyles.Add(new RowStyle());
            _tlpExtraction.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tlpExtraction.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tlpExtraction.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tlpExtraction.Size = new Size(586, 116);
            _tlpExtraction.TabIndex = 1;
            // 
            // _tlpRight
            // 
            _tlpRight.AutoSize = true;
            _tlpRight.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tlpRight.ColumnCount = 2;
            _tlpRight.ColumnStyles.Add(new ColumnStyle());
            _tlpRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tlpRight.Controls.Add(_txtSideBands, 1, 2);
            _tlpRight.Controls.Add(_txtHarmonics, 1, 1);
            _tlpRight.Controls.Add(_edbState, 1, 0);
            _tlpRight.Controls.Add(_lblState, 0, 0);
            _tlpRight.Controls.Add(_lblSideBands, 0, 2);
            _tlpRight.Controls.Add(_lblHarmonics, 0, 1);
            _tlpRight.Dock = DockStyle.Fill;
            _tlpRight.Location = new Point(303, 10);
            _tlpRight.Margin = new Padding(0);
            _tlpRight.Name = "_tlpRight";
            _tlpRight.RowCount = 6;
            _tlpRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpRight.RowStyles.Add(new RowStyle());
            _tlpRight.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tlpRight.Size = new Size(273, 96);
            _tlpRight.TabIndex = 23;
            // 
            // _txtSideBands
            // 
            _txtSideBands.BindingPropertyName = null;
            _txtSideBands.BindingSource = null;
            _txtSideBands.Dock = DockStyle.Fill;
            _txtSideBands.EnterValue = 0;
            _txtSideBands.Location = new Point(93, 51);
            _txtSideBands.Margin = new Padding(2, 3, 3, 1);
            _txtSideBands.Name = "_txtSideBands";
            _txtSideBands.NotAllowedKeys = null;
            _txtSideBands.Size = new Size(177, 20);
            _txtSideBands.TabIndex = 28;
            _txtSideBands.UseDefaultLookAndFeel = true;
            // 
            // _txtHarmonics
            // 
            _txtHarmonics.BindingPropertyName = null;
            _txtHarmonics.BindingSource = null;
            _txtHarmonics.Dock = DockStyle.Fill;
            _txtHarmonics.EnterValue = 0;
            _txtHarmonics.Location = new Point(93, 27);
            _txtHarmonics.Margin = new Padding(2, 3, 3, 1);
            _txtHarmonics.Name = "_txtHarmonics";
            _txtHarmonics.NotAllowedKeys = null;
            _txtHarmonics.Size = new Size(177, 20);
            _txtHarmonics.TabIndex = 27;
            _txtHarmonics.UseDefaultLookAndFeel = true;
            // 
            // _edbState
            // 
            _edbState.BindingPropertyName = null;
            _edbState.Dock = DockStyle.Fill;
            _edbState.EditValue = false;
            _edbState.Location = new Point(93, 3);
            _edbState.Margin = new Padding(2, 3, 3, 1);
            _edbState.Name = "_edbState";
            _edbState.SelectedValue = false;
            _edbState.Size = new Size(177, 20);
            _edbState.TabIndex = 22;
            // 
            // _lblState
            // 
            _lblState.AutoSize = true;
            _lblState.Dock = DockStyle.Fill;
            _lblState.ImeMode = ImeMode.NoControl;
            _lblState.Location = new Point(3, 0);
            _lblState.Name = "_lblState";
            _lblState.Size = new Size(85, 24);
            _lblState.TabIndex = 14;
            _lblState.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _lblSideBands
            // 
            _lblSideBands.AutoSize = true;
            _lblSideBands.Dock = DockStyle.Fill;
            _lblSideBands.ImeMode = ImeMode.NoControl;
            _lblSideBands.Location = new Point(3, 48);
            _lblSideBands.Name = "_lblSideBands";
            _lblSideBands.Size = new Size(85, 24);
            _lblSideBands.TabIndex = 11;
            _lblSideBands.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _lblHarmonics
            // 
            _lblHarmonics.AutoSize = true;
            _lblHarmonics.Dock = DockStyle.Fill;
            _lblHarmonics.ImeMode = ImeMode.NoControl;
            _lblHarmonics.Location = new Point(3, 24);
            _lblHarmonics.Name = "_lblHarmonics";
            _lblHarmonics.Size = new Size(85, 24);
            _lblHarmonics.TabIndex = 8;
            _lblHarmonics.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _tlpLeft
            // 
            _tlpLeft.AutoSize = true;
            _tlpLeft.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tlpLeft.ColumnCount = 2;
            _tlpLeft.ColumnStyles.Add(new ColumnStyle());
            _tlpLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tlpLeft.Controls.Add(_tlpMainFrequency, 1, 1);
            _tlpLeft.Controls.Add(_lblName, 0, 0);
            _tlpLeft.Controls.Add(_txtName, 1, 0);
            _tlpLeft.Controls.Add(_lblMainFrequency, 0, 1);
            _tlpLeft.Controls.Add(_lblSideBandsAt, 0, 2);
            _tlpLeft.Controls.Add(_tlpSideBandsAt, 1, 2);
            _tlpLeft.Controls.Add(_lblRectifier, 0, 3);
            _tlpLeft.Controls.Add(_cbxRectifier, 1, 3);
            _tlpLeft.Dock = DockStyle.Fill;
            _tlpLeft.Location = new Point(10, 10);
            _tlpLeft.Margin = new Padding(0);
            _tlpLeft.Name = "_tlpLeft";
            _tlpLeft.RowCount = 5;
            _tlpLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpLeft.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tlpLeft.Size = new Size(273, 96);
            _tlpLeft.TabIndex = 24;
            // 
            // _tlpMainFrequency
            // 
            _tlpMainFrequency.AutoSize = true;
            _tlpMainFrequency.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tlpMainFrequency.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
            _tlpMainFrequency.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            _tlpMainFrequency.Controls.Add(_cbxMainFrequencyUnit, 1, 0);
            _tlpMainFrequency.Controls.Add(_txtMainFrequency, 0, 0);
            _tlpMainFrequency.Dock = DockStyle.Fill;
            _tlpMainFrequency.Location = new Point(92, 24);
            _tlpMainFrequency.Margin = new Padding(0);
            _tlpMainFrequency.Name = "_tlpMainFrequency";
            _tlpMainFrequency.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpMainFrequency.Size = new Size(181, 24);
            _tlpMainFrequency.TabIndex = 0;
            // 
            // _cbxMainFrequencyUnit
            // 
            _cbxMainFrequencyUnit.BindingPropertyName = null;
            _cbxMainFrequencyUnit.Dock = DockStyle.Fill;
            _cbxMainFrequencyUnit.Location = new Point(119, 3);
            _cbxMainFrequencyUnit.Margin = new Padding(2, 3, 3, 1);
            _cbxMainFrequencyUnit.Name = "_cbxMainFrequencyUnit";
            _cbxMainFrequencyUnit.Properties.AutoComplete = false;
            _cbxMainFrequencyUnit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            _cbxMainFrequencyUnit.SelectedValue = null;
            _cbxMainFrequencyUnit.Size = new Size(59, 20);
            _cbxMainFrequencyUnit.TabIndex = 0;
            // 
            // _txtMainFrequency
            // 
            _txtMainFrequency.BindingPropertyName = null;
            _txtMainFrequency.BindingSource = null;
            _txtMainFrequency.Dock = DockStyle.Fill;
            _txtMainFrequency.EnterValue = 0F;
            _txtMainFrequency.Location = new Point(2, 3);
            _txtMainFrequency.Margin = new Padding(2, 3, 3, 1);
            _txtMainFrequency.Name = "_txtMainFrequency";
            _txtMainFrequency.NotAllowedKeys = null;
            _txtMainFrequency.ScientificNotationDisplayOption = ScientificNotationOption.Default;
            _txtMainFrequency.Size = new Size(112, 20);
            _txtMainFrequency.TabIndex = 1;
            _txtMainFrequency.UseDefaultLookAndFeel = true;
            // 
            // _lblName
            // 
            _lblName.AutoSize = true;
            _lblName.Dock = DockStyle.Fill;
            _lblName.ImeMode = ImeMode.NoControl;
            _lblName.Location = new Point(3, 0);
            _lblName.Name = "_lblName";
            _lblName.Size = new Size(86, 24);
            _lblName.TabIndex = 0;
            _lblName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _txtName
            // 
            _txtName.BindingPropertyName = null;
            _txtName.Dock = DockStyle.Fill;
            _txtName.Location = new Point(94, 3);
            _txtName.Margin = new Padding(2, 3, 3, 1);
            _txtName.Name = "_txtName";
            _txtName.Size = new Size(176, 20);
            _txtName.TabIndex = 1;
            // 
            // _lblMainFrequency
            // 
            _lblMainFrequency.AutoSize = true;
            _lblMainFrequency.Dock = DockStyle.Fill;
            _lblMainFrequency.ImeMode = ImeMode.NoControl;
            _lblMainFrequency.Location = new Point(3, 24);
            _lblMainFrequency.Name = "_lblMainFrequency";
            _lblMainFrequency.Size = new Size(86, 24);
            _lblMainFrequency.TabIndex = 2;
            _lblMainFrequency.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _lblSideBandsAt
            // 
            _lblSideBandsAt.AutoSize = true;
            _lblSideBandsAt.Dock = DockStyle.Fill;
            _lblSideBandsAt.ImeMode = ImeMode.NoControl;
            _lblSideBandsAt.Location = new Point(3, 48);
            _lblSideBandsAt.Name = "_lblSideBandsAt";
            _lblSideBandsAt.Size = new Size(86, 24);
            _lblSideBandsAt.TabIndex = 2;
            _lblSideBandsAt.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _tlpSideBandsAt
            // 
            _tlpSideBandsAt.AutoSize = true;
            _tlpSideBandsAt.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _tlpSideBandsAt.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
            _tlpSideBandsAt.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            _tlpSideBandsAt.Controls.Add(_cbxSideBandsAtUnit, 1, 0);
            _tlpSideBandsAt.Controls.Add(_txtSideBandsAt, 0, 0);
            _tlpSideBandsAt.Dock = DockStyle.Fill;
            _tlpSideBandsAt.Location = new Point(92, 48);
            _tlpSideBandsAt.Margin = new Padding(0);
            _tlpSideBandsAt.Name = "_tlpSideBandsAt";
            _tlpSideBandsAt.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpSideBandsAt.Size = new Size(181, 24);
            _tlpSideBandsAt.TabIndex = 5;
            // 
            // _cbxSideBandsAtUnit
            // 
            _cbxSideBandsAtUnit.BindingPropertyName = null;
            _cbxSideBandsAtUnit.Dock = DockStyle.Fill;
            _cbxSideBandsAtUnit.Location = new Point(119, 3);
            _cbxSideBandsAtUnit.Margin = new Padding(2, 3, 3, 1);
            _cbxSideBandsAtUnit.Name = "_cbxSideBandsAtUnit";
            _cbxSideBandsAtUnit.Properties.AutoComplete = false;
            _cbxSideBandsAtUnit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            _cbxSideBandsAtUnit.SelectedValue = null;
            _cbxSideBandsAtUnit.Size = new Size(59, 20);
            _cbxSideBandsAtUnit.TabIndex = 0;
            // 
            // _txtSideBandsAt
            // 
            _txtSideBandsAt.BindingPropertyName = null;
            _txtSideBandsAt.BindingSource = null;
            _txtSideBandsAt.Dock = DockStyle.Fill;
            _txtSideBandsAt.EnterValue = 0F;
            _txtSideBandsAt.Location = new Point(2, 3);
            _txtSideBandsAt.Margin = new Padding(2, 3, 3, 1);
            _txtSideBandsAt.Name = "_txtSideBandsAt";
            _txtSideBandsAt.NotAllowedKeys = null;
            _txtSideBandsAt.ScientificNotationDisplayOption = ScientificNotationOption.Default;
            _txtSideBandsAt.Size = new Size(112, 20);
            _txtSideBandsAt.TabIndex = 1;
            _txtSideBandsAt.UseDefaultLookAndFeel = true;
            // 
            // _lblRectifier
            // 
            _lblRectifier.AutoSize = true;
            _lblRectifier.Dock = DockStyle.Fill;
            _lblRectifier.ImeMode = ImeMode.NoControl;
            _lblRectifier.Location = new Point(3, 72);
            _lblRectifier.Name = "_lblRectifier";
            _lblRectifier.Size = new Size(86, 24);
            _lblRectifier.TabIndex = 27;
            _lblRectifier.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _cbxRectifier
            // 
            _cbxRectifier.BindingPropertyName = null;
            _cbxRectifier.Dock = DockStyle.Fill;
            _cbxRectifier.Location = new Point(94, 75);
            _cbxRectifier.Margin = new Padding(2, 3, 2, 1);
            _cbxRectifier.Name = "_cbxRectifier";
            _cbxRectifier.Properties.AutoComplete = false;
            _cbxRectifier.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            _cbxRectifier.SelectedValue = null;
            _cbxRectifier.Size = new Size(177, 20);
            _cbxRectifier.TabIndex = 7;
            // 
            // DmsXtranDemodulationDataEntityPane
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_tlpMainLayout);
            Name = "DmsXtranDemodulationDataEntityPane";
            Size = new Size(618, 800);
            ((ISupportInitialize)_pvbBandStop.Properties).EndInit();
            ((ISupportInitialize)_pvbMainFrequency.Properties).EndInit();
            ((ISupportInitialize)_pvxFullDisplayMin.Properties).EndInit();
            _tlpMainLayout.ResumeLayout(false);
            _tlpMainLayout.PerformLayout();
            ((ISupportInitialize)_txtDescription.Properties).EndInit();
            ((ISupportInitialize)_grpAlarms).EndInit();
            _grpAlarms.ResumeLayout(false);
            _grpAlarms.PerformLayout();
            ((ISupportInitialize)_grpFullDisplayMode).EndInit();
            _grpFullDisplayMode.ResumeLayout(false);
            _tableFullDisplay.ResumeLayout(false);
            _tableFullDisplayRight.ResumeLayout(false);
            _tableFullDisplayRight.PerformLayout();
            ((ISupportInitialize)_ckbUseCustomFullDisplayRange.Properties).EndInit();
            _tableFullDisplayLeft.ResumeLayout(false);
            _tableFullDisplayLeft.PerformLayout();
            ((ISupportInitialize)_pvxFullDisplayMax.Properties).EndInit();
            _grpExtraction.ResumeLayout(false);
            _grpExtraction.PerformLayout();
            _tlpExtraction.ResumeLayout(false);
            _tlpExtraction.PerformLayout();
            _tlpRight.ResumeLayout(false);
            _tlpRight.PerformLayout();
            ((ISupportInitialize)_txtSideBands.Properties).EndInit();
            ((ISupportInitialize)_txtHarmonics.Properties).EndInit();
            ((ISupportInitialize)_edbState.Properties).EndInit();
            _tlpLeft.ResumeLayout(false);
            _tlpLeft.PerformLayout();
            _tlpMainFrequency.ResumeLayout(false);
            ((ISupportInitialize)_cbxMainFrequencyUnit.Properties).EndInit();
            ((ISupportInitialize)_txtMainFrequency.Properties).EndInit();
            ((ISupportInitialize)_txtName.Properties).EndInit();
            _tlpSideBandsAt.ResumeLayout(false);
            ((ISupportInitialize)_cbxSideBandsAtUnit.Properties).EndInit();
            ((ISupportInitialize)_txtSideBandsAt.Properties).EndInit();
            ((ISupportInitialize)_cbxRectifier.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
