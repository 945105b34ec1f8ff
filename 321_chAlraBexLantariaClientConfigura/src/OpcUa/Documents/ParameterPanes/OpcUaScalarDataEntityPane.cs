/*
 * Edits one OpcUaScalarDataEntity through a WinForms parameter pane whose controls are tied to the
 * entity's properties by name and by access role. Binding fills the rectifier list from the
 * entity's physical quantity, sets the quantity on the full display min and max boxes, binds the
 * alarm control, and builds an OPC UA node browser from the owning device's connection settings.
 * The physical quantity and unit combo boxes then keep the unit list, rectifier list, min and max
 * boxes and offset label in step with the user's choice. A binding watcher on the entity's
 * PhysicalQuantity pulses MaxFullDisplayValue so those fields are revalidated. Unbinding undoes
 * this state in reverse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Dialogs;
using ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Properties;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.OpcUa.Utils;
using ch.AlraBex.Lantaria.Winform.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Documents.ParameterPanes
{
    public class OpcUaScalarDataEntityPane : ParameterBasePane
    {
        #region Fields

        /// <summary>
        /// Shared by all instances; InitializeNodesBrowser uses it to log when browser loading
        /// finishes and when browser creation throws.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcUaScalarDataEntityPane));

        /// <summary>
        /// Holds designer-created components and is disposed together with the node browser in
        /// Dispose.
        /// </summary>
        private IContainer components;// Required designer variable.

        /// <summary>
        /// Owned by this pane and disposed by it. It is null whenever the device has no server URL,
        /// and BindParameters then disables the Browse button. OnButtonBrowseClick hands the same
        /// instance to the dialog's view model.
        /// </summary>
        private OpcUaServerNodesBrowser _nodesBrowser;

        #endregion

        #region Constructors

        public OpcUaScalarDataEntityPane()
        {
            // Must run before the handlers below are attached, because the combo boxes are created
            // inside InitializeComponent.
            InitializeComponent();

            // Handle the comboBoxList selection to fill the unit
            _comboBoxPhysicalQuantity.ValueChanged += OnPhysicalQuantityComboBoxValueChanged;
            // The unit handler only rewrites the offset label; unit list contents are set by the
            // physical quantity handler through PopulateUnit.
            _comboBoxUnit.ValueChanged += OnUnitComboBoxValueChanged;
        }

        #endregion

        #region Public Methods and Operators

        /// <inherit />
        public override void ApplyAccessRights()
        {
            base.ApplyAccessRights();

            // The alarm control gets the same call after the base pane, so its own controls follow
            // the current access rights too.
            _alarmControl.ApplyAccessRights();
        }

        #endregion

        #region Methods

        /// <inherit />
        protected override void BindParameters()
        {
            // PopulateRectifierComboBox gets no old quantity here, so it always rebuilds the list.
            // If the entity has no physical quantity, the method falls back to the combo box's
            // current selection, or to the non-phase rectifiers when nothing is selected.
            var opcUaScalarDataEntity = GetObject<OpcUaScalarDataEntity>();

            // Rectifiers
            PopulateRectifierComboBox(newPhysicalQuantity: opcUaScalarDataEntity.PhysicalQuantity);

            // The full display mode min and max value must have the same physical quantity/unit as the entity.
            _physicalValueBoxFullDisplayMax.PhysicalQuantity = opcUaScalarDataEntity.PhysicalQuantity;
            _physicalValueBoxFullDisplayMin.PhysicalQuantity = opcUaScalarDataEntity.PhysicalQuantity;

            // Without a physical quantity, the min and max boxes are locked. This matches the else
            // branch of OnPhysicalQuantityComboBoxValueChanged.
            _physicalValueBoxFullDisplayMax.ReadOnly = opcUaScalarDataEntity.PhysicalQuantity == null;
            _physicalValueBoxFullDisplayMin.ReadOnly = opcUaScalarDataEntity.PhysicalQuantity == null;

            // When the entity's physical quantity change, then full display min/max and tool tips (alarms) must be revalidated
            Binder.Bind(opcUaScalarDataEntity, nameof(opcUaScalarDataEntity.PhysicalQuantity),
                        opcUaScalarDataEntity.GetType(), _entityPhysicalQuantityWatcher, true);

            // Alarms
            _alarmControl.BindAlarms(opcUaScalarDataEntity);

            // The device comes from the entity's processing block. A browser created for the same
            // settings on an earlier bind is reused, not rebuilt.
            InitializeNodesBrowser(opcUaScalarDataEntity.OpcUaProcessingBlock.Device);
            // Enabled only when InitializeNodesBrowser left a browser, which it does not when the
            // server URL is null or empty.
            _buttonBrowse.Enabled = _nodesBrowser != null;

            // Called after the pane-specific setup above, whose order must stay the same.
            base.BindParameters();
        }

        /// <inherit />
        protected override void UnbindParameters()
        {
            base.UnbindParameters();

            // The entity is still needed after the base unbind, because the watcher and alarm
            // unbind calls must use the same object that was bound.
            var opcUaScalarDataEntity = GetObject<OpcUaScalarDataEntity>();

            // Unbind the full display mode min and max value
            _physicalValueBoxFullDisplayMax.PhysicalQuantity = null;
            _physicalValueBoxFullDisplayMin.PhysicalQuantity = null;
            // Reset to editable with no quantity, so that the next BindParameters starts from a
            // neutral state before applying the new entity's quantity.
            _physicalValueBoxFullDisplayMax.ReadOnly = false;
            _physicalValueBoxFullDisplayMin.ReadOnly = false;

            // Unbind self
            Binder.Unbind(opcUaScalarDataEntity, nameof(opcUaScalarDataEntity.PhysicalQuantity), opcUaScalarDataEntity.GetType(), _entityPhysicalQuantityWatcher);

            // Unbind alarms
            _alarmControl.UnbindAlarms(opcUaScalarDataEntity);

            // Removes the rectifiers and the None entry. BindParameters rebuilds them because it
            // passes no old quantity.
            _comboBoxRectifier.ListBoxItems.Clear();
        }

        /// <inherit />
        protected override void RegisterControls()
        {
            // Every registration below uses this type, so each property name is looked up on
            // OpcUaScalarDataEntity.
            var myType = typeof(OpcUaScalarDataEntity);

            ControlsManager.RegisterControl(_textBoxName, nameof(OpcUaScalarDataEntity.Name), myType,  BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Service);
            // The only control here that the Master role may use in addition to Service. Every
            // other registration is limited to Service.
            ControlsManager.RegisterControl(_enabledDisabledBoxState, nameof(OpcUaScalarDataEntity.IsDisabled), myType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Master, LantariaAccessRightsDefinitions.LantariaRole.Service);
            ControlsManager.RegisterControl(_richTextBoxDescription, nameof(OpcUaScalarDataEntity.Description), myType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Service);
            ControlsManager.RegisterControl(_textBoxOpcUaNode, nameof(OpcUaScalarDataEntity.OpcUaNode), myType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Service);
            ControlsManager.RegisterControl(_comboBoxPhysicalQuantity,  nameof(OpcUaScalarDataEntity.PhysicalQuantity), myType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Service);
            ControlsManager.RegisterControl(_comboBoxUnit, nameof(OpcUaScalarDataEntity.Unit), myType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Service);
            ControlsManager.RegisterControl(_comboBoxRectifier, nameof(OpcUaScalarDataEntity.Rectifier), myType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Service);
            ControlsManager.RegisterControl(_physicalValueBoxFullDisplayMax, nameof(OpcUaScalarDataEntity.MaxFullDisplayValue), myType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Service);
            ControlsManager.RegisterControl(_physicalValueBoxFullDisplayMin, nameof(OpcUaScalarDataEntity.MinFullDisplayValue), myType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Service);
            ControlsManager.RegisterControl(_numericTextBoxScaleFactor, nameof(OpcUaScalarDataEntity.ScaleFactor), myType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Service);
            ControlsManager.RegisterControl(_numericTextBoxOffset, nameof(OpcUaScalarDataEntity.Offset), myType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Service);

            // Cannot register buttonBrowse as a binding here
            ControlsManager.RegisterControl(_buttonBrowse, nameof(OpcUaDataEntity.OpcUaNode), myType, BindingType.None, LantariaAccessRightsDefinitions.LantariaRole.Service);
            // The alarm control adds its own controls to the same ControlsManager, so they share
            // the pane's registration and access handling.
            _alarmControl.RegisterControls(ControlsManager);
        }

        /// <inherit />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The browser is not part of the components container, so it must be disposed here
                // explicitly.
                _nodesBrowser?.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the <see cref="OpcUaServerNodesBrowser"/> with the <see cref="OpcUaDevice"/> connection settings.
        /// </summary>
        /// <remarks>
        /// A browser that already uses the same settings is kept. Otherwise a new browser is created,
        /// which then loads the OpcUaServer's nodes tree asynchronously.
        /// </remarks>
        /// <param name="opcUaDevice"> The <see cref="OpcUaDevice"/> that represents the current server connection settings. </param>
        private void InitializeNodesBrowser(OpcUaDevice opcUaDevice)
        {
            // A null or empty URL means there is nothing to browse. Any earlier browser is
            // disposed and the field is cleared so the Browse button gets disabled.
            if (string.IsNullOrEmpty(opcUaDevice.OpcUaServerUrl))
            {
                // Disable the Browse button when no OPC UA Server is configured
                _nodesBrowser?.Dispose();
                _nodesBrowser = null;
                return;
            }

            if (_nodesBrowser != null)
            {
                // A browser whose device has the same settings is kept, which avoids loading the
                // server's node tree again on each rebind.
                if (_nodesBrowser.OpcUaDevice.HasSameSettings(opcUaDevice))
                    return;

                // The old browser is disposed before its replacement is created, so only one
                // browser per pane is alive.
                _nodesBrowser.Dispose();
            }

            try
            {
                _nodesBrowser = new OpcUaServerNodesBrowser();
                // Initialize returns a task, so loading continues after this method returns.
                // ContinueWith with no options runs the log line whether the task completes,
                // faults or is cancelled. Only exceptions thrown synchronously reach the catch
                // below.
                _nodesBrowser.Initialize(opcUaDevice)
                             .ContinueWith(_ => { _logger.Debug("Node Browser loaded all event types information."); });
            }
            catch (Exception e)
            {
                _logger.Error(e, "Error occurs when browsing the OpcUa Server with the URL {0}", opcUaDevice.OpcUaServerUrl);
            }
        }

        /// <summary>
        /// The new quantity defaults to the combo box's selected value. The old quantity decides
        /// whether the list must change: only a switch into or out of Phase rebuilds it. For
        /// example, old Phase and new non-Phase give the non-phase rectifiers. Old non-Phase and
        /// new non-Phase leave the rectifier list as it is, with its current selection. With no old
        /// quantity, the list is chosen by whether the new quantity is Phase.
        /// </summary>
        private void PopulateRectifierComboBox(PhysicalQuantity oldPhysicalQuantity = null, PhysicalQuantity newPhysicalQuantity = null)
        {
            // Stays null when the old and new quantities are on the same side of Phase. The block
            // at the end then does nothing.
            IEnumerable<Rectifier> rectifiers = null;
            PhysicalQuantity physicalQuantity = (newPhysicalQuantity ?? _comboBoxPhysicalQuantity.SelectedValue as PhysicalQuantity);

            // With no quantity known from either source, the non-phase rectifiers are offered.
            if (physicalQuantity != null)
            {
                if (oldPhysicalQuantity != null)
                {
                    if (oldPhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase) && (!physicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase)))
                        rectifiers = GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers;
                    else if ((physicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase)) && (!oldPhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase)))
                        rectifiers = GenericSupportedRectifiersHelper.SupportedPhaseRectifiers;
                }
                else
                    rectifiers = (physicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase) ? GenericSupportedRectifiersHelper.SupportedPhaseRectifiers : GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers);
            }
            else
                rectifiers = GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers;

            if (rectifiers != null)
            {
                // Items are cleared first so a rebuild never adds to the previous list.
                _comboBoxRectifier.ListBoxItems.Clear();

                // <None> case
                var noneItem = new Nevron.UI.WinForm.Controls.NListBoxItem
                {
                    Text = Properties.Resources.Msg_None,
                    Tag = null
                };

                // The None entry always comes first, and its Tag is null, so picking it stands for
                // having no rectifier.
                _comboBoxRectifier.ListBoxItems.Add(noneItem);

                // Others
                foreach (var rectifier in rectifiers.OrderBy(r => r.Name))
                {
                    // Rectifiers are sorted by Name, each item showing the name and carrying the
                    // rectifier itself in Tag.
                    var item = new Nevron.UI.WinForm.Controls.NListBoxItem
                    {
                        Text = rectifier.Name,
                        Tag = rectifier
                    };

                    _comboBoxRectifier.ListBoxItems.Add(item);
                }

                // Each rebuild selects None, so any earlier rectifier choice is dropped when the
                // list changes between phase and non-phase.
                _comboBoxRectifier.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Defines what to do when the NButton 'Browse' is clicked: open the opcUaNodesBrowser dialog.
        /// </summary>
        /// <param name="sender"> the object which sent the request. </param>
        /// <param name="e"> the arguments of the call. </param>
        private void OnButtonBrowseClick(object sender, EventArgs e)
        {
            // Fetched before the dialog opens, so the selected path is written to the entity bound
            // at click time.
            var entity = GetObject<OpcUaScalarDataEntity>();

            // The dialog works on the pane's shared browser, which may still be loading its tree
            // asynchronously.
            var vm = new OpcUaNodesBrowserViewModel(_nodesBrowser);
            var dialog = new OpcUaNodesBrowserDialog(vm, OpcUaSelectionFilters.DataEntitiesSelectionFilter);

            // The entity changes only on OK; cancelling leaves OpcUaNode untouched.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The property is set directly on the entity. The pulse that follows lets controls
                // bound to OpcUaNode, such as the node text box, pick up the new path.
                entity.OpcUaNode = vm.SelectedNodeInfo.GetPath();
                Binder.Pulse(entity, nameof(entity.OpcUaNode));
            }
        }

        /// <summary>
        /// Defines what to do when the physical quantity is changed: update the unit associated with the physical quantity.
        /// </summary>
        /// <param name="sender"> the object which sent the request. </param>
        /// <param name="e"> the arguments of the call. </param>
        private void OnPhysicalQuantityComboBoxValueChanged(IBindable sender, BindableValueChangedArgs e)
        {
            // Any value that is not a PhysicalQuantity, such as null, makes the min and max boxes
            // read-only.
            if (e.Value is PhysicalQuantity physicalQuantity)
            {
                // The unit combo box is refilled with the units of the newly selected quantity.
                _comboBoxUnit.PopulateUnit(physicalQuantity);
                // Must run before the max box is updated below, because the max box still holds
                // the previous quantity, which serves as the old value. The new value comes from
                // the combo box's selection.
                PopulateRectifierComboBox(oldPhysicalQuantity: _physicalValueBoxFullDisplayMax.PhysicalQuantity);

                _physicalValueBoxFullDisplayMax.PhysicalQuantity = physicalQuantity;
                _physicalValueBoxFullDisplayMin.PhysicalQuantity = physicalQuantity;
                // With a quantity selected, the min and max boxes become editable and display
                // values in that quantity.
                _physicalValueBoxFullDisplayMax.ReadOnly = false;
                _physicalValueBoxFullDisplayMin.ReadOnly = false;
            }
            else
            {
                _physicalValueBoxFullDisplayMax.ReadOnly = true;
                _physicalValueBoxFullDisplayMin.ReadOnly = true;
            }
        }

        /// <summary>
        /// Defines what to do when the unit is changed: update the label text of the offset to display the good unit symbol.
        /// </summary>
        /// <param name="sender"> the object which sent the request. </param>
        /// <param name="e"> the arguments of the call. </param>
        private void OnUnitComboBoxValueChanged(IBindable sender, BindableValueChangedArgs e)
        {
            // Label text is prefix resource, unit symbol, then suffix resource. Values that are
            // not a Unit leave the label unchanged.
            if (e.Value is Unit unit)
                _labelOffsetUnit.Text = Properties.Resources.Title_ScalarDataEntityPane_Offset + unit.Symbol + Properties.Resources.Title_ScalarDataEntityPane_OffsetUnitEnd;
        }

        /// <summary>
        /// Defined what to do when the entity PhysicalQantity is changed: revalidate the full display and the alarms fields.
        /// </summary>
        /// <param name="sender"> the object which sent the request. </param>
        /// <param name="args"> the args of the call. </param>
        private void OnEntityPhysicalQuantityChanged(IBindable sender, BindableValueChangedArgs args)
        {
            // This pulse will trigger the LantariaValidationProvider for the textBoxes: full display min / max and alarms settings
            Binder.Pulse(GetObject<OpcUaScalarDataEntity>(), nameof(OpcUaScalarDataEntity.MaxFullDisplayValue));
        }

        #endregion

        #region Windows Designer generated code

        /// <summary>
        /// Designer-created controls. Their layout and resources are set in InitializeComponent,
        /// and the behaviour methods above refer to them by these names.
        /// </summary>
        private Nevron.UI.WinForm.Controls.NUIPanel _panelUp;
        private TableLayoutPanel _tableLayoutPanelMain;
        private Nevron.UI.WinForm.Controls.NGroupBox _groupBoxAlarms;
        private Common.Controls.Alarms.AlarmsSetupControl _alarmControl;
        private ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox _numericTextBoxScaleFactor;
        private Label _labelOffset;
        private Label _labelScaleFactor;
        private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox _enabledDisabledBoxState;
        private Label _labelState;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox _comboBoxRectifier;
        private Nevron.UI.WinForm.Controls.NGroupBox _groupBoxFullDisplayMode;
        private TableLayoutPanel _tableLayoutPanelFullDisplay;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox _physicalValueBoxFullDisplayMax;
        private Label _labelFullDisplayMax;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox _physicalValueBoxFullDisplayMin;
        private Label _labelFullDisplayMin;
        private Label _labelUnit;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox _comboBoxUnit;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox _comboBoxPhysicalQuantity;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox _textBoxName;
        private Label _labelPhysicalQuantity;
        private Label _labelOpcUaNode;
        private Label _labelName;
        private Label _labelRectifier;
        private TableLayoutPanel _tableLayoutPanelOpcTag;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox _textBoxOpcUaNode;
        private Nevron.UI.WinForm.Controls.NButton _buttonBrowse;
        private TableLayoutPanel _tableLayoutPanelOffset;
        private ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox _numericTextBoxOffset;
        private Label _labelOffsetUnit;
        private Nevron.UI.WinForm.Controls.NSplitter _splitter;
        private Nevron.UI.WinForm.Controls.NUIPanel _panelDown;
        private TableLayoutPanel _tableLayoutPanelDescription;
        private Label _labelDescription;
        private ch.AlraBex.Lantaria.Controls.LantariaRichTextBox _richTextBoxDescription;
        /// <summary>
        /// In InitializeComponent, its ValueChanged is wired to OnEntityPhysicalQuantityChanged.
        /// BindParameters binds it to the entity's PhysicalQuantity, and UnbindParameters unbinds
        /// it.
        /// </summary>
        private ch.AlraBex.Lantaria.Controls.BindingWatcher _entityPhysicalQuantityWatcher;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(OpcUaScalarDataEntityPane));
            this._panelUp = new Nevron.UI.WinForm.Controls.NUIPanel();
            this._tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this._groupBoxAlarms = new Nevron.UI.WinForm.Controls.NGroupBox();
            this._alarmControl = new ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.AlarmsSetupControl();
            this._numericTextBoxScaleFactor = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            this._labelOffset = new System.Windows.Forms.Label();
            this._labelScaleFactor = new System.Windows.Forms.Label();
            this._enabledDisabledBoxState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this._labelState = new System.Windows.Forms.Label();
            this._comboBoxRectifier = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this._groupBoxFullDisplayMode = new Nevron.UI.WinForm.Controls.NGroupBox();
            this._tableLayoutPanelFullDisplay = new System.Windows.Forms.TableLayoutPanel();
            this._physicalValueBoxFullDisplayMax = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this._labelFullDisplayMax = new System.Windows.Forms.Label();
            this._physicalValueBoxFullDisplayMin = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this._labelFullDisplayMin = new System.Windows.Forms.Label();
            this._labelUnit = new System.Windows.Forms.Label();
            this._comboBoxUnit = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this._comboBoxPhysicalQuantity = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this._textBoxName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this._labelPhysicalQuantity = new System.Windows.Forms.Label();
            this._labelOpcUaNode = new System.Windows.Forms.Label();
            this._labelName = new System.Windows.Forms.Label();
            this._labelRectifier = new System.Windows.Forms.Label();
            this._tableLayoutPanelOpcTag = new System.Windows.Forms.TableLayoutPanel();
            this._textBoxOpcUaNode = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this._buttonBrowse = new Nevron.UI.WinForm.Controls.NButton();
            this._tableLayoutPanelOffset = new System.Windows.Forms.TableLayoutPanel();
            this._numericTextBoxOffset = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            this._labelOffsetUnit = new System.Windows.Forms.Label();
            this._splitter = new Nevron.UI.WinForm.Controls.NSplitter();
            this._panelDown = new Nevron.UI.WinForm.Controls.NUIPanel();
            this._tableLayoutPanelDescription = new System.Windows.Forms.TableLayoutPanel();
            this._labelDescription = new System.Windows.Forms.Label();
            this._richTextBoxDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            this._entityPhysicalQuantityWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this._panelUp.SuspendLayout();
            this._tableLayoutPanelMain.SuspendLayout();
            this._groupBoxAlarms.SuspendLayout();
            this._groupBoxFullDisplayMode.SuspendLayout();
            this._tableLayoutPanelFullDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._physicalValueBoxFullDisplayMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._physicalValueBoxFullDisplayMin.Properties)).BeginInit();
            this._tableLayoutPanelOpcTag.SuspendLayout();
            this._tableLayoutPanelOffset.SuspendLayout();
            this._panelDown.SuspendLayout();
            this._tableLayoutPanelDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelUp
            // 
            this._panelUp.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this._panelUp.Controls.Add(this._tableLayoutPanelMain);
            resources.ApplyResources(this._panelUp, "_panelUp");
            this._panelUp.Name = "_panelUp";
            this._panelUp.UseCustomScrollBars = true;
            // 
            // _tableLayoutPanelMain
            // 
            resources.ApplyResources(this._tableLayoutPanelMain, "_tableLayoutPanelMain");
            this._tableLayoutPanelMain.Controls.Add(this._groupBoxAlarms, 0, 5);
            this._tableLayoutPanelMain.Controls.Add(this._numericTextBoxScaleFactor, 1, 3);
            this._tableLayoutPanelMain.Controls.Add(this._labelOffset, 3, 3);
            this._tableLayoutPanelMain.Controls.Add(this._labelScaleFactor, 0, 3);
            this._tableLayoutPanelMain.Controls.Add(this._enabledDisabledBoxState, 4, 0);
            this._tableLayoutPanelMain.Controls.Add(this._labelState, 3, 0);
            this._tableLayoutPanelMain.Controls.Add(this._comboBoxRectifier, 4, 2);
            this._tableLayoutPanelMain.Controls.Add(this._groupBoxFullDisplayMode, 0, 4);
            this._tableLayoutPanelMain.Controls.Add(this._labelUnit, 0, 2);
            this._tableLayoutPanelMain.Controls.Add(this._comboBoxUnit, 1, 2);
            this._tableLayoutPanelMain.Controls.Add(this._comboBoxPhysicalQuantity, 4, 1);
            this._tableLayoutPanelMain.Controls.Add(this._textBoxName, 1, 0);
            this._tableLayoutPanelMain.Controls.Add(this._labelPhysicalQuantity, 3, 1);
            this._tableLayoutPanelMain.Controls.Add(this._labelOpcUaNode, 0, 1);
            this._tableLayoutPanelMain.Controls.Add(this._labelName, 0, 0);
            this._tableLayoutPanelMain.Controls.Add(this._labelRectifier, 3, 2);
            this._tableLayoutPanelMain.Controls.Add(this._tableLayoutPanelOpcTag, 1, 1);
            this._tableLayoutPanelMain.Controls.Add(this._tableLayoutPanelOffset, 4, 3);
            this._tableLayoutPanelMain.Name = "_tableLayoutPanelMain";
            // 
            // _groupBoxAlarms
            // 
            this._tableLayoutPanelMain.SetColumnSpan(this._groupBoxAlarms, 5);
            this._groupBoxAlarms.Controls.Add(this._alarmControl);
            resources.ApplyResources(this._groupBoxAlarms, "_groupBoxAlarms");
            this._groupBoxAlarms.Name = "_groupBoxAlarms";
            this._groupBoxAlarms.TabStop = false;
            // 
            // _alarmControl
            // 
            resources.ApplyResources(this._alarmControl, "_alarmControl");
            this._alarmControl.Name = "_alarmControl";
            // 
            // _numericTextBoxScaleFactor
            // 
            this._numericTextBoxScaleFactor.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.AllInScientificNotation;
            resources.ApplyResources(this._numericTextBoxScaleFactor, "_numericTextBoxScaleFactor");
            this._numericTextBoxScaleFactor.FieldReadOnly = false;
            this._numericTextBoxScaleFactor.InformationMessage = "";
            this._numericTextBoxScaleFactor.IsForwardNavigation = false;
            this._numericTextBoxScaleFactor.Max = 2.147483647E+09;
            this._numericTextBoxScaleFactor.Min = -2.147483648E+09;
            this._numericTextBoxScaleFactor.Name = "_numericTextBoxScaleFactor";
            this._numericTextBoxScaleFactor.NavigationName = null;
            this._numericTextBoxScaleFactor.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Double;
            this._numericTextBoxScaleFactor.ReadOnly = false;
            this._numericTextBoxScaleFactor.ShowNavigation = false;
            this._numericTextBoxScaleFactor.UseDefaultLookAndFeel = false;
            this._numericTextBoxScaleFactor.UseSystemPasswordChar = false;
            // 
            // _labelOffset
            // 
            resources.ApplyResources(this._labelOffset, "_labelOffset");
            this._labelOffset.Name = "_labelOffset";
            // 
            // _labelScaleFactor
            // 
            resources.ApplyResources(this._labelScaleFactor, "_labelScaleFactor");
            this._labelScaleFactor.Name = "_labelScaleFactor";
            // 
            // _enabledDisabledBoxState
            // 
            resources.ApplyResources(this._enabledDisabledBoxState, "_enabledDisabledBoxState");
            this._enabledDisabledBoxState.Name = "_enabledDisabledBoxState";
            this._enabledDisabledBoxState.Value = false;
            // 
            // _labelState
            // 
            resources.ApplyResources(this._labelState, "_labelState");
            this._labelState.Name = "_labelState";
            // 
            // _comboBoxRectifier
            // 
            resources.ApplyResources(this._comboBoxRectifier, "_comboBoxRectifier");
            this._comboBoxRectifier.DropDownWidth = 0;
            this._comboBoxRectifier.Editable = false;
            this._comboBoxRectifier.FieldReadOnly = false;
            this._comboBoxRectifier.ImageList = null;
            this._comboBoxRectifier.Name = "_comboBoxRectifier";
            this._comboBoxRectifier.SelectedIndex = -1;
            this._comboBoxRectifier.SelectedItem = null;
            this._comboBoxRectifier.SelectedValue = null;
            this._comboBoxRectifier.Sorted = false;
            this._comboBoxRectifier.UseAutoDropDownWidth = true;
            this._comboBoxRectifier.UseAutoFill = true;
            // 
            // _groupBoxFullDisplayMode
            // 
            this._tableLayoutPanelMain.SetColumnSpan(this._groupBoxFullDisplayMode, 5);
            this._groupBoxFullDisplayMode.Controls.Add(this._tableLayoutPanelFullDisplay);
            resources.ApplyResources(this._groupBoxFullDisplayMode, "_groupBoxFullDisplayMode");
            this._groupBoxFullDisplayMode.Name = "_groupBoxFullDisplayMode";
            this._groupBoxFullDisplayMode.TabStop = false;
            // 
            // _tableLayoutPanelFullDisplay
            // 
            resources.ApplyResources(this._tableLayoutPanelFullDisplay, "_tableLayoutPanelFullDisplay");
            this._tableLayoutPanelFullDisplay.Controls.Add(this._physicalValueBoxFullDisplayMax, 4, 0);
            this._tableLayoutPanelFullDisplay.Controls.Add(this._labelFullDisplayMax, 3, 0);
            this._tableLayoutPanelFullDisplay.Controls.Add(this._physicalValueBoxFullDisplayMin, 1, 0);
            this._tableLayoutPanelFullDisplay.Controls.Add(this._labelFullDisplayMin, 0, 0);
            this._tableLayoutPanelFullDisplay.Name = "_tableLayoutPanelFullDisplay";
            // 
            // _physicalValueBoxFullDisplayMax
            // 
            this._physicalValueBoxFullDisplayMax.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.AllInScientificNotation;
            resources.ApplyResources(this._physicalValueBoxFullDisplayMax, "_physicalValueBoxFullDisplayMax");
            this._physicalValueBoxFullDisplayMax.HideAngleConventionPart = false;
            this._physicalValueBoxFullDisplayMax.Name = "_physicalValueBoxFullDisplayMax";
            this._physicalValueBoxFullDisplayMax.PhysicalQuantity = null;
            this._physicalValueBoxFullDisplayMax.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this._physicalValueBoxFullDisplayMax.TabStop = false;
            this._physicalValueBoxFullDisplayMax.UseDefaultLookAndFeel = false;
            // 
            // _labelFullDisplayMax
            // 
            resources.ApplyResources(this._labelFullDisplayMax, "_labelFullDisplayMax");
            this._labelFullDisplayMax.Name = "_labelFullDisplayMax";
            // 
            // _physicalValueBoxFullDisplayMin
            // 
            this._physicalValueBoxFullDisplayMin.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.AllInScientificNotation;
            resources.ApplyResources(this._physicalValueBoxFullDisplayMin, "_physicalValueBoxFullDisplayMin");
            this._physicalValueBoxFullDisplayMin.HideAngleConventionPart = false;
            this._physicalValueBoxFullDisplayMin.Name = "_physicalValueBoxFullDisplayMin";
            this._physicalValueBoxFullDisplayMin.PhysicalQuantity = null;
            this._physicalValueBoxFullDisplayMin.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this._physicalValueBoxFullDisplayMin.TabStop = false;
            this._physicalValueBoxFullDisplayMin.UseDefaultLookAndFeel = false;
            // 
            // _labelFullDisplayMin
            // 
            resources.ApplyResources(this._labelFullDisplayMin, "_labelFullDisplayMin");
            this._labelFullDisplayMin.Name = "_labelFullDisplayMin";
            // 
            // _labelUnit
            // 
            resources.ApplyResources(this._labelUnit, "_labelUnit");
            this._labelUnit.Name = "_labelUnit";
            // 
            // _comboBoxUnit
            // 
            resources.ApplyResources(this._comboBoxUnit, "_comboBoxUnit");
            this._comboBoxUnit.DropDownWidth = 0;
            this._comboBoxUnit.Editable = false;
            this._comboBoxUnit.FieldReadOnly = false;
            this._comboBoxUnit.ImageList = null;
            this._comboBoxUnit.Name = "_comboBoxUnit";
            this._comboBoxUnit.SelectedIndex = -1;
            this._comboBoxUnit.SelectedItem = null;
            this._comboBoxUnit.SelectedValue = null;
            this._comboBoxUnit.Sorted = false;
            this._comboBoxUnit.UseAutoDropDownWidth = true;
            this._comboBoxUnit.UseAutoFill = true;
            // 
            // _comboBoxPhysicalQuantity
            // 
            resources.ApplyResources(this._comboBoxPhysicalQuantity, "_comboBoxPhysicalQuantity");
            this._comboBoxPhysicalQuantity.DropDownWidth = 0;
            this._comboBoxPhysicalQuantity.Editable = false;
            this._comboBoxPhysicalQuantity.FieldReadOnly = false;
            this._comboBoxPhysicalQuantity.ImageList = null;
            this._comboBoxPhysicalQuantity.Name = "_comboBoxPhysicalQuantity";
            this._comboBoxPhysicalQuantity.SelectedIndex = -1;
            this._comboBoxPhysicalQuantity.SelectedItem = null;
            this._comboBoxPhysicalQuantity.SelectedValue = null;
            this._comboBoxPhysicalQuantity.Sorted = true;
            this._comboBoxPhysicalQuantity.UseAutoDropDownWidth = true;
            this._comboBoxPhysicalQuantity.UseAutoFill = true;
            // 
            // _textBoxName
            // 
            resources.ApplyResources(this._textBoxName, "_textBoxName");
            this._textBoxName.FieldReadOnly = false;
            this._textBoxName.InformationMessage = "";
            this._textBoxName.IsForwardNavigation = false;
            this._textBoxName.Name = "_textBoxName";
            this._textBoxName.NavigationName = null;
            this._textBoxName.ReadOnly = false;
            this._textBoxName.ShowNavigation = false;
            this._textBoxName.UseDefaultLookAndFeel = true;
            this._textBoxName.UseSystemPasswordChar = false;
            // 
            // _labelPhysicalQuantity
            // 
            resources.ApplyResources(this._labelPhysicalQuantity, "_labelPhysicalQuantity");
            this._labelPhysicalQuantity.Name = "_labelPhysicalQuantity";
            // 
            // _labelOpcUaNode
            // 
            resources.ApplyResources(this._labelOpcUaNode, "_labelOpcUaNode");
            this._labelOpcUaNode.Name = "_labelOpcUaNode";
            // 
            // _labelName
            // 
            resources.ApplyResources(this._labelName, "_labelName");
            this._labelName.Name = "_labelName";
            // 
            // _labelRectifier
            // 
            resources.ApplyResources(this._labelRectifier, "_labelRectifier");
            this._labelRectifier.Name = "_labelRectifier";
            // 
            // _tableLayoutPanelOpcTag
            // 
            resources.ApplyResources(this._tableLayoutPanelOpcTag, "_tableLayoutPanelOpcTag");
            this._tableLayoutPanelOpcTag.Controls.Add(this._textBoxOpcUaNode, 0, 0);
            this._tableLayoutPanelOpcTag.Controls.Add(this._buttonBrowse, 1, 0);
            this._tableLayoutPanelOpcTag.Name = "_tableLayoutPanelOpcTag";
            // 
            // _textBoxOpcUaNode
            // 
            resources.ApplyResources(this._textBoxOpcUaNode, "_textBoxOpcUaNode");
            this._textBoxOpcUaNode.FieldReadOnly = false;
            this._textBoxOpcUaNode.InformationMessage = "";
            this._textBoxOpcUaNode.IsForwardNavigation = false;
            this._textBoxOpcUaNode.Name = "_textBoxOpcUaNode";
            this._textBoxOpcUaNode.NavigationName = null;
            this._textBoxOpcUaNode.ReadOnly = false;
            this._textBoxOpcUaNode.ShowNavigation = false;
            this._textBoxOpcUaNode.UseDefaultLookAndFeel = true;
            this._textBoxOpcUaNode.UseSystemPasswordChar = false;
            // 
            // _buttonBrowse
            // 
            resources.ApplyResources(this._buttonBrowse, "_buttonBrowse");
            this._buttonBrowse.Name = "_buttonBrowse";
            this._buttonBrowse.UseVisualStyleBackColor = false;
            this._buttonBrowse.Click += new System.EventHandler(this.OnButtonBrowseClick);
            // 
            // _tableLayoutPanelOffset
            // 
            resources.ApplyResources(this._tableLayoutPanelOffset, "_tableLayoutPanelOffset");
            this._tableLayoutPanelOffset.Controls.Add(this._numericTextBoxOffset, 0, 0);
            this._tableLayoutPanelOffset.Controls.Add(this._labelOffsetUnit, 1, 0);
            this._tableLayoutPanelOffset.Name = "_tableLayoutPanelOffset";
            // 
            // _numericTextBoxOffset
            // 
            this._numericTextBoxOffset.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.AllInScientificNotation;
            resources.ApplyResources(this._numericTextBoxOffset, "_numericTextBoxOffset");
            this._numericTextBoxOffset.FieldReadOnly = false;
            this._numericTextBoxOffset.InformationMessage = "";
            this._numericTextBoxOffset.IsForwardNavigation = false;
            this._numericTextBoxOffset.Max = 2.147483647E+09;
            this._numericTextBoxOffset.Min = -2.147483648E+09;
            this._numericTextBoxOffset.Name = "_numericTextBoxOffset";
            this._numericTextBoxOffset.NavigationName = null;
            this._numericTextBoxOffset.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Double;
            this._numericTextBoxOffset.ReadOnly = false;
            this._numericTextBoxOffset.ShowNavigation = false;
            this._numericTextBoxOffset.UseDefaultLookAndFeel = false;
            this._numericTextBoxOffset.UseSystemPasswordChar = false;
            // 
            // _labelOffsetUnit
            // 
            resources.ApplyResources(this._labelOffsetUnit, "_labelOffsetUnit");
            this._labelOffsetUnit.Name = "_labelOffsetUnit";
            // 
            // _splitter
            // 
            resources.ApplyResources(this._splitter, "_splitter");
            this._splitter.Name = "_splitter";
            this._splitter.TabStop = false;
            // 
            // _panelDown
            // 
            this._panelDown.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this._panelDown.Controls.Add(this._tableLayoutPanelDescription);
            resources.ApplyResources(this._panelDown, "_panelDown");
            this._panelDown.Name = "_panelDown";
            this._panelDown.UseCustomScrollBars = true;
            // 
            // _tableLayoutPanelDescription
            // 
            resources.ApplyResources(this._tableLayoutPanelDescription, "_tableLayoutPanelDescription");
            this._tableLayoutPanelDescription.Controls.Add(this._labelDescription, 0, 0);
            this._tableLayoutPanelDescription.Controls.Add(this._richTextBoxDescription, 0, 1);
            this._tableLayoutPanelDescription.Name = "_tableLayoutPanelDescription";
            // 
            // _labelDescription
            // 
            resources.ApplyResources(this._labelDescription, "_labelDescription");
            this._labelDescription.Name = "_labelDescription";
            // 
            // _richTextBoxDescription
            // 
            resources.ApplyResources(this._richTextBoxDescription, "_richTextBoxDescription");
            this._richTextBoxDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
            this._richTextBoxDescription.IsCut = false;
            this._richTextBoxDescription.Name = "_richTextBoxDescription";
            this._richTextBoxDescription.SelectionNumbered = false;
            this._richTextBoxDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
            this._richTextBoxDescription.Value = "";
            // 
            // _entityPhysicalQuantityWatcher
            // 
            this._entityPhysicalQuantityWatcher.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnEntityPhysicalQuantityChanged);
            // 
            // OpcUaScalarDataEntityPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._panelUp);
            this.Controls.Add(this._splitter);
            this.Controls.Add(this._panelDown);
            this.Name = "OpcUaScalarDataEntityPane";
            this._panelUp.ResumeLayout(false);
            this._tableLayoutPanelMain.ResumeLayout(false);
            this._tableLayoutPanelMain.PerformLayout();
            this._groupBoxAlarms.ResumeLayout(false);
            this._groupBoxFullDisplayMode.ResumeLayout(false);
            this._tableLayoutPanelFullDisplay.ResumeLayout(false);
            this._tableLayoutPanelFullDisplay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._physicalValueBoxFullDisplayMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._physicalValueBoxFullDisplayMin.Properties)).EndInit();
            this._tableLayoutPanelOpcTag.ResumeLayout(false);
            this._tableLayoutPanelOffset.ResumeLayout(false);
            this._tableLayoutPanelOffset.PerformLayout();
            this._panelDown.ResumeLayout(false);
            this._tableLayoutPanelDescription.ResumeLayout(false);
            this._tableLayoutPanelDescription.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
