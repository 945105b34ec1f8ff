/*
 * Edits a CSV gateway scalar data entity through a set of bound WinForms controls, each registered
 * against an entity property and an access role. Binding prepares the controls that depend on the
 * entity's physical quantity: the rectifier list, and the min and max full-display boxes with
 * their read-only state. Choosing a quantity in the combo box rebuilds the unit list, the
 * rectifier list and the min/max boxes. A binding watcher on the entity's PhysicalQuantity pulses
 * the Unit property whenever that quantity changes. Both event subscriptions are made in the
 * constructor and removed in Dispose.
 */
using System.Linq;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.CsvGateway.Properties;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using Nevron.UI.WinForm.Controls;
using PhysicalQuantity = ch.AlraBex.Lantaria.PhysicalQuantity;


namespace ch.AlraBex.Lantaria.Client.Configurator.CsvGateway.Documents.ParameterPanes;


public class CsvGatewayScalarDataEntityPane : ParameterBasePane
{
    /// <summary>
    /// The subscriptions must come after InitializeComponent, because the combo box and the watcher
    /// are created there. The speed unit list is filled once with rotation-speed units, since it
    /// does not depend on the bound entity's quantity.
    /// </summary>
    public CsvGatewayScalarDataEntityPane()
    {
        InitializeComponent();

        _comboBoxPhysicalQuantity.ValueChanged += OnPhysicalQuantityComboBoxValueChanged;
        _bindingWatcherPhysicalQuantity.ValueChanged += OnEntityPhysicalQuantityChanged;

        _comboBoxSpeedUnit.PopulateUnit(SystemUnitsProvider.PhysicalQuantities.RotationSpeed);
    }

    public override void ApplyAccessRights()
    {
        base.ApplyAccessRights();

        _alarmControl.ApplyAccessRights();
    }

    /// <summary>
    /// Builds the quantity-dependent state before base.BindParameters, which runs last. With no
    /// quantity the min/max boxes are read-only, because such a value cannot be entered without a
    /// quantity.
    /// </summary>
    protected override void BindParameters()
    {
        var scalarEntity = GetObject<CsvGatewayScalarDataEntity>();
        PopulateRectifierComboBox(scalarEntity.PhysicalQuantity);
        _physicalValueBoxFullDisplayMax.PhysicalQuantity = scalarEntity.PhysicalQuantity;
        _physicalValueBoxFullDisplayMin.PhysicalQuantity = scalarEntity.PhysicalQuantity;
        _physicalValueBoxFullDisplayMax.ReadOnly = scalarEntity.PhysicalQuantity == null;
        _physicalValueBoxFullDisplayMin.ReadOnly = scalarEntity.PhysicalQuantity == null;

        // Ties the watcher to the entity's PhysicalQuantity, so later changes reach
        // OnEntityPhysicalQuantityChanged.
        Binder.Bind(scalarEntity, nameof(scalarEntity.PhysicalQuantity), scalarEntity.GetType(),
            _bindingWatcherPhysicalQuantity, true);
        
        _alarmControl.BindAlarms(scalarEntity);
        
        base.BindParameters();
    }

    /// <summary>
    /// Mirrors BindParameters in reverse. The base unbind runs first, then the min/max boxes go
    /// back to their designer values (no quantity, editable). Finally the watcher and alarms are
    /// unbound and the rectifier items cleared, so none remain for the next entity.
    /// </summary>
    protected override void UnbindParameters()
    {
        base.UnbindParameters();
        var scalarEntity = GetObject<CsvGatewayScalarDataEntity>();
        _physicalValueBoxFullDisplayMax.PhysicalQuantity = null;
        _physicalValueBoxFullDisplayMin.PhysicalQuantity = null;
        _physicalValueBoxFullDisplayMax.ReadOnly = false;
        _physicalValueBoxFullDisplayMin.ReadOnly = false;

        Binder.Unbind(scalarEntity, nameof(scalarEntity.PhysicalQuantity), scalarEntity.GetType(), _bindingWatcherPhysicalQuantity);
        _alarmControl.UnbindAlarms(scalarEntity);
        _comboBoxRectifier.ListBoxItems.Clear();
    }

