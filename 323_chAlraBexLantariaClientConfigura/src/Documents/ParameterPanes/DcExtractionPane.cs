/*
 * Edits one DC extraction object in a WinForms parameter pane. The constructor builds the controls
 * and fills the mode combo box. RegisterControls ties each editor to the controls manager with its
 * roles. BindParameters takes the object from the base pane and binds two watchers to it, whose
 * change handlers refresh the offset box's physical quantity. BindParameters also passes the
 * object to the nested variable setup. UnbindParameters reverses these steps.
 */
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Resources;
using System;
using System.ComponentModel;
using System.Linq;
using Nevron.UI.WinForm.Controls;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls;
using ch.AlraBex.Lantaria.Controls;
namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes;
[ToolboxItem(false)]
public class DcExtractionPane : ParameterBasePane
{
	/// <summary>
	/// Fixed list of modes the combo box offers, added in this order.
	/// </summary>
	private static readonly XmcDcExtractionMode[] m_availableModes = new XmcDcExtractionMode[2]
	{
		XmcDcExtractionMode.ElectricalValue,
		XmcDcExtractionMode.PhysicalValue
	};

	private IContainer components = null;

	private TableLayoutPanel m_tableMain;

	private NGroupBox m_grpExtraction;

	private TableLayoutPanel m_tableExtraction;

	private Label m_lblState;

	private Label m_lblName;

	private LantariaTextBox m_txtName;

	private XmcStaticDataEntitiesSetup m_variableSetup;

	private LantariaEnabledDisabledBox m_edbState;

	private LantariaComboBox m_cbxMode;

	private LantariaCheckBox m_ckbInvert;

	private Label m_lblInvert;

	private Label m_lblOffset;

	private Label m_lblMode;

	private LantariaPhysicalValueBox m_pvbOffset;

	private BindingWatcher m_modeWatcher;

	private TableLayoutPanel m_tlpRight;

	private TableLayoutPanel m_tlpLeft;

	private BindingWatcher m_offsetWatcher;

	public DcExtractionPane()
	{
		InitializeComponent();
		// Has to run after InitializeComponent, which creates m_cbxMode.
		PopulateModeComboBox();
	}

	public override void ApplyAccessRights()
	{
		base.ApplyAccessRights();
		m_variableSetup.ApplyAccessRights();
	}

	protected override void BindParameters()
	{
		XmcDcExtraction xmcDcExtraction = GetObject<XmcDcExtraction>();
		// The offset box gets the object's quantity before the base binding runs. With no object
		// it is cleared to null.
		m_pvbOffset.PhysicalQuantity = xmcDcExtraction?.PhysicalQuantity;
		base.BindParameters();
		Binder.Bind(xmcDcExtraction, StringTable.Get(34295), m_modeWatcher, true);
		Binder.Bind(xmcDcExtraction, StringTable.Get(34279), m_offsetWatcher, true);
		m_variableSetup.ExtractionProcessing = xmcDcExtraction;
		// The mode can only be edited when the processing block is dynamic. A null object leaves
		// the combo box disabled.
		m_cbxMode.Enabled = xmcDcExtraction?.ProcessingBlock is XmcDynamicProcessingBlock;
	}

	protected override void UnbindParameters()
	{
		XmcDcExtraction xmcDcExtraction = GetObject<XmcDcExtraction>();
		// Unbinds the watchers in reverse order of binding, then detaches the object from the
		// nested setup.
		Binder.Unbind(xmcDcExtraction, StringTable.Get(34200), m_offsetWatcher);
		Binder.Unbind(xmcDcExtraction, StringTable.Get(34193), m_modeWatcher);
		m_variableSetup.ExtractionProcessing = null;
		base.UnbindParameters();
		// Re-enables the combo box so the next bind starts from its default state.
		m_cbxMode.Enabled = true;
	}

