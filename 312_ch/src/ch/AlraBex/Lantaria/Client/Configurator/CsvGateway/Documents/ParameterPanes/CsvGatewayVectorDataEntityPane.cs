/*
 * Edits a vector CSV gateway data entity: its name, state, description, physical quantity, units,
 * rectifiers, CSV column names for amplitude, phase, speed and quality, full display limits and
 * alarms. RegisterControls ties each control to an entity property with the roles allowed to edit
 * it. The constructor fills the fixed lists once and hooks two handlers, which Dispose detaches.
 * BindParameters sets up the rectifier list and the full display boxes for the entity's current
 * physical quantity before the base binding runs, and UnbindParameters undoes this after the base
 * unbinding. Picking a physical quantity in the combo box refills the unit and rectifier lists and
 * unlocks the limit boxes, while a change of the entity's own quantity pulses its Name binding.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.CsvGateway.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.Winform;

namespace ch.AlraBex.Lantaria.Client.Configurator.CsvGateway.Documents.ParameterPanes
{
    /// <summary>
    /// This class provides a pane to configure an Csv gateway data entity.
    /// </summary>
    public class CsvGatewayVectorDataEntityPane : ParameterBasePane
    {
        #region Constructors, Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CsvGatewayVectorDataEntityPane"/> class.
        /// </summary>
        public CsvGatewayVectorDataEntityPane()
        {
            // Must run first, because every control field used below is only created here.
            this.InitializeComponent();

            // Filled once for Phase, so this list gets no None entry and holds only the phase
            // rectifiers, sorted by name, with the first one selected; unbinding never clears it.
            this.PopulateRectifierComboBox(this._comboBoxPhaseRectifier, SystemUnitsProvider.PhysicalQuantities.Phase);

            // The combo handler reacts to the user's choice, while the watcher reacts to the
            // entity's PhysicalQuantity once BindParameters has bound it.
            this._comboBoxPhysicalQuantity.ValueChanged += this.OnPhysicalQuantityComboBoxValueChanged;
            this._bindingWatcherPhysicalQuantity.ValueChanged += this.OnEntityPhysicalQuantityChanged;

            // The speed unit list is fixed to rotation speed units and does not follow the
            // selected physical quantity.
            this._comboBoxSpeedUnit.PopulateUnit(SystemUnitsProvider.PhysicalQuantities.RotationSpeed);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Applies the access rights.
        /// </summary>
        public override void ApplyAccessRights()
        {
            // The alarms control applies its access rights separately, after the base pane has
            // applied them to the registered controls.
            base.ApplyAccessRights();

            // Initiate custom applying access rights on alarms control
            this._alarmControl.ApplyAccessRights();
        }

        /// <summary>
        /// Binds the parameters.
        /// </summary>
        protected override void BindParameters()
        {
            var csvGatewayEntity = this.GetObject<CsvGatewayVectorDataEntity>();

            // Rebuilds the rectifier choices for this entity's quantity before base.BindParameters
            // runs at the end, so the list already holds the matching rectifiers when values are
            // bound.
            this.PopulateRectifierComboBox(this._comboBoxRectifier, csvGatewayEntity.PhysicalQuantity);

            this._physicalValueBoxFullDisplayMax.PhysicalQuantity = csvGatewayEntity.PhysicalQuantity;
            this._physicalValueBoxFullDisplayMin.PhysicalQuantity = csvGatewayEntity.PhysicalQuantity;
            // With no physical quantity the limit values have no unit to be entered in, so both
            // boxes are locked.
            this._physicalValueBoxFullDisplayMax.ReadOnly = csvGatewayEntity.PhysicalQuantity == null;
            this._physicalValueBoxFullDisplayMin.ReadOnly = csvGatewayEntity.PhysicalQuantity == null;

            // From here until Unbind, a change of the entity's PhysicalQuantity raises the
            // watcher's ValueChanged and so calls OnEntityPhysicalQuantityChanged.
            Binder.Bind(csvGatewayEntity, nameof(DataEntity.PhysicalQuantity), csvGatewayEntity.GetType(), this._bindingWatcherPhysicalQuantity);

            this._alarmControl.BindAlarms(csvGatewayEntity);

            // Perform initial data bindings, which are common to all DataEntity-derived types.
            base.BindParameters();
        }

        /// <summary>
        /// Unbinds the parameters.
        /// </summary>
        protected override void UnbindParameters()
        {
            // Runs in the reverse order of BindParameters: the base unbinding first, then this
            // pane's own state.
            base.UnbindParameters();

            var csvGatewayEntity = this.GetObject<CsvGatewayVectorDataEntity>();

            this._physicalValueBoxFullDisplayMax.PhysicalQuantity = null;
            this._physicalValueBoxFullDisplayMin.PhysicalQuantity = null;
            // Returns the boxes to their designer defaults so the next bound entity starts from
            // the same state.
            this._physicalValueBoxFullDisplayMax.ReadOnly = false;
            this._physicalValueBoxFullDisplayMin.ReadOnly = false;

            Binder.Unbind(csvGatewayEntity, nameof(DataEntity.PhysicalQuantity), csvGatewayEntity.GetType(), this._bindingWatcherPhysicalQuantity);

            this._alarmControl.UnbindAlarms(csvGatewayEntity);

            // Only the quantity-dependent rectifier list is emptied; the phase rectifier list from
            // the constructor is kept.
            this._comboBoxRectifier.ListBoxItems.Clear();
        }

        /// <summary>
        /// Registers the controls. Internal use only.
        /// </summary>
        protected override void RegisterControls()
        {
            // Each registration pairs a control with a property name on this entity type and lists
            // the roles allowed to edit it; only the state box also admits the Service role.
            var type = typeof(CsvGatewayVectorDataEntity);

            this.ControlsManager.RegisterControl(this._textBoxName, nameof(DataEntity.Name), type, BindingType.ReadWrite, LantariaRole.Admin);
            this.ControlsManager.RegisterControl(this._enabledDisabledBoxState, nameof(DataEntity.IsDisabled), type, BindingType.ReadWrite, LantariaRole.Service, LantariaRole.Admin);
            this.ControlsManager.RegisterControl(this._richTextBoxDescription, nameof(DataEntity.Description), type, BindingType.ReadWrite, LantariaRole.Admin);
            this.ControlsManager.RegisterControl(this._comboBoxPhysicalQuantity, nameof(DataEntity.PhysicalQuantity), type, BindingType.ReadWrite, LantariaRole.Admin);
            this.ControlsManager.RegisterControl(this._comboBoxUnit, nameof(CsvGatewayDataEntity.Unit), type, BindingType.ReadWrite, LantariaRole.Admin);
            this.ControlsManager.RegisterControl(this._comboBoxSpeedUnit, nameof(CsvGatewayVectorDataEntity.SpeedUnit), type, BindingType.ReadWrite, LantariaRole.Admin);
            this.ControlsManager.RegisterControl(this._comboBoxRectifier, nameof(CsvGatewayVectorDataEntity.Rectifier), type, BindingType.ReadWrite, LantariaRole.Admin);
            this.ControlsManager.RegisterControl(this._comboBoxPhaseRectifier, nameof(CsvGatewayVectorDataEntity.PhasePreferredRectifier), type, BindingType.ReadWrite, LantariaRole.Admin);
            this.ControlsManager.RegisterControl(this._textBoxAmplitudeColumn, nameof(CsvGatewayVectorDataEntity.AmplitudeCsvColumnNameWithPlaceholders), type, BindingType.ReadWrite, LantariaRole.Admin);
            this.ControlsManager.RegisterControl(this._textBoxPhaseColumn, nameof(CsvGatewayVectorDataEntity.PhaseCsvColumnNameWithPlaceholders), type, BindingType.ReadWrite, LantariaRole.Admin);
            this.ControlsManager.RegisterControl(this._textBoxSpeedColumn, nameof(CsvGatewayVectorDataEntity.SpeedCsvColumnNameWithPlaceholders), type, BindingType.ReadWrite, LantariaRole.Admin);
            this.ControlsManager.RegisterControl(this._textBoxQualityColumn, nameof(CsvGatewayVectorDataEntity.QualityCsvColumnNameWithPlaceholders), type, BindingType.ReadWrite, LantariaRole.Admin);
            this.ControlsManager.RegisterControl(_physicalValueBoxFullDisplayMax, nameof(CsvGatewayVectorDataEntity.MaxFullDisplayValue), type, BindingType.ReadWrite, LantariaRole.Admin);
            this.ControlsManager.RegisterControl(_physicalValueBoxFullDisplayMin, nameof(CsvGatewayVectorDataEntity.MinFullDisplayValue), type, BindingType.ReadWrite, LantariaRole.Admin);

            // Initiate custom registration of alarms control
            this._alarmControl.RegisterControls(this.ControlsManager);
        }

        /// <summary>
        /// Releases the unmanaged resources that are used by the object and, optionally, releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The handlers are detached whatever the value of disposing, so neither handler can
            // run on a pane that is being disposed.
            this._comboBoxPhysicalQuantity.ValueChanged -= this.OnPhysicalQuantityComboBoxValueChanged;
            this._bindingWatcherPhysicalQuantity.ValueChanged -= this.OnEntityPhysicalQuantityChanged;

            if (disposing)
            {
                this.components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Populates the rectifier combo box.
        /// </summary>
        /// <param name="comboBox">The combo box.</param>
        /// <param name="physicalQuantity">The physical quantity.</param>
        private void PopulateRectifierComboBox(LantariaComboBox comboBox, PhysicalQuantity physicalQuantity)
        {
            // Clearing first means repeated calls replace the items instead of adding to them.
            comboBox.ListBoxItems.Clear();
            // The static Equals also accepts null, so a null quantity still gets the None item,
            // whose null Tag stands for no rectifier.
            if (!Equals(physicalQuantity, SystemUnitsProvider.PhysicalQuantities.Phase))
            {
                var noneListBoxItem = new Nevron.UI.WinForm.Controls.NListBoxItem
                {
                    Text = Properties.Resources.Msg_None,
                    Tag = null
                };

                comboBox.ListBoxItems.Add(noneListBoxItem);
            }

            // For a null quantity the list ends here with only the None item, and the selection is
            // not set.
            if (physicalQuantity == null)
            {
                return;
            }

            // Example: Phase gives the phase rectifiers with no None entry, while any other
            // quantity gives None first and then the non-phase rectifiers. Each group is sorted by
            // Name, with the rectifier object kept in Tag.
            var supportedRectifiers = physicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase) ? GenericSupportedRectifiersHelper.SupportedPhaseRectifiers : GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers;
            foreach (var rectifier in supportedRectifiers.OrderBy(r => r.Name))
            {
                var listBoxItem = new Nevron.UI.WinForm.Controls.NListBoxItem
                {
                    Text = rectifier.Name,
                    Tag = rectifier
                };

                comboBox.ListBoxItems.Add(listBoxItem);
            }

            // Selects None for a non-phase quantity, or the first rectifier by name for Phase.
            comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs when the user changes the physical quantity combo box.
        /// </summary>
        private void OnPhysicalQuantityComboBoxValueChanged(IBindable sender, BindableValueChangedArgs e)
        {
            // The pattern fails for null or for a value of any other type; the boxes are then
            // locked, and the unit and rectifier lists keep their old items.
            if (e.Value is PhysicalQuantity physicalQuantity)
            {
                // The unit list and the limit boxes are switched to the new quantity so that units
                // and values match it.
                this._comboBoxUnit.PopulateUnit(physicalQuantity);
                this.PopulateRectifierComboBox(this._comboBoxRectifier, physicalQuantity);

                this._physicalValueBoxFullDisplayMax.PhysicalQuantity = physicalQuantity;
                this._physicalValueBoxFullDisplayMin.PhysicalQuantity = physicalQuantity;
                this._physicalValueBoxFullDisplayMax.ReadOnly = false;
                this._physicalValueBoxFullDisplayMin.ReadOnly = false;
            }
            else
            {
                this._physicalValueBoxFullDisplayMax.ReadOnly = true;
                this._physicalValueBoxFullDisplayMin.ReadOnly = true;
            }
        }

        /// <summary>
        /// Called through the watcher bound in BindParameters. It leaves the quantity itself alone
        /// and pulses the entity's Name binding, so a quantity change reaches whatever is bound to
        /// Name.
        /// </summary>
        private void OnEntityPhysicalQuantityChanged(IBindable sender, BindableValueChangedArgs args)
        {
            Binder.Pulse(this.GetObject<CsvGatewayVectorDataEntity>(), nameof(DataEntity.Name));
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// The main table has five columns: label, 50% field, 20-pixel gap, label and 50% field.
        /// Rows 0 to 5 hold the fields, row 6 holds the full display group and row 7 holds the
        /// alarms, and both groups span all five columns. The description panel is docked at the
        /// bottom below a splitter.
        /// </summary>
        private void InitializeComponent()
        {
            this._groupBoxAlarms = new Nevron.UI.WinForm.Controls.NGroupBox();
            this._alarmControl = new AlarmsSetupControl();
            this._labelAmplitudeColumn = new Label();
            this._labelSpeedColumn = new Label();
            this._labelSpeedUnit = new Label();
            this._labelQualityColumn = new Label();
            this._comboBoxSpeedUnit = new LantariaComboBox();
            this._textBoxSpeedColumn = new LantariaTextBox();
            this._textBoxQualityColumn = new LantariaTextBox();
            this._enabledDisabledBoxState = new LantariaEnabledDisabledBox();
            this._labelState = new Label();
            this._comboBoxRectifier = new LantariaComboBox();
            this._groupBoxFullDisplayMode = new Nevron.UI.WinForm.Controls.NGroupBox();
            this._tableLayoutFullDisplay = new TableLayoutPanel();
            this._labelFullDisplayMax = new Label();
            this._labelFullDisplayMin = new Label();
            this._labelUnit = new Label();
            this.m_pnlDown = new Nevron.UI.WinForm.Controls.NUIPanel();
            this._tableLayoutPanelDescription = new TableLayoutPanel();
            this._labelDescription = new Label();
            this._richTextBoxDescription = new LantariaRichTextBox();
            this.m_splitter = new Nevron.UI.WinForm.Controls.NSplitter();
            this._bindingWatcherPhysicalQuantity = new BindingWatcher();
            this._comboBoxUnit = new LantariaComboBox();
            this._panelUp = new Nevron.UI.WinForm.Controls.NUIPanel();
            this._tableLayoutPanelMain = new TableLayoutPanel();
            this._textBoxAmplitudeColumn = new LantariaTextBox();
            this._comboBoxPhysicalQuantity = new LantariaComboBox();
            this._textBoxName = new LantariaTextBox();
            this._labelPhysicalQuantity = new Label();
            this._labelName = new Label();
            this._labelRectifier = new Label();
            this._physicalValueBoxFullDisplayMin = new LantariaPhysicalValueBox();
            this._physicalValueBoxFullDisplayMax = new LantariaPhysicalValueBox();
            this._labelPhaseColumn = new Label();
            this._textBoxPhaseColumn = new LantariaTextBox();
            this._labelPhaseQualifier = new Label();
            this._comboBoxPhaseRectifier = new LantariaComboBox();
            this._groupBoxAlarms.SuspendLayout();
            this._groupBoxFullDisplayMode.SuspendLayout();
            this._tableLayoutFullDisplay.SuspendLayout();
            this.m_pnlDown.SuspendLayout();
            this._tableLayoutPanelDescription.SuspendLayout();
            this._panelUp.SuspendLayout();
            this._tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBoxAlarms
            // 
            this._tableLayoutPanelMain.SetColumnSpan(this._groupBoxAlarms, 5);
            this._groupBoxAlarms.Controls.Add(this._alarmControl);
            this._groupBoxAlarms.Dock = DockStyle.Fill;
            this._groupBoxAlarms.Location = new System.Drawing.Point(13, 165);
            this._groupBoxAlarms.Name = "_groupBoxAlarms";
            this._groupBoxAlarms.Size = new System.Drawing.Size(565, 207);
            this._groupBoxAlarms.TabIndex = 39;
            this._groupBoxAlarms.TabStop = false;
            this._groupBoxAlarms.Text = "Alarms";
            // 
            // _alarmControl
            // 
            this._alarmControl.Dock = DockStyle.Fill;
            this._alarmControl.Location = new System.Drawing.Point(3, 16);
            this._alarmControl.Margin = new Padding(0);
            this._alarmControl.MinimumSize = new System.Drawing.Size(0, 260);
            this._alarmControl.Name = "_alarmControl";
            this._alarmControl.Size = new System.Drawing.Size(559, 260);
            this._alarmControl.TabIndex = 1;
            // 
            // _labelAmplitudeColumn
            // 
            this._labelAmplitudeColumn.AutoSize = true;
            this._labelAmplitudeColumn.Dock = DockStyle.Fill;
            this._labelAmplitudeColumn.ImeMode = ImeMode.NoControl;
            this._labelAmplitudeColumn.Location = new System.Drawing.Point(13, 82);
            this._labelAmplitudeColumn.Name = "_labelAmplitudeColumn";
            this._labelAmplitudeColumn.Size = new System.Drawing.Size(94, 24);
            this._labelAmplitudeColumn.TabIndex = 35;
            this._labelAmplitudeColumn.Text = "Amplitude column";
            this._labelAmplitudeColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelSpeedColumn
            // 
            this._labelSpeedColumn.AutoSize = true;
            this._labelSpeedColumn.Dock = DockStyle.Fill;
            this._labelSpeedColumn.ImeMode = ImeMode.NoControl;
            this._labelSpeedColumn.Location = new System.Drawing.Point(13, 82);
            this._labelSpeedColumn.Name = "_labelSpeedColumn";
            this._labelSpeedColumn.Size = new System.Drawing.Size(94, 24);
            this._labelSpeedColumn.TabIndex = 35;
            this._labelSpeedColumn.Text = "Speed column";
            this._labelSpeedColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelSpeedUnit
            // 
            this._labelSpeedUnit.AutoSize = true;
            this._labelSpeedUnit.Dock = DockStyle.Fill;
            this._labelSpeedUnit.ImeMode = ImeMode.NoControl;
            this._labelSpeedUnit.Location = new System.Drawing.Point(13, 82);
            this._labelSpeedUnit.Name = "_labelSpeedUnit";
            this._labelSpeedUnit.Size = new System.Drawing.Size(94, 24);
            this._labelSpeedUnit.TabIndex = 35;
            this._labelSpeedUnit.Text = "Speed unit";
            this._labelSpeedUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelQualityColumn
            // 
            this._labelQualityColumn.AutoSize = true;
            this._labelQualityColumn.Dock = DockStyle.Fill;
            this._labelQualityColumn.ImeMode = ImeMode.NoControl;
            this._labelQualityColumn.Location = new System.Drawing.Point(13, 82);
            this._labelQualityColumn.Name = "_labelQualityColumn";
            this._labelQualityColumn.Size = new System.Drawing.Size(94, 24);
            this._labelQualityColumn.TabIndex = 35;
            this._labelQualityColumn.Text = "Quality column";
            this._labelQualityColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _enabledDisabledBoxState
            // 
            this._enabledDisabledBoxState.Dock = DockStyle.Fill;
            this._enabledDisabledBoxState.Location = new System.Drawing.Point(401, 12);
            this._enabledDisabledBoxState.Margin = new Padding(2);
            this._enabledDisabledBoxState.Name = "_enabledDisabledBoxState";
            this._enabledDisabledBoxState.Size = new System.Drawing.Size(178, 20);
            this._enabledDisabledBoxState.TabIndex = 33;
            this._enabledDisabledBoxState.Value = false;
            // 
            // _labelState
            // 
            this._labelState.AutoSize = true;
            this._labelState.Dock = DockStyle.Fill;
            this._labelState.ImeMode = ImeMode.NoControl;
            this._labelState.Location = new System.Drawing.Point(315, 10);
            this._labelState.Name = "_labelState";
            this._labelState.Size = new System.Drawing.Size(81, 24);
            this._labelState.TabIndex = 31;
            this._labelState.Text = "State:";
            this._labelState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _comboBoxRectifier
            // 
            this._comboBoxRectifier.Dock = DockStyle.Fill;
            this._comboBoxRectifier.DropDownWidth = 0;
            this._comboBoxRectifier.Editable = false;
            this._comboBoxRectifier.FieldReadOnly = false;
            this._comboBoxRectifier.ImageList = null;
            this._comboBoxRectifier.Location = new System.Drawing.Point(112, 60);
            this._comboBoxRectifier.Margin = new Padding(2);
            this._comboBoxRectifier.Name = "_comboBoxRectifier";
            this._comboBoxRectifier.SelectedIndex = -1;
            this._comboBoxRectifier.SelectedItem = null;
            this._comboBoxRectifier.SelectedValue = null;
            this._comboBoxRectifier.Size = new System.Drawing.Size(178, 20);
            this._comboBoxRectifier.Sorted = false;
            this._comboBoxRectifier.TabIndex = 30;
            this._comboBoxRectifier.UseAutoDropDownWidth = true;
            this._comboBoxRectifier.UseAutoFill = true;
            // 
            // _groupBoxFullDisplayMode
            // 
            this._tableLayoutPanelMain.SetColumnSpan(this._groupBoxFullDisplayMode, 5);
            this._groupBoxFullDisplayMode.Controls.Add(this._tableLayoutFullDisplay);
            this._groupBoxFullDisplayMode.Dock = DockStyle.Fill;
            this._groupBoxFullDisplayMode.Location = new System.Drawing.Point(13, 109);
            this._groupBoxFullDisplayMode.Name = "_groupBoxFullDisplayMode";
            this._groupBoxFullDisplayMode.Size = new System.Drawing.Size(565, 50);
            this._groupBoxFullDisplayMode.TabIndex = 28;
            this._groupBoxFullDisplayMode.TabStop = false;
            this._groupBoxFullDisplayMode.Text = "Full display mode";
            // 
            // _tableLayoutFullDisplay
            // 
            this._tableLayoutFullDisplay.ColumnCount = 5;
            this._tableLayoutFullDisplay.ColumnStyles.Add(new ColumnStyle());
            this._tableLayoutFullDisplay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this._tableLayoutFullDisplay.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this._tableLayoutFullDisplay.ColumnStyles.Add(new ColumnStyle());
            this._tableLayoutFullDisplay.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this._tableLayoutFullDisplay.Controls.Add(this._physicalValueBoxFullDisplayMax, 4, 0);
            this._tableLayoutFullDisplay.Controls.Add(this._physicalValueBoxFullDisplayMin, 1, 0);
            this._tableLayoutFullDisplay.Controls.Add(this._labelFullDisplayMax, 3, 0);
            this._tableLayoutFullDisplay.Controls.Add(this._labelFullDisplayMin, 0, 0);
            this._tableLayoutFullDisplay.Dock = DockStyle.Fill;
            this._tableLayoutFullDisplay.Location = new System.Drawing.Point(3, 16);
            this._tableLayoutFullDisplay.Margin = new Padding(0);
            this._tableLayoutFullDisplay.Name = "_tableLayoutFullDisplay";
            this._tableLayoutFullDisplay.Padding = new Padding(3);
            this._tableLayoutFullDisplay.RowCount = 2;
            this._tableLayoutFullDisplay.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this._tableLayoutFullDisplay.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this._tableLayoutFullDisplay.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this._tableLayoutFullDisplay.Size = new System.Drawing.Size(559, 31);
            this._tableLayoutFullDisplay.TabIndex = 0;
            // 
            // _labelFullDisplayMax
            // 
            this._labelFullDisplayMax.AutoSize = true;
            this._labelFullDisplayMax.Dock = DockStyle.Fill;
            this._labelFullDisplayMax.ImeMode = ImeMode.NoControl;
            this._labelFullDisplayMax.Location = new System.Drawing.Point(291, 3);
            this._labelFullDisplayMax.Name = "_labelFullDisplayMax";
            this._labelFullDisplayMax.Size = new System.Drawing.Size(84, 24);
            this._labelFullDisplayMax.TabIndex = 5;
            this._labelFullDisplayMax.Text = "Full display max:";
            this._labelFullDisplayMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelFullDisplayMin
            // 
            this._labelFullDisplayMin.AutoSize = true;
            this._labelFullDisplayMin.Dock = DockStyle.Fill;
            this._labelFullDisplayMin.ImeMode = ImeMode.NoControl;
            this._labelFullDisplayMin.Location = new System.Drawing.Point(6, 3);
            this._labelFullDisplayMin.Name = "_labelFullDisplayMin";
            this._labelFullDisplayMin.Size = new System.Drawing.Size(81, 24);
            this._labelFullDisplayMin.TabIndex = 2;
            this._labelFullDisplayMin.Text = "Full display min:";
            this._labelFullDisplayMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelUnit
            // 
            this._labelUnit.AutoSize = true;
            this._labelUnit.Dock = DockStyle.Fill;
            this._labelUnit.ImeMode = ImeMode.NoControl;
            this._labelUnit.Location = new System.Drawing.Point(315, 34);
            this._labelUnit.Name = "_labelUnit";
            this._labelUnit.Size = new System.Drawing.Size(81, 24);
            this._labelUnit.TabIndex = 13;
            this._labelUnit.Text = "Unit:";
            this._labelUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pnlDown
            // 
            this.m_pnlDown.Border.Style = Nevron.UI.BorderStyle3D.Lowered;
            this.m_pnlDown.Controls.Add(this._tableLayoutPanelDescription);
            this.m_pnlDown.Dock = DockStyle.Bottom;
            this.m_pnlDown.Location = new System.Drawing.Point(0, 390);
            this.m_pnlDown.Name = "m_pnlDown";
            this.m_pnlDown.Size = new System.Drawing.Size(596, 100);
            this.m_pnlDown.TabIndex = 14;
            this.m_pnlDown.Text = "nuiPanel2";
            this.m_pnlDown.UseCustomScrollBars = true;
            // 
            // _tableLayoutPanelDescription
            // 
            this._tableLayoutPanelDescription.ColumnCount = 1;
            this._tableLayoutPanelDescription.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this._tableLayoutPanelDescription.Controls.Add(this._labelDescription, 0, 0);
            this._tableLayoutPanelDescription.Controls.Add(this._richTextBoxDescription, 0, 1);
            this._tableLayoutPanelDescription.Dock = DockStyle.Fill;
            this._tableLayoutPanelDescription.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelDescription.Name = "_tableLayoutPanelDescription";
            this._tableLayoutPanelDescription.Padding = new Padding(10, 0, 10, 10);
            this._tableLayoutPanelDescription.RowCount = 2;
            this._tableLayoutPanelDescription.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this._tableLayoutPanelDescription.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this._tableLayoutPanelDescription.Size = new System.Drawing.Size(596, 100);
            this._tableLayoutPanelDescription.TabIndex = 9;
            // 
            // _labelDescription
            // 
            this._labelDescription.AutoSize = true;
            this._labelDescription.Dock = DockStyle.Fill;
            this._labelDescription.ImeMode = ImeMode.NoControl;
            this._labelDescription.Location = new System.Drawing.Point(13, 0);
            this._labelDescription.Name = "_labelDescription";
            this._labelDescription.Size = new System.Drawing.Size(570, 24);
            this._labelDescription.TabIndex = 0;
            this._labelDescription.Text = "Description:";
            this._labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _richTextBoxDescription
            // 
            this._richTextBoxDescription.Dock = DockStyle.Fill;
            this._richTextBoxDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
            this._richTextBoxDescription.IsCut = false;
            this._richTextBoxDescription.Location = new System.Drawing.Point(13, 27);
            this._richTextBoxDescription.Name = "_richTextBoxDescription";
            this._richTextBoxDescription.SelectionNumbered = false;
            this._richTextBoxDescription.Size = new System.Drawing.Size(570, 60);
            this._richTextBoxDescription.TabIndex = 1;
            this._richTextBoxDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
            this._richTextBoxDescription.Value = "";
            // 
            // m_splitter
            // 
            this.m_splitter.Dock = DockStyle.Bottom;
            this.m_splitter.ImeMode = ImeMode.NoControl;
            this.m_splitter.Location = new System.Drawing.Point(0, 385);
            this.m_splitter.MinimumSize = new System.Drawing.Size(34, 5);
            this.m_splitter.Name = "m_splitter";
            this.m_splitter.Size = new System.Drawing.Size(596, 5);
            this.m_splitter.TabIndex = 13;
            this.m_splitter.TabStop = false;
            // 
            // _comboBoxUnit
            // 
            this._comboBoxUnit.Dock = DockStyle.Fill;
            this._comboBoxUnit.DropDownWidth = 0;
            this._comboBoxUnit.Editable = false;
            this._comboBoxUnit.FieldReadOnly = false;
            this._comboBoxUnit.ImageList = null;
            this._comboBoxUnit.Location = new System.Drawing.Point(401, 36);
            this._comboBoxUnit.Margin = new Padding(2);
            this._comboBoxUnit.Name = "_comboBoxUnit";
            this._comboBoxUnit.SelectedIndex = -1;
            this._comboBoxUnit.SelectedItem = null;
            this._comboBoxUnit.SelectedValue = null;
            this._comboBoxUnit.Size = new System.Drawing.Size(178, 20);
            this._comboBoxUnit.Sorted = false;
            this._comboBoxUnit.TabIndex = 5;
            this._comboBoxUnit.UseAutoDropDownWidth = true;
            this._comboBoxUnit.UseAutoFill = true;
            // 
            // _comboBoxSpeedUnit
            // 
            this._comboBoxSpeedUnit.Dock = DockStyle.Fill;
            this._comboBoxSpeedUnit.DropDownWidth = 0;
            this._comboBoxSpeedUnit.Editable = false;
            this._comboBoxSpeedUnit.FieldReadOnly = false;
            this._comboBoxSpeedUnit.ImageList = null;
            this._comboBoxSpeedUnit.Location = new System.Drawing.Point(378, 36);
            this._comboBoxSpeedUnit.Margin = new Padding(2);
            this._comboBoxSpeedUnit.Name = "_comboBoxSpeedUnit";
            this._comboBoxSpeedUnit.SelectedIndex = -1;
            this._comboBoxSpeedUnit.SelectedItem = null;
            this._comboBoxSpeedUnit.SelectedValue = null;
            this._comboBoxSpeedUnit.Size = new System.Drawing.Size(201, 20);
            this._comboBoxSpeedUnit.Sorted = false;
            this._comboBoxSpeedUnit.TabIndex = 6;
            this._comboBoxSpeedUnit.UseAutoDropDownWidth = true;
            this._comboBoxSpeedUnit.UseAutoFill = true;
            // 
            // _panelUp
            // 
            this._panelUp.Border.Style = Nevron.UI.BorderStyle3D.Lowered;
            this._panelUp.Controls.Add(this._tableLayoutPanelMain);
            this._panelUp.Dock = DockStyle.Fill;
            this._panelUp.Location = new System.Drawing.Point(0, 0);
            this._panelUp.Name = "_panelUp";
            this._panelUp.Size = new System.Drawing.Size(596, 385);
            this._panelUp.TabIndex = 12;
            this._panelUp.Text = "nuiPanel1";
            this._panelUp.UseCustomScrollBars = true;
            // 
            // _tableLayoutPanelMain
            // 
            this._tableLayoutPanelMain.ColumnCount = 5;
            this._tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this._tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this._tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this._tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            this._tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this._tableLayoutPanelMain.Controls.Add(this._comboBoxPhaseRectifier, 4, 2);
            this._tableLayoutPanelMain.Controls.Add(this._labelPhaseQualifier, 3, 2);
            this._tableLayoutPanelMain.Controls.Add(this._textBoxPhaseColumn, 4, 3);
            this._tableLayoutPanelMain.Controls.Add(this._labelPhaseColumn, 3, 3);
            this._tableLayoutPanelMain.Controls.Add(this._textBoxAmplitudeColumn, 1, 3);
            this._tableLayoutPanelMain.Controls.Add(this._groupBoxAlarms, 0, 7);
            this._tableLayoutPanelMain.Controls.Add(this._labelAmplitudeColumn, 0, 3);
            this._tableLayoutPanelMain.Controls.Add(this._enabledDisabledBoxState, 4, 0);
            this._tableLayoutPanelMain.Controls.Add(this._labelState, 3, 0);
            this._tableLayoutPanelMain.Controls.Add(this._comboBoxRectifier, 1, 2);
            this._tableLayoutPanelMain.Controls.Add(this._groupBoxFullDisplayMode, 0, 6);
            this._tableLayoutPanelMain.Controls.Add(this._labelUnit, 3, 1);
            this._tableLayoutPanelMain.Controls.Add(this._comboBoxUnit, 4, 1);
            this._tableLayoutPanelMain.Controls.Add(this._comboBoxPhysicalQuantity, 1, 1);
            this._tableLayoutPanelMain.Controls.Add(this._textBoxName, 1, 0);
            this._tableLayoutPanelMain.Controls.Add(this._labelPhysicalQuantity, 0, 1);
            this._tableLayoutPanelMain.Controls.Add(this._labelName, 0, 0);
            this._tableLayoutPanelMain.Controls.Add(this._labelRectifier, 0, 2);
            this._tableLayoutPanelMain.Controls.Add(this._labelSpeedColumn, 0, 4);
            this._tableLayoutPanelMain.Controls.Add(this._labelSpeedUnit, 0, 5);
            this._tableLayoutPanelMain.Controls.Add(this._comboBoxSpeedUnit, 1, 5);
            this._tableLayoutPanelMain.Controls.Add(this._labelQualityColumn, 3, 4);
            this._tableLayoutPanelMain.Controls.Add(this._textBoxSpeedColumn, 1, 4);
            this._tableLayoutPanelMain.Controls.Add(this._textBoxQualityColumn, 4, 4);
            this._tableLayoutPanelMain.Dock = DockStyle.Fill;
            this._tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanelMain.MinimumSize = new System.Drawing.Size(350, 215);
            this._tableLayoutPanelMain.Name = "_tableLayoutPanelMain";
            this._tableLayoutPanelMain.Padding = new Padding(10, 10, 15, 10);
            this._tableLayoutPanelMain.RowCount = 8;
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this._tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this._tableLayoutPanelMain.Size = new System.Drawing.Size(596, 385);
            this._tableLayoutPanelMain.TabIndex = 2;
            // 
            // _textBoxAmplitudeColumn
            // 
            this._textBoxAmplitudeColumn.Dock = DockStyle.Fill;
            this._textBoxAmplitudeColumn.Enabled = true;
            this._textBoxAmplitudeColumn.FieldReadOnly = false;
            this._textBoxAmplitudeColumn.InformationMessage = "";
            this._textBoxAmplitudeColumn.IsForwardNavigation = false;
            this._textBoxAmplitudeColumn.Location = new System.Drawing.Point(112, 84);
            this._textBoxAmplitudeColumn.Margin = new Padding(2);
            this._textBoxAmplitudeColumn.Name = "_textBoxAmplitudeColumn";
            this._textBoxAmplitudeColumn.NavigationName = null;
            this._textBoxAmplitudeColumn.ReadOnly = false;
            this._textBoxAmplitudeColumn.ShowNavigation = false;
            this._textBoxAmplitudeColumn.Size = new System.Drawing.Size(178, 20);
            this._textBoxAmplitudeColumn.TabIndex = 40;
            this._textBoxAmplitudeColumn.UseDefaultLookAndFeel = true;
            this._textBoxAmplitudeColumn.UseSystemPasswordChar = false;
            // 
            // _textBoxSpeedColumn
            // 
            this._textBoxSpeedColumn.Dock = DockStyle.Fill;
            this._textBoxSpeedColumn.Enabled = true;
            this._textBoxSpeedColumn.FieldReadOnly = false;
            this._textBoxSpeedColumn.InformationMessage = "";
            this._textBoxSpeedColumn.IsForwardNavigation = false;
            this._textBoxSpeedColumn.Location = new System.Drawing.Point(112, 84);
            this._textBoxSpeedColumn.Margin = new Padding(2);
            this._textBoxSpeedColumn.Name = "_textBoxSpeedColumn";
            this._textBoxSpeedColumn.NavigationName = null;
            this._textBoxSpeedColumn.ReadOnly = false;
            this._textBoxSpeedColumn.ShowNavigation = false;
            this._textBoxSpeedColumn.Size = new System.Drawing.Size(201, 20);
            this._textBoxSpeedColumn.TabIndex = 41;
            this._textBoxSpeedColumn.UseDefaultLookAndFeel = true;
            this._textBoxSpeedColumn.UseSystemPasswordChar = false;
            // 
            // _textBoxQualityColumn
            // 
            this._textBoxQualityColumn.Dock = DockStyle.Fill;
            this._textBoxQualityColumn.Enabled = true;
            this._textBoxQualityColumn.FieldReadOnly = false;
            this._textBoxQualityColumn.InformationMessage = "";
            this._textBoxQualityColumn.IsForwardNavigation = false;
            this._textBoxQualityColumn.Location = new System.Drawing.Point(112, 84);
            this._textBoxQualityColumn.Margin = new Padding(2);
            this._textBoxQualityColumn.Name = "_textBoxQualityColumn";
            this._textBoxQualityColumn.NavigationName = null;
            this._textBoxQualityColumn.ReadOnly = false;
            this._textBoxQualityColumn.ShowNavigation = false;
            this._textBoxQualityColumn.Size = new System.Drawing.Size(201, 20);
            this._textBoxQualityColumn.TabIndex = 42;
            this._textBoxQualityColumn.UseDefaultLookAndFeel = true;
            this._textBoxQualityColumn.UseSystemPasswordChar = false;
            // 
            // _comboBoxPhysicalQuantity
            // 
            this._comboBoxPhysicalQuantity.Dock = DockStyle.Fill;
            this._comboBoxPhysicalQuantity.DropDownWidth = 0;
            this._comboBoxPhysicalQuantity.Editable = false;
            this._comboBoxPhysicalQuantity.FieldReadOnly = false;
            this._comboBoxPhysicalQuantity.ImageList = null;
            this._comboBoxPhysicalQuantity.Location = new System.Drawing.Point(112, 36);
            this._comboBoxPhysicalQuantity.Margin = new Padding(2);
            this._comboBoxPhysicalQuantity.Name = "_comboBoxPhysicalQuantity";
            this._comboBoxPhysicalQuantity.SelectedIndex = -1;
            this._comboBoxPhysicalQuantity.SelectedItem = null;
            this._comboBoxPhysicalQuantity.SelectedValue = null;
            this._comboBoxPhysicalQuantity.Size = new System.Drawing.Size(178, 20);
            this._comboBoxPhysicalQuantity.Sorted = true;
            this._comboBoxPhysicalQuantity.TabIndex = 4;
            this._comboBoxPhysicalQuantity.UseAutoDropDownWidth = true;
            this._comboBoxPhysicalQuantity.UseAutoFill = true;
            // 
            // _textBoxName
            // 
            this._textBoxName.Dock = DockStyle.Fill;
            this._textBoxName.Enabled = true;
            this._textBoxName.FieldReadOnly = false;
            this._textBoxName.InformationMessage = "";
            this._textBoxName.IsForwardNavigation = false;
            this._textBoxName.Location = new System.Drawing.Point(112, 12);
            this._textBoxName.Margin = new Padding(2);
            this._textBoxName.Name = "_textBoxName";
            this._textBoxName.NavigationName = null;
            this._textBoxName.ReadOnly = false;
            this._textBoxName.ShowNavigation = false;
            this._textBoxName.Size = new System.Drawing.Size(178, 20);
            this._textBoxName.TabIndex = 1;
            this._textBoxName.UseDefaultLookAndFeel = true;
            this._textBoxName.UseSystemPasswordChar = false;
            // 
            // _labelPhysicalQuantity
            // 
            this._labelPhysicalQuantity.AutoSize = true;
            this._labelPhysicalQuantity.Dock = DockStyle.Fill;
            this._labelPhysicalQuantity.ImeMode = ImeMode.NoControl;
            this._labelPhysicalQuantity.Location = new System.Drawing.Point(13, 34);
            this._labelPhysicalQuantity.Name = "_labelPhysicalQuantity";
            this._labelPhysicalQuantity.Size = new System.Drawing.Size(94, 24);
            this._labelPhysicalQuantity.TabIndex = 7;
            this._labelPhysicalQuantity.Text = "Physical quantity:";
            this._labelPhysicalQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelName
            // 
            this._labelName.AutoSize = true;
            this._labelName.Dock = DockStyle.Fill;
            this._labelName.ImeMode = ImeMode.NoControl;
            this._labelName.Location = new System.Drawing.Point(13, 10);
            this._labelName.Name = "_labelName";
            this._labelName.Size = new System.Drawing.Size(94, 24);
            this._labelName.TabIndex = 3;
            this._labelName.Text = "Name:";
            this._labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelRectifier
            // 
            this._labelRectifier.AutoSize = true;
            this._labelRectifier.Dock = DockStyle.Fill;
            this._labelRectifier.ImeMode = ImeMode.NoControl;
            this._labelRectifier.Location = new System.Drawing.Point(13, 58);
            this._labelRectifier.Name = "_labelRectifier";
            this._labelRectifier.Size = new System.Drawing.Size(94, 24);
            this._labelRectifier.TabIndex = 29;
            this._labelRectifier.Text = "Rectifier:";
            this._labelRectifier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _physicalValueBoxFullDisplayMin
            // 
            this._physicalValueBoxFullDisplayMin.Dock = DockStyle.Fill;
            this._physicalValueBoxFullDisplayMin.Enabled = true;
            this._physicalValueBoxFullDisplayMin.Name = "_physicalValueBoxFullDisplayMin";
            this._physicalValueBoxFullDisplayMin.PhysicalQuantity = null;
            this._physicalValueBoxFullDisplayMin.ReadOnly = false;
            // 
            // _physicalValueBoxFullDisplayMax
            // 
            this._physicalValueBoxFullDisplayMax.Dock = DockStyle.Fill;
            this._physicalValueBoxFullDisplayMax.Enabled = true;
            this._physicalValueBoxFullDisplayMax.Name = "_physicalValueBoxFullDisplayMax";
            this._physicalValueBoxFullDisplayMax.PhysicalQuantity = null;
            this._physicalValueBoxFullDisplayMax.ReadOnly = false;
            // 
            // _labelPhaseColumn
            // 
            this._labelPhaseColumn.AutoSize = true;
            this._labelPhaseColumn.Dock = DockStyle.Fill;
            this._labelPhaseColumn.ImeMode = ImeMode.NoControl;
            this._labelPhaseColumn.Location = new System.Drawing.Point(315, 82);
            this._labelPhaseColumn.Name = "_labelPhaseColumn";
            this._labelPhaseColumn.Size = new System.Drawing.Size(81, 24);
            this._labelPhaseColumn.TabIndex = 41;
            this._labelPhaseColumn.Text = "Phase column";
            this._labelPhaseColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _textBoxPhaseColumn
            // 
            this._textBoxPhaseColumn.Dock = DockStyle.Fill;
            this._textBoxPhaseColumn.Enabled = true;
            this._textBoxPhaseColumn.FieldReadOnly = false;
            this._textBoxPhaseColumn.InformationMessage = "";
            this._textBoxPhaseColumn.IsForwardNavigation = false;
            this._textBoxPhaseColumn.Location = new System.Drawing.Point(401, 84);
            this._textBoxPhaseColumn.Margin = new Padding(2);
            this._textBoxPhaseColumn.Name = "_textBoxPhaseColumn";
            this._textBoxPhaseColumn.NavigationName = null;
            this._textBoxPhaseColumn.ReadOnly = false;
            this._textBoxPhaseColumn.ShowNavigation = false;
            this._textBoxPhaseColumn.Size = new System.Drawing.Size(178, 20);
            this._textBoxPhaseColumn.TabIndex = 42;
            this._textBoxPhaseColumn.UseDefaultLookAndFeel = true;
            this._textBoxPhaseColumn.UseSystemPasswordChar = false;
            // 
            // _labelPhaseQualifier
            // 
            this._labelPhaseQualifier.AutoSize = true;
            this._labelPhaseQualifier.Dock = DockStyle.Fill;
            this._labelPhaseQualifier.ImeMode = ImeMode.NoControl;
            this._labelPhaseQualifier.Location = new System.Drawing.Point(315, 58);
            this._labelPhaseQualifier.Name = "_labelPhaseQualifier";
            this._labelPhaseQualifier.Size = new System.Drawing.Size(81, 24);
            this._labelPhaseQualifier.TabIndex = 43;
            this._labelPhaseQualifier.Text = "Phase rectifier";
            this._labelPhaseQualifier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _comboBoxPhaseRectifier
            // 
            this._comboBoxPhaseRectifier.Dock = DockStyle.Fill;
            this._comboBoxPhaseRectifier.DropDownWidth = 0;
            this._comboBoxPhaseRectifier.Editable = false;
            this._comboBoxPhaseRectifier.FieldReadOnly = false;
            this._comboBoxPhaseRectifier.ImageList = null;
            this._comboBoxPhaseRectifier.Location = new System.Drawing.Point(401, 60);
            this._comboBoxPhaseRectifier.Margin = new Padding(2);
            this._comboBoxPhaseRectifier.Name = "_comboBoxPhaseRectifier";
            this._comboBoxPhaseRectifier.SelectedIndex = -1;
            this._comboBoxPhaseRectifier.SelectedItem = null;
            this._comboBoxPhaseRectifier.SelectedValue = null;
            this._comboBoxPhaseRectifier.Size = new System.Drawing.Size(178, 20);
            this._comboBoxPhaseRectifier.Sorted = false;
            this._comboBoxPhaseRectifier.TabIndex = 44;
            this._comboBoxPhaseRectifier.UseAutoDropDownWidth = true;
            this._comboBoxPhaseRectifier.UseAutoFill = true;
            // 
            // CsvGatewayVectorDataEntityPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._panelUp);
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_pnlDown);
            this.Name = "CsvGatewayVectorDataEntityPane";
            this.Size = new System.Drawing.Size(596, 490);
            this._groupBoxAlarms.ResumeLayout(false);
            this._groupBoxFullDisplayMode.ResumeLayout(false);
            this._tableLayoutFullDisplay.ResumeLayout(false);
            this._tableLayoutFullDisplay.PerformLayout();
            this.m_pnlDown.ResumeLayout(false);
            this._tableLayoutPanelDescription.ResumeLayout(false);
            this._tableLayoutPanelDescription.PerformLayout();
            this._panelUp.ResumeLayout(false);
            this._tableLayoutPanelMain.ResumeLayout(false);
            this._tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// Dispose releases this container through a null-conditional call.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Nevron.UI.WinForm.Controls.NGroupBox _groupBoxAlarms;
        private TableLayoutPanel _tableLayoutPanelMain;
        private Label _labelAmplitudeColumn;
        private Label _labelSpeedColumn;
        private Label _labelSpeedUnit;
        private Label _labelQualityColumn;
        private LantariaComboBox _comboBoxSpeedUnit;
        private LantariaTextBox _textBoxSpeedColumn;
        private LantariaTextBox _textBoxQualityColumn;
        private LantariaEnabledDisabledBox _enabledDisabledBoxState;
        private Label _labelState;
        /// <summary>
        /// Refilled on each bind and on each quantity choice, and emptied on unbind.
        /// </summary>
        private LantariaComboBox _comboBoxRectifier;
        private Nevron.UI.WinForm.Controls.NGroupBox _groupBoxFullDisplayMode;
        private TableLayoutPanel _tableLayoutFullDisplay;
        private Label _labelFullDisplayMax;
        private Label _labelFullDisplayMin;
        private Label _labelUnit;
        private LantariaComboBox _comboBoxUnit;
        private LantariaComboBox _comboBoxPhysicalQuantity;
        private LantariaTextBox _textBoxName;
        private Label _labelPhysicalQuantity;
        private Label _labelName;
        private Label _labelRectifier;
        private AlarmsSetupControl _alarmControl;
        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlDown;
        private TableLayoutPanel _tableLayoutPanelDescription;
        private Label _labelDescription;
        private LantariaRichTextBox _richTextBoxDescription;
        private Nevron.UI.WinForm.Controls.NSplitter m_splitter;
        /// <summary>
        /// Follows the bound entity's PhysicalQuantity between BindParameters and UnbindParameters.
        /// </summary>
        private BindingWatcher _bindingWatcherPhysicalQuantity;
        private Nevron.UI.WinForm.Controls.NUIPanel _panelUp;
        private LantariaTextBox _textBoxAmplitudeColumn;
        /// <summary>
        /// The quantity and read-only state of both limit boxes are set by binding, unbinding and
        /// the quantity combo handler.
        /// </summary>
        private LantariaPhysicalValueBox _physicalValueBoxFullDisplayMin;
        private LantariaPhysicalValueBox _physicalValueBoxFullDisplayMax;
        private Label _labelPhaseColumn;
        /// <summary>
        /// Filled once in the constructor with phase rectifiers only.
        /// </summary>
        private LantariaComboBox _comboBoxPhaseRectifier;
        private Label _labelPhaseQualifier;
        private LantariaTextBox _textBoxPhaseColumn;

        #endregion
    }
}