    /// <summary>
    /// Each control is mapped to an entity property by name with ReadWrite binding and the Admin
    /// role. The state box is the only one given two roles, Any and Admin. The alarm control then
    /// registers its own controls with the same manager.
    /// </summary>
    protected override void RegisterControls()
    {
        var entityType = typeof(CsvGatewayScalarDataEntity);

        ControlsManager.RegisterControl(_textBoxName, nameof(CsvGatewayScalarDataEntity.Name),
            entityType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
        ControlsManager.RegisterControl(_enabledDisabledBoxState, nameof(CsvGatewayScalarDataEntity.IsDisabled),
            entityType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Any,
            LantariaAccessRightsDefinitions.LantariaRole.Admin);

        ControlsManager.RegisterControl(_richTextBoxDescription,
            nameof(CsvGatewayScalarDataEntity.Description),
            entityType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
        ControlsManager.RegisterControl(_comboBoxPhysicalQuantity,
            nameof(CsvGatewayScalarDataEntity.PhysicalQuantity), entityType,
            BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
        ControlsManager.RegisterControl(_comboBoxUnit, nameof(CsvGatewayScalarDataEntity.Unit),
            entityType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
        
        ControlsManager.RegisterControl(_comboBoxSpeedUnit, nameof(CsvGatewayScalarDataEntity.SpeedUnit),
            entityType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
        ControlsManager.RegisterControl(_comboBoxRectifier, nameof(CsvGatewayScalarDataEntity.Rectifier), entityType,
            BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
        ControlsManager.RegisterControl(_textBoxAmplitudeColumn, nameof(CsvGatewayScalarDataEntity.AmplitudeCsvColumnNameWithPlaceholders), entityType,
            BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
        ControlsManager.RegisterControl(_textBoxSpeedColumn, nameof(CsvGatewayScalarDataEntity.SpeedCsvColumnNameWithPlaceholders), entityType,
            BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
        ControlsManager.RegisterControl(_textBoxQualityColumn, nameof(CsvGatewayScalarDataEntity.QualityCsvColumnNameWithPlaceholders), entityType,
            BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
        
        ControlsManager.RegisterControl(_physicalValueBoxFullDisplayMax, nameof(CsvGatewayScalarDataEntity.MaxFullDisplayValue),
            entityType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);

        ControlsManager.RegisterControl(_physicalValueBoxFullDisplayMin, nameof(CsvGatewayScalarDataEntity.MinFullDisplayValue),
            entityType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);

        _alarmControl.RegisterControls(ControlsManager);
    }

    /// <summary>
    /// The handlers are detached whatever the value of disposing, before the components and the
    /// base are disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        _comboBoxPhysicalQuantity.ValueChanged -= OnPhysicalQuantityComboBoxValueChanged;
        _bindingWatcherPhysicalQuantity.ValueChanged -= OnEntityPhysicalQuantityChanged;


        if (disposing)
        {
            components?.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Rebuilds the rectifier items from scratch; each item's Tag holds the rectifier, or null for
    /// the None entry. Examples: a null quantity gives [None] and returns before any selection is
    /// made. A non-Phase quantity gives None followed by the non-phase rectifiers sorted by name,
    /// with None selected. Phase gives only the phase rectifiers sorted by name, with the first one
    /// selected.
    /// </summary>
    private void PopulateRectifierComboBox(PhysicalQuantity physicalQuantity)
    {
        _comboBoxRectifier.ListBoxItems.Clear();

        // object.Equals handles a null quantity, so null also gets the None entry.
        if (!object.Equals(physicalQuantity, SystemUnitsProvider.PhysicalQuantities.Phase))
        {
            var noRectifier = new NListBoxItem { Text = Properties.Resources.Msg_None, Tag = null };
            _comboBoxRectifier.ListBoxItems.Add(noRectifier);
        }

        if (physicalQuantity == null)
        {
            return;
        }

        // Instance Equals is reached only after the null check above.
        var rectifiers = physicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase) ? GenericSupportedRectifiersHelper.SupportedPhaseRectifiers : GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers;
        foreach (var rectifier in rectifiers.OrderBy(r => r.Name))
        {
            var item = new NListBoxItem { Text = rectifier.Name, Tag = rectifier };
            _comboBoxRectifier.ListBoxItems.Add(item);
        }

        _comboBoxRectifier.SelectedIndex = 0;
    }

    /// <summary>
    /// Runs when the user picks a quantity in the combo box. A PhysicalQuantity value updates the
    /// unit list, the rectifier list and both min/max boxes, and makes the boxes editable. Any
    /// other value, including null, only makes the boxes read-only and leaves both lists as they
    /// were.
    /// </summary>
    private void OnPhysicalQuantityComboBoxValueChanged(IBindable sender, BindableValueChangedArgs e)
    {
        if (e.Value is PhysicalQuantity pq)
        {
            _comboBoxUnit.PopulateUnit(pq);
            PopulateRectifierComboBox(pq);
            _physicalValueBoxFullDisplayMax.PhysicalQuantity = pq;
            _physicalValueBoxFullDisplayMin.PhysicalQuantity = pq;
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
    /// Raised by the watcher bound in BindParameters whenever the entity's PhysicalQuantity
    /// changes, whether or not the change came from this pane.
    /// </summary>
    private void OnEntityPhysicalQuantityChanged(IBindable sender, BindableValueChangedArgs args)
    {
        Binder.Pulse(GetObject<CsvGatewayScalarDataEntity>(), nameof(CsvGatewayScalarDataEntity.Unit));
    }

    #region Window Forms Designer generated code

    // Designer method -- do not modify the contents of this method with the code editor.
    private void InitializeComponent()
    {
        _groupBoxAlarms = new NGroupBox();
        _alarmControl = new AlarmsSetupControl();
        _labelAmplitudeColumn = new System.Windows.Forms.Label();
        _labelSpeedColumn = new System.Windows.Forms.Label();
        _labelSpeedUnit = new System.Windows.Forms.Label();
        _labelQualityColumn = new System.Windows.Forms.Label();
        _comboBoxSpeedUnit = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
        _textBoxSpeedColumn = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
        _textBoxQualityColumn = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
        _enabledDisabledBoxState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
        _labelState = new System.Windows.Forms.Label();
        _comboBoxRectifier = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
        _groupBoxFullDisplayMode = new NGroupBox();
        _tableLayoutFullDisplay = new System.Windows.Forms.TableLayoutPanel();
        _labelFullDisplayMax = new System.Windows.Forms.Label();
        _labelFullDisplayMin = new System.Windows.Forms.Label();
        _labelUnit = new System.Windows.Forms.Label();
        m_pnlDown = new NUIPanel();
        _tableLayoutPanelDescription = new System.Windows.Forms.TableLayoutPanel();
        _labelDescription = new System.Windows.Forms.Label();
        _richTextBoxDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
        m_splitter = new NSplitter();
        _bindingWatcherPhysicalQuantity = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
        _comboBoxUnit = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
        _panelUp = new NUIPanel();
        _tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        _textBoxAmplitudeColumn = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
        _comboBoxPhysicalQuantity = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
        _textBoxName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
        _labelPhysicalQuantity = new System.Windows.Forms.Label();
        _labelName = new System.Windows.Forms.Label();
        _labelRectifier = new System.Windows.Forms.Label();
        _physicalValueBoxFullDisplayMin = new LantariaPhysicalValueBox();
        _physicalValueBoxFullDisplayMax = new LantariaPhysicalValueBox();
        _groupBoxAlarms.SuspendLayout();
        _groupBoxFullDisplayMode.SuspendLayout();
        _tableLayoutFullDisplay.SuspendLayout();
        m_pnlDown.SuspendLayout();
        _tableLayoutPanelDescription.SuspendLayout();
        _panelUp.SuspendLayout();
        _tableLayoutPanelMain.SuspendLayout();
        SuspendLayout();
        // 
        // _groupBoxAlarms
        // 
        _groupBoxAlarms.Controls.Add(_alarmControl);
        _groupBoxAlarms.Dock = System.Windows.Forms.DockStyle.Fill;
        _groupBoxAlarms.Location = new System.Drawing.Point(13, 165);
        _groupBoxAlarms.Name = "_groupBoxAlarms";
        _groupBoxAlarms.Size = new System.Drawing.Size(565, 312);
        _groupBoxAlarms.TabIndex = 39;
        _groupBoxAlarms.TabStop = false;
        _groupBoxAlarms.Text = "Alarms";
        _tableLayoutPanelMain.SetColumnSpan(_groupBoxAlarms, 5);
        // 
        // _alarmControl
        // 
        _alarmControl.Dock = System.Windows.Forms.DockStyle.Fill;
        _alarmControl.Location = new System.Drawing.Point(3, 16);
        _alarmControl.Margin = new System.Windows.Forms.Padding(0);
        _alarmControl.MinimumSize = new System.Drawing.Size(0, 260);
        _alarmControl.Name = "_alarmControl";
        _alarmControl.Size = new System.Drawing.Size(559, 293);
        _alarmControl.TabIndex = 1;
        // 
        // _labelAmplitudeColumn
        // 
        _labelAmplitudeColumn.AutoSize = true;
        _labelAmplitudeColumn.Dock = System.Windows.Forms.DockStyle.Fill;
        _labelAmplitudeColumn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        _labelAmplitudeColumn.Location = new System.Drawing.Point(13, 82);
        _labelAmplitudeColumn.Name = "_labelAmplitudeColumn";
        _labelAmplitudeColumn.Size = new System.Drawing.Size(94, 24);
        _labelAmplitudeColumn.TabIndex = 35;
        _labelAmplitudeColumn.Text = "Amplitude Column";
        _labelAmplitudeColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // _labelSpeedColumn
        // 
        _labelSpeedColumn.AutoSize = true;
        _labelSpeedColumn.Dock = System.Windows.Forms.DockStyle.Fill;
        _labelSpeedColumn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        _labelSpeedColumn.Location = new System.Drawing.Point(13, 82);
        _labelSpeedColumn.Name = "_labelSpeedColumn";
        _labelSpeedColumn.Size = new System.Drawing.Size(94, 24);
        _labelSpeedColumn.TabIndex = 35;
        _labelSpeedColumn.Text = "Speed Column";
        _labelSpeedColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // _labelSpeedUnit
        // 
        _labelSpeedUnit.AutoSize = true;
        _labelSpeedUnit.Dock = System.Windows.Forms.DockStyle.Fill;
        _labelSpeedUnit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        _labelSpeedUnit.Location = new System.Drawing.Point(13, 82);
        _labelSpeedUnit.Name = "_labelSpeedUnit";
        _labelSpeedUnit.Size = new System.Drawing.Size(94, 24);
        _labelSpeedUnit.TabIndex = 35;
        _labelSpeedUnit.Text = "Speed Unit";
        _labelSpeedUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // _labelQualityColumn
        // 
        _labelQualityColumn.AutoSize = true;
        _labelQualityColumn.Dock = System.Windows.Forms.DockStyle.Fill;
        _labelQualityColumn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        _labelQualityColumn.Location = new System.Drawing.Point(13, 82);
        _labelQualityColumn.Name = "_labelQualityColumn";
        _labelQualityColumn.Size = new System.Drawing.Size(94, 24);
        _labelQualityColumn.TabIndex = 35;
        _labelQualityColumn.Text = "Quality Column";
        _labelQualityColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // _enabledDisabledBoxState
        // 
        _enabledDisabledBoxState.Dock = System.Windows.Forms.DockStyle.Fill;
        _enabledDisabledBoxState.Location = new System.Drawing.Point(378, 12);
        _enabledDisabledBoxState.Margin = new System.Windows.Forms.Padding(2);
        _enabledDisabledBoxState.Name = "_enabledDisabledBoxState";
        _enabledDisabledBoxState.Size = new System.Drawing.Size(201, 20);
        _enabledDisabledBoxState.TabIndex = 33;
        _enabledDisabledBoxState.Value = false;
        // 
        // _labelState
        // 
        _labelState.AutoSize = true;
        _labelState.Dock = System.Windows.Forms.DockStyle.Fill;
        _labelState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        _labelState.Location = new System.Drawing.Point(338, 10);
        _labelState.Name = "_labelState";
        _labelState.Size = new System.Drawing.Size(35, 24);
        _labelState.TabIndex = 31;
        _labelState.Text = "State";
        _labelState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // _comboBoxRectifier
        // 
        _comboBoxRectifier.Dock = System.Windows.Forms.DockStyle.Fill;
        _comboBoxRectifier.DropDownWidth = 0;
        _comboBoxRectifier.Editable = false;
        _comboBoxRectifier.FieldReadOnly = false;
        _comboBoxRectifier.ImageList = null;
        _comboBoxRectifier.Location = new System.Drawing.Point(112, 60);
        _comboBoxRectifier.Margin = new System.Windows.Forms.Padding(2);
        _comboBoxRectifier.Name = "_comboBoxRectifier";
        _comboBoxRectifier.SelectedIndex = -1;
        _comboBoxRectifier.SelectedItem = null;
        _comboBoxRectifier.SelectedValue = null;
        _comboBoxRectifier.Size = new System.Drawing.Size(201, 20);
        _comboBoxRectifier.Sorted = false;
        _comboBoxRectifier.TabIndex = 30;
        _comboBoxRectifier.UseAutoDropDownWidth = true;
        _comboBoxRectifier.UseAutoFill = true;
        // 
        // _groupBoxFullDisplayMode
        // 
        _groupBoxFullDisplayMode.Controls.Add(_tableLayoutFullDisplay);
        _groupBoxFullDisplayMode.Dock = System.Windows.Forms.DockStyle.Fill;
        _groupBoxFullDisplayMode.Location = new System.Drawing.Point(13, 109);
        _groupBoxFullDisplayMode.Name = "_groupBoxFullDisplayMode";
        _groupBoxFullDisplayMode.Size = new System.Drawing.Size(565, 50);
        _groupBoxFullDisplayMode.TabIndex = 28;
        _groupBoxFullDisplayMode.TabStop = false;
        _groupBoxFullDisplayMode.Text = "Full display mode";
        _tableLayoutPanelMain.SetColumnSpan(_groupBoxFullDisplayMode, 5);
        // 
        // _tableLayoutFullDisplay
        // 
        _tableLayoutFullDisplay.ColumnCount = 5;
        _tableLayoutFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        _tableLayoutFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        _tableLayoutFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        _tableLayoutFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        _tableLayoutFullDisplay.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        _tableLayoutFullDisplay.Controls.Add(_physicalValueBoxFullDisplayMax, 4, 0);
        _tableLayoutFullDisplay.Controls.Add(_physicalValueBoxFullDisplayMin, 1, 0);
        _tableLayoutFullDisplay.Controls.Add(_labelFullDisplayMax, 3, 0);
        _tableLayoutFullDisplay.Controls.Add(_labelFullDisplayMin, 0, 0);
        _tableLayoutFullDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
        _tableLayoutFullDisplay.Location = new System.Drawing.Point(3, 16);
        _tableLayoutFullDisplay.Margin = new System.Windows.Forms.Padding(0);
        _tableLayoutFullDisplay.Name = "_tableLayoutFullDisplay";
        _tableLayoutFullDisplay.Padding = new System.Windows.Forms.Padding(3);
        _tableLayoutFullDisplay.RowCount = 2;
        _tableLayoutFullDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        _tableLayoutFullDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        _tableLayoutFullDisplay.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        _tableLayoutFullDisplay.Size = new System.Drawing.Size(559, 31);
        _tableLayoutFullDisplay.TabIndex = 0;
        // 
        // _labelFullDisplayMax
        // 
        _labelFullDisplayMax.AutoSize = true;
        _labelFullDisplayMax.Dock = System.Windows.Forms.DockStyle.Fill;
        _labelFullDisplayMax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        _labelFullDisplayMax.Location = new System.Drawing.Point(291, 3);
        _labelFullDisplayMax.Name = "_labelFullDisplayMax";
        _labelFullDisplayMax.Size = new System.Drawing.Size(84, 24);
        _labelFullDisplayMax.TabIndex = 5;
        _labelFullDisplayMax.Text = "Max";
        _labelFullDisplayMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // _labelFullDisplayMin
        // 
        _labelFullDisplayMin.AutoSize = true;
        _labelFullDisplayMin.Dock = System.Windows.Forms.DockStyle.Fill;
        _labelFullDisplayMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        _labelFullDisplayMin.Location = new System.Drawing.Point(6, 3);
        _labelFullDisplayMin.Name = "_labelFullDisplayMin";
        _labelFullDisplayMin.Size = new System.Drawing.Size(81, 24);
        _labelFullDisplayMin.TabIndex = 2;
        _labelFullDisplayMin.Text = "Min";
        _labelFullDisplayMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // _labelUnit
        // 
        _labelUnit.AutoSize = true;
        _labelUnit.Dock = System.Windows.Forms.DockStyle.Fill;
        _labelUnit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        _labelUnit.Location = new System.Drawing.Point(338, 34);
        _labelUnit.Name = "_labelUnit";
        _labelUnit.Size = new System.Drawing.Size(35, 24);
        _labelUnit.TabIndex = 13;
        _labelUnit.Text = "Unit";
        _labelUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // m_pnlDown
        // 
        m_pnlDown.Border.Style = Nevron.UI.BorderStyle3D.Single;
        m_pnlDown.Controls.Add(_tableLayoutPanelDescription);
        m_pnlDown.Dock = System.Windows.Forms.DockStyle.Bottom;
        m_pnlDown.Location = new System.Drawing.Point(0, 385);
        m_pnlDown.Name = "m_pnlDown";
        m_pnlDown.Size = new System.Drawing.Size(596, 100);
        m_pnlDown.TabIndex = 14;
        m_pnlDown.Text = "m_nuiPanel2";
        m_pnlDown.UseCustomScrollBars = true;
        // 
        // _tableLayoutPanelDescription
        // 
        _tableLayoutPanelDescription.ColumnCount = 1;
        _tableLayoutPanelDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        _tableLayoutPanelDescription.Controls.Add(_labelDescription, 0, 0);
        _tableLayoutPanelDescription.Controls.Add(_richTextBoxDescription, 0, 1);
        _tableLayoutPanelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
        _tableLayoutPanelDescription.Location = new System.Drawing.Point(0, 0);
        _tableLayoutPanelDescription.Name = "_tableLayoutPanelDescription";
        _tableLayoutPanelDescription.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
        _tableLayoutPanelDescription.RowCount = 2;
        _tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        _tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        _tableLayoutPanelDescription.Size = new System.Drawing.Size(596, 100);
        _tableLayoutPanelDescription.TabIndex = 9;
        // 
        // _labelDescription
        // 
        _labelDescription.AutoSize = true;
        _labelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
        _labelDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        _labelDescription.Location = new System.Drawing.Point(13, 0);
        _labelDescription.Name = "_labelDescription";
        _labelDescription.Size = new System.Drawing.Size(570, 24);
        _labelDescription.TabIndex = 0;
        _labelDescription.Text = "Description";
        _labelDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // _richTextBoxDescription
        // 
        _richTextBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
        _richTextBoxDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
        _richTextBoxDescription.IsCut = false;
        _richTextBoxDescription.Location = new System.Drawing.Point(13, 27);
        _richTextBoxDescription.Name = "_richTextBoxDescription";
        _richTextBoxDescription.SelectionNumbered = false;
        _richTextBoxDescription.Size = new System.Drawing.Size(570, 60);
        _richTextBoxDescription.TabIndex = 1;
        _richTextBoxDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
        _richTextBoxDescription.Value = "";
        // 
        // m_splitter
        // 
        m_splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
        m_splitter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        m_splitter.Location = new System.Drawing.Point(0, 485);
        m_splitter.MinimumSize = new System.Drawing.Size(34, 5);
        m_splitter.Name = "m_splitter";
        m_splitter.Size = new System.Drawing.Size(596, 5);
        m_splitter.TabIndex = 13;
        m_splitter.TabStop = false;
        // 
        // _comboBoxUnit
        // 
        _comboBoxUnit.Dock = System.Windows.Forms.DockStyle.Fill;
        _comboBoxUnit.DropDownWidth = 0;
        _comboBoxUnit.Editable = false;
        _comboBoxUnit.FieldReadOnly = false;
        _comboBoxUnit.ImageList = null;
        _comboBoxUnit.Location = new System.Drawing.Point(378, 36);
        _comboBoxUnit.Margin = new System.Windows.Forms.Padding(2);
        _comboBoxUnit.Name = "_comboBoxUnit";
        _comboBoxUnit.SelectedIndex = -1;
        _comboBoxUnit.SelectedItem = null;
        _comboBoxUnit.SelectedValue = null;
        _comboBoxUnit.Size = new System.Drawing.Size(201, 20);
        _comboBoxUnit.Sorted = false;
        _comboBoxUnit.TabIndex = 5;
        _comboBoxUnit.UseAutoDropDownWidth = true;
        _comboBoxUnit.UseAutoFill = true;
        // 
        // _comboBoxSpeedUnit
        // 
        _comboBoxSpeedUnit.Dock = System.Windows.Forms.DockStyle.Fill;
        _comboBoxSpeedUnit.DropDownWidth = 0;
        _comboBoxSpeedUnit.Editable = false;
        _comboBoxSpeedUnit.FieldReadOnly = false;
        _comboBoxSpeedUnit.ImageList = null;
        _comboBoxSpeedUnit.Location = new System.Drawing.Point(378, 36);
        _comboBoxSpeedUnit.Margin = new System.Windows.Forms.Padding(2);
        _comboBoxSpeedUnit.Name = "_comboBoxSpeedUnit";
        _comboBoxSpeedUnit.SelectedIndex = -1;
        _comboBoxSpeedUnit.SelectedItem = null;
        _comboBoxSpeedUnit.SelectedValue = null;
        _comboBoxSpeedUnit.Size = new System.Drawing.Size(201, 20);
        _comboBoxSpeedUnit.Sorted = false;
        _comboBoxSpeedUnit.TabIndex = 6;
        _comboBoxSpeedUnit.UseAutoDropDownWidth = true;
        _comboBoxSpeedUnit.UseAutoFill = true;
        // 
        // _panelUp
        // 
        _panelUp.Border.Style = Nevron.UI.BorderStyle3D.Single;
        _panelUp.Controls.Add(_tableLayoutPanelMain);
        _panelUp.Dock = System.Windows.Forms.DockStyle.Fill;
        _panelUp.Location = new System.Drawing.Point(0, 0);
        _panelUp.Name = "_panelUp";
        _panelUp.Size = new System.Drawing.Size(596, 490);
        _panelUp.TabIndex = 12;
        _panelUp.Text = "m_nuiPanel1";
        _panelUp.UseCustomScrollBars = true;
        // 
        // _tableLayoutPanelMain
        // 
        _tableLayoutPanelMain.ColumnCount = 5;
        _tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        _tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        _tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        _tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        _tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        _tableLayoutPanelMain.Controls.Add(_textBoxAmplitudeColumn, 1, 3);
        _tableLayoutPanelMain.Controls.Add(_groupBoxAlarms, 0, 7);
        _tableLayoutPanelMain.Controls.Add(_labelAmplitudeColumn, 0, 3);
        _tableLayoutPanelMain.Controls.Add(_enabledDisabledBoxState, 4, 0);
        _tableLayoutPanelMain.Controls.Add(_labelState, 3, 0);
        _tableLayoutPanelMain.Controls.Add(_comboBoxRectifier, 1, 2);
        _tableLayoutPanelMain.Controls.Add(_groupBoxFullDisplayMode, 0, 6);
        _tableLayoutPanelMain.Controls.Add(_labelUnit, 3, 1);
        _tableLayoutPanelMain.Controls.Add(_comboBoxUnit, 4, 1);
        _tableLayoutPanelMain.Controls.Add(_comboBoxPhysicalQuantity, 1, 1);
        _tableLayoutPanelMain.Controls.Add(_textBoxName, 1, 0);
        _tableLayoutPanelMain.Controls.Add(_labelPhysicalQuantity, 0, 1);
        _tableLayoutPanelMain.Controls.Add(_labelName, 0, 0);
        _tableLayoutPanelMain.Controls.Add(_labelRectifier, 0, 2);
        _tableLayoutPanelMain.Controls.Add(_labelSpeedColumn, 0, 4);
        _tableLayoutPanelMain.Controls.Add(_labelSpeedUnit, 0, 5);
        _tableLayoutPanelMain.Controls.Add(_comboBoxSpeedUnit, 1, 5);
        _tableLayoutPanelMain.Controls.Add(_labelQualityColumn, 3, 4);
        _tableLayoutPanelMain.Controls.Add(_textBoxSpeedColumn, 1, 4);
        _tableLayoutPanelMain.Controls.Add(_textBoxQualityColumn, 4, 4);
        _tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        _tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        _tableLayoutPanelMain.MinimumSize = new System.Drawing.Size(350, 215);
        _tableLayoutPanelMain.Name = "_tableLayoutPanelMain";
        _tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(10, 10, 15, 10);
        _tableLayoutPanelMain.RowCount = 8;
        _tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        _tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        _tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        _tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        _tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        _tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
        _tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        _tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        _tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        _tableLayoutPanelMain.Size = new System.Drawing.Size(596, 490);
        _tableLayoutPanelMain.TabIndex = 2;
        // 
        // _textBoxAmplitudeColumn
        // 
        _textBoxAmplitudeColumn.Dock = System.Windows.Forms.DockStyle.Fill;
        _textBoxAmplitudeColumn.Enabled = true;
        _textBoxAmplitudeColumn.FieldReadOnly = false;
        _textBoxAmplitudeColumn.InformationMessage = "";
        _textBoxAmplitudeColumn.IsForwardNavigation = false;
        _textBoxAmplitudeColumn.Location = new System.Drawing.Point(112, 84);
        _textBoxAmplitudeColumn.Margin = new System.Windows.Forms.Padding(2);
        _textBoxAmplitudeColumn.Name = "_textBoxAmplitudeColumn";
        _textBoxAmplitudeColumn.NavigationName = null;
        _textBoxAmplitudeColumn.ReadOnly = false;
        _textBoxAmplitudeColumn.ShowNavigation = false;
        _textBoxAmplitudeColumn.Size = new System.Drawing.Size(201, 20);
        _textBoxAmplitudeColumn.TabIndex = 40;
        _textBoxAmplitudeColumn.UseDefaultLookAndFeel = true;
        _textBoxAmplitudeColumn.UseSystemPasswordChar = false;
        // 
        // _textBoxSpeedColumn
        // 
        _textBoxSpeedColumn.Dock = System.Windows.Forms.DockStyle.Fill;
        _textBoxSpeedColumn.Enabled = true;
        _textBoxSpeedColumn.FieldReadOnly = false;
        _textBoxSpeedColumn.InformationMessage = "";
        _textBoxSpeedColumn.IsForwardNavigation = false;
        _textBoxSpeedColumn.Location = new System.Drawing.Point(112, 84);
        _textBoxSpeedColumn.Margin = new System.Windows.Forms.Padding(2);
        _textBoxSpeedColumn.Name = "_textBoxSpeedColumn";
        _textBoxSpeedColumn.NavigationName = null;
        _textBoxSpeedColumn.ReadOnly = false;
        _textBoxSpeedColumn.ShowNavigation = false;
        _textBoxSpeedColumn.Size = new System.Drawing.Size(201, 20);
        _textBoxSpeedColumn.TabIndex = 41;
        _textBoxSpeedColumn.UseDefaultLookAndFeel = true;
        _textBoxSpeedColumn.UseSystemPasswordChar = false;
        // 
        // _textBoxQualityColumn
        // 
        _textBoxQualityColumn.Dock = System.Windows.Forms.DockStyle.Fill;
        _textBoxQualityColumn.Enabled = true;
        _textBoxQualityColumn.FieldReadOnly = false;
        _textBoxQualityColumn.InformationMessage = "";
        _textBoxQualityColumn.IsForwardNavigation = false;
        _textBoxQualityColumn.Location = new System.Drawing.Point(112, 84);
        _textBoxQualityColumn.Margin = new System.Windows.Forms.Padding(2);
        _textBoxQualityColumn.Name = "_textBoxQualityColumn";
        _textBoxQualityColumn.NavigationName = null;
        _textBoxQualityColumn.ReadOnly = false;
        _textBoxQualityColumn.ShowNavigation = false;
        _textBoxQualityColumn.Size = new System.Drawing.Size(201, 20);
        _textBoxQualityColumn.TabIndex = 42;
        _textBoxQualityColumn.UseDefaultLookAndFeel = true;
        _textBoxQualityColumn.UseSystemPasswordChar = false;
        // 
        // _comboBoxPhysicalQuantity
        // 
        _comboBoxPhysicalQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
        _comboBoxPhysicalQuantity.DropDownWidth = 0;
        _comboBoxPhysicalQuantity.Editable = false;
        _comboBoxPhysicalQuantity.FieldReadOnly = false;
        _comboBoxPhysicalQuantity.ImageList = null;
        _comboBoxPhysicalQuantity.Location = new System.Drawing.Point(112, 36);
        _comboBoxPhysicalQuantity.Margin = new System.Windows.Forms.Padding(2);
        _comboBoxPhysicalQuantity.Name = "_comboBoxPhysicalQuantity";
        _comboBoxPhysicalQuantity.SelectedIndex = -1;
        _comboBoxPhysicalQuantity.SelectedItem = null;
        _comboBoxPhysicalQuantity.SelectedValue = null;
        _comboBoxPhysicalQuantity.Size = new System.Drawing.Size(201, 20);
        _comboBoxPhysicalQuantity.Sorted = true;
        _comboBoxPhysicalQuantity.TabIndex = 4;
        _comboBoxPhysicalQuantity.UseAutoDropDownWidth = true;
        _comboBoxPhysicalQuantity.UseAutoFill = true;
        // 
        // _textBoxName
        // 
        _textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
        _textBoxName.Enabled = true;
        _textBoxName.FieldReadOnly = false;
        _textBoxName.InformationMessage = "";
        _textBoxName.IsForwardNavigation = false;
        _textBoxName.Location = new System.Drawing.Point(112, 12);
        _textBoxName.Margin = new System.Windows.Forms.Padding(2);
        _textBoxName.Name = "_textBoxName";
        _textBoxName.NavigationName = null;
        _textBoxName.ReadOnly = false;
        _textBoxName.ShowNavigation = false;
        _textBoxName.Size = new System.Drawing.Size(201, 20);
        _textBoxName.TabIndex = 1;
        _textBoxName.UseDefaultLookAndFeel = true;
        _textBoxName.UseSystemPasswordChar = false;
        // 
        // _labelPhysicalQuantity
        // 
        _labelPhysicalQuantity.AutoSize = true;
        _labelPhysicalQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
        _labelPhysicalQuantity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        _labelPhysicalQuantity.Location = new System.Drawing.Point(13, 34);
        _labelPhysicalQuantity.Name = "_labelPhysicalQuantity";
        _labelPhysicalQuantity.Size = new System.Drawing.Size(94, 24);
        _labelPhysicalQuantity.TabIndex = 7;
        _labelPhysicalQuantity.Text = "Physical Quantity";
        _labelPhysicalQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // _labelName
        // 
        _labelName.AutoSize = true;
        _labelName.Dock = System.Windows.Forms.DockStyle.Fill;
        _labelName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        _labelName.Location = new System.Drawing.Point(13, 10);
        _labelName.Name = "_labelName";
        _labelName.Size = new System.Drawing.Size(94, 24);
        _labelName.TabIndex = 3;
        _labelName.Text = "Name";
        _labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // _labelRectifier
        // 
        _labelRectifier.AutoSize = true;
        _labelRectifier.Dock = System.Windows.Forms.DockStyle.Fill;
        _labelRectifier.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        _labelRectifier.Location = new System.Drawing.Point(13, 58);
        _labelRectifier.Name = "_labelRectifier";
        _labelRectifier.Size = new System.Drawing.Size(94, 24);
        _labelRectifier.TabIndex = 29;
        _labelRectifier.Text = "Rectifier";
        _labelRectifier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // _physicalValueBoxFullDisplayMin
        // 
        _physicalValueBoxFullDisplayMin.Dock = System.Windows.Forms.DockStyle.Fill;
        _physicalValueBoxFullDisplayMin.Enabled = true;
        _physicalValueBoxFullDisplayMin.Name = "_physicalValueBoxFullDisplayMin";
        _physicalValueBoxFullDisplayMin.PhysicalQuantity = null;
        _physicalValueBoxFullDisplayMin.ReadOnly = false;
        // 
        // _physicalValueBoxFullDisplayMax
        // 
        _physicalValueBoxFullDisplayMax.Dock = System.Windows.Forms.DockStyle.Fill;
        _physicalValueBoxFullDisplayMax.Enabled = true;
        _physicalValueBoxFullDisplayMax.Name = "_physicalValueBoxFullDisplayMax";
        _physicalValueBoxFullDisplayMax.PhysicalQuantity = null;
        _physicalValueBoxFullDisplayMax.ReadOnly = false;
        // 
        // CsvGatewayScalarDataEntityPane
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(_panelUp);
        Controls.Add(m_splitter);
        Controls.Add(m_pnlDown);
        Name = "CsvGatewayScalarDataEntityPane";
        Size = new System.Drawing.Size(596, 490);
        _groupBoxAlarms.ResumeLayout(false);
        _groupBoxFullDisplayMode.ResumeLayout(false);
        _tableLayoutFullDisplay.ResumeLayout(false);
        _tableLayoutFullDisplay.PerformLayout();
        m_pnlDown.ResumeLayout(false);
        _tableLayoutPanelDescription.ResumeLayout(false);
        _tableLayoutPanelDescription.PerformLayout();
        _panelUp.ResumeLayout(false);
        _tableLayoutPanelMain.ResumeLayout(false);
        _tableLayoutPanelMain.PerformLayout();
        ResumeLayout(false);
    }

    #endregion

    private System.ComponentModel.IContainer components;
    private NGroupBox _groupBoxAlarms;

    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelMain;


    private System.Windows.Forms.Label _labelAmplitudeColumn;
    private System.Windows.Forms.Label _labelSpeedColumn;
    private System.Windows.Forms.Label _labelSpeedUnit;
    private System.Windows.Forms.Label _labelQualityColumn;
    private LantariaComboBox _comboBoxSpeedUnit;
    private LantariaTextBox _textBoxSpeedColumn;
    private LantariaTextBox _textBoxQualityColumn;
    private LantariaEnabledDisabledBox _enabledDisabledBoxState;
    private System.Windows.Forms.Label _labelState;
    /// <summary>
    /// Its items are built at runtime by PopulateRectifierComboBox, not in the designer.
    /// </summary>
    private LantariaComboBox _comboBoxRectifier;
    private NGroupBox _groupBoxFullDisplayMode;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutFullDisplay;
    private System.Windows.Forms.Label _labelFullDisplayMax;
    private System.Windows.Forms.Label _labelFullDisplayMin;
    private System.Windows.Forms.Label _labelUnit;
    private LantariaComboBox _comboBoxUnit;
    private LantariaComboBox _comboBoxPhysicalQuantity;
    private LantariaTextBox _textBoxName;
    private System.Windows.Forms.Label _labelPhysicalQuantity;
    private System.Windows.Forms.Label _labelName;
    private System.Windows.Forms.Label _labelRectifier;
    /// <summary>
    /// Binds, registers and applies access rights for the entity's alarms, alongside the pane's own
    /// controls.
    /// </summary>
    private AlarmsSetupControl _alarmControl;
    private NUIPanel m_pnlDown;
    private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelDescription;
    private System.Windows.Forms.Label _labelDescription;
    private LantariaRichTextBox _richTextBoxDescription;
    private NSplitter m_splitter;
    /// <summary>
    /// A non-visual watcher holding the entity's PhysicalQuantity binding; it exists only to raise
    /// ValueChanged.
    /// </summary>
    private BindingWatcher _bindingWatcherPhysicalQuantity;
    private NUIPanel _panelUp;
    private LantariaTextBox _textBoxAmplitudeColumn;
    /// <summary>
    /// The quantity and read-only state of both min/max boxes are set at runtime by binding,
    /// unbinding and the quantity combo handler.
    /// </summary>
    private LantariaPhysicalValueBox _physicalValueBoxFullDisplayMin;
    private LantariaPhysicalValueBox _physicalValueBoxFullDisplayMax;
}
