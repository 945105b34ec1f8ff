/*
 * A WinForms user control that edits one spectrum of a processing block: output name, FFT line
 * count, enabled state, window function, exponential average count and, optionally, an integrated
 * physical quantity. Callers pick one Initialize overload, then call RegisterControls, then Bind
 * and Unbind around a processing block. The short overload hides the physical quantity row and
 * leaves its property name null, so RegisterControls adds no listeners for it. With the long
 * overload, the quantity choices come from the block's input channel, and a chosen quantity sends
 * its integration count through the supplied setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Controls;
using LantariaComboBox = ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaComboBox;
using LantariaEnabledDisabledBox = ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox;
using LantariaTextBox = ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox.LantariaTextBox;
using LantariaSpinBox = ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox.LantariaSpinBox;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Resources;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using LantariaConfigurator.Dms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;

public class DmsXtranSpectrumDataEntitySetup : UserControl
{
	private string m_spectrumNamePropertyName;

	private string m_fftLineCountPropertyName;

	private string m_spectrumIsDisabledPropertyName;

	private string m_fftWindowFunctionPropertyName;

	private bool m_isFftWindowReadOnly;

	private string m_fftSpectrumExponentialAverageNumberPropertyName;

	private string m_integratedPhysicalQuantityPropertyName;

	private string m_spectrumIntegratedPhysicalQuantityPath;

	private string m_spectrumIntegrationCountPath;

	private DmsXtranProcessingBlock m_processingBlock;

	private Action<int> m_integrationCountSetter;

	private IContainer components;

	private BindingWatcher m_bindingWatcherPhysicalQuantity;

	private TableLayoutPanel m_tlpMainLayout;

	private GroupControl m_grpSpectrum;

	private TableLayoutPanel m_tblSpectrum;

	private TableLayoutPanel m_tblNotchRight;

	private LantariaEnabledDisabledBox m_edbSpectrumState;

	private LabelControl m_lblSpectrumEnabled;

	private TableLayoutPanel m_tblNotchLeft;

	private LabelControl m_lblFftSpectrumExponentialAverage;

	private LantariaTextBox m_txtSpectrumOutputName;

	private LabelControl m_lblSpectrumSize;

	private LantariaComboBox m_cbxFftLineCount;

	private LabelControl m_lblSpectrumName;

	private LabelControl m_lblFftWindowType;

	private LantariaComboBox m_cbxFftWindowFunction;

	private LantariaSpinBox m_cbxFftSpectrumExponentialAverage;

	private LabelControl m_labelControlPhysicalQuantity;

	private LantariaPhysicalQuantityComboBox m_lantariaPhysicaQuantityComboBoxPhysicalQuantity;

	/// <summary>
	/// Maps each offered physical quantity to the integration count that produces it.
	/// PopulatePhysicalQuantityComboBox rebuilds it, and its keys are exactly the quantity combo's
	/// items.
	/// </summary>
	private readonly Dictionary<PhysicalQuantity, int> m_integrationCountByPhysicalQuantity = new Dictionary<PhysicalQuantity, int>();

	/// <summary>
	/// Every DmsXtranWindowType value is listed with its localized text. The line count combo only
	/// gets its invariant-culture formatter here, because its items come from Initialize.
	/// </summary>
	public DmsXtranSpectrumDataEntitySetup()
	{
		InitializeComponent();
		m_cbxFftWindowFunction.Initialize((DmsXtranWindowType t) => t.ToLocalizedString());
		m_cbxFftWindowFunction.SetItems(Enum.GetValues(typeof(DmsXtranWindowType)).Cast<DmsXtranWindowType>());
		m_cbxFftLineCount.Initialize((int v) => v.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// Form without integration: the integration setter, paths and quantity property name stay
	/// unset, and the quantity label and combo are hidden.
	/// </summary>
	public void Initialize(int[] possibleFftLineCount, string spectrumNamePropertyName, string fftLineCountPropertyName, string spectrumIsDisabledPropertyName, string fftWindowFunctionPropertyName, string fftSpectrumExponentialAverageNumberPropertyName)
	{
		m_cbxFftLineCount.SetItems(possibleFftLineCount);
		m_spectrumNamePropertyName = spectrumNamePropertyName;
		m_fftLineCountPropertyName = fftLineCountPropertyName;
		m_spectrumIsDisabledPropertyName = spectrumIsDisabledPropertyName;
		m_fftWindowFunctionPropertyName = fftWindowFunctionPropertyName;
		m_fftSpectrumExponentialAverageNumberPropertyName = fftSpectrumExponentialAverageNumberPropertyName;
		m_labelControlPhysicalQuantity.Visible = false;
		m_lantariaPhysicaQuantityComboBoxPhysicalQuantity.Visible = false;
	}

	/// <summary>
	/// Form with integration. The two paths are used later by Bind, Unbind and the channel
	/// listener, and the setter receives the count chosen in OnIntegratedPhysicalQuantityChanged.
	/// </summary>
	public void Initialize(int[] possibleFftLineCount, Action<int> integrationCountSetter, string spectrumNamePropertyName, string fftLineCountPropertyName, string spectrumIsDisabledPropertyName, string fftWindowFunctionPropertyName, bool isFftWindowReadOnly, string fftSpectrumExponentialAverageNumberPropertyName, string integratedPhysicalQuantityPropertyName, string spectrumIntegratedPhysicalQuantityPath, string spectrumIntegrationCountPath)
	{
		m_cbxFftLineCount.SetItems(possibleFftLineCount);
		m_labelControlPhysicalQuantity.Visible = true;
		m_lantariaPhysicaQuantityComboBoxPhysicalQuantity.Visible = true;
		m_integrationCountSetter = integrationCountSetter;
		m_spectrumNamePropertyName = spectrumNamePropertyName;
		m_fftLineCountPropertyName = fftLineCountPropertyName;
		m_spectrumIsDisabledPropertyName = spectrumIsDisabledPropertyName;
		m_fftWindowFunctionPropertyName = fftWindowFunctionPropertyName;
		m_isFftWindowReadOnly = isFftWindowReadOnly;
		m_fftSpectrumExponentialAverageNumberPropertyName = fftSpectrumExponentialAverageNumberPropertyName;
		m_integratedPhysicalQuantityPropertyName = integratedPhysicalQuantityPropertyName;
		m_spectrumIntegratedPhysicalQuantityPath = spectrumIntegratedPhysicalQuantityPath;
		m_spectrumIntegrationCountPath = spectrumIntegrationCountPath;
		// A read-only window function is shown but cannot be edited.
		m_cbxFftWindowFunction.Properties.Enabled = !m_isFftWindowReadOnly;
	}

	public void RegisterControls(IControlsManager controlsManager)
	{
		controlsManager.RegisterControl(m_txtSpectrumOutputName, m_spectrumNamePropertyName);
		controlsManager.RegisterControl(m_cbxFftLineCount, m_fftLineCountPropertyName);
		controlsManager.RegisterControl(m_edbSpectrumState, m_spectrumIsDisabledPropertyName, LantariaRole.Service, default(LantariaRole));
		controlsManager.RegisterControl(m_cbxFftWindowFunction, m_fftWindowFunctionPropertyName);
		controlsManager.RegisterControl(m_cbxFftSpectrumExponentialAverage, m_fftSpectrumExponentialAverageNumberPropertyName);
		// Null after the short Initialize, so the quantity combo and both listeners are registered
		// only in the integration form.
		if (m_integratedPhysicalQuantityPropertyName != null)
		{
			controlsManager.RegisterControl(m_lantariaPhysicaQuantityComboBoxPhysicalQuantity, m_integratedPhysicalQuantityPropertyName);
			// Listens on the input channel binding named by the string table entry, so a new
			// channel rebuilds the quantity choices.
			controlsManager.RegisterBindingConsumer(new BindingListener<DmsXtranDynamicInputChannel>(OnProcessingBlockInputChannelChanged), StringTable.Get(28237));
			controlsManager.RegisterBindingConsumer(new BindingListener<PhysicalQuantity>(OnIntegratedPhysicalQuantityChanged), m_integratedPhysicalQuantityPropertyName);
		}
	}

	/// <summary>
	/// The quantity items are filled before the watcher is bound. That way, a value the watcher
	/// delivers can be matched against the current items.
	/// </summary>
	public void Bind(DmsXtranProcessingBlock processingBlock)
	{
		m_processingBlock = processingBlock;
		PopulatePhysicalQuantityComboBox();
		Binder.Bind(processingBlock, m_spectrumIntegratedPhysicalQuantityPath, m_bindingWatcherPhysicalQuantity);
	}

	/// <summary>
	/// Releases the watcher from the same block and path that Bind used. Bind overwrites
	/// m_processingBlock without unbinding, so call this first when switching blocks.
	/// </summary>
	public void Unbind()
	{
		Binder.Unbind(m_processingBlock, m_spectrumIntegratedPhysicalQuantityPath, m_bindingWatcherPhysicalQuantity);
		m_processingBlock = null;
	}

	/// <summary>
	/// A block must already be set by Bind. If its input channel is not a
	/// DmsXtranDynamicInputChannel, or has no quantity, the map stays empty and the combo is
	/// cleared.
	/// </summary>
	private void PopulatePhysicalQuantityComboBox()
	{
		m_integrationCountByPhysicalQuantity.Clear();
		if ((m_processingBlock.InputChannel as DmsXtranDynamicInputChannel)?.PhysicalQuantity is PhysicalQuantity physicalQuantity)
		{
			int[] supportedIntegrationCount = DmsXtranProcessingBlock.SupportedIntegrationCount;
			// For each supported count, every quantity in the matching time-integrated units group
			// maps to that count. For example, if count 1 gives group {A} and count 2 gives {B},
			// the map is {A:1, B:2}. Dictionary.Add throws if one quantity appears under two
			// counts.
			foreach (int num in supportedIntegrationCount)
			{
				if (physicalQuantity.GetTimeIntegratedUnitGroup(num) is UnitsGroup unitsGroup)
				{
					foreach (PhysicalQuantity physicalQuantity2 in unitsGroup.PhysicalQuantities)
					{
						m_integrationCountByPhysicalQuantity.Add(physicalQuantity2, num);
					}
				}
			}
		}
		m_lantariaPhysicaQuantityComboBoxPhysicalQuantity.SetItems(m_integrationCountByPhysicalQuantity.Keys);
	}

	/// <summary>
	/// A new channel changes which quantities are valid. The choices are rebuilt first, and then
	/// both paths are pulsed so their listeners see the current quantity and count again against
	/// the new list.
	/// </summary>
	private void OnProcessingBlockInputChannelChanged(DmsXtranDynamicInputChannel inputChannel)
	{
		PopulatePhysicalQuantityComboBox();
		Binder.Pulse(m_processingBlock, m_spectrumIntegratedPhysicalQuantityPath);
		Binder.Pulse(m_processingBlock, m_spectrumIntegrationCountPath);
	}

	private void OnIntegratedPhysicalQuantityChanged(PhysicalQuantity physicalQuantity)
	{
		// A cleared selection sends 0. Otherwise the count is looked up, so with the map {A:1,
		// B:2}, choosing B sends 2. A quantity missing from the map throws KeyNotFoundException.
		m_integrationCountSetter(physicalQuantity != null ? m_integrationCountByPhysicalQuantity[physicalQuantity] : 0);
	}

	private void OnBindingWatcherPhysicalQuantityValueChanged(IBindable sender, BindableValueChangedArgs args)
	{
		// Copies the model's integrated quantity, read through the bound path, into the combo
		// selection.
		m_lantariaPhysicaQuantityComboBoxPhysicalQuantity.SelectedValue = args.Value;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds a group box with two three-row tables, 24 px per row, separated by a 20 px column.
	/// The left table holds name, line count and the average spin box, which accepts integers 1 to
	/// 100. The right table holds the state, window function and physical quantity.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		m_bindingWatcherPhysicalQuantity = new BindingWatcher();
		m_tlpMainLayout = new TableLayoutPanel();
		m_grpSpectrum = new GroupControl();
		m_tblSpectrum = new TableLayoutPanel();
		m_tblNotchRight = new TableLayoutPanel();
		m_lantariaPhysicaQuantityComboBoxPhysicalQuantity = new LantariaPhysicalQuantityComboBox();
		m_labelControlPhysicalQuantity = new LabelControl();
		m_lblFftWindowType = new LabelControl();
		m_cbxFftWindowFunction = new LantariaComboBox();
		m_edbSpectrumState = new LantariaEnabledDisabledBox();
		m_lblSpectrumEnabled = new LabelControl();
		m_tblNotchLeft = new TableLayoutPanel();
		m_cbxFftSpectrumExponentialAverage = new LantariaSpinBox(components);
		m_lblFftSpectrumExponentialAverage = new LabelControl();
		m_txtSpectrumOutputName = new LantariaTextBox();
		m_lblSpectrumSize = new LabelControl();
		m_cbxFftLineCount = new LantariaComboBox();
		m_lblSpectrumName = new LabelControl();
		m_tlpMainLayout.SuspendLayout();
		((ISupportInitialize)m_grpSpectrum).BeginInit();
		m_grpSpectrum.SuspendLayout();
		m_tblSpectrum.SuspendLayout();
		m_tblNotchRight.SuspendLayout();
		((ISupportInitialize)m_lantariaPhysicaQuantityComboBoxPhysicalQuantity.Properties).BeginInit();
		((ISupportInitialize)m_cbxFftWindowFunction.Properties).BeginInit();
		((ISupportInitialize)m_edbSpectrumState.Properties).BeginInit();
		m_tblNotchLeft.SuspendLayout();
		((ISupportInitialize)m_cbxFftSpectrumExponentialAverage.Properties).BeginInit();
		((ISupportInitialize)m_txtSpectrumOutputName.Properties).BeginInit();
		((ISupportInitialize)m_cbxFftLineCount.Properties).BeginInit();
		SuspendLayout();
		m_bindingWatcherPhysicalQuantity.ValueChanged += OnBindingWatcherPhysicalQuantityValueChanged;
		m_tlpMainLayout.ColumnCount = 1;
		m_tlpMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		m_tlpMainLayout.Controls.Add(m_grpSpectrum, 0, 0);
		m_tlpMainLayout.Dock = DockStyle.Fill;
		m_tlpMainLayout.Location = new Point(0, 0);
		m_tlpMainLayout.Margin = new Padding(0);
		m_tlpMainLayout.Name = StringTable.Get(28307);
		m_tlpMainLayout.RowCount = 2;
		m_tlpMainLayout.RowStyles.Add(new RowStyle());
		m_tlpMainLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		m_tlpMainLayout.Size = new Size(675, 122);
		m_tlpMainLayout.TabIndex = 0;
		m_grpSpectrum.AutoSize = true;
		m_grpSpectrum.Controls.Add(m_tblSpectrum);
		m_grpSpectrum.Dock = DockStyle.Fill;
		m_grpSpectrum.Location = new Point(3, 3);
		m_grpSpectrum.Name = StringTable.Get(28404);
		m_grpSpectrum.Size = new Size(669, 94);
		m_grpSpectrum.TabIndex = 6;
		m_grpSpectrum.Text = StringTable.Get(27328);
		m_tblSpectrum.AutoSize = true;
		m_tblSpectrum.ColumnCount = 3;
		m_tblSpectrum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
		m_tblSpectrum.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
		m_tblSpectrum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
		m_tblSpectrum.Controls.Add(m_tblNotchRight, 2, 0);
		m_tblSpectrum.Controls.Add(m_tblNotchLeft, 0, 0);
		m_tblSpectrum.Dock = DockStyle.Fill;
		m_tblSpectrum.Location = new Point(2, 20);
		m_tblSpectrum.Name = StringTable.Get(27408);
		m_tblSpectrum.RowCount = 2;
		m_tblSpectrum.RowStyles.Add(new RowStyle());
		m_tblSpectrum.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
		m_tblSpectrum.Size = new Size(665, 72);
		m_tblSpectrum.TabIndex = 1;
		m_tblNotchRight.AutoSize = true;
		m_tblNotchRight.ColumnCount = 2;
		m_tblNotchRight.ColumnStyles.Add(new ColumnStyle());
		m_tblNotchRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		m_tblNotchRight.Controls.Add(m_lantariaPhysicaQuantityComboBoxPhysicalQuantity, 1, 2);
		m_tblNotchRight.Controls.Add(m_labelControlPhysicalQuantity, 0, 2);
		m_tblNotchRight.Controls.Add(m_lblFftWindowType, 0, 1);
		m_tblNotchRight.Controls.Add(m_cbxFftWindowFunction, 1, 1);
		m_tblNotchRight.Controls.Add(m_edbSpectrumState, 1, 0);
		m_tblNotchRight.Controls.Add(m_lblSpectrumEnabled, 0, 0);
		m_tblNotchRight.Dock = DockStyle.Fill;
		m_tblNotchRight.Location = new Point(342, 0);
		m_tblNotchRight.Margin = new Padding(0);
		m_tblNotchRight.Name = StringTable.Get(27627);
		m_tblNotchRight.RowCount = 3;
		m_tblNotchRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
		m_tblNotchRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
		m_tblNotchRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
		m_tblNotchRight.Size = new Size(323, 72);
		m_tblNotchRight.TabIndex = 40;
		m_lantariaPhysicaQuantityComboBoxPhysicalQuantity.BindingPropertyName = null;
		m_lantariaPhysicaQuantityComboBoxPhysicalQuantity.Dock = DockStyle.Fill;
		m_lantariaPhysicaQuantityComboBoxPhysicalQuantity.Location = new Point(96, 51);
		m_lantariaPhysicaQuantityComboBoxPhysicalQuantity.Name = StringTable.Get(103483);
		m_lantariaPhysicaQuantityComboBoxPhysicalQuantity.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		m_lantariaPhysicaQuantityComboBoxPhysicalQuantity.Properties.Sorted = true;
		m_lantariaPhysicaQuantityComboBoxPhysicalQuantity.SelectedValue = null;
		m_lantariaPhysicaQuantityComboBoxPhysicalQuantity.Size = new Size(224, 20);
		m_lantariaPhysicaQuantityComboBoxPhysicalQuantity.TabIndex = 40;
		m_labelControlPhysicalQuantity.Anchor = AnchorStyles.Left;
		m_labelControlPhysicalQuantity.Location = new Point(3, 53);
		m_labelControlPhysicalQuantity.Name = StringTable.Get(103427);
		m_labelControlPhysicalQuantity.Size = new Size(87, 13);
		m_labelControlPhysicalQuantity.TabIndex = 39;
		m_labelControlPhysicalQuantity.Text = StringTable.Get(103498);
		m_lblFftWindowType.Anchor = AnchorStyles.Left;
		m_lblFftWindowType.Location = new Point(3, 29);
		m_lblFftWindowType.Name = StringTable.Get(103576);
		m_lblFftWindowType.Size = new Size(69, 13);
		m_lblFftWindowType.TabIndex = 38;
		m_lblFftWindowType.Text = StringTable.Get(103679);
		m_cbxFftWindowFunction.BindingPropertyName = null;
		m_cbxFftWindowFunction.Dock = DockStyle.Fill;
		m_cbxFftWindowFunction.Location = new Point(95, 27);
		m_cbxFftWindowFunction.Margin = new Padding(2, 3, 3, 1);
		m_cbxFftWindowFunction.Name = StringTable.Get(103632);
		m_cbxFftWindowFunction.Properties.AutoComplete = false;
		m_cbxFftWindowFunction.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		m_cbxFftWindowFunction.SelectedValue = null;
		m_cbxFftWindowFunction.Size = new Size(225, 20);
		m_cbxFftWindowFunction.TabIndex = 37;
		m_edbSpectrumState.BindingPropertyName = null;
		m_edbSpectrumState.Dock = DockStyle.Fill;
		m_edbSpectrumState.EditValue = false;
		m_edbSpectrumState.Location = new Point(95, 3);
		m_edbSpectrumState.Margin = new Padding(2, 3, 3, 1);
		m_edbSpectrumState.Name = StringTable.Get(103802);
		m_edbSpectrumState.Properties.AutoComplete = false;
		m_edbSpectrumState.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		m_edbSpectrumState.SelectedValue = false;
		m_edbSpectrumState.Size = new Size(225, 20);
		m_edbSpectrumState.TabIndex = 20;
		m_lblSpectrumEnabled.Anchor = AnchorStyles.Left;
		m_lblSpectrumEnabled.Location = new Point(3, 5);
		m_lblSpectrumEnabled.Name = StringTable.Get(103762);
		m_lblSpectrumEnabled.Size = new Size(67, 13);
		m_lblSpectrumEnabled.TabIndex = 16;
		m_lblSpectrumEnabled.Text = StringTable.Get(103930);
		m_tblNotchLeft.ColumnCount = 2;
		m_tblNotchLeft.ColumnStyles.Add(new ColumnStyle());
		m_tblNotchLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		m_tblNotchLeft.Controls.Add(m_cbxFftSpectrumExponentialAverage, 1, 2);
		m_tblNotchLeft.Controls.Add(m_lblFftSpectrumExponentialAverage, 0, 2);
		m_tblNotchLeft.Controls.Add(m_txtSpectrumOutputName, 1, 0);
		m_tblNotchLeft.Controls.Add(m_lblSpectrumSize, 0, 1);
		m_tblNotchLeft.Controls.Add(m_cbxFftLineCount, 1, 1);
		m_tblNotchLeft.Controls.Add(m_lblSpectrumName, 0, 0);
		m_tblNotchLeft.Dock = DockStyle.Fill;
		m_tblNotchLeft.Location = new Point(0, 0);
		m_tblNotchLeft.Margin = new Padding(0);
		m_tblNotchLeft.Name = StringTable.Get(103909);
		m_tblNotchLeft.RowCount = 3;
		m_tblNotchLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
		m_tblNotchLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
		m_tblNotchLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
		m_tblNotchLeft.Size = new Size(322, 72);
		m_tblNotchLeft.TabIndex = 39;
		m_cbxFftSpectrumExponentialAverage.BindingPropertyName = null;
		m_cbxFftSpectrumExponentialAverage.Dock = DockStyle.Fill;
		m_cbxFftSpectrumExponentialAverage.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
		m_cbxFftSpectrumExponentialAverage.Location = new Point(113, 51);
		m_cbxFftSpectrumExponentialAverage.Name = StringTable.Get(103879);
		m_cbxFftSpectrumExponentialAverage.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		m_cbxFftSpectrumExponentialAverage.Properties.IsFloatValue = false;
		m_cbxFftSpectrumExponentialAverage.Properties.Mask.EditMask = StringTable.Get(103962);
		m_cbxFftSpectrumExponentialAverage.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
		m_cbxFftSpectrumExponentialAverage.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
		m_cbxFftSpectrumExponentialAverage.Size = new Size(206, 20);
		m_cbxFftSpectrumExponentialAverage.TabIndex = 42;
		m_lblFftSpectrumExponentialAverage.Anchor = AnchorStyles.Left;
		m_lblFftSpectrumExponentialAverage.Location = new Point(3, 53);
		m_lblFftSpectrumExponentialAverage.Name = StringTable.Get(103966);
		m_lblFftSpectrumExponentialAverage.Size = new Size(104, 13);
		m_lblFftSpectrumExponentialAverage.TabIndex = 37;
		m_lblFftSpectrumExponentialAverage.Text = StringTable.Get(104049);
		m_txtSpectrumOutputName.BindingPropertyName = null;
		m_txtSpectrumOutputName.Dock = DockStyle.Fill;
		m_txtSpectrumOutputName.EditValue = "";
		m_txtSpectrumOutputName.Location = new Point(112, 3);
		m_txtSpectrumOutputName.Margin = new Padding(2, 3, 3, 1);
		m_txtSpectrumOutputName.Name = StringTable.Get(104038);
		m_txtSpectrumOutputName.Properties.AutoHeight = false;
		m_txtSpectrumOutputName.Size = new Size(207, 20);
		m_txtSpectrumOutputName.TabIndex = 35;
		m_lblSpectrumSize.Anchor = AnchorStyles.Left;
		m_lblSpectrumSize.Location = new Point(3, 29);
		m_lblSpectrumSize.Name = StringTable.Get(104014);
		m_lblSpectrumSize.Size = new Size(71, 13);
		m_lblSpectrumSize.TabIndex = 34;
		m_lblSpectrumSize.Text = StringTable.Get(104076);
		m_cbxFftLineCount.BindingPropertyName = null;
		m_cbxFftLineCount.Dock = DockStyle.Fill;
		m_cbxFftLineCount.Location = new Point(113, 27);
		m_cbxFftLineCount.Name = StringTable.Get(104173);
		m_cbxFftLineCount.Properties.AutoComplete = false;
		m_cbxFftLineCount.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
		m_cbxFftLineCount.SelectedValue = null;
		m_cbxFftLineCount.Size = new Size(206, 20);
		m_cbxFftLineCount.TabIndex = 33;
		m_lblSpectrumName.Anchor = AnchorStyles.Left;
		m_lblSpectrumName.Location = new Point(3, 5);
		m_lblSpectrumName.Name = StringTable.Get(104137);
		m_lblSpectrumName.Size = new Size(68, 13);
		m_lblSpectrumName.TabIndex = 15;
		m_lblSpectrumName.Text = StringTable.Get(104227);
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(m_tlpMainLayout);
		Margin = new Padding(0);
		Name = StringTable.Get(104194);
		Size = new Size(675, 122);
		m_tlpMainLayout.ResumeLayout(false);
		m_tlpMainLayout.PerformLayout();
		((ISupportInitialize)m_grpSpectrum).EndInit();
		m_grpSpectrum.ResumeLayout(false);
		m_grpSpectrum.PerformLayout();
		m_tblSpectrum.ResumeLayout(false);
		m_tblSpectrum.PerformLayout();
		m_tblNotchRight.ResumeLayout(false);
		m_tblNotchRight.PerformLayout();
		((ISupportInitialize)m_lantariaPhysicaQuantityComboBoxPhysicalQuantity.Properties).EndInit();
		((ISupportInitialize)m_cbxFftWindowFunction.Properties).EndInit();
		((ISupportInitialize)m_edbSpectrumState.Properties).EndInit();
		m_tblNotchLeft.ResumeLayout(false);
		m_tblNotchLeft.PerformLayout();
		((ISupportInitialize)m_cbxFftSpectrumExponentialAverage.Properties).EndInit();
		((ISupportInitialize)m_txtSpectrumOutputName.Properties).EndInit();
		((ISupportInitialize)m_cbxFftLineCount.Properties).EndInit();
		ResumeLayout(false);
	}
}
