/*
 * A DevExpress WinForms pane for editing a DmsXtranBbpProcessingBlock: its name, description,
 * state, input channel and speed reference, main-path band filtering and notch, and secondary-path
 * state, low-pass frequency, band rejection, waveform and spectrum settings. The constructor sets
 * up the display formatters and composite setup controls once, right after the designer layout is
 * built. BindParameters reads the bound block, refills the item lists that depend on its module
 * and the fixed frequency list, and only then defers to the base pane. RegisterControls hands
 * every editor, or each composite setup's own editors, to ControlsManager under a resource label.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    /// <summary>
    /// Keeps the pane out of the designer toolbox; it is created in code for a processing block.
    /// </summary>
    [ToolboxItem(false)]
    public class DmsXtranBbpProcessingBlockPane
        : ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes.ParameterBasePane
    {
        /// <summary>
        /// Created once in the constructor and reused for every bound block; only its model's Items
        /// are replaced on each BindParameters.
        /// </summary>
        private readonly SelectionTreeListDialog m_speedReferenceSelectionTreeListDialog;
        
        public DmsXtranBbpProcessingBlockPane()
        {
            InitializeComponent();

            // Input channels are listed by their Name.
            m_cbxInputChannel.Initialize<DmsXtranDynamicInputChannel>(channel => channel.Name);

            m_speedReferenceSelectionTreeListDialog = BuildSelectionTreeListDialog();
            m_speedReferenceSelectionTreeListDialog.Text = Properties.Resources.ProcessingBlockPane_SpeedReferenceSelectionBoxTitle;

            // The null entry that PopulateSelectionTreeListDialog puts first is shown as the
            // "None" resource text. Any other entity is shown as its hardware-view hierarchy
            // string.
            m_lantariaSelectionTreeListBoxSpeedReference.Initialize<IDataEntity>(
                el =>
                    el == null
                        ? Properties.Resources.ProcessingBlockPane_None
                        : el.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _));
            m_lantariaSelectionTreeListBoxSpeedReference.Properties.Dialog = m_speedReferenceSelectionTreeListDialog;

            // The eight property paths are built with nameof into MainPath, so renaming a property
            // breaks the build instead of the binding. The four high-pass paths come first, then
            // the four low-pass paths, for example "MainPath.HighPassEnabled".
            m_bandFilteringSetupMainPath.Initialize(
                DmsXtranBandFiltering.PossibleCutOffFrequencyAttenuation,
                $"{nameof(DmsXtranBbpProcessingBlock.MainPath)}.{nameof(DmsXtranBbpProcessingBlockMainPath.HighPassEnabled)}",
                $"{nameof(DmsXtranBbpProcessingBlock.MainPath)}.{nameof(DmsXtranBbpProcessingBlockMainPath.HighPassCutOffFrequency)}",
                $"{nameof(DmsXtranBbpProcessingBlock.MainPath)}.{nameof(DmsXtranBbpProcessingBlockMainPath.HighPassTransitionBandwidthSlope)}",
                $"{nameof(DmsXtranBbpProcessingBlock.MainPath)}.{nameof(DmsXtranBbpProcessingBlockMainPath.HighPassCutOffFrequencyAttenuation)}",
                $"{nameof(DmsXtranBbpProcessingBlock.MainPath)}.{nameof(DmsXtranBbpProcessingBlockMainPath.LowPassEnabled)}",
                $"{nameof(DmsXtranBbpProcessingBlock.MainPath)}.{nameof(DmsXtranBbpProcessingBlockMainPath.LowPassCutOffFrequency)}",
                $"{nameof(DmsXtranBbpProcessingBlock.MainPath)}.{nameof(DmsXtranBbpProcessingBlockMainPath.LowPassTransitionBandwidthSlope)}",
                $"{nameof(DmsXtranBbpProcessingBlock.MainPath)}.{nameof(DmsXtranBbpProcessingBlockMainPath.LowPassCutOffFrequencyAttenuation)}"
                );
            // The notch setup offers the predefined notch frequencies and gets its
            // centre-frequency and width labels from resources.
            m_notchSetupMainPath.Initialize(
                DmsXtranBandFiltering.PossibleNotchFrequencies, 
                Properties.Resources.ProcessingBlockPane_SampleFrequencyFilterCenterFrequency,
                Properties.Resources.ProcessingBlockPane_SampleFrequencyFilterWidthPercents);

            // Each low-pass frequency choice is shown by its PhysicalValue.ToString text.
            m_cbxSecondaryPathLowPassFilterFrequency.Initialize<PhysicalValue>(v => v.ToString());

            // The designer leaves PhysicalQuantity null on both band-rejection boxes, so the
            // frequency quantity must be set here, after InitializeComponent.
            m_pvbSecondaryPathBandRejectionBandStart.Properties.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Frequency;
            m_pvbSecondaryPathBandRejectionBandStop.Properties.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Frequency;
            
            // Both secondary-path data entity setups offer the same FFT line count choices.
            m_waveformDataEntitySetupSecondaryPath.Initialize(
                DmsXtranBbpProcessingBlockSecondaryPath.PossibleFftLineCount,
                Properties.Resources.ProcessingBlockPane_PdPathState,
                Properties.Resources.ProcessingBlockPane_PdPathFftlineCount,
                Properties.Resources.ProcessingBlockPane_PdPathFftlineCount);

            m_spectrumDataEntitySetupSecondaryPath.Initialize(
                DmsXtranBbpProcessingBlockSecondaryPath.PossibleFftLineCount,
                Properties.Resources.ProcessingBlockPane_Spectrum_1,
                Properties.Resources.ProcessingBlockPane_PdPathFftlineCount, 
                Properties.Resources.ProcessingBlockPane_SpectrumState,
                Properties.Resources.ProcessingBlockPane_Spectrum_2,
                Properties.Resources.ProcessingBlockPane_Spectrum_3);
        }

        /// <summary>
        /// The lists are filled from the current block before base.BindParameters runs, so they are
        /// populated by the time the base pane does its binding.
        /// </summary>
        protected override void BindParameters()
        {
            var processingBlock = GetObject<DmsXtranBbpProcessingBlock>();

            PopulateCbxInputChannel(processingBlock);
            PopulateCbxSecondaryPathLowPassFilterFrequency();
            PopulateSelectionTreeListDialog(processingBlock);
            
            base.BindParameters();
        }

        /// <summary>
        /// The three enabled/disabled state boxes also pass the Master and Admin roles to
        /// RegisterControl. The other editors get only a label. Composite setups register their own
        /// inner editors through the same ControlsManager.
        /// </summary>
        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(m_txtName, Properties.Resources.ProcessingBlockPane_Name);
            ControlsManager.RegisterControl(m_txtDescription, Properties.Resources.ProcessingBlockPane_Description);
            ControlsManager.RegisterControl(m_edbState, Properties.Resources.ProcessingBlockPane_State, 
                LantariaAccessRightsDefinitions.LantariaRole.Master, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            ControlsManager.RegisterControl(m_cbxInputChannel, Properties.Resources.ProcessingBlockPane_InputChannel);
            ControlsManager.RegisterControl(m_lantariaSelectionTreeListBoxSpeedReference, Properties.Resources.LantariaSelectionTreeListBox_Speed);

            m_bandFilteringSetupMainPath.RegisterControls(ControlsManager);
            m_notchSetupMainPath.RegisterControls(ControlsManager);

            ControlsManager.RegisterControl(m_cbxSecondaryPathLowPassFilterFrequency, Properties.Resources.ProcessingBlockPane_SPLowPassFilterFrequency);

            ControlsManager.RegisterControl(m_edbSecondaryPathState, Properties.Resources.ProcessingBlockPane_SecondaryState,
                LantariaAccessRightsDefinitions.LantariaRole.Master, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            ControlsManager.RegisterControl(m_edbSecondaryPathBandRejectionState, Properties.Resources.ProcessingBlockPane_SecondaryBandRejectionState,
                LantariaAccessRightsDefinitions.LantariaRole.Master, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            ControlsManager.RegisterControl(m_pvbSecondaryPathBandRejectionBandStart, Properties.Resources.ProcessingBlockPane_SecondaryBandRejectionStart);
            ControlsManager.RegisterControl(m_pvbSecondaryPathBandRejectionBandStop, Properties.Resources.ProcessingBlockPane_SecondaryBandRejectionStop);

            m_spectrumDataEntitySetupSecondaryPath.RegisterControls(ControlsManager);
            m_waveformDataEntitySetupSecondaryPath.RegisterControls(ControlsManager);
        }

        /// <summary>
        /// Channels come from the module that owns the bound block, passed as a read-only view
        /// rather than the list itself.
        /// </summary>
        private void PopulateCbxInputChannel(DmsXtranBbpProcessingBlock processingBlock)
        {
            var inputChannels = processingBlock.Module.InputChannels.AsReadOnly();
            
            m_cbxInputChannel.SetItems(inputChannels);
        }

        /// <summary>
        /// The model lists scalar data entities in the hardware configuration view. It allows a
        /// single selection without checkboxes, so the speed reference is one entity or none.
        /// </summary>
        private static SelectionTreeListDialog BuildSelectionTreeListDialog()
        {
            var d = new SelectionTreeListDialog();

            var m = new ConfigurationSelectionTreeListModel<DmsXtranScalarDataEntity>(d, ConfigurationView.Hardware)
                {
                    MultiSelect = false,
                    ShowCheckBoxes = false
                };

            d.Model = m;

            return d;
        }

        /// <summary>
        /// A one-element array holds a single null that becomes the leading "None" entry. Union
        /// then adds the scalar data entities extracted by every tacho processing block in the same
        /// module and drops duplicates. For example, tacho blocks yielding A, B and B, C give
        /// [null, A, B, C]. The cast relies on the model installed by BuildSelectionTreeListDialog.
        /// </summary>
        private void PopulateSelectionTreeListDialog(DmsXtranProcessingBlock processingBlock)
        {
            var items =
                new DmsXtranScalarDataEntity[1]
                    .Union(
                        processingBlock.Module.ProcessingBlocks.OfType<DmsXtranTachoProcessingBlock>()
                            .SelectMany(pb => pb.Extraction.DataEntities).OfType<DmsXtranScalarDataEntity>())
                    .ToArray();

            ((ConfigurationSelectionTreeListModel<DmsXtranScalarDataEntity>)m_speedReferenceSelectionTreeListDialog.Model).Items = items;
        }

        /// <summary>
        /// The low-pass frequency choices are a static list that does not depend on the bound
        /// block.
        /// </summary>
        private void PopulateCbxSecondaryPathLowPassFilterFrequency()
        {
            m_cbxSecondaryPathLowPassFilterFrequency.SetItems(DmsXtranShaftRelativeProcessingBlockSecondaryPath.PossibleLowPassFilterFrequencies);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose. base.Dispose runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlReferenceSpeed = new DevExpress.XtraEditors.LabelControl();
            this.m_lantariaSelectionTreeListBoxSpeedReference = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox();
            this.m_lblState = new DevExpress.XtraEditors.LabelControl();
            this.m_edbState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxInputChannel = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_lblInputChannel = new DevExpress.XtraEditors.LabelControl();
            this.m_txtName = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox();
            this.m_lblName = new DevExpress.XtraEditors.LabelControl();
            this.m_tabctrlPaths = new DevExpress.XtraTab.XtraTabControl();
            this.m_tabpageMainPath = new DevExpress.XtraTab.XtraTabPage();
            this.m_tlpMainPathMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_bandFilteringSetupMainPath = new ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsXtranBandFilteringSetup();
            this.m_notchSetupMainPath = new ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsXtranNotchSetup();
            this.m_tabpageSecondaryPath = new DevExpress.XtraTab.XtraTabPage();
            this.m_tlpSecondaryPathMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_grpSecondaryPathBandRejection = new DevExpress.XtraEditors.GroupControl();
            this.m_tblSecondaryPathBandRejectionMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_tblSecondaryPathBandRejectionRightLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_edbSecondaryPathBandRejectionState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_lblSecondaryPathBandRejectionState = new DevExpress.XtraEditors.LabelControl();
            this.m_tblSecondaryPathBandRejectionLeftLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_pvbSecondaryPathBandRejectionBandStop = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_pvbSecondaryPathBandRejectionBandStart = new ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox();
            this.m_lblSecondaryPathBandRejectionBandStop = new DevExpress.XtraEditors.LabelControl();
            this.m_lblSecondaryPathBandRejectionBandStart = new DevExpress.XtraEditors.LabelControl();
            this.m_grpSecondaryPathLowPassFilterFrequency = new DevExpress.XtraEditors.GroupControl();
            this.m_tlpLowPassFilterFrequencyMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxSecondaryPathLowPassFilterFrequency = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox();
            this.m_lblSecondaryPathLowPassFilterFrequency = new DevExpress.XtraEditors.LabelControl();
            this.m_grpSecondaryPathState = new DevExpress.XtraEditors.GroupControl();
            this.m_tblSecondaryPathStateMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_tblSecondaryPathStateLeftLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_edbSecondaryPathState = new ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
            this.m_lblSecondaryPathState = new DevExpress.XtraEditors.LabelControl();
            this.m_waveformDataEntitySetupSecondaryPath = new ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsWaveformDataEntitySetup();
            this.m_spectrumDataEntitySetupSecondaryPath = new ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsXtranSpectrumDataEntitySetup();
            this.m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
            this.m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox();
            this.m_tlpMain.SuspendLayout();
            this.m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaSelectionTreeListBoxSpeedReference.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).BeginInit();
            this.m_tlpLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxInputChannel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabctrlPaths)).BeginInit();
            this.m_tabctrlPaths.SuspendLayout();
            this.m_tlpMainPathMainLayout.SuspendLayout();
            this.m_tlpSecondaryPathMainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpSecondaryPathBandRejection)).BeginInit();
            this.m_tblSecondaryPathBandRejectionMainLayout.SuspendLayout();
            this.m_tblSecondaryPathBandRejectionRightLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbSecondaryPathBandRejectionState.Properties)).BeginInit();
            this.m_tblSecondaryPathBandRejectionLeftLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbSecondaryPathBandRejectionBandStop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbSecondaryPathBandRejectionBandStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpSecondaryPathLowPassFilterFrequency)).BeginInit();
            this.m_tlpLowPassFilterFrequencyMainLayout.SuspendLayout();
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxSecondaryPathLowPassFilterFrequency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpSecondaryPathState)).BeginInit();
            this.m_tblSecondaryPathStateMainLayout.SuspendLayout();
            this.m_tblSecondaryPathStateLeftLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbSecondaryPathState.Properties)).BeginInit();
            this.m_tlpDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tlpMain
            // 
            this.m_tlpMain.ColumnCount = 3;
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpMain.Controls.Add(this.m_tlpRight, 2, 0);
            this.m_tlpMain.Controls.Add(this.m_tlpLeft, 0, 0);
            this.m_tlpMain.Controls.Add(this.m_tabctrlPaths, 0, 2);
            this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMain.Location = new System.Drawing.Point(10, 10);
            this.m_tlpMain.Name = "m_tlpMain";
            this.m_tlpMain.RowCount = 3;
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMain.Size = new System.Drawing.Size(670, 585);
            this.m_tlpMain.TabIndex = 9;
            // 
            // m_tlpRight
            // 
            this.m_tlpRight.AutoSize = true;
            this.m_tlpRight.ColumnCount = 2;
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpRight.Controls.Add(this.m_labelControlReferenceSpeed, 0, 1);
            this.m_tlpRight.Controls.Add(this.m_lantariaSelectionTreeListBoxSpeedReference, 1, 1);
            this.m_tlpRight.Controls.Add(this.m_lblState, 0, 0);
            this.m_tlpRight.Controls.Add(this.m_edbState, 1, 0);
            this.m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpRight.Location = new System.Drawing.Point(345, 0);
            this.m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpRight.Name = "m_tlpRight";
            this.m_tlpRight.RowCount = 2;
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpRight.Size = new System.Drawing.Size(325, 48);
            this.m_tlpRight.TabIndex = 1;
            // 
            // m_labelControlReferenceSpeed
            // 
            this.m_labelControlReferenceSpeed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlReferenceSpeed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_labelControlReferenceSpeed.Location = new System.Drawing.Point(3, 29);
            this.m_labelControlReferenceSpeed.Name = "m_labelControlReferenceSpeed";
            this.m_labelControlReferenceSpeed.Size = new System.Drawing.Size(87, 13);
            this.m_labelControlReferenceSpeed.TabIndex = 40;
            this.m_labelControlReferenceSpeed.Text = "Reference speed:";
            // 
            // m_lantariaSelectionTreeListBoxSpeedReference
            // 
            this.m_lantariaSelectionTreeListBoxSpeedReference.BindingPropertyName = null;
            this.m_lantariaSelectionTreeListBoxSpeedReference.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lantariaSelectionTreeListBoxSpeedReference.EditValue = "";
            this.m_lantariaSelectionTreeListBoxSpeedReference.Location = new System.Drawing.Point(96, 27);
            this.m_lantariaSelectionTreeListBoxSpeedReference.Name = "m_lantariaSelectionTreeListBoxSpeedReference";
            this.m_lantariaSelectionTreeListBoxSpeedReference.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.m_lantariaSelectionTreeListBoxSpeedReference.Size = new System.Drawing.Size(226, 20);
            this.m_lantariaSelectionTreeListBoxSpeedReference.TabIndex = 39;
            // 
            // m_lblState
            // 
            this.m_lblState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblState.Location = new System.Drawing.Point(3, 5);
            this.m_lblState.Name = "m_lblState";
            this.m_lblState.Size = new System.Drawing.Size(30, 13);
            this.m_lblState.TabIndex = 0;
            this.m_lblState.Text = "State:";
            // 
            // m_edbState
            // 
            this.m_edbState.BindingPropertyName = null;
            this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbState.Location = new System.Drawing.Point(95, 3);
            this.m_edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Properties.AutoComplete = false;
            this.m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbState.SelectedValue = null;
            this.m_edbState.Size = new System.Drawing.Size(227, 20);
            this.m_edbState.TabIndex = 3;
            // 
            // m_tlpLeft
            // 
            this.m_tlpLeft.AutoSize = true;
            this.m_tlpLeft.ColumnCount = 2;
            this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpLeft.Controls.Add(this.m_cbxInputChannel, 1, 1);
            this.m_tlpLeft.Controls.Add(this.m_lblInputChannel, 0, 1);
            this.m_tlpLeft.Controls.Add(this.m_txtName, 1, 0);
            this.m_tlpLeft.Controls.Add(this.m_lblName, 0, 0);
            this.m_tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpLeft.Location = new System.Drawing.Point(0, 0);
            this.m_tlpLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpLeft.Name = "m_tlpLeft";
            this.m_tlpLeft.RowCount = 2;
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpLeft.Size = new System.Drawing.Size(325, 48);
            this.m_tlpLeft.TabIndex = 0;
            // 
            // m_cbxInputChannel
            // 
            this.m_cbxInputChannel.BindingPropertyName = null;
            this.m_cbxInputChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxInputChannel.Location = new System.Drawing.Point(80, 27);
            this.m_cbxInputChannel.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxInputChannel.Name = "m_cbxInputChannel";
            this.m_cbxInputChannel.Properties.AutoComplete = false;
            this.m_cbxInputChannel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxInputChannel.SelectedValue = null;
            this.m_cbxInputChannel.Size = new System.Drawing.Size(242, 20);
            this.m_cbxInputChannel.TabIndex = 34;
            // 
            // m_lblInputChannel
            // 
            this.m_lblInputChannel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblInputChannel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblInputChannel.Location = new System.Drawing.Point(3, 29);
            this.m_lblInputChannel.Name = "m_lblInputChannel";
            this.m_lblInputChannel.Size = new System.Drawing.Size(72, 13);
            this.m_lblInputChannel.TabIndex = 4;
            this.m_lblInputChannel.Text = "Input channel:";
            // 
            // m_txtName
            // 
            this.m_txtName.BindingPropertyName = null;
            this.m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtName.Location = new System.Drawing.Point(80, 3);
            this.m_txtName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Properties.AutoHeight = false;
            this.m_txtName.Size = new System.Drawing.Size(242, 20);
            this.m_txtName.TabIndex = 3;
            // 
            // m_lblName
            // 
            this.m_lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblName.Location = new System.Drawing.Point(3, 5);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(31, 13);
            this.m_lblName.TabIndex = 0;
            this.m_lblName.Text = "Name:";
            // 
            // m_tabctrlPaths
            // 
            this.m_tlpMain.SetColumnSpan(this.m_tabctrlPaths, 3);
            this.m_tabctrlPaths.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabctrlPaths.Location = new System.Drawing.Point(3, 71);
            this.m_tabctrlPaths.Name = "m_tabctrlPaths";
            this.m_tabctrlPaths.SelectedTabPage = this.m_tabpageMainPath;
            this.m_tabctrlPaths.Size = new System.Drawing.Size(664, 511);
            this.m_tabctrlPaths.TabIndex = 2;
            this.m_tabctrlPaths.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.m_tabpageMainPath,
            this.m_tabpageSecondaryPath});
            // 
            // m_tabpageMainPath
            // 
            this.m_tabpageMainPath.Controls.Add(this.m_tlpMainPathMainLayout);
            this.m_tabpageMainPath.Enabled = true;
            this.m_tabpageMainPath.Name = "m_tabpageMainPath";
            this.m_tabpageMainPath.Padding = new System.Windows.Forms.Padding(10);
            this.m_tabpageMainPath.Size = new System.Drawing.Size(658, 483);
            this.m_tabpageMainPath.Text = "Main path";
            // 
            // m_tlpMainPathMainLayout
            // 
            this.m_tlpMainPathMainLayout.ColumnCount = 1;
            this.m_tlpMainPathMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMainPathMainLayout.Controls.Add(this.m_bandFilteringSetupMainPath, 0, 0);
            this.m_tlpMainPathMainLayout.Controls.Add(this.m_notchSetupMainPath, 0, 2);
            this.m_tlpMainPathMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMainPathMainLayout.Location = new System.Drawing.Point(10, 10);
            this.m_tlpMainPathMainLayout.Name = "m_tlpMainPathMainLayout";
            this.m_tlpMainPathMainLayout.RowCount = 4;
            this.m_tlpMainPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMainPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMainPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMainPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMainPathMainLayout.Size = new System.Drawing.Size(638, 463);
            this.m_tlpMainPathMainLayout.TabIndex = 1;
            // 
            // m_bandFilteringSetupMainPath
            // 
            this.m_bandFilteringSetupMainPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_bandFilteringSetupMainPath.FieldsEnabled = true;
            this.m_bandFilteringSetupMainPath.Location = new System.Drawing.Point(0, 0);
            this.m_bandFilteringSetupMainPath.Margin = new System.Windows.Forms.Padding(0);
            this.m_bandFilteringSetupMainPath.Name = "m_bandFilteringSetupMainPath";
            this.m_bandFilteringSetupMainPath.Size = new System.Drawing.Size(638, 124);
            this.m_bandFilteringSetupMainPath.TabIndex = 2;
            // 
            // m_notchSetupMainPath
            // 
            this.m_notchSetupMainPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_notchSetupMainPath.Location = new System.Drawing.Point(0, 144);
            this.m_notchSetupMainPath.Margin = new System.Windows.Forms.Padding(0);
            this.m_notchSetupMainPath.Name = "m_notchSetupMainPath";
            this.m_notchSetupMainPath.Size = new System.Drawing.Size(638, 52);
            this.m_notchSetupMainPath.TabIndex = 1;
            // 
            // m_tabpageSecondaryPath
            // 
            this.m_tabpageSecondaryPath.Controls.Add(this.m_tlpSecondaryPathMainLayout);
            this.m_tabpageSecondaryPath.Enabled = true;
            this.m_tabpageSecondaryPath.MinimumSize = new System.Drawing.Size(0, 451);
            this.m_tabpageSecondaryPath.Name = "m_tabpageSecondaryPath";
            this.m_tabpageSecondaryPath.Padding = new System.Windows.Forms.Padding(10);
            this.m_tabpageSecondaryPath.Size = new System.Drawing.Size(658, 483);
            this.m_tabpageSecondaryPath.Text = "Secondary path";
            // 
            // m_tlpSecondaryPathMainLayout
            // 
            this.m_tlpSecondaryPathMainLayout.ColumnCount = 1;
            this.m_tlpSecondaryPathMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpSecondaryPathMainLayout.Controls.Add(this.m_grpSecondaryPathBandRejection, 0, 9);
            this.m_tlpSecondaryPathMainLayout.Controls.Add(this.m_grpSecondaryPathLowPassFilterFrequency, 0, 2);
            this.m_tlpSecondaryPathMainLayout.Controls.Add(this.m_grpSecondaryPathState, 0, 0);
            this.m_tlpSecondaryPathMainLayout.Controls.Add(this.m_waveformDataEntitySetupSecondaryPath, 0, 5);
            this.m_tlpSecondaryPathMainLayout.Controls.Add(this.m_spectrumDataEntitySetupSecondaryPath, 0, 7);
            this.m_tlpSecondaryPathMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpSecondaryPathMainLayout.Location = new System.Drawing.Point(10, 10);
            this.m_tlpSecondaryPathMainLayout.MinimumSize = new System.Drawing.Size(0, 441);
            this.m_tlpSecondaryPathMainLayout.Name = "m_tlpSecondaryPathMainLayout";
            this.m_tlpSecondaryPathMainLayout.RowCount = 11;
            this.m_tlpSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpSecondaryPathMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpSecondaryPathMainLayout.Size = new System.Drawing.Size(638, 463);
            this.m_tlpSecondaryPathMainLayout.TabIndex = 4;
            // 
            // m_grpSecondaryPathBandRejection
            // 
            this.m_grpSecondaryPathBandRejection.Controls.Add(this.m_tblSecondaryPathBandRejectionMainLayout);
            this.m_grpSecondaryPathBandRejection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpSecondaryPathBandRejection.Location = new System.Drawing.Point(3, 365);
            this.m_grpSecondaryPathBandRejection.Name = "m_grpSecondaryPathBandRejection";
            this.m_grpSecondaryPathBandRejection.Size = new System.Drawing.Size(632, 72);
            this.m_grpSecondaryPathBandRejection.TabIndex = 38;
            this.m_grpSecondaryPathBandRejection.Text = "Band rejection";
            // 
            // m_tblSecondaryPathBandRejectionMainLayout
            // 
            this.m_tblSecondaryPathBandRejectionMainLayout.ColumnCount = 3;
            this.m_tblSecondaryPathBandRejectionMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tblSecondaryPathBandRejectionMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tblSecondaryPathBandRejectionMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tblSecondaryPathBandRejectionMainLayout.Controls.Add(this.m_tblSecondaryPathBandRejectionRightLayout, 2, 0);
            this.m_tblSecondaryPathBandRejectionMainLayout.Controls.Add(this.m_tblSecondaryPathBandRejectionLeftLayout, 0, 0);
            this.m_tblSecondaryPathBandRejectionMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblSecondaryPathBandRejectionMainLayout.Location = new System.Drawing.Point(2, 20);
            this.m_tblSecondaryPathBandRejectionMainLayout.Name = "m_tblSecondaryPathBandRejectionMainLayout";
            this.m_tblSecondaryPathBandRejectionMainLayout.RowCount = 2;
            this.m_tblSecondaryPathBandRejectionMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.m_tblSecondaryPathBandRejectionMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblSecondaryPathBandRejectionMainLayout.Size = new System.Drawing.Size(628, 50);
            this.m_tblSecondaryPathBandRejectionMainLayout.TabIndex = 1;
            // 
            // m_tblSecondaryPathBandRejectionRightLayout
            // 
            this.m_tblSecondaryPathBandRejectionRightLayout.ColumnCount = 2;
            this.m_tblSecondaryPathBandRejectionRightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblSecondaryPathBandRejectionRightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblSecondaryPathBandRejectionRightLayout.Controls.Add(this.m_edbSecondaryPathBandRejectionState, 1, 0);
            this.m_tblSecondaryPathBandRejectionRightLayout.Controls.Add(this.m_lblSecondaryPathBandRejectionState, 0, 0);
            this.m_tblSecondaryPathBandRejectionRightLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblSecondaryPathBandRejectionRightLayout.Location = new System.Drawing.Point(324, 0);
            this.m_tblSecondaryPathBandRejectionRightLayout.Margin = new System.Windows.Forms.Padding(0);
            this.m_tblSecondaryPathBandRejectionRightLayout.Name = "m_tblSecondaryPathBandRejectionRightLayout";
            this.m_tblSecondaryPathBandRejectionRightLayout.RowCount = 2;
            this.m_tblSecondaryPathBandRejectionRightLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblSecondaryPathBandRejectionRightLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblSecondaryPathBandRejectionRightLayout.Size = new System.Drawing.Size(304, 48);
            this.m_tblSecondaryPathBandRejectionRightLayout.TabIndex = 40;
            // 
            // m_edbSecondaryPathBandRejectionState
            // 
            this.m_edbSecondaryPathBandRejectionState.BindingPropertyName = null;
            this.m_edbSecondaryPathBandRejectionState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbSecondaryPathBandRejectionState.EditValue = false;
            this.m_edbSecondaryPathBandRejectionState.Inverted = false;
            this.m_edbSecondaryPathBandRejectionState.Location = new System.Drawing.Point(38, 3);
            this.m_edbSecondaryPathBandRejectionState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbSecondaryPathBandRejectionState.Name = "m_edbSecondaryPathBandRejectionState";
            this.m_edbSecondaryPathBandRejectionState.Properties.AutoComplete = false;
            this.m_edbSecondaryPathBandRejectionState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbSecondaryPathBandRejectionState.SelectedValue = false;
            this.m_edbSecondaryPathBandRejectionState.Size = new System.Drawing.Size(263, 20);
            this.m_edbSecondaryPathBandRejectionState.TabIndex = 20;
            // 
            // m_lblSecondaryPathBandRejectionState
            // 
            this.m_lblSecondaryPathBandRejectionState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblSecondaryPathBandRejectionState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSecondaryPathBandRejectionState.Location = new System.Drawing.Point(3, 3);
            this.m_lblSecondaryPathBandRejectionState.Name = "m_lblSecondaryPathBandRejectionState";
            this.m_lblSecondaryPathBandRejectionState.Size = new System.Drawing.Size(30, 18);
            this.m_lblSecondaryPathBandRejectionState.TabIndex = 16;
            this.m_lblSecondaryPathBandRejectionState.Text = "State:";
            // 
            // m_tblSecondaryPathBandRejectionLeftLayout
            // 
            this.m_tblSecondaryPathBandRejectionLeftLayout.ColumnCount = 2;
            this.m_tblSecondaryPathBandRejectionLeftLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblSecondaryPathBandRejectionLeftLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblSecondaryPathBandRejectionLeftLayout.Controls.Add(this.m_pvbSecondaryPathBandRejectionBandStop, 1, 1);
            this.m_tblSecondaryPathBandRejectionLeftLayout.Controls.Add(this.m_pvbSecondaryPathBandRejectionBandStart, 1, 0);
            this.m_tblSecondaryPathBandRejectionLeftLayout.Controls.Add(this.m_lblSecondaryPathBandRejectionBandStop, 0, 1);
            this.m_tblSecondaryPathBandRejectionLeftLayout.Controls.Add(this.m_lblSecondaryPathBandRejectionBandStart, 0, 0);
            this.m_tblSecondaryPathBandRejectionLeftLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblSecondaryPathBandRejectionLeftLayout.Location = new System.Drawing.Point(0, 0);
            this.m_tblSecondaryPathBandRejectionLeftLayout.Margin = new System.Windows.Forms.Padding(0);
            this.m_tblSecondaryPathBandRejectionLeftLayout.Name = "m_tblSecondaryPathBandRejectionLeftLayout";
            this.m_tblSecondaryPathBandRejectionLeftLayout.RowCount = 3;
            this.m_tblSecondaryPathBandRejectionLeftLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblSecondaryPathBandRejectionLeftLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblSecondaryPathBandRejectionLeftLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblSecondaryPathBandRejectionLeftLayout.Size = new System.Drawing.Size(304, 48);
            this.m_tblSecondaryPathBandRejectionLeftLayout.TabIndex = 39;
            // 
            // m_pvbSecondaryPathBandRejectionBandStop
            // 
            this.m_pvbSecondaryPathBandRejectionBandStop.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.Default;
            this.m_pvbSecondaryPathBandRejectionBandStop.BindingPropertyName = null;
            this.m_pvbSecondaryPathBandRejectionBandStop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbSecondaryPathBandRejectionBandStop.HideAngleConventionPart = false;
            this.m_pvbSecondaryPathBandRejectionBandStop.Location = new System.Drawing.Point(63, 27);
            this.m_pvbSecondaryPathBandRejectionBandStop.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbSecondaryPathBandRejectionBandStop.Name = "m_pvbSecondaryPathBandRejectionBandStop";
            this.m_pvbSecondaryPathBandRejectionBandStop.PhysicalQuantity = null;
            this.m_pvbSecondaryPathBandRejectionBandStop.Size = new System.Drawing.Size(238, 20);
            this.m_pvbSecondaryPathBandRejectionBandStop.TabIndex = 38;
            this.m_pvbSecondaryPathBandRejectionBandStop.TabStop = false;
            this.m_pvbSecondaryPathBandRejectionBandStop.UseDefaultLookAndFeel = true;
            // 
            // m_pvbSecondaryPathBandRejectionBandStart
            // 
            this.m_pvbSecondaryPathBandRejectionBandStart.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.Default;
            this.m_pvbSecondaryPathBandRejectionBandStart.BindingPropertyName = null;
            this.m_pvbSecondaryPathBandRejectionBandStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbSecondaryPathBandRejectionBandStart.HideAngleConventionPart = false;
            this.m_pvbSecondaryPathBandRejectionBandStart.Location = new System.Drawing.Point(63, 3);
            this.m_pvbSecondaryPathBandRejectionBandStart.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbSecondaryPathBandRejectionBandStart.Name = "m_pvbSecondaryPathBandRejectionBandStart";
            this.m_pvbSecondaryPathBandRejectionBandStart.PhysicalQuantity = null;
            this.m_pvbSecondaryPathBandRejectionBandStart.Size = new System.Drawing.Size(238, 20);
            this.m_pvbSecondaryPathBandRejectionBandStart.TabIndex = 37;
            this.m_pvbSecondaryPathBandRejectionBandStart.TabStop = false;
            this.m_pvbSecondaryPathBandRejectionBandStart.UseDefaultLookAndFeel = true;
            // 
            // m_lblSecondaryPathBandRejectionBandStop
            // 
            this.m_lblSecondaryPathBandRejectionBandStop.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblSecondaryPathBandRejectionBandStop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSecondaryPathBandRejectionBandStop.Location = new System.Drawing.Point(3, 27);
            this.m_lblSecondaryPathBandRejectionBandStop.Name = "m_lblSecondaryPathBandRejectionBandStop";
            this.m_lblSecondaryPathBandRejectionBandStop.Size = new System.Drawing.Size(55, 18);
            this.m_lblSecondaryPathBandRejectionBandStop.TabIndex = 34;
            this.m_lblSecondaryPathBandRejectionBandStop.Text = "Stop band:";
            // 
            // m_lblSecondaryPathBandRejectionBandStart
            // 
            this.m_lblSecondaryPathBandRejectionBandStart.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblSecondaryPathBandRejectionBandStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSecondaryPathBandRejectionBandStart.Location = new System.Drawing.Point(3, 3);
            this.m_lblSecondaryPathBandRejectionBandStart.Name = "m_lblSecondaryPathBandRejectionBandStart";
            this.m_lblSecondaryPathBandRejectionBandStart.Size = new System.Drawing.Size(55, 18);
            this.m_lblSecondaryPathBandRejectionBandStart.TabIndex = 15;
            this.m_lblSecondaryPathBandRejectionBandStart.Text = "Start band:";
            // 
            // m_grpSecondaryPathLowPassFilterFrequency
            // 
            this.m_grpSecondaryPathLowPassFilterFrequency.Controls.Add(this.m_tlpLowPassFilterFrequencyMainLayout);
            this.m_grpSecondaryPathLowPassFilterFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpSecondaryPathLowPassFilterFrequency.Location = new System.Drawing.Point(3, 77);
            this.m_grpSecondaryPathLowPassFilterFrequency.Name = "m_grpSecondaryPathLowPassFilterFrequency";
            this.m_grpSecondaryPathLowPassFilterFrequency.Size = new System.Drawing.Size(632, 48);
            this.m_grpSecondaryPathLowPassFilterFrequency.TabIndex = 37;
            this.m_grpSecondaryPathLowPassFilterFrequency.Text = "Low-pass filter";
            // 
            // m_tlpLowPassFilterFrequencyMainLayout
            // 
            this.m_tlpLowPassFilterFrequencyMainLayout.ColumnCount = 3;
            this.m_tlpLowPassFilterFrequencyMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpLowPassFilterFrequencyMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpLowPassFilterFrequencyMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpLowPassFilterFrequencyMainLayout.Controls.Add(this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout, 0, 0);
            this.m_tlpLowPassFilterFrequencyMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpLowPassFilterFrequencyMainLayout.Location = new System.Drawing.Point(2, 20);
            this.m_tlpLowPassFilterFrequencyMainLayout.Name = "m_tlpLowPassFilterFrequencyMainLayout";
            this.m_tlpLowPassFilterFrequencyMainLayout.RowCount = 2;
            this.m_tlpLowPassFilterFrequencyMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpLowPassFilterFrequencyMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpLowPassFilterFrequencyMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpLowPassFilterFrequencyMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpLowPassFilterFrequencyMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpLowPassFilterFrequencyMainLayout.Size = new System.Drawing.Size(628, 26);
            this.m_tlpLowPassFilterFrequencyMainLayout.TabIndex = 1;
            // 
            // m_tlpSecondaryPathLowPassFilterFrequencyRightLayout
            // 
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.ColumnCount = 2;
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.Controls.Add(this.m_cbxSecondaryPathLowPassFilterFrequency, 1, 0);
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.Controls.Add(this.m_lblSecondaryPathLowPassFilterFrequency, 0, 0);
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.Location = new System.Drawing.Point(0, 0);
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.Name = "m_tlpSecondaryPathLowPassFilterFrequencyRightLayout";
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.RowCount = 2;
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.Size = new System.Drawing.Size(304, 24);
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.TabIndex = 39;
            // 
            // m_cbxSecondaryPathLowPassFilterFrequency
            // 
            this.m_cbxSecondaryPathLowPassFilterFrequency.BindingPropertyName = null;
            this.m_cbxSecondaryPathLowPassFilterFrequency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxSecondaryPathLowPassFilterFrequency.Location = new System.Drawing.Point(62, 3);
            this.m_cbxSecondaryPathLowPassFilterFrequency.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_cbxSecondaryPathLowPassFilterFrequency.Name = "m_cbxSecondaryPathLowPassFilterFrequency";
            this.m_cbxSecondaryPathLowPassFilterFrequency.Properties.AutoComplete = false;
            this.m_cbxSecondaryPathLowPassFilterFrequency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cbxSecondaryPathLowPassFilterFrequency.SelectedValue = null;
            this.m_cbxSecondaryPathLowPassFilterFrequency.Size = new System.Drawing.Size(239, 20);
            this.m_cbxSecondaryPathLowPassFilterFrequency.TabIndex = 36;
            // 
            // m_lblSecondaryPathLowPassFilterFrequency
            // 
            this.m_lblSecondaryPathLowPassFilterFrequency.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblSecondaryPathLowPassFilterFrequency.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblSecondaryPathLowPassFilterFrequency.Location = new System.Drawing.Point(3, 5);
            this.m_lblSecondaryPathLowPassFilterFrequency.Name = "m_lblSecondaryPathLowPassFilterFrequency";
            this.m_lblSecondaryPathLowPassFilterFrequency.Size = new System.Drawing.Size(54, 13);
            this.m_lblSecondaryPathLowPassFilterFrequency.TabIndex = 15;
            this.m_lblSecondaryPathLowPassFilterFrequency.Text = "Frequency:";
            // 
            // m_grpSecondaryPathState
            // 
            this.m_grpSecondaryPathState.Controls.Add(this.m_tblSecondaryPathStateMainLayout);
            this.m_grpSecondaryPathState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpSecondaryPathState.Location = new System.Drawing.Point(3, 3);
            this.m_grpSecondaryPathState.Name = "m_grpSecondaryPathState";
            this.m_grpSecondaryPathState.Size = new System.Drawing.Size(632, 48);
            this.m_grpSecondaryPathState.TabIndex = 36;
            this.m_grpSecondaryPathState.Text = "Secondary path processing block";
            // 
            // m_tblSecondaryPathStateMainLayout
            // 
            this.m_tblSecondaryPathStateMainLayout.ColumnCount = 3;
            this.m_tblSecondaryPathStateMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tblSecondaryPathStateMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tblSecondaryPathStateMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tblSecondaryPathStateMainLayout.Controls.Add(this.m_tblSecondaryPathStateLeftLayout, 0, 0);
            this.m_tblSecondaryPathStateMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblSecondaryPathStateMainLayout.Location = new System.Drawing.Point(2, 20);
            this.m_tblSecondaryPathStateMainLayout.Name = "m_tblSecondaryPathStateMainLayout";
            this.m_tblSecondaryPathStateMainLayout.RowCount = 2;
            this.m_tblSecondaryPathStateMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblSecondaryPathStateMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblSecondaryPathStateMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tblSecondaryPathStateMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tblSecondaryPathStateMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tblSecondaryPathStateMainLayout.Size = new System.Drawing.Size(628, 26);
            this.m_tblSecondaryPathStateMainLayout.TabIndex = 1;
            // 
            // m_tblSecondaryPathStateLeftLayout
            // 
            this.m_tblSecondaryPathStateLeftLayout.ColumnCount = 2;
            this.m_tblSecondaryPathStateLeftLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblSecondaryPathStateLeftLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblSecondaryPathStateLeftLayout.Controls.Add(this.m_edbSecondaryPathState, 1, 0);
            this.m_tblSecondaryPathStateLeftLayout.Controls.Add(this.m_lblSecondaryPathState, 0, 0);
            this.m_tblSecondaryPathStateLeftLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblSecondaryPathStateLeftLayout.Location = new System.Drawing.Point(0, 0);
            this.m_tblSecondaryPathStateLeftLayout.Margin = new System.Windows.Forms.Padding(0);
            this.m_tblSecondaryPathStateLeftLayout.Name = "m_tblSecondaryPathStateLeftLayout";
            this.m_tblSecondaryPathStateLeftLayout.RowCount = 2;
            this.m_tblSecondaryPathStateLeftLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblSecondaryPathStateLeftLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblSecondaryPathStateLeftLayout.Size = new System.Drawing.Size(304, 24);
            this.m_tblSecondaryPathStateLeftLayout.TabIndex = 39;
            // 
            // m_edbSecondaryPathState
            // 
            this.m_edbSecondaryPathState.BindingPropertyName = null;
            this.m_edbSecondaryPathState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbSecondaryPathState.EditValue = false;
            this.m_edbSecondaryPathState.Location = new System.Drawing.Point(38, 3);
            this.m_edbSecondaryPathState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbSecondaryPathState.Name = "m_edbSecondaryPathState";
            this.m_edbSecondaryPathState.Properties.AutoComplete = false;
            this.m_edbSecondaryPathState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_edbSecondaryPathState.SelectedValue = false;
            this.m_edbSecondaryPathState.Size = new System.Drawing.Size(263, 20);
            this.m_edbSecondaryPathState.TabIndex = 19;
            // 
            // m_lblSecondaryPathState
            // 
            this.m_lblSecondaryPathState.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_lblSecondaryPathState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblSecondaryPathState.Location = new System.Drawing.Point(3, 5);
            this.m_lblSecondaryPathState.Name = "m_lblSecondaryPathState";
            this.m_lblSecondaryPathState.Size = new System.Drawing.Size(30, 13);
            this.m_lblSecondaryPathState.TabIndex = 15;
            this.m_lblSecondaryPathState.Text = "State:";
            // 
            // m_waveformDataEntitySetupSecondaryPath
            // 
            this.m_waveformDataEntitySetupSecondaryPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_waveformDataEntitySetupSecondaryPath.Location = new System.Drawing.Point(0, 148);
            this.m_waveformDataEntitySetupSecondaryPath.Margin = new System.Windows.Forms.Padding(0);
            this.m_waveformDataEntitySetupSecondaryPath.Name = "m_waveformDataEntitySetupSecondaryPath";
            this.m_waveformDataEntitySetupSecondaryPath.Size = new System.Drawing.Size(638, 75);
            this.m_waveformDataEntitySetupSecondaryPath.TabIndex = 34;
            // 
            // m_spectrumDataEntitySetupSecondaryPath
            // 
            this.m_spectrumDataEntitySetupSecondaryPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_spectrumDataEntitySetupSecondaryPath.Location = new System.Drawing.Point(0, 243);
            this.m_spectrumDataEntitySetupSecondaryPath.Margin = new System.Windows.Forms.Padding(0);
            this.m_spectrumDataEntitySetupSecondaryPath.Name = "m_spectrumDataEntitySetupSecondaryPath";
            this.m_spectrumDataEntitySetupSecondaryPath.Size = new System.Drawing.Size(638, 99);
            this.m_spectrumDataEntitySetupSecondaryPath.TabIndex = 35;
            // 
            // m_lblDescription
            // 
            this.m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDescription.Location = new System.Drawing.Point(3, 3);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(664, 18);
            this.m_lblDescription.TabIndex = 0;
            this.m_lblDescription.Text = "Description:";
            // 
            // m_splitterDescription
            // 
            this.m_splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_splitterDescription.Location = new System.Drawing.Point(10, 595);
            this.m_splitterDescription.MinExtra = 482;
            this.m_splitterDescription.Name = "m_splitterDescription";
            this.m_splitterDescription.Size = new System.Drawing.Size(670, 5);
            this.m_splitterDescription.TabIndex = 8;
            this.m_splitterDescription.TabStop = false;
            // 
            // m_tlpDescription
            // 
            this.m_tlpDescription.ColumnCount = 1;
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tlpDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tlpDescription.Location = new System.Drawing.Point(10, 600);
            this.m_tlpDescription.Name = "m_tlpDescription";
            this.m_tlpDescription.RowCount = 2;
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDescription.Size = new System.Drawing.Size(670, 100);
            this.m_tlpDescription.TabIndex = 7;
            // 
            // m_txtDescription
            // 
            this.m_txtDescription.BindingPropertyName = null;
            this.m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtDescription.Location = new System.Drawing.Point(2, 27);
            this.m_txtDescription.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.Size = new System.Drawing.Size(665, 72);
            this.m_txtDescription.TabIndex = 1;
            // 
            // DmsXtranBbpProcessingBlockPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpMain);
            this.Controls.Add(this.m_splitterDescription);
            this.Controls.Add(this.m_tlpDescription);
            this.MinimumSize = new System.Drawing.Size(0, 710);
            this.Name = "DmsXtranBbpProcessingBlockPane";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(690, 710);
            this.m_tlpMain.ResumeLayout(false);
            this.m_tlpMain.PerformLayout();
            this.m_tlpRight.ResumeLayout(false);
            this.m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lantariaSelectionTreeListBoxSpeedReference.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbState.Properties)).EndInit();
            this.m_tlpLeft.ResumeLayout(false);
            this.m_tlpLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxInputChannel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabctrlPaths)).EndInit();
            this.m_tabctrlPaths.ResumeLayout(false);
            this.m_tlpMainPathMainLayout.ResumeLayout(false);
            this.m_tlpSecondaryPathMainLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_grpSecondaryPathBandRejection)).EndInit();
            this.m_tblSecondaryPathBandRejectionMainLayout.ResumeLayout(false);
            this.m_tblSecondaryPathBandRejectionRightLayout.ResumeLayout(false);
            this.m_tblSecondaryPathBandRejectionRightLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbSecondaryPathBandRejectionState.Properties)).EndInit();
            this.m_tblSecondaryPathBandRejectionLeftLayout.ResumeLayout(false);
            this.m_tblSecondaryPathBandRejectionLeftLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbSecondaryPathBandRejectionBandStop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pvbSecondaryPathBandRejectionBandStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpSecondaryPathLowPassFilterFrequency)).EndInit();
            this.m_tlpLowPassFilterFrequencyMainLayout.ResumeLayout(false);
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.ResumeLayout(false);
            this.m_tlpSecondaryPathLowPassFilterFrequencyRightLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cbxSecondaryPathLowPassFilterFrequency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpSecondaryPathState)).EndInit();
            this.m_tblSecondaryPathStateMainLayout.ResumeLayout(false);
            this.m_tblSecondaryPathStateLeftLayout.ResumeLayout(false);
            this.m_tblSecondaryPathStateLeftLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edbSecondaryPathState.Properties)).EndInit();
            this.m_tlpDescription.ResumeLayout(false);
            this.m_tlpDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDescription.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        private System.Windows.Forms.TableLayoutPanel m_tlpRight;
        private DevExpress.XtraEditors.LabelControl m_lblState;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbState;
        private DevExpress.XtraEditors.LabelControl m_lblDescription;
        private DevExpress.XtraEditors.SplitterControl m_splitterDescription;
        private System.Windows.Forms.TableLayoutPanel m_tlpDescription;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaMemoBox m_txtDescription;
        private System.Windows.Forms.TableLayoutPanel m_tlpLeft;
        /// <summary>
        /// Protected, unlike most designer fields, so derived panes can reach the input channel
        /// combo.
        /// </summary>
        protected ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxInputChannel;
        private DevExpress.XtraEditors.LabelControl m_lblInputChannel;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox m_txtName;
        private DevExpress.XtraEditors.LabelControl m_lblName;
        private DevExpress.XtraTab.XtraTabControl m_tabctrlPaths;
        private DevExpress.XtraTab.XtraTabPage m_tabpageMainPath;
        private DevExpress.XtraTab.XtraTabPage m_tabpageSecondaryPath;
        private System.Windows.Forms.TableLayoutPanel m_tlpMainPathMainLayout;
        /// <summary>
        /// Binds the main-path filter fields through the property paths given in the constructor.
        /// </summary>
        private DmsXtranBandFilteringSetup m_bandFilteringSetupMainPath;
        private DmsXtranNotchSetup m_notchSetupMainPath;
        private System.Windows.Forms.TableLayoutPanel m_tlpSecondaryPathMainLayout;
        private DevExpress.XtraEditors.GroupControl m_grpSecondaryPathBandRejection;
        private System.Windows.Forms.TableLayoutPanel m_tblSecondaryPathBandRejectionMainLayout;
        private System.Windows.Forms.TableLayoutPanel m_tblSecondaryPathBandRejectionRightLayout;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbSecondaryPathBandRejectionState;
        private DevExpress.XtraEditors.LabelControl m_lblSecondaryPathBandRejectionState;
        private System.Windows.Forms.TableLayoutPanel m_tblSecondaryPathBandRejectionLeftLayout;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbSecondaryPathBandRejectionBandStop;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox.LantariaPhysicalValueBox m_pvbSecondaryPathBandRejectionBandStart;
        private DevExpress.XtraEditors.LabelControl m_lblSecondaryPathBandRejectionBandStop;
        private DevExpress.XtraEditors.LabelControl m_lblSecondaryPathBandRejectionBandStart;
        private DevExpress.XtraEditors.GroupControl m_grpSecondaryPathLowPassFilterFrequency;
        private System.Windows.Forms.TableLayoutPanel m_tlpLowPassFilterFrequencyMainLayout;
        private System.Windows.Forms.TableLayoutPanel m_tlpSecondaryPathLowPassFilterFrequencyRightLayout;
        private DevExpress.XtraEditors.LabelControl m_lblSecondaryPathLowPassFilterFrequency;
        private DevExpress.XtraEditors.GroupControl m_grpSecondaryPathState;
        private System.Windows.Forms.TableLayoutPanel m_tblSecondaryPathStateMainLayout;
        private System.Windows.Forms.TableLayoutPanel m_tblSecondaryPathStateLeftLayout;
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_edbSecondaryPathState;
        private DevExpress.XtraEditors.LabelControl m_lblSecondaryPathState;
        /// <summary>
        /// Configured in the constructor with the FFT line count choices and the secondary-path
        /// labels.
        /// </summary>
        private DmsWaveformDataEntitySetup m_waveformDataEntitySetupSecondaryPath;
        private DmsXtranSpectrumDataEntitySetup m_spectrumDataEntitySetupSecondaryPath;
        /// <summary>
        /// Protected like the input channel combo. Its items are set on every BindParameters.
        /// </summary>
        protected ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox m_cbxSecondaryPathLowPassFilterFrequency;
        private DevExpress.XtraEditors.LabelControl m_labelControlReferenceSpeed;
        /// <summary>
        /// Opens m_speedReferenceSelectionTreeListDialog and shows its selection through the
        /// formatter set in the constructor.
        /// </summary>
        private ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox.LantariaSelectionTreeListBox m_lantariaSelectionTreeListBoxSpeedReference;
    }
}
