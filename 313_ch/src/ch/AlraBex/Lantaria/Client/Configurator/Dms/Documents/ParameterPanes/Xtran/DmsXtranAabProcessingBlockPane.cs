/*
 * Edits one AAB processing block of an Xtran module: name, description, state, input channel,
 * speed reference, main-path band filtering and the secondary-path waveform, spectrum and
 * demodulation settings. The constructor sets how each combo box and setup control shows its
 * items. BindParameters then fills the item lists from the block's module before base binding
 * runs. RegisterControls ties each control to a property path on the block through
 * ControlsManager. A listener on the ISO 2954 flag switches the main-path band filter fields on
 * and off, and the spectrum setup writes its integration count back to the bound block through a
 * callback.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Forms;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.CheckBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    [ToolboxItem(false)]
    public class DmsXtranAabProcessingBlockPane : Common.Documents.ParameterPanes.ParameterBasePane
    {
        /// <summary>
        /// Built once in the constructor and kept for the pane's lifetime. Its model's item list is
        /// replaced on each bind, so it always lists the speed sources of the block that is bound
        /// at that moment.
        /// </summary>
        private readonly SelectionTreeListDialog _speedReferenceSelectionTreeListDialog;

        private IContainer components;
        protected LantariaComboBox _cbxInputChannel;
        private TableLayoutPanel _tlpMainLayout;
        private TableLayoutPanel _tlpRightLayout;
        private LabelControl _lblState;
        private LantariaEnabledDisabledBox _edbState;
        private TableLayoutPanel _tlpLeftLayout;
        private LabelControl _lblInputChannel;
        private LantariaTextBox _txtName;
        private LabelControl _lblName;
        private LabelControl _lblDescription;
        private LantariaMemoBox _txtDescription;
        private SplitterControl _splitterDescription;
        private TableLayoutPanel _tlpDescription;
        private XtraTabControl _tabctrlPaths;
        private XtraTabPage _tabpageMainPath;
        private XtraTabPage _tabpageSecondaryPath;
        private TableLayoutPanel _tlpMainPathMainLayout;
        private LantariaCheckBox _cbMainPathIso2954Compatible;
        private DmsXtranBandFilteringSetup _bandFilteringMainPath;
        private TableLayoutPanel _tlpSecondaryPathMainLayout;
        private GroupControl _grpSecondaryPathLowPassFilterFrequency;
        private TableLayoutPanel _tlpSecondaryPathLowPassFilterFrequencyMainLayout;
        private TableLayoutPanel _tlpSecondaryPathLowPassFilterFrequencyRightLayout;
        private LabelControl _lblSecondaryPathLowPassFilterFrequency;
        private GroupControl _grpSecondaryPathState;
        private TableLayoutPanel _tblSecondaryPathStateMainLayout;
        private TableLayoutPanel _tblSecondaryPathStateLeftLayout;
        private LantariaEnabledDisabledBox _edbSecondaryPathState;
        private LabelControl _lblSecondaryPathState;
        private DmsWaveformDataEntitySetup _waveformDataEntitySetupSecondaryPath;
        private DmsXtranSpectrumDataEntitySetup _spectrumDataEntitySetupSecondaryPath;
        private DmsXtranDemodulationSpectrumDataEntitySetup _demodulationSpectrumDataEntitySetupSecondaryPath;
        protected LantariaComboBox _cbxSecondaryPathLowPassFilterFrequency;
        private LabelControl _labelControlReferenceSpeed;
        private LantariaSelectionTreeListBox _lantariaSelectionTreeListBoxSpeedReference;

        public DmsXtranAabProcessingBlockPane()
        {
            InitializeComponent();

            // Input channels are shown by their Name. The items themselves are supplied later, per
            // bound block, in PopulateCbxInputChannel.
            _cbxInputChannel.Initialize<DmsXtranDynamicInputChannel>(channel => channel.Name);
            // The speed reference box opens this dialog instead of a plain drop-down list.
            _speedReferenceSelectionTreeListDialog = BuildSelectionTreeListDialog();
            _speedReferenceSelectionTreeListDialog.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ProcessingBlockPane_SpeedReferenceSelectionBoxTitle;
            // A null entity is shown as the "None" resource text, which is how the empty choice
            // added in PopulateSelectionTreeListDialog gets a label. Any other entity is shown as
            // its hardware-view hierarchy string. The out value is discarded.
            _lantariaSelectionTreeListBoxSpeedReference.Initialize<IDataEntity>(ed => ed == null ? global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ProcessingBlockPane_None : ed.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _));
            _lantariaSelectionTreeListBoxSpeedReference.Properties.Dialog = _speedReferenceSelectionTreeListDialog;
            // The main-path band filter gets its allowed cut-off attenuations and the captions for
            // its axial and radial limit, cut-off and slope fields.
            _bandFilteringMainPath.Initialize(
                DmsXtranBandFiltering.PossibleCutOffFrequencyAttenuation,
                Properties.Resources.LantariaCommunicationModuleBase_BandFiltering,
                Properties.Resources.LantariaCommunicationModuleBase_IsoCompatible,
                Properties.Resources.Common_AxialLimitFrequency,
                Properties.Resources.Common_AxialCutOffFrequency,
                Properties.Resources.Common_AxialHighPassSlope,
                Properties.Resources.Common_RadialLimitFrequency,
                Properties.Resources.Common_RadialCutOffFrequency,
                Properties.Resources.Common_RadialHighPassSlope);

            // Frequencies are shown with PhysicalValue.ToString. The list itself is set in
            // BindParameters.
            _cbxSecondaryPathLowPassFilterFrequency.Initialize<PhysicalValue>(v => v.ToString());

            _waveformDataEntitySetupSecondaryPath.Initialize(
                DmsXtranAabProcessingBlockSecondaryPath.PossibleFftLineCount,
                Properties.Resources.LantariaCommunicationModuleBase_RawResolution,
                Properties.Resources.DmsCommunicationModuleXtranBase_PostTriggerPercentage,
                Properties.Resources.DmsCommunicationModuleXtranBase_TimeWaveformDataTransferMode);

            // Uses the same FFT line counts as the waveform setup. SetIntegrationCount is passed
            // in so this control can store the integration count on whatever block is bound when
            // it calls back.
            _spectrumDataEntitySetupSecondaryPath.Initialize(
                DmsXtranAabProcessingBlockSecondaryPath.PossibleFftLineCount,
                SetIntegrationCount,
                Properties.Resources.LantariaCommunicationModuleBase_DataTransferMode,
                Properties.Resources.DmsCommunicationModuleXbbBase_WindowType,
                "8",
                "4",
                false,
                Properties.Resources.Common_FrequencyRange,
                global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.LantariaCommunicationModuleBase_FftResolution,
                global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsCommunicationModuleXtranBase_WindowType_Tooltip,
                global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.LantariaCommunicationModuleBase_FrequencyRange_Tooltip);

            // Two of the label arguments are empty strings, so those captions have no text.
            _demodulationSpectrumDataEntitySetupSecondaryPath.Initialize(
                DmsXtranAabProcessingBlockSecondaryPath.PossibleDemodulationSpectrumSizes,
                global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ProcessingBlockPane_DemodulationSpectrumSettings_Tooltip,
                Properties.Resources.LantariaCommunicationModuleBase_DataTransferMode,
                Properties.Resources.DmsCommunicationModuleXbbBase_WindowType,
                string.Empty,
                Properties.Resources.LantariaCommunicationModuleBase_Resolution,
                string.Empty,
                global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsCommunicationModuleXtranBase_WindowType_Tooltip,
                global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.LantariaCommunicationModuleBase_DemodulationSpectrumResolution_Tooltip);
        }

        /// <summary>
        /// Item lists for the input channel combo, the low-pass combo and the speed-reference
        /// dialog are all filled before base.BindParameters runs.
        /// </summary>
        protected override void BindParameters()
        {
            var processingBlock = GetObject<DmsXtranAabProcessingBlock>();

            PopulateCbxInputChannel(processingBlock);
            PopulateCbxSecondaryPathLowPassFilterFrequency();

            // Blocks on an Xstat module hide the secondary path tab. Its controls are still
            // registered and bound.
            var isXstatInstrument = processingBlock.Module is DmsXstatModule;
            _tabpageSecondaryPath.PageVisible = !isXstatInstrument;

            // The spectrum setup is bound to the block explicitly. UnbindParameters releases it
            // again.
            _spectrumDataEntitySetupSecondaryPath.Bind(processingBlock);

            PopulateSelectionTreeListDialog(processingBlock);

            base.BindParameters();
        }

        /// <summary>
        /// Undoes the binding in reverse order: the base unbinding runs first, then the spectrum
        /// setup's own binding is released.
        /// </summary>
        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            _spectrumDataEntitySetupSecondaryPath.Unbind();
        }

        /// <summary>
        /// Each string is a property path on the bound block. Nested paths such as
        /// "SecondaryPath.State" reach into the block's sub-objects.
        /// </summary>
        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(_txtName, "Name");
            ControlsManager.RegisterControl(_txtDescription, "Description");
            // State is registered with the Admin and Service roles, while the ISO checkbox below
            // is registered with Admin only.
            ControlsManager.RegisterControl(_edbState, "State", LantariaRole.Admin, LantariaRole.Service);
            ControlsManager.RegisterControl(_cbxInputChannel, "InputChannel");
            ControlsManager.RegisterControl(_lantariaSelectionTreeListBoxSpeedReference, "SpeedReference");
            _bandFilteringMainPath.RegisterControls(ControlsManager);
            ControlsManager.RegisterControl(_cbMainPathIso2954Compatible, "MainPath.BandFiltering.Iso2954Compatible", LantariaRole.Admin);
            // Runs OnIso2954CompatibleChanged whenever the bound ISO flag changes. Together with
            // FieldsEnabled = false in InitializeComponent, this keeps the band filter fields in
            // step with the flag.
            ControlsManager.RegisterBindingConsumer(new BindingListener<bool>(OnIso2954CompatibleChanged), "MainPath.BandFiltering.Iso2954Compatible");
            ControlsManager.RegisterControl(_cbxSecondaryPathLowPassFilterFrequency, "SecondaryPath.LowPassFilterFrequency");
            ControlsManager.RegisterControl(_edbSecondaryPathState, "SecondaryPath.State", LantariaRole.Admin, LantariaRole.Service);
            _spectrumDataEntitySetupSecondaryPath.RegisterControls(ControlsManager);
            _demodulationSpectrumDataEntitySetupSecondaryPath.RegisterControls(ControlsManager);
            _waveformDataEntitySetupSecondaryPath.RegisterControls(ControlsManager);
        }

        private void PopulateCbxInputChannel(DmsXtranAabProcessingBlock processingBlock)
        {
            // Rebuilt on every bind, so the list always matches the module of the current block.
            _cbxInputChannel.SetItems(processingBlock.Module.InputChannels.AsReadOnly());
        }

        private static SelectionTreeListDialog BuildSelectionTreeListDialog()
        {
            var dialog = new SelectionTreeListDialog();
            // Single selection with no checkboxes, listing scalar data entities in the hardware
            // view.
            dialog.Model = new ConfigurationSelectionTreeListModel<DmsXtranScalarDataEntity>(dialog, ConfigurationView.Hardware) { MultiSelect = false, ShowCheckBoxes = false };
            return dialog;
        }

        private void PopulateSelectionTreeListDialog(DmsXtranProcessingBlock processingBlock)
        {
            // Element order matters here: Union keeps first-seen order and drops duplicates, so
            // the null entry stays first and appears once. Null is the "no speed reference"
            // choice, which the box's display function shows as the "None" resource text. The
            // inner OfType filter also keeps only scalar entities from the tacho blocks'
            // extractions.
            var items = new DmsXtranScalarDataEntity[] { null, }
                    .Union(processingBlock.Module.ProcessingBlocks.OfType<DmsXtranTachoProcessingBlock>().SelectMany(pb => pb.Extraction.DataEntities).OfType<DmsXtranScalarDataEntity>())
                    .ToArray();
            ((ConfigurationSelectionTreeListModel<DmsXtranScalarDataEntity>)_speedReferenceSelectionTreeListDialog.Model).Items = items;
        }

        private void OnIso2954CompatibleChanged(bool iso2954Compatible)
        {
            // A true ISO flag locks the band filter fields, and a false one unlocks them. For
            // example, checking the box disables all six frequency and slope fields set up in the
            // constructor.
            _bandFilteringMainPath.FieldsEnabled = !iso2954Compatible;
        }

        private void PopulateCbxSecondaryPathLowPassFilterFrequency()
        {
            _cbxSecondaryPathLowPassFilterFrequency.SetItems(DmsXtranShaftRelativeProcessingBlockSecondaryPath.PossibleLowPassFilterFrequencies);
        }

        /// <summary>
        /// Callback for the spectrum setup. It writes straight to the currently bound block's
        /// secondary path, so it relies on a block being bound when it is called.
        /// </summary>
        private void SetIntegrationCount(int integrationCount)
        {
            GetObject<DmsXtranAabProcessingBlock>().SecondaryPath.SpectrumIntegrationCount = integrationCount;
        }

        /// <summary>
        /// Disposes the components container, which also owns the ISO checkbox, before the base
        /// disposal runs.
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
        /// Builds the control tree. The main table has a left half (name and input channel), a
        /// right half (state and speed reference) and a tab control spanning all three columns for
        /// the main and secondary paths. The description table and its splitter are docked at the
        /// bottom. The BeginInit and SuspendLayout calls at the start are closed by EndInit and
        /// ResumeLayout at the end, so layout runs after all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            _cbxInputChannel = new LantariaComboBox();
            _tlpMainLayout = new TableLayoutPanel();
            _tlpRightLayout = new TableLayoutPanel();
            _labelControlReferenceSpeed = new LabelControl();
            _lantariaSelectionTreeListBoxSpeedReference = new LantariaSelectionTreeListBox();
            _lblState = new LabelControl();
            _edbState = new LantariaEnabledDisabledBox();
            _tlpLeftLayout = new TableLayoutPanel();
            _lblInputChannel = new LabelControl();
            _txtName = new LantariaTextBox();
            _lblName = new LabelControl();
            _tabctrlPaths = new XtraTabControl();
            _tabpageMainPath = new XtraTabPage();
            _tlpMainPathMainLayout = new TableLayoutPanel();
            _cbMainPathIso2954Compatible = new LantariaCheckBox(components);
            _bandFilteringMainPath = new DmsXtranBandFilteringSetup();
            _tabpageSecondaryPath = new XtraTabPage();
            _tlpSecondaryPathMainLayout = new TableLayoutPanel();
            _grpSecondaryPathLowPassFilterFrequency = new GroupControl();
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout = new TableLayoutPanel();
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout = new TableLayoutPanel();
            _cbxSecondaryPathLowPassFilterFrequency = new LantariaComboBox();
            _lblSecondaryPathLowPassFilterFrequency = new LabelControl();
            _grpSecondaryPathState = new GroupControl();
            _tblSecondaryPathStateMainLayout = new TableLayoutPanel();
            _tblSecondaryPathStateLeftLayout = new TableLayoutPanel();
            _edbSecondaryPathState = new LantariaEnabledDisabledBox();
            _lblSecondaryPathState = new LabelControl();
            _waveformDataEntitySetupSecondaryPath = new DmsWaveformDataEntitySetup();
            _spectrumDataEntitySetupSecondaryPath = new DmsXtranSpectrumDataEntitySetup();
            _demodulationSpectrumDataEntitySetupSecondaryPath = new DmsXtranDemodulationSpectrumDataEntitySetup();
            _lblDescription = new LabelControl();
            _txtDescription = new LantariaMemoBox();
            _splitterDescription = new SplitterControl();
            _tlpDescription = new TableLayoutPanel();
            ((ISupportInitialize)_cbxInputChannel.Properties).BeginInit();
            _tlpMainLayout.SuspendLayout();
            _tlpRightLayout.SuspendLayout();
            ((ISupportInitialize)_lantariaSelectionTreeListBoxSpeedReference.Properties).BeginInit();
            ((ISupportInitialize)_edbState.Properties).BeginInit();
            _tlpLeftLayout.SuspendLayout();
            ((ISupportInitialize)_txtName.Properties).BeginInit();
            ((ISupportInitialize)_tabctrlPaths).BeginInit();
            _tabctrlPaths.SuspendLayout();
            _tabpageMainPath.SuspendLayout();
            _tlpMainPathMainLayout.SuspendLayout();
            ((ISupportInitialize)_cbMainPathIso2954Compatible.Properties).BeginInit();
            _tabpageSecondaryPath.SuspendLayout();
            _tlpSecondaryPathMainLayout.SuspendLayout();
            ((ISupportInitialize)_grpSecondaryPathLowPassFilterFrequency).BeginInit();
            _grpSecondaryPathLowPassFilterFrequency.SuspendLayout();
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.SuspendLayout();
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.SuspendLayout();
            ((ISupportInitialize)_cbxSecondaryPathLowPassFilterFrequency.Properties).BeginInit();
            ((ISupportInitialize)_grpSecondaryPathState).BeginInit();
            _grpSecondaryPathState.SuspendLayout();
            _tblSecondaryPathStateMainLayout.SuspendLayout();
            _tblSecondaryPathStateLeftLayout.SuspendLayout();
            ((ISupportInitialize)_edbSecondaryPathState.Properties).BeginInit();
            ((ISupportInitialize)_txtDescription.Properties).BeginInit();
            _tlpDescription.SuspendLayout();
            SuspendLayout();
            // 
            // _cbxInputChannel
            // 
            _cbxInputChannel.BindingPropertyName = null;
            _cbxInputChannel.Dock = DockStyle.Fill;
            _cbxInputChannel.Location = new Point(80, 27);
            _cbxInputChannel.Margin = new Padding(2, 3, 3, 1);
            _cbxInputChannel.Name = "_cbxInputChannel";
            _cbxInputChannel.Properties.AutoComplete = false;
            _cbxInputChannel.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            _cbxInputChannel.SelectedValue = null;
            _cbxInputChannel.Size = new Size(284, 20);
            _cbxInputChannel.TabIndex = 34;
            // 
            // _tlpMainLayout
            // 
            _tlpMainLayout.ColumnCount = 3;
            _tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            _tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _tlpMainLayout.Controls.Add(_tlpRightLayout, 2, 0);
            _tlpMainLayout.Controls.Add(_tlpLeftLayout, 0, 0);
            _tlpMainLayout.Controls.Add(_tabctrlPaths, 0, 2);
            _tlpMainLayout.Dock = DockStyle.Fill;
            _tlpMainLayout.Location = new Point(10, 10);
            _tlpMainLayout.Name = "_tlpMainLayout";
            _tlpMainLayout.RowCount = 3;
            _tlpMainLayout.RowStyles.Add(new RowStyle());
            _tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tlpMainLayout.Size = new Size(755, 635);
            _tlpMainLayout.TabIndex = 12;
            // 
            // _tlpRightLayout
            // 
            _tlpRightLayout.AutoSize = true;
            _tlpRightLayout.ColumnCount = 2;
            _tlpRightLayout.ColumnStyles.Add(new ColumnStyle());
            _tlpRightLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tlpRightLayout.Controls.Add(_labelControlReferenceSpeed, 0, 1);
            _tlpRightLayout.Controls.Add(_lantariaSelectionTreeListBoxSpeedReference, 1, 1);
            _tlpRightLayout.Controls.Add(_lblState, 0, 0);
            _tlpRightLayout.Controls.Add(_edbState, 1, 0);
            _tlpRightLayout.Dock = DockStyle.Fill;
            _tlpRightLayout.Location = new Point(387, 0);
            _tlpRightLayout.Margin = new Padding(0);
            _tlpRightLayout.Name = "_tlpRightLayout";
            _tlpRightLayout.RowCount = 2;
            _tlpRightLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpRightLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpRightLayout.Size = new Size(368, 48);
            _tlpRightLayout.TabIndex = 1;
            // 
            // _labelControlReferenceSpeed
            // 
            _labelControlReferenceSpeed.Anchor = AnchorStyles.Left;
            _labelControlReferenceSpeed.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            _labelControlReferenceSpeed.Location = new Point(3, 29);
            _labelControlReferenceSpeed.Name = "_labelControlReferenceSpeed";
            _labelControlReferenceSpeed.Size = new Size(87, 13);
            _labelControlReferenceSpeed.TabIndex = 38;
            _labelControlReferenceSpeed.Text = "Speed reference:";
            // 
            // _lantariaSelectionTreeListBoxSpeedReference
            // 
            _lantariaSelectionTreeListBoxSpeedReference.BindingPropertyName = null;
            _lantariaSelectionTreeListBoxSpeedReference.Dock = DockStyle.Fill;
            _lantariaSelectionTreeListBoxSpeedReference.EditValue = "";
            _lantariaSelectionTreeListBoxSpeedReference.Location = new Point(96, 27);
            _lantariaSelectionTreeListBoxSpeedReference.Name = "_lantariaSelectionTreeListBoxSpeedReference";
            _lantariaSelectionTreeListBoxSpeedReference.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(), new EditorButton(ButtonPredefines.Delete) });
            _lantariaSelectionTreeListBoxSpeedReference.Size = new Size(269, 20);
            _lantariaSelectionTreeListBoxSpeedReference.TabIndex = 37;
            // 
            // _lblState
            // 
            _lblState.Anchor = AnchorStyles.Left;
            _lblState.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            _lblState.Location = new Point(3, 5);
            _lblState.Name = "_lblState";
            _lblState.Size = new Size(30, 13);
            _lblState.TabIndex = 0;
            _lblState.Text = "State:";
            // 
            // _edbState
            // 
            _edbState.BindingPropertyName = null;
            _edbState.Dock = DockStyle.Fill;
            _edbState.Location = new Point(95, 3);
            _edbState.Margin = new Padding(2, 3, 3, 1);
            _edbState.Name = "_edbState";
            _edbState.Properties.AutoComplete = false;
            _edbState.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            _edbState.SelectedValue = null;
            _edbState.Size = new Size(270, 20);
            _edbState.TabIndex = 3;
            // 
            // _tlpLeftLayout
            // 
            _tlpLeftLayout.AutoSize = true;
            _tlpLeftLayout.ColumnCount = 2;
            _tlpLeftLayout.ColumnStyles.Add(new ColumnStyle());
            _tlpLeftLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tlpLeftLayout.Controls.Add(_cbxInputChannel, 1, 1);
            _tlpLeftLayout.Controls.Add(_lblInputChannel, 0, 1);
            _tlpLeftLayout.Controls.Add(_txtName, 1, 0);
            _tlpLeftLayout.Controls.Add(_lblName, 0, 0);
            _tlpLeftLayout.Dock = DockStyle.Fill;
            _tlpLeftLayout.Location = new Point(0, 0);
            _tlpLeftLayout.Margin = new Padding(0);
            _tlpLeftLayout.Name = "_tlpLeftLayout";
            _tlpLeftLayout.RowCount = 2;
            _tlpLeftLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpLeftLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpLeftLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tlpLeftLayout.Size = new Size(367, 48);
            _tlpLeftLayout.TabIndex = 0;
            // 
            // _lblInputChannel
            // 
            _lblInputChannel.Anchor = AnchorStyles.Left;
            _lblInputChannel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            _lblInputChannel.Location = new Point(3, 29);
            _lblInputChannel.Name = "_lblInputChannel";
            _lblInputChannel.Size = new Size(72, 13);
            _lblInputChannel.TabIndex = 4;
            _lblInputChannel.Text = "Input channel:";
            // 
            // _txtName
            // 
            _txtName.BindingPropertyName = null;
            _txtName.Dock = DockStyle.Fill;
            _txtName.Location = new Point(80, 3);
            _txtName.Margin = new Padding(2, 3, 3, 1);
            _txtName.Name = "_txtName";
            _txtName.Properties.AutoHeight = false;
            _txtName.Size = new Size(284, 20);
            _txtName.TabIndex = 3;
            // 
            // _lblName
            // 
            _lblName.Anchor = AnchorStyles.Left;
            _lblName.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            _lblName.Location = new Point(3, 5);
            _lblName.Name = "_lblName";
            _lblName.Size = new Size(31, 13);
            _lblName.TabIndex = 0;
            _lblName.Text = "Name:";
            // 
            // _tabctrlPaths
            // 
            _tlpMainLayout.SetColumnSpan(_tabctrlPaths, 3);
            _tabctrlPaths.Dock = DockStyle.Fill;
            _tabctrlPaths.Location = new Point(3, 71);
            _tabctrlPaths.Name = "_tabctrlPaths";
            _tabctrlPaths.SelectedTabPage = _tabpageMainPath;
            _tabctrlPaths.Size = new Size(749, 561);
            _tabctrlPaths.TabIndex = 2;
            _tabctrlPaths.TabPages.AddRange(new XtraTabPage[] { _tabpageMainPath, _tabpageSecondaryPath });
            // 
            // _tabpageMainPath
            // 
            _tabpageMainPath.Controls.Add(_tlpMainPathMainLayout);
            _tabpageMainPath.Name = "_tabpageMainPath";
            _tabpageMainPath.Padding = new Padding(10);
            _tabpageMainPath.Size = new Size(743, 533);
            _tabpageMainPath.Text = "Main path";
            // 
            // _tlpMainPathMainLayout
            // 
            _tlpMainPathMainLayout.ColumnCount = 1;
            _tlpMainPathMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tlpMainPathMainLayout.Controls.Add(_cbMainPathIso2954Compatible, 0, 2);
            _tlpMainPathMainLayout.Controls.Add(_bandFilteringMainPath, 0, 0);
            _tlpMainPathMainLayout.Dock = DockStyle.Fill;
            _tlpMainPathMainLayout.Location = new Point(10, 10);
            _tlpMainPathMainLayout.Name = "_tlpMainPathMainLayout";
            _tlpMainPathMainLayout.RowCount = 4;
            _tlpMainPathMainLayout.RowStyles.Add(new RowStyle());
            _tlpMainPathMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tlpMainPathMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpMainPathMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tlpMainPathMainLayout.Size = new Size(723, 513);
            _tlpMainPathMainLayout.TabIndex = 1;
            // 
            // _cbMainPathIso2954Compatible
            // 
            _cbMainPathIso2954Compatible.BindingPropertyName = null;
            _cbMainPathIso2954Compatible.Dock = DockStyle.Fill;
            _cbMainPathIso2954Compatible.Location = new Point(0, 147);
            _cbMainPathIso2954Compatible.Margin = new Padding(0, 3, 3, 1);
            _cbMainPathIso2954Compatible.Name = "_cbMainPathIso2954Compatible";
            _cbMainPathIso2954Compatible.Properties.Caption = "ISO 2954 compatible";
            _cbMainPathIso2954Compatible.Size = new Size(720, 20);
            _cbMainPathIso2954Compatible.TabIndex = 38;
            // 
            // _bandFilteringMainPath
            // 
            _bandFilteringMainPath.Dock = DockStyle.Fill;
            _bandFilteringMainPath.FieldsEnabled = false;
            _bandFilteringMainPath.Location = new Point(0, 0);
            _bandFilteringMainPath.Margin = new Padding(0);
            _bandFilteringMainPath.Name = "_bandFilteringMainPath";
            _bandFilteringMainPath.Size = new Size(723, 124);
            _bandFilteringMainPath.TabIndex = 1;
            // 
            // _tabpageSecondaryPath
            // 
            _tabpageSecondaryPath.Controls.Add(_tlpSecondaryPathMainLayout);
            _tabpageSecondaryPath.MinimumSize = new Size(0, 363);
            _tabpageSecondaryPath.Name = "_tabpageSecondaryPath";
            _tabpageSecondaryPath.Padding = new Padding(10);
            _tabpageSecondaryPath.Size = new Size(743, 533);
            _tabpageSecondaryPath.Text = "Secondary path";
            // 
            // _tlpSecondaryPathMainLayout
            // 
            _tlpSecondaryPathMainLayout.ColumnCount = 1;
            _tlpSecondaryPathMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tlpSecondaryPathMainLayout.Controls.Add(_grpSecondaryPathLowPassFilterFrequency, 0, 2);
            _tlpSecondaryPathMainLayout.Controls.Add(_grpSecondaryPathState, 0, 0);
            _tlpSecondaryPathMainLayout.Controls.Add(_waveformDataEntitySetupSecondaryPath, 0, 5);
            _tlpSecondaryPathMainLayout.Controls.Add(_spectrumDataEntitySetupSecondaryPath, 0, 7);
            _tlpSecondaryPathMainLayout.Controls.Add(_demodulationSpectrumDataEntitySetupSecondaryPath, 0, 9);
            _tlpSecondaryPathMainLayout.Dock = DockStyle.Fill;
            _tlpSecondaryPathMainLayout.Location = new Point(10, 10);
            _tlpSecondaryPathMainLayout.Name = "_tlpSecondaryPathMainLayout";
            _tlpSecondaryPathMainLayout.RowCount = 11;
            _tlpSecondaryPathMainLayout.RowStyles.Add(new RowStyle());
            _tlpSecondaryPathMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tlpSecondaryPathMainLayout.RowStyles.Add(new RowStyle());
            _tlpSecondaryPathMainLayout.RowStyles.Add(new RowStyle());
            _tlpSecondaryPathMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tlpSecondaryPathMainLayout.RowStyles.Add(new RowStyle());
            _tlpSecondaryPathMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tlpSecondaryPathMainLayout.RowStyles.Add(new RowStyle());
            _tlpSecondaryPathMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tlpSecondaryPathMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 129F));
            _tlpSecondaryPathMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tlpSecondaryPathMainLayout.Size = new Size(723, 513);
            _tlpSecondaryPathMainLayout.TabIndex = 3;
            // 
            // _grpSecondaryPathLowPassFilterFrequency
            // 
            _grpSecondaryPathLowPassFilterFrequency.Controls.Add(_tlpSecondaryPathLowPassFilterFrequencyMainLayout);
            _grpSecondaryPathLowPassFilterFrequency.Dock = DockStyle.Fill;
            _grpSecondaryPathLowPassFilterFrequency.Location = new Point(3, 77);
            _grpSecondaryPathLowPassFilterFrequency.Name = "_grpSecondaryPathLowPassFilterFrequency";
            _grpSecondaryPathLowPassFilterFrequency.Size = new Size(717, 48);
            _grpSecondaryPathLowPassFilterFrequency.TabIndex = 37;
            _grpSecondaryPathLowPassFilterFrequency.Text = "Low-pass filter";
            // 
            // _tlpSecondaryPathLowPassFilterFrequencyMainLayout
            // 
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.ColumnCount = 3;
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.Controls.Add(_tlpSecondaryPathLowPassFilterFrequencyRightLayout, 0, 0);
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.Dock = DockStyle.Fill;
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.Location = new Point(2, 20);
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.Name = "_tlpSecondaryPathLowPassFilterFrequencyMainLayout";
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.RowCount = 2;
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.Size = new Size(713, 26);
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.TabIndex = 1;
            // 
            // _tlpSecondaryPathLowPassFilterFrequencyRightLayout
            // 
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.ColumnCount = 2;
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.ColumnStyles.Add(new ColumnStyle());
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.Controls.Add(_cbxSecondaryPathLowPassFilterFrequency, 1, 0);
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.Controls.Add(_lblSecondaryPathLowPassFilterFrequency, 0, 0);
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.Dock = DockStyle.Fill;
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.Location = new Point(0, 0);
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.Margin = new Padding(0);
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.Name = "_tlpSecondaryPathLowPassFilterFrequencyRightLayout";
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.RowCount = 2;
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.Size = new Size(346, 24);
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.TabIndex = 39;
            // 
            // _cbxSecondaryPathLowPassFilterFrequency
            // 
            _cbxSecondaryPathLowPassFilterFrequency.BindingPropertyName = null;
            _cbxSecondaryPathLowPassFilterFrequency.Dock = DockStyle.Fill;
            _cbxSecondaryPathLowPassFilterFrequency.Location = new Point(62, 3);
            _cbxSecondaryPathLowPassFilterFrequency.Margin = new Padding(2, 3, 3, 1);
            _cbxSecondaryPathLowPassFilterFrequency.Name = "_cbxSecondaryPathLowPassFilterFrequency";
            _cbxSecondaryPathLowPassFilterFrequency.Properties.AutoComplete = false;
            _cbxSecondaryPathLowPassFilterFrequency.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            _cbxSecondaryPathLowPassFilterFrequency.SelectedValue = null;
            _cbxSecondaryPathLowPassFilterFrequency.Size = new Size(281, 20);
            _cbxSecondaryPathLowPassFilterFrequency.TabIndex = 36;
            // 
            // _lblSecondaryPathLowPassFilterFrequency
            // 
            _lblSecondaryPathLowPassFilterFrequency.Anchor = AnchorStyles.Left;
            _lblSecondaryPathLowPassFilterFrequency.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            _lblSecondaryPathLowPassFilterFrequency.Location = new Point(3, 5);
            _lblSecondaryPathLowPassFilterFrequency.Name = "_lblSecondaryPathLowPassFilterFrequency";
            _lblSecondaryPathLowPassFilterFrequency.Size = new Size(54, 13);
            _lblSecondaryPathLowPassFilterFrequency.TabIndex = 15;
            _lblSecondaryPathLowPassFilterFrequency.Text = "Frequency:";
            // 
            // _grpSecondaryPathState
            // 
            _grpSecondaryPathState.Controls.Add(_tblSecondaryPathStateMainLayout);
            _grpSecondaryPathState.Dock = DockStyle.Fill;
            _grpSecondaryPathState.Location = new Point(3, 3);
            _grpSecondaryPathState.Name = "_grpSecondaryPathState";
            _grpSecondaryPathState.Size = new Size(717, 48);
            _grpSecondaryPathState.TabIndex = 36;
            _grpSecondaryPathState.Text = "Secondary path";
            // 
            // _tblSecondaryPathStateMainLayout
            // 
            _tblSecondaryPathStateMainLayout.ColumnCount = 3;
            _tblSecondaryPathStateMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _tblSecondaryPathStateMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            _tblSecondaryPathStateMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            _tblSecondaryPathStateMainLayout.Controls.Add(_tblSecondaryPathStateLeftLayout, 0, 0);
            _tblSecondaryPathStateMainLayout.Dock = DockStyle.Fill;
            _tblSecondaryPathStateMainLayout.Location = new Point(2, 20);
            _tblSecondaryPathStateMainLayout.Name = "_tblSecondaryPathStateMainLayout";
            _tblSecondaryPathStateMainLayout.RowCount = 2;
            _tblSecondaryPathStateMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tblSecondaryPathStateMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tblSecondaryPathStateMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tblSecondaryPathStateMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tblSecondaryPathStateMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            _tblSecondaryPathStateMainLayout.Size = new Size(713, 26);
            _tblSecondaryPathStateMainLayout.TabIndex = 1;
            // 
            // _tblSecondaryPathStateLeftLayout
            // 
            _tblSecondaryPathStateLeftLayout.ColumnCount = 2;
            _tblSecondaryPathStateLeftLayout.ColumnStyles.Add(new ColumnStyle());
            _tblSecondaryPathStateLeftLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tblSecondaryPathStateLeftLayout.Controls.Add(_edbSecondaryPathState, 1, 0);
            _tblSecondaryPathStateLeftLayout.Controls.Add(_lblSecondaryPathState, 0, 0);
            _tblSecondaryPathStateLeftLayout.Dock = DockStyle.Fill;
            _tblSecondaryPathStateLeftLayout.Location = new Point(0, 0);
            _tblSecondaryPathStateLeftLayout.Margin = new Padding(0);
            _tblSecondaryPathStateLeftLayout.Name = "_tblSecondaryPathStateLeftLayout";
            _tblSecondaryPathStateLeftLayout.RowCount = 2;
            _tblSecondaryPathStateLeftLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tblSecondaryPathStateLeftLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tblSecondaryPathStateLeftLayout.Size = new Size(346, 24);
            _tblSecondaryPathStateLeftLayout.TabIndex = 39;
            // 
            // _edbSecondaryPathState
            // 
            _edbSecondaryPathState.BindingPropertyName = null;
            _edbSecondaryPathState.Dock = DockStyle.Fill;
            _edbSecondaryPathState.EditValue = false;
            _edbSecondaryPathState.Location = new Point(38, 3);
            _edbSecondaryPathState.Margin = new Padding(2, 3, 3, 1);
            _edbSecondaryPathState.Name = "_edbSecondaryPathState";
            _edbSecondaryPathState.Properties.AutoComplete = false;
            _edbSecondaryPathState.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            _edbSecondaryPathState.SelectedValue = false;
            _edbSecondaryPathState.Size = new Size(305, 20);
            _edbSecondaryPathState.TabIndex = 19;
            // 
            // _lblSecondaryPathState
            // 
            _lblSecondaryPathState.AutoSizeMode = LabelAutoSizeMode.None;
            _lblSecondaryPathState.Dock = DockStyle.Fill;
            _lblSecondaryPathState.Location = new Point(3, 3);
            _lblSecondaryPathState.Name = "_lblSecondaryPathState";
            _lblSecondaryPathState.Size = new Size(30, 18);
            _lblSecondaryPathState.TabIndex = 15;
            _lblSecondaryPathState.Text = "State:";
            // 
            // _waveformDataEntitySetupSecondaryPath
            // 
            _waveformDataEntitySetupSecondaryPath.Dock = DockStyle.Fill;
            _waveformDataEntitySetupSecondaryPath.Location = new Point(0, 148);
            _waveformDataEntitySetupSecondaryPath.Margin = new Padding(0);
            _waveformDataEntitySetupSecondaryPath.Name = "_waveformDataEntitySetupSecondaryPath";
            _waveformDataEntitySetupSecondaryPath.Size = new Size(723, 75);
            _waveformDataEntitySetupSecondaryPath.TabIndex = 34;
            // 
            // _spectrumDataEntitySetupSecondaryPath
            // 
            _spectrumDataEntitySetupSecondaryPath.Dock = DockStyle.Fill;
            _spectrumDataEntitySetupSecondaryPath.Location = new Point(0, 243);
            _spectrumDataEntitySetupSecondaryPath.Margin = new Padding(0);
            _spectrumDataEntitySetupSecondaryPath.Name = "_spectrumDataEntitySetupSecondaryPath";
            _spectrumDataEntitySetupSecondaryPath.Size = new Size(723, 99);
            _spectrumDataEntitySetupSecondaryPath.TabIndex = 35;
            // 
            // _demodulationSpectrumDataEntitySetupSecondaryPath
            // 
            _demodulationSpectrumDataEntitySetupSecondaryPath.Dock = DockStyle.Fill;
            _demodulationSpectrumDataEntitySetupSecondaryPath.Location = new Point(0, 362);
            _demodulationSpectrumDataEntitySetupSecondaryPath.Margin = new Padding(0);
            _demodulationSpectrumDataEntitySetupSecondaryPath.Name = "_demodulationSpectrumDataEntitySetupSecondaryPath";
            _demodulationSpectrumDataEntitySetupSecondaryPath.Size = new Size(723, 129);
            _demodulationSpectrumDataEntitySetupSecondaryPath.TabIndex = 40;
            // 
            // _lblDescription
            // 
            _lblDescription.AutoSizeMode = LabelAutoSizeMode.None;
            _lblDescription.Dock = DockStyle.Fill;
            _lblDescription.Location = new Point(3, 3);
            _lblDescription.Name = "_lblDescription";
            _lblDescription.Size = new Size(749, 18);
            _lblDescription.TabIndex = 0;
            _lblDescription.Text = "Description:";
            // 
            // _txtDescription
            // 
            _txtDescription.BindingPropertyName = null;
            _txtDescription.Dock = DockStyle.Fill;
            _txtDescription.Location = new Point(2, 27);
            _txtDescription.Margin = new Padding(2, 3, 3, 1);
            _txtDescription.Name = "_txtDescription";
            _txtDescription.Size = new Size(750, 66);
            _txtDescription.TabIndex = 1;
            // 
            // _splitterDescription
            // 
            _splitterDescription.Dock = DockStyle.Bottom;
            _splitterDescription.Location = new Point(10, 645);
            _splitterDescription.MinExtra = 482;
            _splitterDescription.Name = "_splitterDescription";
            _splitterDescription.Size = new Size(755, 5);
            _splitterDescription.TabIndex = 11;
            _splitterDescription.TabStop = false;
            // 
            // _tlpDescription
            // 
            _tlpDescription.ColumnCount = 1;
            _tlpDescription.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _tlpDescription.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            _tlpDescription.Controls.Add(_lblDescription, 0, 0);
            _tlpDescription.Controls.Add(_txtDescription, 0, 1);
            _tlpDescription.Dock = DockStyle.Bottom;
            _tlpDescription.Location = new Point(10, 650);
            _tlpDescription.Name = "_tlpDescription";
            _tlpDescription.RowCount = 2;
            _tlpDescription.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            _tlpDescription.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            _tlpDescription.Size = new Size(755, 94);
            _tlpDescription.TabIndex = 10;
            // 
            // DmsXtranAabProcessingBlockPane
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_tlpMainLayout);
            Controls.Add(_splitterDescription);
            Controls.Add(_tlpDescription);
            MinimumSize = new Size(0, 612);
            Name = "DmsXtranAabProcessingBlockPane";
            Padding = new Padding(10);
            Size = new Size(775, 754);
            ((ISupportInitialize)_cbxInputChannel.Properties).EndInit();
            _tlpMainLayout.ResumeLayout(false);
            _tlpMainLayout.PerformLayout();
            _tlpRightLayout.ResumeLayout(false);
            _tlpRightLayout.PerformLayout();
            ((ISupportInitialize)_lantariaSelectionTreeListBoxSpeedReference.Properties).EndInit();
            ((ISupportInitialize)_edbState.Properties).EndInit();
            _tlpLeftLayout.ResumeLayout(false);
            _tlpLeftLayout.PerformLayout();
            ((ISupportInitialize)_txtName.Properties).EndInit();
            ((ISupportInitialize)_tabctrlPaths).EndInit();
            _tabctrlPaths.ResumeLayout(false);
            _tabpageMainPath.ResumeLayout(false);
            _tlpMainPathMainLayout.ResumeLayout(false);
            ((ISupportInitialize)_cbMainPathIso2954Compatible.Properties).EndInit();
            _tabpageSecondaryPath.ResumeLayout(false);
            _tlpSecondaryPathMainLayout.ResumeLayout(false);
            ((ISupportInitialize)_grpSecondaryPathLowPassFilterFrequency).EndInit();
            _grpSecondaryPathLowPassFilterFrequency.ResumeLayout(false);
            _tlpSecondaryPathLowPassFilterFrequencyMainLayout.ResumeLayout(false);
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.ResumeLayout(false);
            _tlpSecondaryPathLowPassFilterFrequencyRightLayout.PerformLayout();
            ((ISupportInitialize)_cbxSecondaryPathLowPassFilterFrequency.Properties).EndInit();
            ((ISupportInitialize)_grpSecondaryPathState).EndInit();
            _grpSecondaryPathState.ResumeLayout(false);
            _tblSecondaryPathStateMainLayout.ResumeLayout(false);
            _tblSecondaryPathStateLeftLayout.ResumeLayout(false);
            _tblSecondaryPathStateLeftLayout.PerformLayout();
            ((ISupportInitialize)_edbSecondaryPathState.Properties).EndInit();
            ((ISupportInitialize)_txtDescription.Properties).EndInit();
            _tlpDescription.ResumeLayout(false);
            _tlpDescription.PerformLayout();
            ResumeLayout(false);
        }
    }
}
