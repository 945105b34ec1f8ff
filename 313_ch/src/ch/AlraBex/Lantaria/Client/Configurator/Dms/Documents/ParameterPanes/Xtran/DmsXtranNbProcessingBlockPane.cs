/*
 * Builds and drives the editor for one narrow band processing block. The constructor sets up the
 * controls: display formatters for the combo boxes, the fixed bandwidth and FFT line count lists,
 * and a reusable single-selection dialog for the speed reference. RegisterControls ties each
 * control to a string key in ControlsManager. BindParameters first fills the lists that depend on
 * the bound block's module, then hides the main path waveform group and spectrum setup for an
 * XStat module, then binds the spectrum setup, and only then calls the base binding.
 * UnbindParameters undoes this in reverse order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ButtonTextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;

/// <summary>
/// Dms-Xtran narrow band processing block pane class
/// </summary>
[ToolboxItem(false)]
public class DmsXtranNbProcessingBlockPane : ParameterBasePane
{
    #region Fields

    /// <summary>
    /// Created once in the constructor and kept for the life of the pane; only its model's Items
    /// are replaced on each bind.
    /// </summary>
    private readonly SelectionTreeListDialog m_speedReferenceSelectionTreeListDialog;
    private System.ComponentModel.IContainer components;
    private TableLayoutPanel m_tlpMainLayout;
    private DevExpress.XtraEditors.LabelControl m_lblDescription;
    private DevExpress.XtraEditors.SplitterControl m_splitterDescription;
    private TableLayoutPanel m_tlpDescription;
    private LantariaMemoBox m_txtDescription;
    private TableLayoutPanel m_tlpLeftLayout;
    private LantariaTextBox m_txtName;
    private TableLayoutPanel m_tlpRightLayout;
    private DevExpress.XtraEditors.LabelControl m_lblMaximumSpeed;
    private LantariaEnabledDisabledBox m_edbState;
    private DevExpress.XtraEditors.LabelControl m_lblPointsPerRotation;
    private LantariaTextBox m_txtPointsPerRotation;
    private LantariaPhysicalValueBox m_pvbMinimumSpeed;
    private LantariaPhysicalValueBox m_pvbMaximumSpeed;
    private LantariaComboBox m_cbxInputChannel;
    private LantariaComboBox m_cbxBandwidth;
    private DevExpress.XtraEditors.LabelControl m_lblName;
    private DevExpress.XtraEditors.LabelControl m_lblMinimumSpeed;
    private DevExpress.XtraEditors.LabelControl m_lblInputChannel;
    private DevExpress.XtraEditors.LabelControl m_lblBandwidth;
    private DevExpress.XtraEditors.LabelControl m_lblState;
    private DevExpress.XtraEditors.GroupControl m_grpMainPathWaveform;
    private TableLayoutPanel m_tlpMainPathWaveformMainLayout;
    private TableLayoutPanel m_tlpMainPathWaveformRightLayout;
    private DevExpress.XtraEditors.LabelControl m_lblMainPathAveraging;
    private LantariaEnabledDisabledBox m_edbMainPathWaveformState;
    private DevExpress.XtraEditors.LabelControl m_lblMainPathWaveformState;
    private TableLayoutPanel m_tlpMainPathWaveformLeftLayout;
    private LantariaComboBox m_cbxMainPathWaveformSize;
    private LantariaTextBox m_txtMainPathWaveformOuputName;
    private DevExpress.XtraEditors.LabelControl m_lblMainPathWaveformSize;
    private DevExpress.XtraEditors.LabelControl m_lblMainPathWaveformOutputName;
    private DmsXtranSpectrumDataEntitySetup m_spectrumDataEntitySetupMainPath;
    private LantariaSpinBox m_cbxMainPathAveraging;
    private DevExpress.XtraEditors.LabelControl m_labelControlReferenceSpeed;
    private LantariaSelectionTreeListBox m_lantariaSelectionTreeListBoxSpeedReference;

    #endregion

    #region Constructor

    public DmsXtranNbProcessingBlockPane()
    {
        InitializeComponent();
        // The combo shows each channel by its Name; its items are set later, per bound block, in
        // PopulateCbxInputChannel.
        m_cbxInputChannel.Initialize<DmsXtranDynamicInputChannel>(c => c.Name);
        m_cbxBandwidth.Initialize<PhysicalValue>(v => v.ToString());
        m_pvbMinimumSpeed.Properties.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.RotationSpeed;
        m_pvbMaximumSpeed.Properties.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.RotationSpeed;
        PopulateCbxBandwith();

        // The integer is shown with the invariant culture, so the text does not depend on the
        // user's locale. The box is disabled in InitializeComponent, so the value is shown but not
        // edited here.
        m_txtPointsPerRotation.BindingAdapter = new SimpleBindingAdapter<string, int>(i => i.ToString(CultureInfo.InvariantCulture));

        m_speedReferenceSelectionTreeListDialog = BuildSelectionTreeListDialog();
        m_speedReferenceSelectionTreeListDialog.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ProcessingBlockPane_SpeedReferenceSelectionBoxTitle;
        // A null entity is shown as an empty string; any other entity is shown as its hierarchy
        // string in the hardware view.
        m_lantariaSelectionTreeListBoxSpeedReference.Initialize<IDataEntity>(ed => ed == null ? string.Empty : ed.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null));
        m_lantariaSelectionTreeListBoxSpeedReference.Properties.Dialog = m_speedReferenceSelectionTreeListDialog;

        // The setup gets the allowed FFT line counts and SetIntegrationCount as a callback, which
        // it uses to write the averaging count back into the bound block's MainPath. The string
        // arguments are passed on as given.
        m_spectrumDataEntitySetupMainPath.Initialize(DmsXtranNbProcessingBlockMainPath.PossibleFftLineCount, SetIntegrationCount, "ExtractFFTExternalForAveraging", "ExtractFFTExternalWindow", "ExtractFFTExternalOverlapFactor", "ExtractFFTExternalSpectrum", true, "MainPathSettingsSpectrumGroup", "ExtractFFTExternalWindowType", "ExtractFFTExternalOverlapCount", "ExtractFFTExternalBlockDuration");

        InitializeComboBoxLineCount();
    }
    
    #endregion

    #region [ControlsManager]

    /// <summary>
    /// Registers the controls of this pane.
    /// </summary>
    protected override void RegisterControls()
    {
        // Each string key identifies the control to ControlsManager. Only the two state boxes are
        // registered with the extra Admin and Installer roles.
        ControlsManager.RegisterControl(m_txtName, "ProcessingBlockName");
        ControlsManager.RegisterControl(m_txtDescription, "ProcessingBlockDescription");
        ControlsManager.RegisterControl(m_edbState, "ProcessingBlockState", LantariaRole.Admin, LantariaRole.Installer);
        ControlsManager.RegisterControl(m_cbxInputChannel, "InputChannel");
        ControlsManager.RegisterControl(m_lantariaSelectionTreeListBoxSpeedReference, "ReferenceSpeedSetting");
        ControlsManager.RegisterControl(m_cbxBandwidth, "NarrowBandFilterSpan");
        ControlsManager.RegisterControl(m_txtPointsPerRotation, "PointsPerRotation");
        ControlsManager.RegisterControl(m_pvbMinimumSpeed, "MinimumSpeed");
        ControlsManager.RegisterControl(m_pvbMaximumSpeed, "MaximumSpeed");
        ControlsManager.RegisterControl(m_txtMainPathWaveformOuputName, "MainPathWaveformOutputName");
        ControlsManager.RegisterControl(m_edbMainPathWaveformState, "MainPathWaveformState", LantariaRole.Admin, LantariaRole.Installer);
        ControlsManager.RegisterControl(m_cbxMainPathWaveformSize, "MainPathWaveformSize");
        ControlsManager.RegisterControl(m_cbxMainPathAveraging, "MainPathWaveformSpectrumAveraging");
        // The embedded spectrum setup registers its own controls with the same manager, so the
        // pane and the setup share one registry.
        m_spectrumDataEntitySetupMainPath.RegisterControls(ControlsManager);
    }

    #endregion

    #region [ParameterBasePane]

    /// <inheritdoc />
    protected override void BindParameters()
    {
        // The item lists are filled before base.BindParameters runs, so the selectable items match
        // the current module when values are bound.
        DmsXtranNbProcessingBlock processingBlock = GetObject<DmsXtranNbProcessingBlock>();
        PopulateCbxInputChannel(processingBlock);

        PopulateSelectionTreeListDialog(processingBlock);

        // For an XStat module the waveform group and the spectrum setup are hidden, but the setup
        // is still bound below.
        bool hiddenByXStat = processingBlock.Module is DmsXstatModule;
        m_grpMainPathWaveform.Visible = !hiddenByXStat;
        m_spectrumDataEntitySetupMainPath.Visible = !hiddenByXStat;

        m_spectrumDataEntitySetupMainPath.Bind(processingBlock);

        base.BindParameters();
    }

    /// <inheritdoc />
    protected override void UnbindParameters()
    {
        // The base is unbound first and the spectrum setup last, the reverse of the order used in
        // BindParameters.
        base.UnbindParameters();
        m_spectrumDataEntitySetupMainPath.Unbind();
    }

    #endregion [ParameterBasePane]

    #region Private methods

    private void PopulateCbxInputChannel(DmsXtranNbProcessingBlock processingBlock)
    {
        // The input channel list comes from the block's own module, so it is rebuilt each time a
        // block is bound.
        IReadOnlyList<DmsXtranDynamicInputChannel> inputChannels = processingBlock.Module.InputChannels.AsReadOnly<DmsXtranDynamicInputChannel>();
        m_cbxInputChannel.SetItems(inputChannels);
    }

    /// <summary>
    /// Builds the selection tree list dialog.
    /// </summary>
    private static SelectionTreeListDialog BuildSelectionTreeListDialog()
    {
        var dlg = new SelectionTreeListDialog();
        // One entity at a time, picked without check boxes, from the hardware view. The item list
        // stays unset until PopulateSelectionTreeListDialog runs.
        dlg.Model =
            new ConfigurationSelectionTreeListModel<DmsXtranScalarDataEntity>(dlg, ConfigurationView.Hardware)
            {
                MultiSelect = false,
                ShowCheckBoxes = false
            };
        return dlg;
    }

    private void PopulateSelectionTreeListDialog(DmsXtranProcessingBlock processingBlock)
    {
        // Only scalar data entities extracted by tacho processing blocks of the same module are
        // offered. A module without tacho blocks gives an empty array. The cast relies on the
        // model built in BuildSelectionTreeListDialog.
        DmsXtranScalarDataEntity[] scalarDataEntities = processingBlock.Module.ProcessingBlocks.OfType<DmsXtranTachoProcessingBlock>().SelectMany(pb => pb.Extraction.DataEntities).OfType<DmsXtranScalarDataEntity>().ToArray();
        ((ConfigurationSelectionTreeListModel<DmsXtranScalarDataEntity>)m_speedReferenceSelectionTreeListDialog.Model).Items = scalarDataEntities;
    }

    /// <summary>
    /// Populates the CBX bandwith.
    /// </summary>
    private void PopulateCbxBandwith()
    {
        m_cbxBandwidth.SetItems(DmsXtranNbProcessingBlock.AllowedBandwidths);
    }

    private void InitializeComboBoxLineCount()
    {
        // The stored value is the line count, but the text shows count × 2.56, rounded. For
        // example, 400 gives 1024.0, shown as "1024", and 3200 gives 8192. Rounding absorbs the
        // small float error of the product.
        m_cbxMainPathWaveformSize.Initialize<int>(c => ((int)Math.Round(c * 2.56f)).ToString(CultureInfo.InvariantCulture));
        m_cbxMainPathWaveformSize.SetItems(DmsXtranNbProcessingBlockMainPath.PossibleFftLineCount);
    }

    /// <summary>
    /// Reads the object bound at the moment of the call, so the spectrum setup writes into
    /// whichever block is currently bound.
    /// </summary>
    private void SetIntegrationCount(int integrationCount)
    {
        GetObject<DmsXtranNbProcessingBlock>().MainPath.SpectrumIntegrationCount = integrationCount;
    }

    #endregion

    /// <summary>
    /// The components container owns the averaging spin box, which was created with it, so it is
    /// disposed here together with the container.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out a three-column main table: two 50% columns with a 20-pixel gap. The left and right
    /// field tables sit in the top row, the waveform group in row 2 and the spectrum setup in row
    /// 4. The description memo is docked at the bottom under a splitter. Every BeginInit and
    /// SuspendLayout near the start is paired with an EndInit or ResumeLayout at the end.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        m_tlpMainLayout = new TableLayoutPanel();
        m_spectrumDataEntitySetupMainPath = new DmsXtranSpectrumDataEntitySetup();
        m_grpMainPathWaveform = new DevExpress.XtraEditors.GroupControl();
        m_tlpMainPathWaveformMainLayout = new TableLayoutPanel();
        m_tlpMainPathWaveformRightLayout = new TableLayoutPanel();
        m_lblMainPathAveraging = new DevExpress.XtraEditors.LabelControl();
        m_edbMainPathWaveformState = new LantariaEnabledDisabledBox();
        m_lblMainPathWaveformState = new DevExpress.XtraEditors.LabelControl();
        m_cbxMainPathAveraging = new LantariaSpinBox(components);
        m_tlpMainPathWaveformLeftLayout = new TableLayoutPanel();
        m_cbxMainPathWaveformSize = new LantariaComboBox();
        m_txtMainPathWaveformOuputName = new LantariaTextBox();
        m_lblMainPathWaveformSize = new DevExpress.XtraEditors.LabelControl();
        m_lblMainPathWaveformOutputName = new DevExpress.XtraEditors.LabelControl();
        m_tlpRightLayout = new TableLayoutPanel();
        m_lantariaSelectionTreeListBoxSpeedReference = new LantariaSelectionTreeListBox();
        m_labelControlReferenceSpeed = new DevExpress.XtraEditors.LabelControl();
        m_lblState = new DevExpress.XtraEditors.LabelControl();
        m_pvbMaximumSpeed = new LantariaPhysicalValueBox();
        m_lblPointsPerRotation = new DevExpress.XtraEditors.LabelControl();
        m_txtPointsPerRotation = new LantariaTextBox();
        m_lblMaximumSpeed = new DevExpress.XtraEditors.LabelControl();
        m_edbState = new LantariaEnabledDisabledBox();
        m_tlpLeftLayout = new TableLayoutPanel();
        m_lblBandwidth = new DevExpress.XtraEditors.LabelControl();
        m_lblInputChannel = new DevExpress.XtraEditors.LabelControl();
        m_lblName = new DevExpress.XtraEditors.LabelControl();
        m_cbxBandwidth = new LantariaComboBox();
        m_cbxInputChannel = new LantariaComboBox();
        m_pvbMinimumSpeed = new LantariaPhysicalValueBox();
        m_lblMinimumSpeed = new DevExpress.XtraEditors.LabelControl();
        m_txtName = new LantariaTextBox();
        m_lblDescription = new DevExpress.XtraEditors.LabelControl();
        m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
        m_tlpDescription = new TableLayoutPanel();
        m_txtDescription = new LantariaMemoBox();
        m_tlpMainLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_grpMainPathWaveform).BeginInit();
        m_grpMainPathWaveform.SuspendLayout();
        m_tlpMainPathWaveformMainLayout.SuspendLayout();
        m_tlpMainPathWaveformRightLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_edbMainPathWaveformState.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_cbxMainPathAveraging.Properties).BeginInit();
        m_tlpMainPathWaveformLeftLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_cbxMainPathWaveformSize.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_txtMainPathWaveformOuputName.Properties).BeginInit();
        m_tlpRightLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_lantariaSelectionTreeListBoxSpeedReference.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_pvbMaximumSpeed.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_txtPointsPerRotation.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_edbState.Properties).BeginInit();
        m_tlpLeftLayout.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_cbxBandwidth.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_cbxInputChannel.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_pvbMinimumSpeed.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)m_txtName.Properties).BeginInit();
        m_tlpDescription.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_txtDescription.Properties).BeginInit();
        SuspendLayout();
        // 
        // m_tlpMainLayout
        // 
        m_tlpMainLayout.ColumnCount = 3;
        m_tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        m_tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
        m_tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        m_tlpMainLayout.Controls.Add(m_spectrumDataEntitySetupMainPath, 0, 4);
        m_tlpMainLayout.Controls.Add(m_grpMainPathWaveform, 0, 2);
        m_tlpMainLayout.Controls.Add(m_tlpRightLayout, 2, 0);
        m_tlpMainLayout.Controls.Add(m_tlpLeftLayout, 0, 0);
        m_tlpMainLayout.Dock = DockStyle.Fill;
        m_tlpMainLayout.Location = new System.Drawing.Point(10, 10);
        m_tlpMainLayout.Name = "m_tlpMainLayout";
        m_tlpMainLayout.RowCount = 6;
        m_tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 136F));
        m_tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        m_tlpMainLayout.RowStyles.Add(new RowStyle());
        m_tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        m_tlpMainLayout.RowStyles.Add(new RowStyle());
        m_tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        m_tlpMainLayout.Size = new System.Drawing.Size(566, 479);
        m_tlpMainLayout.TabIndex = 0;
        // 
        // m_spectrumDataEntitySetupMainPath
        // 
        m_tlpMainLayout.SetColumnSpan(m_spectrumDataEntitySetupMainPath, 3);
        m_spectrumDataEntitySetupMainPath.Dock = DockStyle.Fill;
        m_spectrumDataEntitySetupMainPath.Location = new System.Drawing.Point(0, 255);
        m_spectrumDataEntitySetupMainPath.Margin = new Padding(0);
        m_spectrumDataEntitySetupMainPath.Name = "m_spectrumDataEntitySetupMainPath";
        m_spectrumDataEntitySetupMainPath.Size = new System.Drawing.Size(566, 99);
        m_spectrumDataEntitySetupMainPath.TabIndex = 37;
        // 
        // m_grpMainPathWaveform
        // 
        m_tlpMainLayout.SetColumnSpan(m_grpMainPathWaveform, 3);
        m_grpMainPathWaveform.Controls.Add(m_tlpMainPathWaveformMainLayout);
        m_grpMainPathWaveform.Dock = DockStyle.Fill;
        m_grpMainPathWaveform.Location = new System.Drawing.Point(3, 159);
        m_grpMainPathWaveform.Name = "m_grpMainPathWaveform";
        m_grpMainPathWaveform.Size = new System.Drawing.Size(560, 73);
        m_grpMainPathWaveform.TabIndex = 33;
        m_grpMainPathWaveform.Text = "MainPathWaveform";
        // 
        // m_tlpMainPathWaveformMainLayout
        // 
        m_tlpMainPathWaveformMainLayout.ColumnCount = 3;
        m_tlpMainPathWaveformMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        m_tlpMainPathWaveformMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
        m_tlpMainPathWaveformMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        m_tlpMainPathWaveformMainLayout.Controls.Add(m_tlpMainPathWaveformRightLayout, 2, 0);
        m_tlpMainPathWaveformMainLayout.Controls.Add(m_tlpMainPathWaveformLeftLayout, 0, 0);
        m_tlpMainPathWaveformMainLayout.Dock = DockStyle.Fill;
        m_tlpMainPathWaveformMainLayout.Location = new System.Drawing.Point(2, 21);
        m_tlpMainPathWaveformMainLayout.Name = "m_tlpMainPathWaveformMainLayout";
        m_tlpMainPathWaveformMainLayout.RowCount = 1;
        m_tlpMainPathWaveformMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        m_tlpMainPathWaveformMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
        m_tlpMainPathWaveformMainLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
        m_tlpMainPathWaveformMainLayout.Size = new System.Drawing.Size(556, 50);
        m_tlpMainPathWaveformMainLayout.TabIndex = 0;
        // 
        // m_tlpMainPathWaveformRightLayout
        // 
        m_tlpMainPathWaveformRightLayout.ColumnCount = 2;
        m_tlpMainPathWaveformRightLayout.ColumnStyles.Add(new ColumnStyle());
        m_tlpMainPathWaveformRightLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        m_tlpMainPathWaveformRightLayout.Controls.Add(m_lblMainPathAveraging, 0, 1);
        m_tlpMainPathWaveformRightLayout.Controls.Add(m_edbMainPathWaveformState, 1, 0);
        m_tlpMainPathWaveformRightLayout.Controls.Add(m_lblMainPathWaveformState, 0, 0);
        m_tlpMainPathWaveformRightLayout.Controls.Add(m_cbxMainPathAveraging, 1, 1);
        m_tlpMainPathWaveformRightLayout.Dock = DockStyle.Fill;
        m_tlpMainPathWaveformRightLayout.Location = new System.Drawing.Point(288, 0);
        m_tlpMainPathWaveformRightLayout.Margin = new Padding(0);
        m_tlpMainPathWaveformRightLayout.Name = "m_tlpMainPathWaveformRightLayout";
        m_tlpMainPathWaveformRightLayout.RowCount = 3;
        m_tlpMainPathWaveformRightLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        m_tlpMainPathWaveformRightLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        m_tlpMainPathWaveformRightLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        m_tlpMainPathWaveformRightLayout.Size = new System.Drawing.Size(268, 50);
        m_tlpMainPathWaveformRightLayout.TabIndex = 1;
        // 
        // m_lblMainPathAveraging
        // 
        m_lblMainPathAveraging.Anchor = AnchorStyles.Left;
        m_lblMainPathAveraging.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblMainPathAveraging.Location = new System.Drawing.Point(3, 29);
        m_lblMainPathAveraging.Name = "m_lblMainPathAveraging";
        m_lblMainPathAveraging.Size = new System.Drawing.Size(103, 13);
        m_lblMainPathAveraging.TabIndex = 40;
        m_lblMainPathAveraging.Text = "LABEL_SpectrumAveraging";
        // 
        // m_edbMainPathWaveformState
        // 
        m_edbMainPathWaveformState.BindingPropertyName = null;
        m_edbMainPathWaveformState.Dock = DockStyle.Fill;
        m_edbMainPathWaveformState.EditValue = false;
        m_edbMainPathWaveformState.Location = new System.Drawing.Point(111, 3);
        m_edbMainPathWaveformState.Margin = new Padding(2, 3, 3, 1);
        m_edbMainPathWaveformState.Name = "m_edbMainPathWaveformState";
        m_edbMainPathWaveformState.Properties.AutoComplete = false;
        m_edbMainPathWaveformState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_edbMainPathWaveformState.Properties.DropDownRows = 2;
        m_edbMainPathWaveformState.SelectedValue = false;
        m_edbMainPathWaveformState.Size = new System.Drawing.Size(154, 20);
        m_edbMainPathWaveformState.TabIndex = 38;
        // 
        // m_lblMainPathWaveformState
        // 
        m_lblMainPathWaveformState.Anchor = AnchorStyles.Left;
        m_lblMainPathWaveformState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblMainPathWaveformState.Location = new System.Drawing.Point(3, 5);
        m_lblMainPathWaveformState.Name = "m_lblMainPathWaveformState";
        m_lblMainPathWaveformState.Size = new System.Drawing.Size(30, 13);
        m_lblMainPathWaveformState.TabIndex = 37;
        m_lblMainPathWaveformState.Text = "LABEL_State";
        // 
        // m_cbxMainPathAveraging
        // 
        m_cbxMainPathAveraging.BindingPropertyName = null;
        m_cbxMainPathAveraging.Dock = DockStyle.Fill;
        m_cbxMainPathAveraging.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
        m_cbxMainPathAveraging.Location = new System.Drawing.Point(112, 27);
        m_cbxMainPathAveraging.Name = "m_cbxMainPathAveraging";
        m_cbxMainPathAveraging.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_cbxMainPathAveraging.Properties.IsFloatValue = false;
        m_cbxMainPathAveraging.Properties.Mask.EditMask = "###";
        m_cbxMainPathAveraging.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
        m_cbxMainPathAveraging.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
        m_cbxMainPathAveraging.Size = new System.Drawing.Size(153, 20);
        m_cbxMainPathAveraging.TabIndex = 41;
        // 
        // m_tlpMainPathWaveformLeftLayout
        // 
        m_tlpMainPathWaveformLeftLayout.ColumnCount = 2;
        m_tlpMainPathWaveformLeftLayout.ColumnStyles.Add(new ColumnStyle());
        m_tlpMainPathWaveformLeftLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        m_tlpMainPathWaveformLeftLayout.Controls.Add(m_cbxMainPathWaveformSize, 1, 1);
        m_tlpMainPathWaveformLeftLayout.Controls.Add(m_txtMainPathWaveformOuputName, 1, 0);
        m_tlpMainPathWaveformLeftLayout.Controls.Add(m_lblMainPathWaveformSize, 0, 1);
        m_tlpMainPathWaveformLeftLayout.Controls.Add(m_lblMainPathWaveformOutputName, 0, 0);
        m_tlpMainPathWaveformLeftLayout.Dock = DockStyle.Fill;
        m_tlpMainPathWaveformLeftLayout.Location = new System.Drawing.Point(0, 0);
        m_tlpMainPathWaveformLeftLayout.Margin = new Padding(0);
        m_tlpMainPathWaveformLeftLayout.Name = "m_tlpMainPathWaveformLeftLayout";
        m_tlpMainPathWaveformLeftLayout.RowCount = 3;
        m_tlpMainPathWaveformLeftLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        m_tlpMainPathWaveformLeftLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        m_tlpMainPathWaveformLeftLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        m_tlpMainPathWaveformLeftLayout.Size = new System.Drawing.Size(268, 50);
        m_tlpMainPathWaveformLeftLayout.TabIndex = 0;
        // 
        // m_cbxMainPathWaveformSize
        // 
        m_cbxMainPathWaveformSize.BindingPropertyName = null;
        m_cbxMainPathWaveformSize.Dock = DockStyle.Fill;
        m_cbxMainPathWaveformSize.Location = new System.Drawing.Point(84, 27);
        m_cbxMainPathWaveformSize.Margin = new Padding(2, 3, 3, 1);
        m_cbxMainPathWaveformSize.Name = "m_cbxMainPathWaveformSize";
        m_cbxMainPathWaveformSize.Properties.AutoComplete = false;
        m_cbxMainPathWaveformSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_cbxMainPathWaveformSize.SelectedValue = null;
        m_cbxMainPathWaveformSize.Size = new System.Drawing.Size(181, 20);
        m_cbxMainPathWaveformSize.TabIndex = 39;
        // 
        // m_txtMainPathWaveformOuputName
        // 
        m_txtMainPathWaveformOuputName.BindingPropertyName = null;
        m_txtMainPathWaveformOuputName.Dock = DockStyle.Fill;
        m_txtMainPathWaveformOuputName.Location = new System.Drawing.Point(84, 3);
        m_txtMainPathWaveformOuputName.Margin = new Padding(2, 3, 3, 1);
        m_txtMainPathWaveformOuputName.Name = "m_txtMainPathWaveformOuputName";
        m_txtMainPathWaveformOuputName.Size = new System.Drawing.Size(181, 20);
        m_txtMainPathWaveformOuputName.TabIndex = 38;
        // 
        // m_lblMainPathWaveformSize
        // 
        m_lblMainPathWaveformSize.Anchor = AnchorStyles.Left;
        m_lblMainPathWaveformSize.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblMainPathWaveformSize.Location = new System.Drawing.Point(3, 29);
        m_lblMainPathWaveformSize.Name = "m_lblMainPathWaveformSize";
        m_lblMainPathWaveformSize.Size = new System.Drawing.Size(76, 13);
        m_lblMainPathWaveformSize.TabIndex = 37;
        m_lblMainPathWaveformSize.Text = "LABEL_FftSize";
        // 
        // m_lblMainPathWaveformOutputName
        // 
        m_lblMainPathWaveformOutputName.Anchor = AnchorStyles.Left;
        m_lblMainPathWaveformOutputName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblMainPathWaveformOutputName.Location = new System.Drawing.Point(3, 5);
        m_lblMainPathWaveformOutputName.Name = "m_lblMainPathWaveformOutputName";
        m_lblMainPathWaveformOutputName.Size = new System.Drawing.Size(68, 13);
        m_lblMainPathWaveformOutputName.TabIndex = 36;
        m_lblMainPathWaveformOutputName.Text = "LABEL_Name";
        // 
        // m_tlpRightLayout
        // 
        m_tlpRightLayout.ColumnCount = 2;
        m_tlpRightLayout.ColumnStyles.Add(new ColumnStyle());
        m_tlpRightLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        m_tlpRightLayout.Controls.Add(m_lantariaSelectionTreeListBoxSpeedReference, 1, 1);
        m_tlpRightLayout.Controls.Add(m_labelControlReferenceSpeed, 0, 1);
        m_tlpRightLayout.Controls.Add(m_lblState, 0, 0);
        m_tlpRightLayout.Controls.Add(m_pvbMaximumSpeed, 1, 5);
        m_tlpRightLayout.Controls.Add(m_lblPointsPerRotation, 0, 3);
        m_tlpRightLayout.Controls.Add(m_txtPointsPerRotation, 1, 3);
        m_tlpRightLayout.Controls.Add(m_lblMaximumSpeed, 0, 5);
        m_tlpRightLayout.Controls.Add(m_edbState, 1, 0);
        m_tlpRightLayout.Dock = DockStyle.Fill;
        m_tlpRightLayout.Location = new System.Drawing.Point(293, 0);
        m_tlpRightLayout.Margin = new Padding(0);
        m_tlpRightLayout.Name = "m_tlpRightLayout";
        m_tlpRightLayout.RowCount = 6;
        m_tlpRightLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        m_tlpRightLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        m_tlpRightLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        m_tlpRightLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        m_tlpRightLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        m_tlpRightLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        m_tlpRightLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        m_tlpRightLayout.Size = new System.Drawing.Size(273, 136);
        m_tlpRightLayout.TabIndex = 32;
        // 
        // m_lantariaSelectionTreeListBoxSpeedReference
        // 
        m_lantariaSelectionTreeListBoxSpeedReference.BindingPropertyName = null;
        m_lantariaSelectionTreeListBoxSpeedReference.Dock = DockStyle.Fill;
        m_lantariaSelectionTreeListBoxSpeedReference.EditValue = "";
        m_lantariaSelectionTreeListBoxSpeedReference.Location = new System.Drawing.Point(105, 27);
        m_lantariaSelectionTreeListBoxSpeedReference.Name = "m_lantariaSelectionTreeListBoxSpeedReference";
        m_lantariaSelectionTreeListBoxSpeedReference.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete) });
        m_lantariaSelectionTreeListBoxSpeedReference.Size = new System.Drawing.Size(165, 20);
        m_lantariaSelectionTreeListBoxSpeedReference.TabIndex = 40;
        // 
        // m_labelControlReferenceSpeed
        // 
        m_labelControlReferenceSpeed.Anchor = AnchorStyles.Left;
        m_labelControlReferenceSpeed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_labelControlReferenceSpeed.Location = new System.Drawing.Point(3, 29);
        m_labelControlReferenceSpeed.Name = "m_labelControlReferenceSpeed";
        m_labelControlReferenceSpeed.Size = new System.Drawing.Size(87, 13);
        m_labelControlReferenceSpeed.TabIndex = 39;
        m_labelControlReferenceSpeed.Text = "LABEL_ReferenceSpeed";
        // 
        // m_lblState
        // 
        m_lblState.Anchor = AnchorStyles.Left;
        m_lblState.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblState.Location = new System.Drawing.Point(3, 5);
        m_lblState.Name = "m_lblState";
        m_lblState.Size = new System.Drawing.Size(30, 13);
        m_lblState.TabIndex = 38;
        m_lblState.Text = "LABEL_State";
        // 
        // m_pvbMaximumSpeed
        // 
        m_pvbMaximumSpeed.AllowScientificNotationDisplay = Lantaria.Winform.Controls.ScientificNotationOption.Default;
        m_pvbMaximumSpeed.BindingPropertyName = null;
        m_pvbMaximumSpeed.Dock = DockStyle.Fill;
        m_pvbMaximumSpeed.HideAngleConventionPart = false;
        m_pvbMaximumSpeed.Location = new System.Drawing.Point(104, 115);
        m_pvbMaximumSpeed.Margin = new Padding(2, 3, 3, 1);
        m_pvbMaximumSpeed.Name = "m_pvbMaximumSpeed";
        m_pvbMaximumSpeed.PhysicalQuantity = null;
        m_pvbMaximumSpeed.ReadOnly = false;
        m_pvbMaximumSpeed.TabStop = false;
        m_pvbMaximumSpeed.Size = new System.Drawing.Size(166, 20);
        m_pvbMaximumSpeed.TabIndex = 34;
        m_pvbMaximumSpeed.UseDefaultLookAndFeel = true;
        // 
        // m_lblPointsPerRotation
        // 
        m_lblPointsPerRotation.Anchor = AnchorStyles.Left;
        m_lblPointsPerRotation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblPointsPerRotation.Location = new System.Drawing.Point(3, 73);
        m_lblPointsPerRotation.Name = "m_lblPointsPerRotation";
        m_lblPointsPerRotation.Size = new System.Drawing.Size(96, 13);
        m_lblPointsPerRotation.TabIndex = 33;
        m_lblPointsPerRotation.Text = "LABEL_PointsPerRotation";
        // 
        // m_txtPointsPerRotation
        // 
        m_txtPointsPerRotation.BindingPropertyName = null;
        m_txtPointsPerRotation.Dock = DockStyle.Fill;
        m_txtPointsPerRotation.Enabled = false;
        m_txtPointsPerRotation.Location = new System.Drawing.Point(104, 71);
        m_txtPointsPerRotation.Margin = new Padding(2, 3, 3, 1);
        m_txtPointsPerRotation.Name = "m_txtPointsPerRotation";
        m_txtPointsPerRotation.Size = new System.Drawing.Size(166, 20);
        m_txtPointsPerRotation.TabIndex = 32;
        // 
        // m_lblMaximumSpeed
        // 
        m_lblMaximumSpeed.Anchor = AnchorStyles.Left;
        m_lblMaximumSpeed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblMaximumSpeed.Location = new System.Drawing.Point(3, 117);
        m_lblMaximumSpeed.Name = "m_lblMaximumSpeed";
        m_lblMaximumSpeed.Size = new System.Drawing.Size(81, 13);
        m_lblMaximumSpeed.TabIndex = 30;
        m_lblMaximumSpeed.Text = "LABEL_MaxSpeed";
        // 
        // m_edbState
        // 
        m_edbState.BindingPropertyName = null;
        m_edbState.Dock = DockStyle.Fill;
        m_edbState.Location = new System.Drawing.Point(104, 3);
        m_edbState.Margin = new Padding(2, 3, 3, 1);
        m_edbState.Name = "m_edbState";
        m_edbState.Properties.AutoComplete = false;
        m_edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_edbState.Properties.DropDownRows = 2;
        m_edbState.SelectedValue = null;
        m_edbState.Size = new System.Drawing.Size(166, 20);
        m_edbState.TabIndex = 27;
        // 
        // m_tlpLeftLayout
        // 
        m_tlpLeftLayout.ColumnCount = 2;
        m_tlpLeftLayout.ColumnStyles.Add(new ColumnStyle());
        m_tlpLeftLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        m_tlpLeftLayout.Controls.Add(m_lblBandwidth, 0, 3);
        m_tlpLeftLayout.Controls.Add(m_lblInputChannel, 0, 1);
        m_tlpLeftLayout.Controls.Add(m_lblName, 0, 0);
        m_tlpLeftLayout.Controls.Add(m_cbxBandwidth, 1, 3);
        m_tlpLeftLayout.Controls.Add(m_cbxInputChannel, 1, 1);
        m_tlpLeftLayout.Controls.Add(m_pvbMinimumSpeed, 1, 5);
        m_tlpLeftLayout.Controls.Add(m_lblMinimumSpeed, 0, 5);
        m_tlpLeftLayout.Controls.Add(m_txtName, 1, 0);
        m_tlpLeftLayout.Dock = DockStyle.Fill;
        m_tlpLeftLayout.Location = new System.Drawing.Point(0, 0);
        m_tlpLeftLayout.Margin = new Padding(0);
        m_tlpLeftLayout.Name = "m_tlpLeftLayout";
        m_tlpLeftLayout.RowCount = 6;
        m_tlpLeftLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        m_tlpLeftLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        m_tlpLeftLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        m_tlpLeftLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        m_tlpLeftLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        m_tlpLeftLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        m_tlpLeftLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        m_tlpLeftLayout.Size = new System.Drawing.Size(273, 136);
        m_tlpLeftLayout.TabIndex = 31;
        // 
        // m_lblBandwidth
        // 
        m_lblBandwidth.Anchor = AnchorStyles.Left;
        m_lblBandwidth.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblBandwidth.Location = new System.Drawing.Point(3, 73);
        m_lblBandwidth.Name = "m_lblBandwidth";
        m_lblBandwidth.Size = new System.Drawing.Size(54, 13);
        m_lblBandwidth.TabIndex = 37;
        m_lblBandwidth.Text = "Bandwitdh";
        // 
        // m_lblInputChannel
        // 
        m_lblInputChannel.Anchor = AnchorStyles.Left;
        m_lblInputChannel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblInputChannel.Location = new System.Drawing.Point(3, 29);
        m_lblInputChannel.Name = "m_lblInputChannel";
        m_lblInputChannel.Size = new System.Drawing.Size(72, 13);
        m_lblInputChannel.TabIndex = 36;
        m_lblInputChannel.Text = "LABEL_InputChannel";
        // 
        // m_lblName
        // 
        m_lblName.Anchor = AnchorStyles.Left;
        m_lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblName.Location = new System.Drawing.Point(3, 5);
        m_lblName.Name = "m_lblName";
        m_lblName.Size = new System.Drawing.Size(31, 13);
        m_lblName.TabIndex = 35;
        m_lblName.Text = "LABEL_Name";
        // 
        // m_cbxBandwidth
        // 
        m_cbxBandwidth.BindingPropertyName = null;
        m_cbxBandwidth.Dock = DockStyle.Fill;
        m_cbxBandwidth.Location = new System.Drawing.Point(85, 71);
        m_cbxBandwidth.Margin = new Padding(2, 3, 3, 1);
        m_cbxBandwidth.Name = "m_cbxBandwidth";
        m_cbxBandwidth.Properties.AutoComplete = false;
        m_cbxBandwidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_cbxBandwidth.SelectedValue = null;
        m_cbxBandwidth.Size = new System.Drawing.Size(185, 20);
        m_cbxBandwidth.TabIndex = 33;
        // 
        // m_cbxInputChannel
        // 
        m_cbxInputChannel.BindingPropertyName = null;
        m_cbxInputChannel.Dock = DockStyle.Fill;
        m_cbxInputChannel.Location = new System.Drawing.Point(85, 27);
        m_cbxInputChannel.Margin = new Padding(2, 3, 3, 1);
        m_cbxInputChannel.Name = "m_cbxInputChannel";
        m_cbxInputChannel.Properties.AutoComplete = false;
        m_cbxInputChannel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_cbxInputChannel.SelectedValue = null;
        m_cbxInputChannel.Size = new System.Drawing.Size(185, 20);
        m_cbxInputChannel.TabIndex = 31;
        // 
        // m_pvbMinimumSpeed
        // 
        m_pvbMinimumSpeed.AllowScientificNotationDisplay = Lantaria.Winform.Controls.ScientificNotationOption.Default;
        m_pvbMinimumSpeed.BindingPropertyName = null;
        m_pvbMinimumSpeed.Dock = DockStyle.Fill;
        m_pvbMinimumSpeed.HideAngleConventionPart = false;
        m_pvbMinimumSpeed.Location = new System.Drawing.Point(85, 115);
        m_pvbMinimumSpeed.Margin = new Padding(2, 3, 3, 1);
        m_pvbMinimumSpeed.Name = "m_pvbMinimumSpeed";
        m_pvbMinimumSpeed.PhysicalQuantity = null;
        m_pvbMinimumSpeed.ReadOnly = false;
        m_pvbMinimumSpeed.TabStop = false;
        m_pvbMinimumSpeed.Size = new System.Drawing.Size(185, 20);
        m_pvbMinimumSpeed.TabIndex = 29;
        m_pvbMinimumSpeed.UseDefaultLookAndFeel = true;
        // 
        // m_lblMinimumSpeed
        // 
        m_lblMinimumSpeed.Anchor = AnchorStyles.Left;
        m_lblMinimumSpeed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
        m_lblMinimumSpeed.Location = new System.Drawing.Point(3, 117);
        m_lblMinimumSpeed.Name = "m_lblMinimumSpeed";
        m_lblMinimumSpeed.Size = new System.Drawing.Size(77, 13);
        m_lblMinimumSpeed.TabIndex = 28;
        m_lblMinimumSpeed.Text = "LABEL_MinSpeed";
        // 
        // m_txtName
        // 
        m_txtName.BindingPropertyName = null;
        m_txtName.Dock = DockStyle.Fill;
        m_txtName.Location = new System.Drawing.Point(85, 3);
        m_txtName.Margin = new Padding(2, 3, 3, 1);
        m_txtName.Name = "m_txtName";
        m_txtName.Size = new System.Drawing.Size(185, 20);
        m_txtName.TabIndex = 25;
        // 
        // m_lblDescription
        // 
        m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        m_lblDescription.Dock = DockStyle.Fill;
        m_lblDescription.Location = new System.Drawing.Point(3, 3);
        m_lblDescription.Name = "m_lblDescription";
        m_lblDescription.Size = new System.Drawing.Size(560, 18);
        m_lblDescription.TabIndex = 0;
        m_lblDescription.Text = "LABEL_Description";
        // 
        // m_splitterDescription
        // 
        m_splitterDescription.Dock = DockStyle.Bottom;
        m_splitterDescription.Location = new System.Drawing.Point(10, 384);
        m_splitterDescription.MinExtra = 160;
        m_splitterDescription.MinSize = 40;
        m_splitterDescription.Name = "m_splitterDescription";
        m_splitterDescription.Size = new System.Drawing.Size(566, 5);
        m_splitterDescription.TabIndex = 16;
        m_splitterDescription.TabStop = false;
        // 
        // m_tlpDescription
        // 
        m_tlpDescription.ColumnCount = 1;
        m_tlpDescription.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        m_tlpDescription.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
        m_tlpDescription.Controls.Add(m_lblDescription, 0, 0);
        m_tlpDescription.Controls.Add(m_txtDescription, 0, 1);
        m_tlpDescription.Dock = DockStyle.Bottom;
        m_tlpDescription.Location = new System.Drawing.Point(10, 389);
        m_tlpDescription.Name = "m_tlpDescription";
        m_tlpDescription.RowCount = 2;
        m_tlpDescription.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        m_tlpDescription.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        m_tlpDescription.Size = new System.Drawing.Size(566, 100);
        m_tlpDescription.TabIndex = 15;
        // 
        // m_txtDescription
        // 
        m_txtDescription.BindingPropertyName = null;
        m_txtDescription.Dock = DockStyle.Fill;
        m_txtDescription.Location = new System.Drawing.Point(2, 27);
        m_txtDescription.Margin = new Padding(2, 3, 3, 1);
        m_txtDescription.Name = "m_txtDescription";
        m_txtDescription.UseOptimizedRendering = true;
        m_txtDescription.Size = new System.Drawing.Size(561, 72);
        m_txtDescription.TabIndex = 1;
        // 
        // DmsXtranNbProcessingBlockPane
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(m_splitterDescription);
        Controls.Add(m_tlpDescription);
        Controls.Add(m_tlpMainLayout);
        Name = "DmsXtranNbProcessingBlockPane";
        Padding = new Padding(10);
        Size = new System.Drawing.Size(586, 499);
        m_tlpMainLayout.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)m_grpMainPathWaveform).EndInit();
        m_grpMainPathWaveform.ResumeLayout(false);
        m_tlpMainPathWaveformMainLayout.ResumeLayout(false);
        m_tlpMainPathWaveformRightLayout.ResumeLayout(false);
        m_tlpMainPathWaveformRightLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_edbMainPathWaveformState.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_cbxMainPathAveraging.Properties).EndInit();
        m_tlpMainPathWaveformLeftLayout.ResumeLayout(false);
        m_tlpMainPathWaveformLeftLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_cbxMainPathWaveformSize.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_txtMainPathWaveformOuputName.Properties).EndInit();
        m_tlpRightLayout.ResumeLayout(false);
        m_tlpRightLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_lantariaSelectionTreeListBoxSpeedReference.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_pvbMaximumSpeed.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_txtPointsPerRotation.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_edbState.Properties).EndInit();
        m_tlpLeftLayout.ResumeLayout(false);
        m_tlpLeftLayout.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)m_cbxBandwidth.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_cbxInputChannel.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_pvbMinimumSpeed.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)m_txtName.Properties).EndInit();
        m_tlpDescription.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)m_txtDescription.Properties).EndInit();
        ResumeLayout(false);

    }
}
