/*
 * Provides the WinForms editor pane for an OPC data entity: its name, state, description, OPC tag,
 * physical quantity, unit, rectifier, full-display min/max, scale factor, offset and alarms.
 * RegisterControls maps each control to an entity property and role. BindParameters and
 * UnbindParameters attach and detach one entity, prepare the two physical-value boxes, and watch
 * the entity's PhysicalQuantity through m_entityPhysicalQuantityWatcher. Picking a physical
 * quantity refills the unit list and may swap the rectifier list between its phase and non-phase
 * sets. The OPC tag button opens a browser built from the owning device's settings and writes the
 * chosen item id back to the entity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Opc.Properties;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using static ch.AlraBex.Lantaria.Extensions;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Service;
using NLog;
using ch.AlraBex.Lantaria.Utility;
using ch.AlraBex.Lantaria.Opc.Utils.Browser;
using Role = ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions.LantariaRole;

namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.Documents.ParameterPanes
{
	/// <summary>
	/// Edits one OpcDataEntity at a time, fetched through GetObject&lt;OpcDataEntity&gt;() on each
	/// bind, unbind and event.
	/// </summary>
	public class OpcDataEntityPane : ParameterBasePane
	{
	    #region Constructor

        public OpcDataEntityPane()
        {
            // InitializeComponent must run first because InitializeComponentsProperties subscribes
            // to events on controls that InitializeComponent creates.
            InitializeComponent();
            InitializeComponentsProperties();
        }

        #endregion

        #region Public Overridden methods

        public override void ApplyAccessRights()
        {
            base.ApplyAccessRights();
            // The alarm control is a composite with its own controls, so it receives access rights
            // through its own call after the base pane's.
            m_alarmControl.ApplyAccessRights();
        }

        #endregion

        #region Protected Overridden methods

        protected override void BindParameters()
        {
            var entity = GetObject<OpcDataEntity>();

            // With no old quantity, the rectifier list is always rebuilt: phase rectifiers if the
            // entity's quantity is Phase, otherwise non-phase ones. If the entity has no quantity,
            // the combo's selected value is used, and failing that the non-phase list.
            PopulateRectifierComboBox(newPhysicalQuantity: entity.PhysicalQuantity);
            m_pvxFullDisplayMax.PhysicalQuantity = entity.PhysicalQuantity;
            m_pvxFullDisplayMin.PhysicalQuantity = entity.PhysicalQuantity;
            // Both boxes stay read-only while the entity has no physical quantity;
            // OnPhysicalQuantityComboBoxValueChanged unlocks them once a quantity is selected.
            m_pvxFullDisplayMax.ReadOnly = entity.PhysicalQuantity == null;
            m_pvxFullDisplayMin.ReadOnly = entity.PhysicalQuantity == null;
            // Watches the entity's PhysicalQuantity so that OnEntityPhysicalQuantityChanged can
            // pulse Rectifier whenever it changes.
            Binder.Bind(entity, nameof(DataEntity.PhysicalQuantity), entity.GetType(), m_entityPhysicalQuantityWatcher, true);
            m_alarmControl.BindAlarms(entity);

            // The base binding runs last, after the rectifier items and box quantities have been
            // set up for this entity.
            base.BindParameters();
        }

        protected override void UnbindParameters()
        {
            // Undoes BindParameters in roughly reverse order: base bindings first, then the pane's
            // own setup.
            base.UnbindParameters();

            var entity = GetObject<OpcDataEntity>();

            m_pvxFullDisplayMax.PhysicalQuantity = null;
            m_pvxFullDisplayMin.PhysicalQuantity = null;
            m_pvxFullDisplayMax.ReadOnly = false;
            m_pvxFullDisplayMin.ReadOnly = false;
            Binder.Unbind(entity, nameof(DataEntity.PhysicalQuantity), entity.GetType(), m_entityPhysicalQuantityWatcher);
            m_alarmControl.UnbindAlarms(entity);
            // Leaves the rectifier combo empty until the next BindParameters rebuilds it for the
            // next entity.
            m_cbxRectifier.ListBoxItems.Clear();
        }

        protected override void RegisterControls()
        {
            var entryType = typeof(OpcDataEntity);

            ControlsManager.RegisterControl(
                //a control assign to a field in a Pane
                m_txtName,
                //the concerned field in the Entity
                nameof(DataEntity.Name),
                //the entry type that supports the above field
                entryType,
                //BidingType, one for sending the value to the target and one for receiving only
                BindingType.ReadWrite,
                //User Role assigned to the chanel. If the user is inside the role, allow, if not, do not show
                Role.Configurator);

            // This is the only registration that passes two roles, Role.Any and Role.Configurator.
            ControlsManager.RegisterControl(m_edbState, nameof(DataEntity.IsDisabled), entryType, BindingType.ReadWrite, Role.Any, Role.Configurator);
            ControlsManager.RegisterControl(m_txtDescription, nameof(DataEntity.Description), entryType, BindingType.ReadWrite, Role.Configurator);
            ControlsManager.RegisterControl(m_txtOpcTag, nameof(OpcDataEntity.OpcTagName), entryType, BindingType.ReadWrite, Role.Configurator);
            ControlsManager.RegisterControl(m_cbxPhysicalQuantity, nameof(DataEntity.PhysicalQuantity), entryType, BindingType.ReadWrite, Role.Configurator);
            ControlsManager.RegisterControl(m_cbxUnit, nameof(OpcDataEntity.Unit), entryType, BindingType.ReadWrite, Role.Configurator);
            ControlsManager.RegisterControl(m_cbxRectifier, nameof(OpcDataEntity.Rectifier), entryType, BindingType.ReadWrite, Role.Configurator);
            ControlsManager.RegisterControl(m_pvxFullDisplayMax, nameof(OpcDataEntity.MaxFullDisplayValue), entryType, BindingType.ReadWrite, Role.Configurator);
            ControlsManager.RegisterControl(m_pvxFullDisplayMin, nameof(OpcDataEntity.MinFullDisplayValue), entryType, BindingType.ReadWrite, Role.Configurator);
            ControlsManager.RegisterControl(m_txtScaleFactor, nameof(OpcDataEntity.ScaleFactor), entryType, BindingType.ReadWrite, Role.Configurator);
            ControlsManager.RegisterControl(m_txtOffset, nameof(OpcDataEntity.Offset), entryType, BindingType.ReadWrite, Role.Configurator);
            // The browse button is tied to no property and uses BindingType.None; it is registered
            // only so the Configurator role applies to it.
            ControlsManager.RegisterControl(m_btnOpcTag, null, entryType, BindingType.None, Role.Configurator);
            // The alarm control registers its own inner controls with this pane's ControlsManager.
            m_alarmControl.RegisterControls(ControlsManager);
        }

        #endregion

        #region Event Handlers

        private void OnOpcTagButtonClick(object sender, EventArgs e)
        {
            try
            {
                var entity = GetObject<OpcDataEntity>();
                // The connection and credentials come from the device that owns the entity's
                // processing block, not from fields on this pane.
                var device = entity.ProcessingBlock.Device;

                // Two separate credential sets are built, one for the client side and one for the
                // OPC server. Each uses the parameterless configuration when its
                // default-authentication flag is set, and otherwise the device's user name,
                // password and domain.
                var clientSecurityConfiguration = device.UseDefaultAuthentication
                    ? new OpcBrowserSecurityInformationConfiguration()
                    : new OpcBrowserSecurityInformationConfiguration(device.UserName, device.UserPassword, device.UserDomain);

                var opcServerSecurityConfiguration = device.UseOpcServerDefaultAuthentication
                    ? new OpcBrowserSecurityInformationConfiguration()
                    : new OpcBrowserSecurityInformationConfiguration(device.OpcServerUserName, device.OpcServerUserPassword, device.OpcServerUserDomain);

                // A new dialog is created on every click and kept in _opcBrowser, replacing the
                // previous one.
                _opcBrowser = new OpcBrowserDialog(device.HostNameOrAddress, device.OpcServerName, clientSecurityConfiguration, opcServerSecurityConfiguration);

                if (_opcBrowser.ShowDialog() == DialogResult.OK)
                {
                    // The tag changes only when the dialog returns OK; cancelling leaves the
                    // entity untouched.
                    entity.OpcTagName = _opcBrowser.SelectedOpcItem.ItemId;
                    // The value is written to the entity directly rather than through m_txtOpcTag,
                    // so the binder is pulsed on OpcTagName.
                    Binder.Pulse(entity, nameof(OpcDataEntity.OpcTagName));
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);  // Log the full stack trace for the troubleshooter.
                // Every failure on this path is shown to the user and swallowed: a missing device,
                // building the dialog, or browsing.
                LantariaMessageBox.ShowUnhandledError(this, Properties.Resources.BrowseOpcServer_MessageBox_Message_UnknownError, ex);
            }
        }

        //The event that is triggered when the data is changing
        private void OnPhysicalQuantityComboBoxValueChanged(IBindable sender, BindableValueChangedArgs e)
        {
            // A null or non-PhysicalQuantity value goes to the else branch, which only locks the
            // boxes and leaves the unit and rectifier lists as they are.
            if (e.Value is PhysicalQuantity physicalQuantity)
            {
                m_cbxUnit.PopulateUnit(physicalQuantity);
                // The max box still holds the previous quantity here, so it serves as the old
                // quantity; this must run before the next line overwrites it. Example: old Phase,
                // newly selected non-phase quantity gives the non-phase list; two non-phase
                // quantities in a row leave the list unchanged.
                PopulateRectifierComboBox(m_pvxFullDisplayMax.PhysicalQuantity);
                m_pvxFullDisplayMax.PhysicalQuantity = physicalQuantity;
                m_pvxFullDisplayMin.PhysicalQuantity = physicalQuantity;
                m_pvxFullDisplayMax.ReadOnly = false;
                m_pvxFullDisplayMin.ReadOnly = false;
            }
            else
            {
                m_pvxFullDisplayMax.ReadOnly = true;
                m_pvxFullDisplayMin.ReadOnly = true;
            }
        }

        //The event that is triggered when the data is changing
        private void OnUnitComboBoxValueChanged(IBindable sender, BindableValueChangedArgs e)
        {
            if (e.Value is Unit unit)
            {
                // Only a Unit value updates the label, formatting the resource text with the
                // unit's symbol; any other value keeps the previous text.
                m_lblOffsetUnit.Text = string.Format(Properties.Resources.HarwareEntityPane_m_lblOffsetUnit, unit.Symbol);
            }
        }

        //The event that is triggered when the data is changing
        private void OnEntityPhysicalQuantityChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // Makes the rectifier binding re-read the entity's Rectifier after its physical
            // quantity changes, so the combo shows a value against the current list.
            Binder.Pulse(GetObject<OpcDataEntity>(), nameof(OpcDataEntity.Rectifier));
        }

        #endregion

        #region private methods

        /// <summary>
        /// Sets rectifiers only when the list must change; it stays null when no rebuild is needed,
        /// and the combo then keeps its items and selection.
        /// </summary>
        private void PopulateRectifierComboBox(PhysicalQuantity oldPhysicalQuantity = null, PhysicalQuantity newPhysicalQuantity = null)
        {
	        // Determine if we need to clear out the rectifier combo box.
	        IEnumerable<Rectifier> rectifiers = null;
	        // An explicit new quantity wins over the combo's current selection.
	        var selectedPhysicalQuantity = newPhysicalQuantity ?? m_cbxPhysicalQuantity.SelectedValue as PhysicalQuantity;
	        
	        if (selectedPhysicalQuantity != null)
	        {
		        // With a known old quantity, the list is rebuilt only when the change crosses
		        // between Phase and non-Phase; a change within the same side leaves rectifiers
		        // null.
		        if (oldPhysicalQuantity != null)
		        {
			        // Only load these rectifiers if the Physical Quantity was changed.
			        if (oldPhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase) && !selectedPhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase))
			        {
				        rectifiers = GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers;
			        }
			        else if (selectedPhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase) && !oldPhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase))
			        {
				        rectifiers = GenericSupportedRectifiersHelper.SupportedPhaseRectifiers;
			        }
		        }
		        else
		        {
			        // Without an old quantity there is nothing to compare, so the list is chosen
			        // from the selected quantity alone.
			        rectifiers = selectedPhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase)
				        ? GenericSupportedRectifiersHelper.SupportedPhaseRectifiers
				        : GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers;
		        }
	        }
	        else
	        {
		        // Populate the non phase list if the UI is submitted without the physical quantity;
				// this is of course for validation purposes.
				rectifiers = GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers;
	        }

	        // A null list means the current items remain valid.
	        if (rectifiers != null)
	        {
		        m_cbxRectifier.ListBoxItems.Clear();

		        // Add "None" item.
		        var none = new NListBoxItem {Text = Properties.Resources.Msg_None, Tag = null};
		        // "None" always comes first with a null Tag, so index 0 stands for no rectifier.
		        m_cbxRectifier.ListBoxItems.Add(none);

		        // Rectifiers are listed by name so the order does not depend on the helper's
		        // collection.
		        foreach (var rectifier in rectifiers.OrderBy(r => r.Name))
		        {
			        var item = new NListBoxItem {Text = rectifier.Name, Tag = rectifier};
			        m_cbxRectifier.ListBoxItems.Add(item);
		        }

		        // Every rebuild resets the selection to "None", dropping any rectifier picked
		        // earlier on the combo.
		        m_cbxRectifier.SelectedIndex = 0;
	        }
        }

        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Designer Methods

        private void InitializeComponentsProperties()
        {
            // The entity watcher's handler is wired inside InitializeComponent; these three
            // handlers are added here instead.
            m_cbxPhysicalQuantity.ValueChanged += OnPhysicalQuantityComboBoxValueChanged;
            m_cbxUnit.ValueChanged += OnUnitComboBoxValueChanged;
            m_btnOpcTag.Click += OnOpcTagButtonClick;
        }

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpcDataEntityPane));
		m_txtOpcServerName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
		m_txtHostNameOrAdress = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
		m_pnlUp = new Nevron.UI.WinForm.Controls.NUIPanel();
		m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
		m_grpAlarms = new Nevron.UI.WinForm.Controls.NGroupBox();
		m_alarmControl = new ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.AlarmsSetupControl();
		m_txtScaleFactor = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
		m_lblOffset = new System.Windows.Forms.Label();
		m_lblScaleFactor = new System.Windows.Forms.Label();
		m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
		m_lblState = new System.Windows.Forms.Label();
		m_cbxRectifier = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
		m_grpFullDisplayMode = new Nevron.UI.WinForm.Controls.NGroupBox();
		m_tableFullDisplay = new System.Windows.Forms.TableLayoutPanel();
		m_pvxFullDisplayMax = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
		m_lblFullDisplayMax = new System.Windows.Forms.Label();
		m_pvxFullDisplayMin = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
		m_lblFullDisplayMin = new System.Windows.Forms.Label();
		m_lblUnit = new System.Windows.Forms.Label();
		m_cbxUnit = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
		m_cbxPhysicalQuantity = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
		m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
		m_lblPhysicalQuantity = new System.Windows.Forms.Label();
		m_lblOpcTag = new System.Windows.Forms.Label();
		m_lblName = new System.Windows.Forms.Label();
		m_lblRectifier = new System.Windows.Forms.Label();
		m_tableOpcTag = new System.Windows.Forms.TableLayoutPanel();
		m_txtOpcTag = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
		m_btnOpcTag = new Nevron.UI.WinForm.Controls.NButton();
		m_tableOffset = new System.Windows.Forms.TableLayoutPanel();
		m_txtOffset = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
		m_lblOffsetUnit = new System.Windows.Forms.Label();
		m_splitter = new Nevron.UI.WinForm.Controls.NSplitter();
		m_pnlDown = new Nevron.UI.WinForm.Controls.NUIPanel();
		m_tableDescription = new System.Windows.Forms.TableLayoutPanel();
		m_lblDescription = new System.Windows.Forms.Label();
		m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
		m_entityPhysicalQuantityWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
		m_pnlUp.SuspendLayout();
		m_tlpMain.SuspendLayout();
		m_grpAlarms.SuspendLayout();
		m_grpFullDisplayMode.SuspendLayout();
		m_tableFullDisplay.SuspendLayout();
		m_tableOpcTag.SuspendLayout();
		m_tableOffset.SuspendLayout();
		m_pnlDown.SuspendLayout();
		m_tableDescription.SuspendLayout();
		SuspendLayout();
		// 
		// m_txtOpcServerName
		// 
		resources.ApplyResources(m_txtOpcServerName, "m_txtOpcServerName");
		m_txtOpcServerName.FieldReadOnly = false;
		m_txtOpcServerName.InformationMessage = "";
		m_txtOpcServerName.IsForwardNavigation = false;
		m_txtOpcServerName.Name = "m_txtOpcServerName";
		m_txtOpcServerName.NavigationName = null;
		m_txtOpcServerName.ReadOnly = false;
		m_txtOpcServerName.ShowNavigation = false;
		m_txtOpcServerName.UseSystemPasswordChar = false;
		// 
		// m_txtHostNameOrAdress
		// 
		resources.ApplyResources(m_txtHostNameOrAdress, "m_txtHostNameOrAdress");
		m_txtHostNameOrAdress.FieldReadOnly = false;
		m_txtHostNameOrAdress.InformationMessage = "";
		m_txtHostNameOrAdress.IsForwardNavigation = false;
		m_txtHostNameOrAdress.Name = "m_txtHostNameOrAdress";
		m_txtHostNameOrAdress.NavigationName = null;
		m_txtHostNameOrAdress.ReadOnly = false;
		m_txtHostNameOrAdress.ShowNavigation = false;
		m_txtHostNameOrAdress.UseSystemPasswordChar = false;
		// 
		// m_pnlUp
		// 
		m_pnlUp.Border.Style = Nevron.UI.BorderStyle3D.Flat;
		m_pnlUp.Controls.Add(m_tlpMain);
		resources.ApplyResources(m_pnlUp, "m_pnlUp");
		m_pnlUp.Name = "m_pnlUp";
		m_pnlUp.UseCustomScrollBars = true;
		// 
		// m_tlpMain
		// 
		resources.ApplyResources(m_tlpMain, "m_tlpMain");
		m_tlpMain.Controls.Add(m_grpAlarms, 0, 5);
		m_tlpMain.Controls.Add(m_txtScaleFactor, 1, 3);
		m_tlpMain.Controls.Add(m_lblOffset, 3, 3);
		m_tlpMain.Controls.Add(m_lblScaleFactor, 0, 3);
		m_tlpMain.Controls.Add(m_edbState, 4, 0);
		m_tlpMain.Controls.Add(m_lblState, 3, 0);
		m_tlpMain.Controls.Add(m_cbxRectifier, 4, 2);
		m_tlpMain.Controls.Add(m_grpFullDisplayMode, 0, 4);
		m_tlpMain.Controls.Add(m_lblUnit, 0, 2);
		m_tlpMain.Controls.Add(m_cbxUnit, 1, 2);
		m_tlpMain.Controls.Add(m_cbxPhysicalQuantity, 4, 1);
		m_tlpMain.Controls.Add(m_txtName, 1, 0);
		m_tlpMain.Controls.Add(m_lblPhysicalQuantity, 3, 1);
		m_tlpMain.Controls.Add(m_lblOpcTag, 0, 1);
		m_tlpMain.Controls.Add(m_lblName, 0, 0);
		m_tlpMain.Controls.Add(m_lblRectifier, 3, 2);
		m_tlpMain.Controls.Add(m_tableOpcTag, 1, 1);
		m_tlpMain.Controls.Add(m_tableOffset, 4, 3);
		m_tlpMain.Name = "m_tlpMain";
		// 
		// m_grpAlarms
		// 
		m_tlpMain.SetColumnSpan(m_grpAlarms, 5);
		m_grpAlarms.Controls.Add(m_alarmControl);
		resources.ApplyResources(m_grpAlarms, "m_grpAlarms");
		m_grpAlarms.Name = "m_grpAlarms";
		m_grpAlarms.TabStop = false;
		// 
		// m_alarmControl
		// 
		resources.ApplyResources(m_alarmControl, "m_alarmControl");
		m_alarmControl.Name = "m_alarmControl";
		// 
		// m_txtScaleFactor
		// 
		resources.ApplyResources(m_txtScaleFactor, "m_txtScaleFactor");
		m_txtScaleFactor.FieldReadOnly = false;
		m_txtScaleFactor.InformationMessage = "";
		m_txtScaleFactor.IsForwardNavigation = false;
		m_txtScaleFactor.Max = 3.4028234663852886E+38D;
		m_txtScaleFactor.Min = -3.4028234663852886E+38D;
		m_txtScaleFactor.Name = "m_txtScaleFactor";
		m_txtScaleFactor.NavigationName = null;
		m_txtScaleFactor.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Single;
		m_txtScaleFactor.ReadOnly = false;
		m_txtScaleFactor.ShowNavigation = false;
		m_txtScaleFactor.UseSystemPasswordChar = false;
		// 
		// m_lblOffset
		// 
		resources.ApplyResources(m_lblOffset, "m_lblOffset");
		m_lblOffset.Name = "m_lblOffset";
		// 
		// m_lblScaleFactor
		// 
		resources.ApplyResources(m_lblScaleFactor, "m_lblScaleFactor");
		m_lblScaleFactor.Name = "m_lblScaleFactor";
		// 
		// m_edbState
		// 
		resources.ApplyResources(m_edbState, "m_edbState");
		m_edbState.Name = "m_edbState";
		m_edbState.Value = false;
		// 
		// m_lblState
		// 
		resources.ApplyResources(m_lblState, "m_lblState");
		m_lblState.Name = "m_lblState";
		// 
		// m_cbxRectifier
		// 
		resources.ApplyResources(m_cbxRectifier, "m_cbxRectifier");
		m_cbxRectifier.DropDownWidth = 0;
		m_cbxRectifier.Editable = false;
		m_cbxRectifier.FieldReadOnly = false;
		m_cbxRectifier.ImageList = null;
		m_cbxRectifier.Name = "m_cbxRectifier";
		m_cbxRectifier.SelectedIndex = -1;
		m_cbxRectifier.SelectedItem = null;
		m_cbxRectifier.SelectedValue = null;
		m_cbxRectifier.Sorted = false;
		m_cbxRectifier.UseAutoDropDownWidth = true;
		m_cbxRectifier.UseAutoFill = true;
		// 
		// m_grpFullDisplayMode
		// 
		m_tlpMain.SetColumnSpan(m_grpFullDisplayMode, 5);
		m_grpFullDisplayMode.Controls.Add(m_tableFullDisplay);
		resources.ApplyResources(m_grpFullDisplayMode, "m_grpFullDisplayMode");
		m_grpFullDisplayMode.Name = "m_grpFullDisplayMode";
		m_grpFullDisplayMode.TabStop = false;
		// 
		// m_tableFullDisplay
		// 
		resources.ApplyResources(m_tableFullDisplay, "m_tableFullDisplay");
		m_tableFullDisplay.Controls.Add(m_pvxFullDisplayMax, 4, 0);
		m_tableFullDisplay.Controls.Add(m_lblFullDisplayMax, 3, 0);
		m_tableFullDisplay.Controls.Add(m_pvxFullDisplayMin, 1, 0);
		m_tableFullDisplay.Controls.Add(m_lblFullDisplayMin, 0, 0);
		m_tableFullDisplay.Name = "m_tableFullDisplay";
		// 
		// m_pvxFullDisplayMax
		// 
		resources.ApplyResources(m_pvxFullDisplayMax, "m_pvxFullDisplayMax");
		m_pvxFullDisplayMax.Name = "m_pvxFullDisplayMax";
		m_pvxFullDisplayMax.PhysicalQuantity = null;
		m_pvxFullDisplayMax.ReadOnly = false;
		// 
		// m_lblFullDisplayMax
		// 
		resources.ApplyResources(m_lblFullDisplayMax, "m_lblFullDisplayMax");
		m_lblFullDisplayMax.Name = "m_lblFullDisplayMax";
		// 
		// m_pvxFullDisplayMin
		// 
		resources.ApplyResources(m_pvxFullDisplayMin, "m_pvxFullDisplayMin");
		m_pvxFullDisplayMin.Name = "m_pvxFullDisplayMin";
		m_pvxFullDisplayMin.PhysicalQuantity = null;
		m_pvxFullDisplayMin.ReadOnly = false;
		// 
		// m_lblFullDisplayMin
		// 
		resources.ApplyResources(m_lblFullDisplayMin, "m_lblFullDisplayMin");
		m_lblFullDisplayMin.Name = "m_lblFullDisplayMin";
		// 
		// m_lblUnit
		// 
		resources.ApplyResources(m_lblUnit, "m_lblUnit");
		m_lblUnit.Name = "m_lblUnit";
		// 
		// m_cbxUnit
		// 
		resources.ApplyResources(m_cbxUnit, "m_cbxUnit");
		m_cbxUnit.DropDownWidth = 0;
		m_cbxUnit.Editable = false;
		m_cbxUnit.FieldReadOnly = false;
		m_cbxUnit.ImageList = null;
		m_cbxUnit.Name = "m_cbxUnit";
		m_cbxUnit.SelectedIndex = -1;
		m_cbxUnit.SelectedItem = null;
		m_cbxUnit.SelectedValue = null;
		m_cbxUnit.Sorted = false;
		m_cbxUnit.UseAutoDropDownWidth = true;
		m_cbxUnit.UseAutoFill = true;
		// 
		// m_cbxPhysicalQuantity
		// 
		resources.ApplyResources(m_cbxPhysicalQuantity, "m_cbxPhysicalQuantity");
		m_cbxPhysicalQuantity.DropDownWidth = 0;
		m_cbxPhysicalQuantity.Editable = false;
		m_cbxPhysicalQuantity.FieldReadOnly = false;
		m_cbxPhysicalQuantity.ImageList = null;
		m_cbxPhysicalQuantity.Name = "m_cbxPhysicalQuantity";
		m_cbxPhysicalQuantity.SelectedIndex = -1;
		m_cbxPhysicalQuantity.SelectedItem = null;
		m_cbxPhysicalQuantity.SelectedValue = null;
		m_cbxPhysicalQuantity.Sorted = true;
		m_cbxPhysicalQuantity.UseAutoDropDownWidth = true;
		m_cbxPhysicalQuantity.UseAutoFill = true;
		// 
		// m_txtName
		// 
		resources.ApplyResources(m_txtName, "m_txtName");
		m_txtName.FieldReadOnly = false;
		m_txtName.InformationMessage = "";
		m_txtName.IsForwardNavigation = false;
		m_txtName.Name = "m_txtName";
		m_txtName.NavigationName = null;
		m_txtName.ReadOnly = false;
		m_txtName.ShowNavigation = false;
		m_txtName.UseSystemPasswordChar = false;
		// 
		// m_lblPhysicalQuantity
		// 
		resources.ApplyResources(m_lblPhysicalQuantity, "m_lblPhysicalQuantity");
		m_lblPhysicalQuantity.Name = "m_lblPhysicalQuantity";
		// 
		// m_lblOpcTag
		// 
		resources.ApplyResources(m_lblOpcTag, "m_lblOpcTag");
		m_lblOpcTag.Name = "m_lblOpcTag";
		// 
		// m_lblName
		// 
		resources.ApplyResources(m_lblName, "m_lblName");
		m_lblName.Name = "m_lblName";
		// 
		// m_lblRectifier
		// 
		resources.ApplyResources(m_lblRectifier, "m_lblRectifier");
		m_lblRectifier.Name = "m_lblRectifier";
		// 
		// m_tableOpcTag
		// 
		resources.ApplyResources(m_tableOpcTag, "m_tableOpcTag");
		m_tableOpcTag.Controls.Add(m_txtOpcTag, 0, 0);
		m_tableOpcTag.Controls.Add(m_btnOpcTag, 1, 0);
		m_tableOpcTag.Name = "m_tableOpcTag";
		// 
		// m_txtOpcTag
		// 
		resources.ApplyResources(m_txtOpcTag, "m_txtOpcTag");
		m_txtOpcTag.FieldReadOnly = false;
		m_txtOpcTag.InformationMessage = "";
		m_txtOpcTag.IsForwardNavigation = false;
		m_txtOpcTag.Name = "m_txtOpcTag";
		m_txtOpcTag.NavigationName = null;
		m_txtOpcTag.ReadOnly = false;
		m_txtOpcTag.ShowNavigation = false;
		m_txtOpcTag.UseSystemPasswordChar = false;
		// 
		// m_btnOpcTag
		// 
		resources.ApplyResources(m_btnOpcTag, "m_btnOpcTag");
		m_btnOpcTag.Name = "m_btnOpcTag";
		m_btnOpcTag.UseVisualStyleBackColor = false;
		// 
		// m_tableOffset
		// 
		resources.ApplyResources(m_tableOffset, "m_tableOffset");
		m_tableOffset.Controls.Add(m_txtOffset, 0, 0);
		m_tableOffset.Controls.Add(m_lblOffsetUnit, 1, 0);
		m_tableOffset.Name = "m_tableOffset";
		// 
		// m_txtOffset
		// 
		resources.ApplyResources(m_txtOffset, "m_txtOffset");
		m_txtOffset.FieldReadOnly = false;
		m_txtOffset.InformationMessage = "";
		m_txtOffset.IsForwardNavigation = false;
		m_txtOffset.Max = 3.4028234663852886E+38D;
		m_txtOffset.Min = -3.4028234663852886E+38D;
		m_txtOffset.Name = "m_txtOffset";
		m_txtOffset.NavigationName = null;
		m_txtOffset.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Single;
		m_txtOffset.ReadOnly = false;
		m_txtOffset.ShowNavigation = false;
		m_txtOffset.UseSystemPasswordChar = false;
		// 
		// m_lblOffsetUnit
		// 
		resources.ApplyResources(m_lblOffsetUnit, "m_lblOffsetUnit");
		m_lblOffsetUnit.Name = "m_lblOffsetUnit";
		// 
		// m_splitter
		// 
		resources.ApplyResources(m_splitter, "m_splitter");
		m_splitter.Name = "m_splitter";
		m_splitter.TabStop = false;
		// 
		// m_pnlDown
		// 
		m_pnlDown.Border.Style = Nevron.UI.BorderStyle3D.Flat;
		m_pnlDown.Controls.Add(m_tableDescription);
		resources.ApplyResources(m_pnlDown, "m_pnlDown");
		m_pnlDown.Name = "m_pnlDown";
		m_pnlDown.UseCustomScrollBars = true;
		// 
		// m_tableDescription
		// 
		resources.ApplyResources(m_tableDescription, "m_tableDescription");
		m_tableDescription.Controls.Add(m_lblDescription, 0, 0);
		m_tableDescription.Controls.Add(m_txtDescription, 0, 1);
		m_tableDescription.Name = "m_tableDescription";
		// 
		// m_lblDescription
		// 
		resources.ApplyResources(m_lblDescription, "m_lblDescription");
		m_lblDescription.Name = "m_lblDescription";
		// 
		// m_txtDescription
		// 
		resources.ApplyResources(m_txtDescription, "m_txtDescription");
		m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
		m_txtDescription.IsCut = false;
		m_txtDescription.Name = "m_txtDescription";
		m_txtDescription.SelectionNumbered = false;
		m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
		m_txtDescription.Value = "";
		// 
		// OpcDataEntityPane
		// 
		m_entityPhysicalQuantityWatcher.ValueChanged += OnEntityPhysicalQuantityChanged;
		resources.ApplyResources(this, "$this");
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(m_pnlUp);
		Controls.Add(m_splitter);
		Controls.Add(m_pnlDown);
		MinimumSize = new System.Drawing.Size(410, 300);
		Name = "OpcDataEntityPane";
		m_pnlUp.ResumeLayout(false);
		m_tlpMain.ResumeLayout(false);
		m_tlpMain.PerformLayout();
		m_grpAlarms.ResumeLayout(false);
		m_grpFullDisplayMode.ResumeLayout(false);
		m_tableFullDisplay.ResumeLayout(false);
		m_tableFullDisplay.PerformLayout();
		m_tableOpcTag.ResumeLayout(false);
		m_tableOffset.ResumeLayout(false);
		m_tableOffset.PerformLayout();
		m_pnlDown.ResumeLayout(false);
		m_tableDescription.ResumeLayout(false);
		m_tableDescription.PerformLayout();
		ResumeLayout(false);
	}

		#endregion Designer Methods

		#region Fields

		/// <summary>
		/// Holds the most recent browser dialog; it is reassigned on each browse click.
		/// </summary>
		private OpcBrowserDialog _opcBrowser;
        /// <summary>
        /// One logger is shared by every instance of this pane; it is named after the class.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(OpcDataEntityPane).Name);

		private System.ComponentModel.IContainer components = null;
		private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtOpcServerName;
		private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtHostNameOrAdress;
		private NUIPanel m_pnlUp;
		private TableLayoutPanel m_tlpMain;
		private NGroupBox m_grpAlarms;
		private AlarmsSetupControl m_alarmControl;
		private ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox m_txtScaleFactor;
		private Label m_lblOffset;
		private Label m_lblScaleFactor;
		private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_edbState;
		private Label m_lblState;
		private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxRectifier;
		private NGroupBox m_grpFullDisplayMode;
		private TableLayoutPanel m_tableFullDisplay;
		private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvxFullDisplayMax;
		private Label m_lblFullDisplayMax;
		private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvxFullDisplayMin;
		private Label m_lblFullDisplayMin;
		private Label m_lblUnit;
		private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxUnit;
		private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxPhysicalQuantity;
		private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtName;
		private Label m_lblPhysicalQuantity;
		private Label m_lblOpcTag;
		private Label m_lblName;
		private Label m_lblRectifier;
		private TableLayoutPanel m_tableOpcTag;
		private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtOpcTag;
		private NButton m_btnOpcTag;
		private TableLayoutPanel m_tableOffset;
		private ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox m_txtOffset;
		private Label m_lblOffsetUnit;
		private NSplitter m_splitter;
		private NUIPanel m_pnlDown;
		private TableLayoutPanel m_tableDescription;
		private Label m_lblDescription;
		private ch.AlraBex.Lantaria.Controls.LantariaRichTextBox m_txtDescription;
		/// <summary>
		/// Bound to the entity's PhysicalQuantity only between BindParameters and UnbindParameters;
		/// its ValueChanged event drives OnEntityPhysicalQuantityChanged.
		/// </summary>
		private BindingWatcher m_entityPhysicalQuantityWatcher;

		#endregion Fields
	}
}