	protected override void RegisterControls()
	{
		Type type = typeof(XmcDcExtraction);
		base.ControlsManager.RegisterControl(m_txtName, StringTable.Get(34179), type, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]
		{
			LantariaAccessRightsDefinitions.LantariaRole.Admin
		});
		base.ControlsManager.RegisterControl(m_edbState, StringTable.Get(34232), type, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[2]
		{
			LantariaAccessRightsDefinitions.LantariaRole.Admin,
			default(LantariaAccessRightsDefinitions.LantariaRole)
		});
		base.ControlsManager.RegisterControl(m_cbxMode, StringTable.Get(34220), type, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]
		{
			LantariaAccessRightsDefinitions.LantariaRole.Admin
		});
		base.ControlsManager.RegisterControl(m_ckbInvert, StringTable.Get(34215), type, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]
		{
			LantariaAccessRightsDefinitions.LantariaRole.Admin
		});
		base.ControlsManager.RegisterControl(m_pvbOffset, StringTable.Get(34142), type, BindingType.ReadWrite, new LantariaAccessRightsDefinitions.LantariaRole[1]
		{
			LantariaAccessRightsDefinitions.LantariaRole.Admin
		});
		// The nested setup registers its own controls with the same manager.
		m_variableSetup.RegisterControls(base.ControlsManager);
	}

	private void PopulateModeComboBox()
	{
		// Each item shows the localized mode text, and its Tag holds the enum value.
		m_availableModes.ForEach(delegate(XmcDcExtractionMode m)
		{
			m_cbxMode.ListBoxItems.Add(new NListBoxItem
			{
				Text = m.ToLocalizedString(),
				Tag = m
			});
		});
	}

	/// <summary>
	/// A mode change can change the object's physical quantity. The offset box is updated, and the
	/// nested setup is told so it can refresh too.
	/// </summary>
	private void OnModeChanged(IBindable sender, BindableValueChangedArgs args)
	{
		XmcDcExtraction xmcDcExtraction = GetObject<XmcDcExtraction>();
		m_pvbOffset.PhysicalQuantity = xmcDcExtraction?.PhysicalQuantity;
		m_variableSetup.NotifyPhysicalValueChanged();
	}

	/// <summary>
	/// Same quantity refresh as for a mode change, but the nested setup is not notified.
	/// </summary>
	private void OnOffsetChanged(IBindable sender, BindableValueChangedArgs args)
	{
		XmcDcExtraction xmcDcExtraction = GetObject<XmcDcExtraction>();
		m_pvbOffset.PhysicalQuantity = xmcDcExtraction?.PhysicalQuantity;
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
	/// Builds the layout. The main table holds the extraction group above the variable setup, and
	/// the group splits into a left and a right table. It also hooks both watchers' ValueChanged
	/// events to their handlers.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DcExtractionPane));
		m_tableMain = new TableLayoutPanel();
		m_grpExtraction = new NGroupBox();
		m_tableExtraction = new TableLayoutPanel();
		m_tlpRight = new TableLayoutPanel();
		m_lblInvert = new Label();
		m_lblState = new Label();
		m_edbState = new LantariaEnabledDisabledBox();
		m_ckbInvert = new LantariaCheckBox();
		m_tlpLeft = new TableLayoutPanel();
		m_lblName = new Label();
		m_lblMode = new Label();
		m_txtName = new LantariaTextBox();
		m_lblOffset = new Label();
		m_cbxMode = new LantariaComboBox();
		m_pvbOffset = new LantariaPhysicalValueBox();
		m_variableSetup = new XmcStaticDataEntitiesSetup();
		m_modeWatcher = new BindingWatcher();
		m_offsetWatcher = new BindingWatcher();
		m_tableMain.SuspendLayout();
		((Control)(object)m_grpExtraction).SuspendLayout();
		m_tableExtraction.SuspendLayout();
		m_tlpRight.SuspendLayout();
		m_tlpLeft.SuspendLayout();
		SuspendLayout();
		componentResourceManager.ApplyResources(m_tableMain, StringTable.Get(34135));
		m_tableMain.Controls.Add(m_grpExtraction, 0, 0);
		m_tableMain.Controls.Add(m_variableSetup, 0, 1);
		m_tableMain.Name = StringTable.Get(34135);
        m_grpExtraction.Controls.Add(m_tableExtraction);
		componentResourceManager.ApplyResources(m_grpExtraction, StringTable.Get(34115));
        m_grpExtraction.Name = StringTable.Get(34115);
		((GroupBox)(object)m_grpExtraction).TabStop = false;
		componentResourceManager.ApplyResources(m_tableExtraction, StringTable.Get(34163));
		m_tableExtraction.Controls.Add(m_tlpRight, 2, 0);
		m_tableExtraction.Controls.Add(m_tlpLeft, 0, 0);
		m_tableExtraction.Name = StringTable.Get(34163);
		componentResourceManager.ApplyResources(m_tlpRight, StringTable.Get(34145));
		m_tlpRight.Controls.Add(m_lblInvert, 0, 1);
		m_tlpRight.Controls.Add(m_lblState, 0, 0);
		m_tlpRight.Controls.Add(m_edbState, 1, 0);
		m_tlpRight.Controls.Add(m_ckbInvert, 1, 1);
		m_tlpRight.Name = StringTable.Get(34145);
		componentResourceManager.ApplyResources(m_lblInvert, StringTable.Get(34078));
		m_lblInvert.Name = StringTable.Get(34078);
		componentResourceManager.ApplyResources(m_lblState, StringTable.Get(34058));
		m_lblState.Name = StringTable.Get(34058);
		componentResourceManager.ApplyResources(m_edbState, StringTable.Get(34055));
		m_edbState.Name = StringTable.Get(34055);
		m_edbState.Value = false;
		((NCheckBox)(object)m_ckbInvert).ButtonProperties.BorderOffset = 2;
		componentResourceManager.ApplyResources(m_ckbInvert, StringTable.Get(34108));
		m_ckbInvert.Name = StringTable.Get(34108);
		componentResourceManager.ApplyResources(m_tlpLeft, StringTable.Get(34088));
		m_tlpLeft.Controls.Add(m_lblName, 0, 0);
		m_tlpLeft.Controls.Add(m_lblMode, 0, 1);
		m_tlpLeft.Controls.Add(m_txtName, 1, 0);
		m_tlpLeft.Controls.Add(m_lblOffset, 0, 2);
		m_tlpLeft.Controls.Add(m_cbxMode, 1, 1);
		m_tlpLeft.Controls.Add(m_pvbOffset, 1, 2);
		m_tlpLeft.Name = StringTable.Get(34088);
		componentResourceManager.ApplyResources(m_lblName, StringTable.Get(34086));
		m_lblName.Name = StringTable.Get(34086);
		componentResourceManager.ApplyResources(m_lblMode, StringTable.Get(34012));
		m_lblMode.Name = StringTable.Get(34012);
		componentResourceManager.ApplyResources(m_txtName, StringTable.Get(33994));
		m_txtName.FieldReadOnly = false;
		m_txtName.InformationMessage = "";
		m_txtName.IsForwardNavigation = false;
		m_txtName.Name = StringTable.Get(33994);
		m_txtName.NavigationName = null;
		m_txtName.ReadOnly = false;
		m_txtName.ShowNavigation = false;
		m_txtName.UseSystemPasswordChar = false;
		componentResourceManager.ApplyResources(m_lblOffset, StringTable.Get(33984));
		m_lblOffset.Name = StringTable.Get(33984);
		componentResourceManager.ApplyResources(m_cbxMode, StringTable.Get(34044));
		m_cbxMode.DropDownWidth = 0;
		m_cbxMode.Editable = false;
		m_cbxMode.FieldReadOnly = false;
		m_cbxMode.ImageList = null;
		m_cbxMode.Name = StringTable.Get(34044);
		m_cbxMode.SelectedIndex = -1;
		m_cbxMode.SelectedItem = null;
		m_cbxMode.SelectedValue = null;
		m_cbxMode.Sorted = false;
		m_cbxMode.UseAutoDropDownWidth = true;
		m_cbxMode.UseAutoFill = true;
		componentResourceManager.ApplyResources(m_pvbOffset, StringTable.Get(34026));
		m_pvbOffset.Name = StringTable.Get(34026);
		m_pvbOffset.PhysicalQuantity = null;
		m_pvbOffset.ReadOnly = false;
		componentResourceManager.ApplyResources(m_variableSetup, StringTable.Get(34022));
		m_variableSetup.ExtractionProcessing = null;
		m_variableSetup.Name = StringTable.Get(34022);
		m_modeWatcher.ValueChanged += OnModeChanged;
		m_offsetWatcher.ValueChanged += OnOffsetChanged;
		componentResourceManager.ApplyResources(this, StringTable.Get(33942));
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(m_tableMain);
		base.MinimumSize = new System.Drawing.Size(650, 782);
		base.Name = StringTable.Get(33928);
		m_tableMain.ResumeLayout(false);
		((Control)(object)m_grpExtraction).ResumeLayout(false);
		m_tableExtraction.ResumeLayout(false);
		m_tlpRight.ResumeLayout(false);
		m_tlpRight.PerformLayout();
		m_tlpLeft.ResumeLayout(false);
		m_tlpLeft.PerformLayout();
		ResumeLayout(false);
	}
}
