/*
 * Edits the waveform settings of an Xmc dynamic processing object by tying its named properties to
 * child controls through Binder. BindParameters stores the object, fills the size list and binds.
 * UnbindParameters undoes those bindings in turn and then clears the stored object, so each bind
 * must be paired with an unbind of the same object. The min/max full-display boxes switch between
 * editable custom values and read-only signal amplitudes, following a checkbox. Watchers on
 * WaveformSize, Bandwidth and SamplingMode refresh the read-only sampling duration, update rate
 * and overlap boxes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Utils;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.AccessRights;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;

public class XmcWaveformDataEntitySetup : UserControl
{
	/// <summary>
	/// Object currently bound to the controls, or null when nothing is bound; Waveform and the
	/// event handlers all read it.
	/// </summary>
	private XmcDynamicProcessing m_dynamicProcessing;

	private System.ComponentModel.IContainer components;

	private Nevron.UI.WinForm.Controls.NGroupBox m_grpWaveform;

	private System.Windows.Forms.TableLayoutPanel m_tableWaveform;

	private ch.AlraBex.Lantaria.Controls.LantariaCheckBox m_ckbWaveformUseCustomFullDisplayRange;

	private System.Windows.Forms.Label m_lblWaveformUseCustomFullDisplayRange;

	private System.Windows.Forms.Label m_lblWaveformName;

	private System.Windows.Forms.Label m_lblWaveformEnabled;

	private System.Windows.Forms.Label m_lblSamplingDuration;

	private System.Windows.Forms.Label m_lblWaveformSize;

	private System.Windows.Forms.Label m_lblSignalInverted;

	private System.Windows.Forms.Label m_lblWaveformMaxFullDisplay;

	private ch.AlraBex.Lantaria.Controls.BindingWatcher m_waveformSizeWatcher;

	private ch.AlraBex.Lantaria.Controls.BindingWatcher m_bandwidthWatcher;

	private ch.AlraBex.Lantaria.Controls.BindingWatcher m_samplingModeWatcher;

	private System.Windows.Forms.TableLayoutPanel m_tlpRight;

	private System.Windows.Forms.TableLayoutPanel m_tlpLeft;

	private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtWaveformOutputName;

	private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvbWaveformMaxFullDisplay;

	private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtSamplingDuration;

	private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxWaveformSize;

	private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvbWaveformMinFullDisplay;

	private ch.AlraBex.Lantaria.Controls.LantariaCheckBox m_cbSignalInverted;

	private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_edbWaveformState;

	private System.Windows.Forms.Label m_lblWaveformMinFullDisplay;

	private ch.AlraBex.Lantaria.Controls.LantariaEnablableTextBox m_txtOutputId;

	private System.Windows.Forms.Label m_lblOutputId;

	private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_lantariaTextBoxUpdateRate;

	private System.Windows.Forms.Label m_labelUpdateRate;

	private DevExpress.XtraEditors.LabelControl m_labelControlHelpUpdateRate;

	private DevExpress.XtraEditors.LabelControl m_labelControlHelpOverlap;

	private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_lantariaTextBoxOverlap;

	private System.Windows.Forms.Label m_labelOverlap;

	/// <summary>
	/// Backs DisplaySize and starts true, matching the designer, where the size, duration, update
	/// rate and overlap rows are created visible.
	/// </summary>
	private bool m_displaySize = true;

	/// <summary>
	/// Returns the waveform entity from whichever of the three processing subclasses is bound, and
	/// null for any other type or when nothing is bound, so every caller checks for null first.
	/// </summary>
	private XmcWaveformDataEntity Waveform
	{
		get
		{
			if (m_dynamicProcessing is XmcPrincipalDynamicProcessing xmcPrincipalDynamicProcessing)
			{
				return xmcPrincipalDynamicProcessing.Waveform;
			}
			if (m_dynamicProcessing is XmcAuxiliaryDynamicProcessing xmcAuxiliaryDynamicProcessing)
			{
				return xmcAuxiliaryDynamicProcessing.Waveform;
			}
			if (m_dynamicProcessing is XmcDirectDynamicProcessing xmcDirectDynamicProcessing)
			{
				return xmcDirectDynamicProcessing.Waveform;
			}
			return null;
		}
	}

	[Category("Specific Properties")]
	[DefaultValue(true)]
	public bool DisplaySize
	{
		get
		{
			return m_displaySize;
		}
		set
		{
			// Only a real change touches the controls; the ten size, duration, update rate and
			// overlap controls are always shown or hidden together.
			if (value != m_displaySize)
			{
				m_displaySize = value;
				m_lblWaveformSize.Visible = value;
				m_cbxWaveformSize.Visible = value;
				m_lblSamplingDuration.Visible = value;
				m_txtSamplingDuration.Visible = value;
				m_lantariaTextBoxUpdateRate.Visible = value;
				m_labelUpdateRate.Visible = value;
				m_labelControlHelpUpdateRate.Visible = value;
				m_labelOverlap.Visible = value;
				m_lantariaTextBoxOverlap.Visible = value;
				m_labelControlHelpOverlap.Visible = value;
			}
		}
	}

	public XmcWaveformDataEntitySetup()
	{
		InitializeComponent();
	}

	public void BindParameters(XmcDynamicProcessing dynamicProcessing)
	{
		m_dynamicProcessing = dynamicProcessing;
		// A null argument still overwrites the stored object, leaving the control unbound, but no
		// bindings are made.
		if (m_dynamicProcessing == null)
		{
			return;
		}
		// Compares exact runtime types, so a class derived from one of these three is not bound at
		// all.
		if (dynamicProcessing.GetType() == typeof(XmcPrincipalDynamicProcessing) || dynamicProcessing.GetType() == typeof(XmcAuxiliaryDynamicProcessing) || dynamicProcessing.GetType() == typeof(XmcDirectDynamicProcessing))
		{
			Binder.Bind(dynamicProcessing, "ApplySignalPolarity", m_cbSignalInverted);
			PopulateCbxWaveformSize();
			// A size below 1, such as 0, is replaced by the first listed size, parsed from its
			// item text, before binding, so the combo box starts on a listed entry; this needs the
			// size list to be non-empty.
			if (dynamicProcessing.WaveformSize < 1)
			{
				dynamicProcessing.WaveformSize = Convert.ToInt32(m_cbxWaveformSize.ListBoxItems[0].Text);
			}
			Binder.Bind(dynamicProcessing, "WaveformSize", m_cbxWaveformSize);
			// The read-only watcher on the same property is what drives OnWaveformSizeValueChanged
			// when the size changes.
			Binder.Bind(dynamicProcessing, "WaveformSize", m_waveformSizeWatcher, readOnly: true);
			Binder.Bind(dynamicProcessing, "IsWaveformEnabled", m_edbWaveformState);
			Binder.Bind(dynamicProcessing, "WaveformOutputName", m_txtWaveformOutputName);
			Binder.Bind(dynamicProcessing, "IsOutputIdEnabled", m_txtOutputId.EnabledBindableObj);
			Binder.Bind(dynamicProcessing, "OutputIdEnabled", m_txtOutputId.DisabledTextBindableObj, readOnly: true);
			Binder.Bind(dynamicProcessing, "OutputIdDisabled", m_txtOutputId.EnabledTextBindableObj);
			Binder.Bind(dynamicProcessing, "Bandwidth", m_bandwidthWatcher, readOnly: true);
			Binder.Bind(dynamicProcessing, "SamplingMode", m_samplingModeWatcher, readOnly: true);
			// The full-display boxes need a waveform entity, so they stay unbound when none
			// resolves.
			if (Waveform != null)
			{
				BindWaveformFullDisplayControls(onlyMinMax: false);
			}
		}
	}

	public void UnbindParameters(XmcDynamicProcessing dynamicProcessing)
	{
		// Waveform and the full-display helpers read the stored object, not the argument, so this
		// step must run while the stored object is still set, before the null assignment at the
		// end.
		if (Waveform != null)
		{
			UnbindWaveformFullDisplayControls(onlyMinMax: false);
		}
		Binder.Unbind(dynamicProcessing, "Bandwidth", m_bandwidthWatcher);
		Binder.Unbind(dynamicProcessing, "SamplingMode", m_samplingModeWatcher);
		Binder.Unbind(dynamicProcessing, "WaveformOutputName", m_txtWaveformOutputName);
		// Clears the text after unbinding so the old name is not shown once nothing is bound.
		m_txtWaveformOutputName.Text = "";
		Binder.Unbind(dynamicProcessing, "IsOutputIdEnabled", m_txtOutputId.EnabledBindableObj);
		Binder.Unbind(dynamicProcessing, "OutputIdEnabled", m_txtOutputId.DisabledTextBindableObj);
		Binder.Unbind(dynamicProcessing, "OutputIdDisabled", m_txtOutputId.EnabledTextBindableObj);
		Binder.Unbind(dynamicProcessing, "IsWaveformEnabled", m_edbWaveformState);
		Binder.Unbind(dynamicProcessing, "WaveformSize", m_waveformSizeWatcher);
		Binder.Unbind(dynamicProcessing, "WaveformSize", m_cbxWaveformSize);
		// PopulateCbxWaveformSize appends without clearing, so the list must be emptied here or
		// the next bind would duplicate every size.
		m_cbxWaveformSize.ListBoxItems.Clear();
		Binder.Unbind(dynamicProcessing, "ApplySignalPolarity", m_cbSignalInverted);
		m_dynamicProcessing = null;
	}

	/// <summary>
	/// Registers each editable control under the prefix plus its property name. All but the state
	/// box get the Service role; the state box gets a one-element array holding the enum's default
	/// value.
	/// </summary>
	public void RegisterControls(IControlsManager controlsManager, Type type, string prefix)
	{
		controlsManager.RegisterControl(m_txtWaveformOutputName, prefix + "WaveformOutputName", type, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1] { LantariaAccessRightsDefinitions.LantariaRole.Service });
		controlsManager.RegisterControl(m_txtOutputId, prefix + "OutputId", type, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1] { LantariaAccessRightsDefinitions.LantariaRole.Service });
		controlsManager.RegisterControl(m_cbSignalInverted, prefix + "ApplySignalPolarity", type, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1] { LantariaAccessRightsDefinitions.LantariaRole.Service });
		controlsManager.RegisterControl(m_ckbWaveformUseCustomFullDisplayRange, prefix + "WaveformUseCustomFullDisplayRange", type, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1] { LantariaAccessRightsDefinitions.LantariaRole.Service });
		controlsManager.RegisterControl(m_edbWaveformState, prefix + "IsWaveformEnabled", type, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]);
		controlsManager.RegisterControl(m_cbxWaveformSize, prefix + "WaveformSize", type, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1] { LantariaAccessRightsDefinitions.LantariaRole.Service });
		controlsManager.RegisterControl(m_pvbWaveformMinFullDisplay, prefix + "WaveformMinFullDisplay", type, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1] { LantariaAccessRightsDefinitions.LantariaRole.Service });
		controlsManager.RegisterControl(m_pvbWaveformMaxFullDisplay, prefix + "WaveformMaxFullDisplay", type, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1] { LantariaAccessRightsDefinitions.LantariaRole.Service });
	}

	/// <summary>
	/// Builds one item per configured size, showing its ToString text and keeping the value in Tag,
	/// and appends the items to whatever the list already holds.
	/// </summary>
	private void PopulateCbxWaveformSize()
	{
		int num = XmcConfiguratorConstants.WaveformSize.Length;
		for (int i = 0; i < num; i++)
		{
			NListBoxItem nListBoxItem = new NListBoxItem();
			nListBoxItem.Text = XmcConfiguratorConstants.WaveformSize[i].ToString();
			nListBoxItem.Tag = XmcConfiguratorConstants.WaveformSize[i];
			m_cbxWaveformSize.ListBoxItems.Add(nListBoxItem);
		}
	}

	/// <summary>
	/// With onlyMinMax false it also copies the custom-range flag to the checkbox, sets the
	/// physical quantity and makes both boxes read-only when there is no quantity. The handler is
	/// detached while Checked is set, so that setting it does not re-enter and rebind.
	/// </summary>
	private void BindWaveformFullDisplayControls(bool onlyMinMax)
	{
		if (!onlyMinMax)
		{
			m_ckbWaveformUseCustomFullDisplayRange.CheckedChanged -= OnWaveformUseCustomFullDisplayRangeCheckedChanged;
			m_ckbWaveformUseCustomFullDisplayRange.Checked = Waveform.UseCustomFullDisplayValues;
			UpdateWaveformFullDisplayControlsEnabled(m_ckbWaveformUseCustomFullDisplayRange.Checked);
			m_ckbWaveformUseCustomFullDisplayRange.CheckedChanged += OnWaveformUseCustomFullDisplayRangeCheckedChanged;
			m_pvbWaveformMaxFullDisplay.PhysicalQuantity = Waveform.PhysicalQuantity;
			m_pvbWaveformMinFullDisplay.PhysicalQuantity = Waveform.PhysicalQuantity;
			m_pvbWaveformMaxFullDisplay.ReadOnly = Waveform.PhysicalQuantity == null;
			m_pvbWaveformMinFullDisplay.ReadOnly = Waveform.PhysicalQuantity == null;
		}
		// Custom mode binds both boxes read-write to the stored full-display limits; otherwise
		// they show the min and max signal amplitude read-only.
		if (Waveform.UseCustomFullDisplayValues)
		{
			Binder.Bind(m_dynamicProcessing, "WaveformMaxFullDisplay", m_pvbWaveformMaxFullDisplay);
			Binder.Bind(m_dynamicProcessing, "WaveformMinFullDisplay", m_pvbWaveformMinFullDisplay);
		}
		else
		{
			Binder.Bind(m_dynamicProcessing, "MaxSignalAmplitude", m_pvbWaveformMaxFullDisplay, readOnly: true);
			Binder.Bind(m_dynamicProcessing, "MinSignalAmplitude", m_pvbWaveformMinFullDisplay, readOnly: true);
		}
	}

	private void UnbindWaveformFullDisplayControls(bool onlyMinMax)
	{
		// Picks which pair to unbind from the same flag Bind used, so UseCustomFullDisplayValues
		// must not change between a bind and its unbind; the checkbox handler changes it only
		// between the two.
		if (Waveform.UseCustomFullDisplayValues)
		{
			Binder.Unbind(m_dynamicProcessing, "WaveformMaxFullDisplay", m_pvbWaveformMaxFullDisplay);
			Binder.Unbind(m_dynamicProcessing, "WaveformMinFullDisplay", m_pvbWaveformMinFullDisplay);
		}
		else
		{
			Binder.Unbind(m_dynamicProcessing, "MaxSignalAmplitude", m_pvbWaveformMaxFullDisplay);
			Binder.Unbind(m_dynamicProcessing, "MinSignalAmplitude", m_pvbWaveformMinFullDisplay);
		}
		if (!onlyMinMax)
		{
			m_ckbWaveformUseCustomFullDisplayRange.CheckedChanged -= OnWaveformUseCustomFullDisplayRangeCheckedChanged;
			// Resets the checkbox to unchecked without firing the handler, which would otherwise
			// rebind against the object being released.
			m_ckbWaveformUseCustomFullDisplayRange.Checked = false;
			UpdateWaveformFullDisplayControlsEnabled(m_ckbWaveformUseCustomFullDisplayRange.Checked);
			m_ckbWaveformUseCustomFullDisplayRange.CheckedChanged += OnWaveformUseCustomFullDisplayRangeCheckedChanged;
			m_pvbWaveformMaxFullDisplay.PhysicalQuantity = null;
			m_pvbWaveformMinFullDisplay.PhysicalQuantity = null;
		}
	}

	private void UpdateWaveformFullDisplayControlsEnabled(bool enabled)
	{
		m_pvbWaveformMinFullDisplay.Enabled = enabled;
		m_pvbWaveformMaxFullDisplay.Enabled = enabled;
	}

	/// <summary>
	/// Fills the three derived read-only boxes from the waveform entity, or shows empty text and
	/// not-applicable when none is bound. A NaN overlap shows the not-applicable text; any other
	/// overlap is formatted with one decimal, so 37.5 gives "37.5" and 50 gives "50.0", using the
	/// current culture's separator.
	/// </summary>
	private void UpdateSamplingDuration()
	{
		if (Waveform != null)
		{
			PhysicalValue samplingDuration = Waveform.SamplingDuration;
			m_txtSamplingDuration.Text = ((samplingDuration != null) ? samplingDuration.ToString() : string.Empty);

			var updateRate = Waveform.UpdateRate;
			m_lantariaTextBoxUpdateRate.Text = ((updateRate != null) ? updateRate.ToString() : string.Empty);

			var overlap = Waveform.Overlap;
			m_lantariaTextBoxOverlap.Text = (float.IsNaN(overlap) ? Properties.Resources.NotApplicable : overlap.ToString("0.0"));
		}
		else
		{
			m_txtSamplingDuration.Text = string.Empty;
			m_lantariaTextBoxUpdateRate.Text = string.Empty;
			m_lantariaTextBoxOverlap.Text = Properties.Resources.NotApplicable;
		}
	}

	/// <summary>
	/// Unbinds with the old flag, stores the new flag, then rebinds, so the correct pair of
	/// properties is released and attached. The boxes' enabled state follows the checkbox even when
	/// nothing is bound.
	/// </summary>
	private void OnWaveformUseCustomFullDisplayRangeCheckedChanged(object sender, EventArgs e)
	{
		bool flag = m_ckbWaveformUseCustomFullDisplayRange.Checked;
		if (m_dynamicProcessing != null && Waveform != null)
		{
			UnbindWaveformFullDisplayControls(onlyMinMax: true);
			Waveform.UseCustomFullDisplayValues = flag;
			BindWaveformFullDisplayControls(onlyMinMax: true);
		}
		UpdateWaveformFullDisplayControlsEnabled(flag);
	}

	/// <summary>
	/// Every size change refreshes the derived boxes, but only the principal and auxiliary kinds
	/// are pulsed to recompute signal amplitude; the direct kind is not.
	/// </summary>
	private void OnWaveformSizeValueChanged(IBindable sender, BindableValueChangedArgs e)
	{
		UpdateSamplingDuration();
		if (m_dynamicProcessing is XmcPrincipalDynamicProcessing || m_dynamicProcessing is XmcAuxiliaryDynamicProcessing)
		{
			Binder.Pulse(m_dynamicProcessing, "MaxSignalAmplitudeNeedUpdate");
		}
	}

	/// <summary>
	/// Leaving the name box empty refills it with a default name built from the processing block's
	/// name, so the bound output name does not stay blank.
	/// </summary>
	private void OnWaveformOutputNameLeave(object sender, EventArgs e)
	{
		if (string.IsNullOrEmpty(m_txtWaveformOutputName.Text) && m_dynamicProcessing != null)
		{
			m_txtWaveformOutputName.Text = XmcHelper.ConstructDefaultWaveformOutputName(m_dynamicProcessing.ProcessingBlock.Name, m_dynamicProcessing);
		}
	}

	private void OnBandwidthChanged(IBindable sender, BindableValueChangedArgs args)
	{
		UpdateSamplingDuration();
	}

	private void OnSamplingModeChanged(IBindable sender, BindableValueChangedArgs args)
	{
		UpdateSamplingDuration();
	}

	/// <summary>
	/// Disposes the designer component container if one was created, then the base control.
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
	/// Builds the two-column layout and wires the checkbox, output-name Leave and three watcher
	/// handlers. The max full-display box and both signal-invert controls start disabled or hidden.
	/// </summary>
	private void InitializeComponent()
	{
		m_grpWaveform = new Nevron.UI.WinForm.Controls.NGroupBox();
		m_tableWaveform = new System.Windows.Forms.TableLayoutPanel();
		m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
		m_pvbWaveformMaxFullDisplay = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
		m_txtSamplingDuration = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
		m_ckbWaveformUseCustomFullDisplayRange = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
		m_cbxWaveformSize = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
		m_lblWaveformMaxFullDisplay = new System.Windows.Forms.Label();
		m_lblWaveformUseCustomFullDisplayRange = new System.Windows.Forms.Label();
		m_txtWaveformOutputName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
		m_lblWaveformName = new System.Windows.Forms.Label();
		m_lblWaveformSize = new System.Windows.Forms.Label();
		m_lblSamplingDuration = new System.Windows.Forms.Label();
		m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
		m_labelControlHelpOverlap = new DevExpress.XtraEditors.LabelControl();
		m_lantariaTextBoxOverlap = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
		m_labelOverlap = new System.Windows.Forms.Label();
		m_labelControlHelpUpdateRate = new DevExpress.XtraEditors.LabelControl();
		m_lantariaTextBoxUpdateRate = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
		m_labelUpdateRate = new System.Windows.Forms.Label();
		m_lblOutputId = new System.Windows.Forms.Label();
		m_txtOutputId = new ch.AlraBex.Lantaria.Controls.LantariaEnablableTextBox();
		m_pvbWaveformMinFullDisplay = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
		m_cbSignalInverted = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
		m_edbWaveformState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
		m_lblSignalInverted = new System.Windows.Forms.Label();
		m_lblWaveformEnabled = new System.Windows.Forms.Label();
		m_lblWaveformMinFullDisplay = new System.Windows.Forms.Label();
		m_waveformSizeWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
		m_bandwidthWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
		m_samplingModeWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
		m_grpWaveform.SuspendLayout();
		m_tableWaveform.SuspendLayout();
		m_tlpLeft.SuspendLayout();
		m_tlpRight.SuspendLayout();
		base.SuspendLayout();
		m_grpWaveform.AutoSize = true;
		m_grpWaveform.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		m_grpWaveform.Controls.Add(m_tableWaveform);
		m_grpWaveform.Dock = System.Windows.Forms.DockStyle.Fill;
		m_grpWaveform.Location = new System.Drawing.Point(0, 0);
		m_grpWaveform.Name = "m_grpWaveform";
		m_grpWaveform.Size = new System.Drawing.Size(716, 167);
		m_grpWaveform.TabIndex = 1;
		m_grpWaveform.TabStop = false;
		m_grpWaveform.Text = "Configuration";
		m_tableWaveform.AutoSize = true;
		m_tableWaveform.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		m_tableWaveform.ColumnCount = 3;
		m_tableWaveform.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
		m_tableWaveform.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		m_tableWaveform.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
		m_tableWaveform.Controls.Add(m_tlpLeft, 0, 0);
		m_tableWaveform.Controls.Add(m_tlpRight, 2, 0);
		m_tableWaveform.Dock = System.Windows.Forms.DockStyle.Fill;
		m_tableWaveform.Location = new System.Drawing.Point(3, 16);
		m_tableWaveform.Name = "m_tableWaveform";
		m_tableWaveform.RowCount = 1;
		m_tableWaveform.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tableWaveform.Size = new System.Drawing.Size(710, 148);
		m_tableWaveform.TabIndex = 0;
		m_tlpLeft.AutoSize = true;
		m_tlpLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		m_tlpLeft.ColumnCount = 2;
		m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		m_tlpLeft.Controls.Add(m_pvbWaveformMaxFullDisplay, 1, 5);
		m_tlpLeft.Controls.Add(m_txtSamplingDuration, 1, 2);
		m_tlpLeft.Controls.Add(m_ckbWaveformUseCustomFullDisplayRange, 1, 3);
		m_tlpLeft.Controls.Add(m_cbxWaveformSize, 1, 1);
		m_tlpLeft.Controls.Add(m_lblWaveformMaxFullDisplay, 0, 5);
		m_tlpLeft.Controls.Add(m_lblWaveformUseCustomFullDisplayRange, 0, 3);
		m_tlpLeft.Controls.Add(m_txtWaveformOutputName, 1, 0);
		m_tlpLeft.Controls.Add(m_lblWaveformName, 0, 0);
		m_tlpLeft.Controls.Add(m_lblWaveformSize, 0, 1);
		m_tlpLeft.Controls.Add(m_lblSamplingDuration, 0, 2);
		m_tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
		m_tlpLeft.Location = new System.Drawing.Point(0, 0);
		m_tlpLeft.Margin = new System.Windows.Forms.Padding(0);
		m_tlpLeft.Name = "m_tlpLeft";
		m_tlpLeft.RowCount = 6;
		m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
		m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		m_tlpLeft.Size = new System.Drawing.Size(345, 148);
		m_tlpLeft.TabIndex = 23;
		m_pvbWaveformMaxFullDisplay.AutoSize = true;
		m_pvbWaveformMaxFullDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
		m_pvbWaveformMaxFullDisplay.Enabled = false;
		m_pvbWaveformMaxFullDisplay.Location = new System.Drawing.Point(166, 127);
		m_pvbWaveformMaxFullDisplay.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		m_pvbWaveformMaxFullDisplay.Name = "m_pvbWaveformMaxFullDisplay";
		m_pvbWaveformMaxFullDisplay.PhysicalQuantity = null;
		m_pvbWaveformMaxFullDisplay.ReadOnly = false;
		m_pvbWaveformMaxFullDisplay.Size = new System.Drawing.Size(176, 20);
		m_pvbWaveformMaxFullDisplay.TabIndex = 16;
		m_txtSamplingDuration.AutoSize = true;
		m_txtSamplingDuration.Dock = System.Windows.Forms.DockStyle.Fill;
		m_txtSamplingDuration.Enabled = true;
		m_txtSamplingDuration.FieldReadOnly = false;
		m_txtSamplingDuration.InformationMessage = "";
		m_txtSamplingDuration.IsForwardNavigation = false;
		m_txtSamplingDuration.Location = new System.Drawing.Point(166, 51);
		m_txtSamplingDuration.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		m_txtSamplingDuration.MinimumSize = new System.Drawing.Size(0, 20);
		m_txtSamplingDuration.Name = "m_txtSamplingDuration";
		m_txtSamplingDuration.NavigationName = null;
		m_txtSamplingDuration.ReadOnly = true;
		m_txtSamplingDuration.ShowNavigation = true;
		m_txtSamplingDuration.Size = new System.Drawing.Size(176, 20);
		m_txtSamplingDuration.TabIndex = 10;
		m_txtSamplingDuration.TabStop = false;
		m_txtSamplingDuration.UseSystemPasswordChar = false;
		m_ckbWaveformUseCustomFullDisplayRange.AutoSize = true;
		m_ckbWaveformUseCustomFullDisplayRange.ButtonProperties.BorderOffset = 2;
		m_ckbWaveformUseCustomFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
		m_ckbWaveformUseCustomFullDisplayRange.Location = new System.Drawing.Point(167, 75);
		m_ckbWaveformUseCustomFullDisplayRange.MinimumSize = new System.Drawing.Size(0, 20);
		m_ckbWaveformUseCustomFullDisplayRange.Name = "m_ckbWaveformUseCustomFullDisplayRange";
		m_ckbWaveformUseCustomFullDisplayRange.Size = new System.Drawing.Size(175, 20);
		m_ckbWaveformUseCustomFullDisplayRange.TabIndex = 15;
		m_ckbWaveformUseCustomFullDisplayRange.CheckedChanged += OnWaveformUseCustomFullDisplayRangeCheckedChanged;
		m_cbxWaveformSize.AutoSize = true;
		m_cbxWaveformSize.Dock = System.Windows.Forms.DockStyle.Fill;
		m_cbxWaveformSize.DropDownWidth = 0;
		m_cbxWaveformSize.Editable = false;
		m_cbxWaveformSize.FieldReadOnly = false;
		m_cbxWaveformSize.ImageList = null;
		m_cbxWaveformSize.Location = new System.Drawing.Point(166, 27);
		m_cbxWaveformSize.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		m_cbxWaveformSize.MinimumSize = new System.Drawing.Size(0, 20);
		m_cbxWaveformSize.Name = "m_cbxWaveformSize";
		m_cbxWaveformSize.SelectedIndex = -1;
		m_cbxWaveformSize.SelectedItem = null;
		m_cbxWaveformSize.SelectedValue = null;
		m_cbxWaveformSize.Size = new System.Drawing.Size(176, 20);
		m_cbxWaveformSize.Sorted = false;
		m_cbxWaveformSize.TabIndex = 9;
		m_cbxWaveformSize.UseAutoDropDownWidth = true;
		m_cbxWaveformSize.UseAutoFill = true;
		m_lblWaveformMaxFullDisplay.AutoSize = true;
		m_lblWaveformMaxFullDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lblWaveformMaxFullDisplay.Location = new System.Drawing.Point(3, 124);
		m_lblWaveformMaxFullDisplay.Name = "m_lblWaveformMaxFullDisplay";
		m_lblWaveformMaxFullDisplay.Size = new System.Drawing.Size(158, 24);
		m_lblWaveformMaxFullDisplay.TabIndex = 10;
		m_lblWaveformMaxFullDisplay.Text = "MaxAmplitude [phys]";
		m_lblWaveformMaxFullDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		m_lblWaveformUseCustomFullDisplayRange.AutoSize = true;
		m_lblWaveformUseCustomFullDisplayRange.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lblWaveformUseCustomFullDisplayRange.Location = new System.Drawing.Point(3, 72);
		m_lblWaveformUseCustomFullDisplayRange.Name = "m_lblWaveformUseCustomFullDisplayRange";
		m_lblWaveformUseCustomFullDisplayRange.Size = new System.Drawing.Size(158, 26);
		m_lblWaveformUseCustomFullDisplayRange.TabIndex = 14;
		m_lblWaveformUseCustomFullDisplayRange.Text = "Use Custom Full Display";
		m_lblWaveformUseCustomFullDisplayRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		m_txtWaveformOutputName.AutoSize = true;
		m_txtWaveformOutputName.Dock = System.Windows.Forms.DockStyle.Fill;
		m_txtWaveformOutputName.Enabled = true;
		m_txtWaveformOutputName.FieldReadOnly = false;
		m_txtWaveformOutputName.InformationMessage = "";
		m_txtWaveformOutputName.IsForwardNavigation = false;
		m_txtWaveformOutputName.Location = new System.Drawing.Point(166, 3);
		m_txtWaveformOutputName.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		m_txtWaveformOutputName.Name = "m_txtWaveformOutputName";
		m_txtWaveformOutputName.NavigationName = null;
		m_txtWaveformOutputName.ReadOnly = false;
		m_txtWaveformOutputName.ShowNavigation = true;
		m_txtWaveformOutputName.Size = new System.Drawing.Size(176, 20);
		m_txtWaveformOutputName.TabIndex = 2;
		m_txtWaveformOutputName.UseSystemPasswordChar = false;
		m_txtWaveformOutputName.Leave += OnWaveformOutputNameLeave;
		m_lblWaveformName.AutoSize = true;
		m_lblWaveformName.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lblWaveformName.Location = new System.Drawing.Point(3, 0);
		m_lblWaveformName.Name = "m_lblWaveformName";
		m_lblWaveformName.Size = new System.Drawing.Size(158, 24);
		m_lblWaveformName.TabIndex = 0;
		m_lblWaveformName.Text = "OutputName";
		m_lblWaveformName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		m_lblWaveformSize.AutoSize = true;
		m_lblWaveformSize.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lblWaveformSize.Location = new System.Drawing.Point(3, 24);
		m_lblWaveformSize.Name = "m_lblWaveformSize";
		m_lblWaveformSize.Size = new System.Drawing.Size(158, 24);
		m_lblWaveformSize.TabIndex = 6;
		m_lblWaveformSize.Text = "WaveformSize";
		m_lblWaveformSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		m_lblSamplingDuration.AutoSize = true;
		m_lblSamplingDuration.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lblSamplingDuration.Location = new System.Drawing.Point(3, 48);
		m_lblSamplingDuration.Name = "m_lblSamplingDuration";
		m_lblSamplingDuration.Size = new System.Drawing.Size(158, 24);
		m_lblSamplingDuration.TabIndex = 8;
		m_lblSamplingDuration.Text = "Sampling duration [s]";
		m_lblSamplingDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		m_tlpRight.AutoSize = true;
		m_tlpRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		m_tlpRight.ColumnCount = 3;
		m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
		m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
		m_tlpRight.Controls.Add(m_labelControlHelpOverlap, 2, 3);
		m_tlpRight.Controls.Add(m_lantariaTextBoxOverlap, 0, 3);
		m_tlpRight.Controls.Add(m_labelOverlap, 0, 3);
		m_tlpRight.Controls.Add(m_labelControlHelpUpdateRate, 1, 2);
		m_tlpRight.Controls.Add(m_lantariaTextBoxUpdateRate, 1, 2);
		m_tlpRight.Controls.Add(m_labelUpdateRate, 0, 2);
		m_tlpRight.Controls.Add(m_lblOutputId, 0, 1);
		m_tlpRight.Controls.Add(m_txtOutputId, 1, 1);
		m_tlpRight.Controls.Add(m_pvbWaveformMinFullDisplay, 1, 6);
		m_tlpRight.Controls.Add(m_cbSignalInverted, 1, 4);
		m_tlpRight.Controls.Add(m_edbWaveformState, 1, 0);
		m_tlpRight.Controls.Add(m_lblSignalInverted, 0, 4);
		m_tlpRight.Controls.Add(m_lblWaveformEnabled, 0, 0);
		m_tlpRight.Controls.Add(m_lblWaveformMinFullDisplay, 0, 6);
		m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
		m_tlpRight.Location = new System.Drawing.Point(365, 0);
		m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
		m_tlpRight.Name = "m_tlpRight";
		m_tlpRight.RowCount = 7;
		m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
		m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
		m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24f));
		m_tlpRight.Size = new System.Drawing.Size(345, 148);
		m_tlpRight.TabIndex = 22;
		m_labelControlHelpOverlap.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_labelControlHelpOverlap.Appearance.Image = ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties.Resources.img_help;
		m_labelControlHelpOverlap.Location = new System.Drawing.Point(323, 76);
		m_labelControlHelpOverlap.MinimumSize = new System.Drawing.Size(19, 19);
		m_labelControlHelpOverlap.Name = "m_labelControlHelpOverlap";
		m_labelControlHelpOverlap.Size = new System.Drawing.Size(19, 19);
		m_labelControlHelpOverlap.TabIndex = 41;
		m_labelControlHelpOverlap.ToolTip = "See help for details on overlap";
		m_lantariaTextBoxOverlap.AutoSize = true;
		m_lantariaTextBoxOverlap.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lantariaTextBoxOverlap.Enabled = true;
		m_lantariaTextBoxOverlap.FieldReadOnly = false;
		m_lantariaTextBoxOverlap.InformationMessage = "";
		m_lantariaTextBoxOverlap.IsForwardNavigation = false;
		m_lantariaTextBoxOverlap.Location = new System.Drawing.Point(91, 76);
		m_lantariaTextBoxOverlap.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		m_lantariaTextBoxOverlap.MinimumSize = new System.Drawing.Size(0, 20);
		m_lantariaTextBoxOverlap.Name = "m_lantariaTextBoxOverlap";
		m_lantariaTextBoxOverlap.NavigationName = null;
		m_lantariaTextBoxOverlap.ReadOnly = true;
		m_lantariaTextBoxOverlap.ShowNavigation = true;
		m_lantariaTextBoxOverlap.Size = new System.Drawing.Size(226, 21);
		m_lantariaTextBoxOverlap.TabIndex = 40;
		m_lantariaTextBoxOverlap.TabStop = false;
		m_lantariaTextBoxOverlap.UseSystemPasswordChar = false;
		m_labelOverlap.AutoSize = true;
		m_labelOverlap.Dock = System.Windows.Forms.DockStyle.Fill;
		m_labelOverlap.Location = new System.Drawing.Point(3, 73);
		m_labelOverlap.Name = "m_labelOverlap";
		m_labelOverlap.Size = new System.Drawing.Size(83, 25);
		m_labelOverlap.TabIndex = 39;
		m_labelOverlap.Text = "Overlap [%]";
		m_labelOverlap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		m_labelControlHelpUpdateRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
		m_labelControlHelpUpdateRate.Appearance.Image = ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties.Resources.img_help;
		m_labelControlHelpUpdateRate.Location = new System.Drawing.Point(323, 51);
		m_labelControlHelpUpdateRate.MinimumSize = new System.Drawing.Size(19, 19);
		m_labelControlHelpUpdateRate.Name = "m_labelControlHelpUpdateRate";
		m_labelControlHelpUpdateRate.Size = new System.Drawing.Size(19, 19);
		m_labelControlHelpUpdateRate.TabIndex = 38;
		m_labelControlHelpUpdateRate.ToolTip = "See help for details on update rate";
		m_lantariaTextBoxUpdateRate.AutoSize = true;
		m_lantariaTextBoxUpdateRate.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lantariaTextBoxUpdateRate.Enabled = true;
		m_lantariaTextBoxUpdateRate.FieldReadOnly = false;
		m_lantariaTextBoxUpdateRate.InformationMessage = "";
		m_lantariaTextBoxUpdateRate.IsForwardNavigation = false;
		m_lantariaTextBoxUpdateRate.Location = new System.Drawing.Point(91, 51);
		m_lantariaTextBoxUpdateRate.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		m_lantariaTextBoxUpdateRate.MinimumSize = new System.Drawing.Size(0, 20);
		m_lantariaTextBoxUpdateRate.Name = "m_lantariaTextBoxUpdateRate";
		m_lantariaTextBoxUpdateRate.NavigationName = null;
		m_lantariaTextBoxUpdateRate.ReadOnly = true;
		m_lantariaTextBoxUpdateRate.ShowNavigation = true;
		m_lantariaTextBoxUpdateRate.Size = new System.Drawing.Size(226, 21);
		m_lantariaTextBoxUpdateRate.TabIndex = 35;
		m_lantariaTextBoxUpdateRate.TabStop = false;
		m_lantariaTextBoxUpdateRate.UseSystemPasswordChar = false;
		m_labelUpdateRate.AutoSize = true;
		m_labelUpdateRate.Dock = System.Windows.Forms.DockStyle.Fill;
		m_labelUpdateRate.Location = new System.Drawing.Point(3, 48);
		m_labelUpdateRate.Name = "m_labelUpdateRate";
		m_labelUpdateRate.Size = new System.Drawing.Size(83, 25);
		m_labelUpdateRate.TabIndex = 34;
		m_labelUpdateRate.Text = "Update rate [s]";
		m_labelUpdateRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		m_lblOutputId.AutoSize = true;
		m_lblOutputId.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lblOutputId.Location = new System.Drawing.Point(3, 24);
		m_lblOutputId.Name = "m_lblOutputId";
		m_lblOutputId.Size = new System.Drawing.Size(83, 24);
		m_lblOutputId.TabIndex = 33;
		m_lblOutputId.Text = "Output Id";
		m_lblOutputId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		m_txtOutputId.AutoSize = true;
		m_tlpRight.SetColumnSpan(m_txtOutputId, 2);
		m_txtOutputId.Dock = System.Windows.Forms.DockStyle.Fill;
		m_txtOutputId.EnabledToolTip = "Use Output Name instead.";
		m_txtOutputId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		m_txtOutputId.Location = new System.Drawing.Point(92, 27);
		m_txtOutputId.Name = "m_txtOutputId";
		m_txtOutputId.Size = new System.Drawing.Size(250, 18);
		m_txtOutputId.TabIndex = 32;
		m_pvbWaveformMinFullDisplay.AutoSize = true;
		m_tlpRight.SetColumnSpan(m_pvbWaveformMinFullDisplay, 2);
		m_pvbWaveformMinFullDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
		m_pvbWaveformMinFullDisplay.Location = new System.Drawing.Point(91, 127);
		m_pvbWaveformMinFullDisplay.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		m_pvbWaveformMinFullDisplay.Name = "m_pvbWaveformMinFullDisplay";
		m_pvbWaveformMinFullDisplay.PhysicalQuantity = null;
		m_pvbWaveformMinFullDisplay.ReadOnly = false;
		m_pvbWaveformMinFullDisplay.Size = new System.Drawing.Size(251, 20);
		m_pvbWaveformMinFullDisplay.TabIndex = 25;
		m_cbSignalInverted.ButtonProperties.BorderOffset = 2;
		m_cbSignalInverted.Checked = true;
		m_cbSignalInverted.CheckState = System.Windows.Forms.CheckState.Checked;
		m_tlpRight.SetColumnSpan(m_cbSignalInverted, 2);
		m_cbSignalInverted.Dock = System.Windows.Forms.DockStyle.Fill;
		m_cbSignalInverted.Location = new System.Drawing.Point(92, 101);
		m_cbSignalInverted.MinimumSize = new System.Drawing.Size(0, 20);
		m_cbSignalInverted.Name = "m_cbSignalInverted";
		m_cbSignalInverted.Size = new System.Drawing.Size(250, 20);
		m_cbSignalInverted.TabIndex = 23;
		m_cbSignalInverted.Visible = false;
		m_edbWaveformState.AutoSize = true;
		m_tlpRight.SetColumnSpan(m_edbWaveformState, 2);
		m_edbWaveformState.Dock = System.Windows.Forms.DockStyle.Fill;
		m_edbWaveformState.Location = new System.Drawing.Point(91, 3);
		m_edbWaveformState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
		m_edbWaveformState.Name = "m_edbWaveformState";
		m_edbWaveformState.Size = new System.Drawing.Size(251, 20);
		m_edbWaveformState.TabIndex = 22;
        m_edbWaveformState.Value = false;
		m_lblSignalInverted.AutoSize = true;
		m_lblSignalInverted.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lblSignalInverted.Location = new System.Drawing.Point(3, 98);
		m_lblSignalInverted.Name = "m_lblSignalInverted";
		m_lblSignalInverted.Size = new System.Drawing.Size(83, 26);
		m_lblSignalInverted.TabIndex = 4;
		m_lblSignalInverted.Text = "Signal invert";
		m_lblSignalInverted.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		m_lblSignalInverted.Visible = false;
		m_lblWaveformEnabled.AutoSize = true;
		m_lblWaveformEnabled.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lblWaveformEnabled.Location = new System.Drawing.Point(3, 0);
		m_lblWaveformEnabled.Name = "m_lblWaveformEnabled";
		m_lblWaveformEnabled.Size = new System.Drawing.Size(83, 24);
		m_lblWaveformEnabled.TabIndex = 2;
		m_lblWaveformEnabled.Text = "State";
		m_lblWaveformEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		m_lblWaveformMinFullDisplay.AutoSize = true;
		m_lblWaveformMinFullDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
		m_lblWaveformMinFullDisplay.Location = new System.Drawing.Point(3, 124);
		m_lblWaveformMinFullDisplay.Name = "m_lblWaveformMinFullDisplay";
		m_lblWaveformMinFullDisplay.Size = new System.Drawing.Size(83, 24);
		m_lblWaveformMinFullDisplay.TabIndex = 24;
		m_lblWaveformMinFullDisplay.Text = "MinAmplitude";
		m_lblWaveformMinFullDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		m_waveformSizeWatcher.ValueChanged += OnWaveformSizeValueChanged;
		m_bandwidthWatcher.ValueChanged += OnBandwidthChanged;
		m_samplingModeWatcher.ValueChanged += OnSamplingModeChanged;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.AutoSize = true;
		base.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		base.Controls.Add(m_grpWaveform);
		base.Name = "XmcWaveformDataEntitySetup";
		base.Size = new System.Drawing.Size(716, 167);
		m_grpWaveform.ResumeLayout(false);
		m_grpWaveform.PerformLayout();
		m_tableWaveform.ResumeLayout(false);
		m_tableWaveform.PerformLayout();
		m_tlpLeft.ResumeLayout(false);
		m_tlpLeft.PerformLayout();
		m_tlpRight.ResumeLayout(false);
		m_tlpRight.PerformLayout();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
