using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes {
    partial class ModbusDataEntityPane {
        private readonly ModbusType[] m_orderedModbusTypes = {
                                                                 ModbusType.Bit, ModbusType.Int32, ModbusType.Single,
                                                                 ModbusType.SByte, ModbusType.Byte, ModbusType.Int16,
                                                                 ModbusType.UInt16, ModbusType.UInt32,
                                                                 ModbusType.Int32, ModbusType.Int32,
                                                                 ModbusType.UInt32, ModbusType.UInt32
                                                             };

        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private IContainer components = null;
        private TableLayoutPanel m_tlpUpper;
        private NUIPanel m_pnlUpper;
        private LantariaTextBox m_txtName;
        private NUIPanel m_pnlDowner;
        private NSplitter m_splitter;
        private LantariaComboBox m_cbxUnit;
        private LantariaComboBox m_cbxPhysicalQuantity;
        private LantariaComboBox m_cbxRectifier;
        private LantariaEnabledDisabledBox m_edbState;
        private TableLayoutPanel m_tlpOffset;
        private LantariaNumericTextBox m_txtOffset;
        private LantariaNumericTextBox m_txtScaleFactor;
        private Label m_lblOffsetUnit;
        private TableLayoutPanel m_tlpDescription;
        private Label m_lblDescription;
        private LantariaRichTextBox m_txtDescription;
        private BindingWatcher m_entityPhysicalQuantityWatcher;
        private BindingWatcher m_addressWatcher;
        private BindingWatcher m_memorySpaceWatcher;
        private NGroupBox m_grbModbusDataMapping;
        private TableLayoutPanel m_tlpModbusDataMapping;
        private NGroupBox m_grbStandardEffectiveModbusAddress;
        private TableLayoutPanel m_tlpStandardEffectiveModbusAddress;
        private LantariaTextBox m_txtOneBasedSystem;
        private LantariaTextBox m_txtZeroBasedSystem;
        private Label m_lblZeroBasedSystem;
        private Label m_lblOneBasedSystem;
        private LantariaComboBox m_cbxType;
        private Label m_lblDataType;
        private LantariaComboBox m_cbxSwapping;
        private Label m_lblByteOrdering;
        private LantariaComboBox m_cbxMemorySpace;
        private Label m_lblFMemorySpace;
        private LantariaNumericTextBox m_txtAddress;
        private Label m_lblAddress;
        private NGroupBox m_grpAlarms;
        private AlarmsSetupControl m_alarmControl;
        private Label m_lblValueOffset;
        private Label m_lblValueMultiplier;
        private Label m_lblState;
        private Label m_lblUnit;
        private Label m_lblName;
        private Label m_lblPhysicalQuantity;
        private Label m_lblRectifier;
        private NGroupBox m_gpbFullDisplayRange;
        private TableLayoutPanel m_tlpFullDisplayRange;
        private LantariaPhysicalValueBox m_pvbMinFullDisplay;
        private Label m_lblMinFullDisplay;
        private LantariaPhysicalValueBox m_pvbMaxFullDisplay;
        private Label m_lblMaxFullDisplay;
        private NGroupBox m_gpbMeasurementRangeScaling;
        private TableLayoutPanel m_tlpMeasurementRangeScaling;
        private LantariaNumericTextBox m_txtMeasurementRangeScalingMin;
        private LantariaNumericTextBox m_txtMeasurementRangeScalingMax;
        private LantariaCheckBox m_chkEnableRangeEncoding;
        private Label m_lblMeasurementRangeScalingMax;
        private Label m_lblMeasurementRangeScalingMin;

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModbusDataEntityPane));
            this.m_tlpUpper = new System.Windows.Forms.TableLayoutPanel();
            this.m_grbModbusDataMapping = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.m_tlpModbusDataMapping = new System.Windows.Forms.TableLayoutPanel();
            this.m_grbStandardEffectiveModbusAddress = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.m_tlpStandardEffectiveModbusAddress = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtOneBasedSystem = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_txtZeroBasedSystem = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_lblZeroBasedSystem = new System.Windows.Forms.Label();
            this.m_lblOneBasedSystem = new System.Windows.Forms.Label();
            this.m_cbxType = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblDataType = new System.Windows.Forms.Label();
            this.m_cbxSwapping = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblByteOrdering = new System.Windows.Forms.Label();
            this.m_cbxMemorySpace = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblFMemorySpace = new System.Windows.Forms.Label();
            this.m_txtAddress = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            this.m_lblAddress = new System.Windows.Forms.Label();
            this.m_grpAlarms = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.m_alarmControl = new ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms.AlarmsSetupControl();
            this.m_lblValueOffset = new System.Windows.Forms.Label();
            this.m_lblValueMultiplier = new System.Windows.Forms.Label();
            this.m_txtScaleFactor = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            this.m_tlpOffset = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtOffset = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            this.m_lblOffsetUnit = new System.Windows.Forms.Label();
            this.m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this.m_cbxRectifier = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblState = new System.Windows.Forms.Label();
            this.m_cbxUnit = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblUnit = new System.Windows.Forms.Label();
            this.m_cbxPhysicalQuantity = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_lblPhysicalQuantity = new System.Windows.Forms.Label();
            this.m_lblRectifier = new System.Windows.Forms.Label();
            this.m_gpbFullDisplayRange = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.m_tlpFullDisplayRange = new System.Windows.Forms.TableLayoutPanel();
            this.m_pvbMinFullDisplay = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_lblMinFullDisplay = new System.Windows.Forms.Label();
            this.m_pvbMaxFullDisplay = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_lblMaxFullDisplay = new System.Windows.Forms.Label();
            this.m_gpbMeasurementRangeScaling = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.m_tlpMeasurementRangeScaling = new System.Windows.Forms.TableLayoutPanel();
            this.m_txtMeasurementRangeScalingMin = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            this.m_txtMeasurementRangeScalingMax = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            this.m_chkEnableRangeEncoding = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_lblMeasurementRangeScalingMax = new System.Windows.Forms.Label();
            this.m_lblMeasurementRangeScalingMin = new System.Windows.Forms.Label();
            this.m_pnlUpper = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_pnlDowner = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDescription = new System.Windows.Forms.Label();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            this.m_splitter = new Nevron.UI.WinForm.Controls.NSplitter();
            this.m_entityPhysicalQuantityWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_addressWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_memorySpaceWatcher = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_tlpUpper.SuspendLayout();
            this.m_grbModbusDataMapping.SuspendLayout();
            this.m_tlpModbusDataMapping.SuspendLayout();
            this.m_grbStandardEffectiveModbusAddress.SuspendLayout();
            this.m_tlpStandardEffectiveModbusAddress.SuspendLayout();
            this.m_grpAlarms.SuspendLayout();
            this.m_tlpOffset.SuspendLayout();
            this.m_gpbFullDisplayRange.SuspendLayout();
            this.m_tlpFullDisplayRange.SuspendLayout();
            this.m_gpbMeasurementRangeScaling.SuspendLayout();
            this.m_tlpMeasurementRangeScaling.SuspendLayout();
            this.m_pnlUpper.SuspendLayout();
            this.m_pnlDowner.SuspendLayout();
            this.m_tlpDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tlpUpper
            // 
            resources.ApplyResources(this.m_tlpUpper, "m_tlpUpper");
            this.m_tlpUpper.Controls.Add(this.m_grbModbusDataMapping, 0, 4);
            this.m_tlpUpper.Controls.Add(this.m_grpAlarms, 0, 7);
            this.m_tlpUpper.Controls.Add(this.m_lblValueOffset, 3, 3);
            this.m_tlpUpper.Controls.Add(this.m_lblValueMultiplier, 0, 3);
            this.m_tlpUpper.Controls.Add(this.m_txtScaleFactor, 1, 3);
            this.m_tlpUpper.Controls.Add(this.m_tlpOffset, 4, 3);
            this.m_tlpUpper.Controls.Add(this.m_edbState, 4, 0);
            this.m_tlpUpper.Controls.Add(this.m_cbxRectifier, 1, 2);
            this.m_tlpUpper.Controls.Add(this.m_lblState, 3, 0);
            this.m_tlpUpper.Controls.Add(this.m_cbxUnit, 4, 1);
            this.m_tlpUpper.Controls.Add(this.m_lblUnit, 3, 1);
            this.m_tlpUpper.Controls.Add(this.m_cbxPhysicalQuantity, 1, 1);
            this.m_tlpUpper.Controls.Add(this.m_lblName, 0, 0);
            this.m_tlpUpper.Controls.Add(this.m_txtName, 1, 0);
            this.m_tlpUpper.Controls.Add(this.m_lblPhysicalQuantity, 0, 1);
            this.m_tlpUpper.Controls.Add(this.m_lblRectifier, 0, 2);
            this.m_tlpUpper.Controls.Add(this.m_gpbFullDisplayRange, 0, 6);
            this.m_tlpUpper.Controls.Add(this.m_gpbMeasurementRangeScaling, 0, 5);
            this.m_tlpUpper.Name = "m_tlpUpper";
            // 
            // m_grbModbusDataMapping
            // 
            this.m_tlpUpper.SetColumnSpan(this.m_grbModbusDataMapping, 5);
            this.m_grbModbusDataMapping.Controls.Add(this.m_tlpModbusDataMapping);
            resources.ApplyResources(this.m_grbModbusDataMapping, "m_grbModbusDataMapping");
            this.m_grbModbusDataMapping.Name = "m_grbModbusDataMapping";
            this.m_grbModbusDataMapping.TabStop = false;
            // 
            // m_tlpModbusDataMapping
            // 
            resources.ApplyResources(this.m_tlpModbusDataMapping, "m_tlpModbusDataMapping");
            this.m_tlpModbusDataMapping.Controls.Add(this.m_grbStandardEffectiveModbusAddress, 0, 2);
            this.m_tlpModbusDataMapping.Controls.Add(this.m_cbxType, 4, 1);
            this.m_tlpModbusDataMapping.Controls.Add(this.m_lblDataType, 3, 1);
            this.m_tlpModbusDataMapping.Controls.Add(this.m_cbxSwapping, 1, 1);
            this.m_tlpModbusDataMapping.Controls.Add(this.m_lblByteOrdering, 0, 1);
            this.m_tlpModbusDataMapping.Controls.Add(this.m_cbxMemorySpace, 4, 0);
            this.m_tlpModbusDataMapping.Controls.Add(this.m_lblFMemorySpace, 3, 0);
            this.m_tlpModbusDataMapping.Controls.Add(this.m_txtAddress, 1, 0);
            this.m_tlpModbusDataMapping.Controls.Add(this.m_lblAddress, 0, 0);
            this.m_tlpModbusDataMapping.Name = "m_tlpModbusDataMapping";
            // 
            // m_grbStandardEffectiveModbusAddress
            // 
            this.m_tlpModbusDataMapping.SetColumnSpan(this.m_grbStandardEffectiveModbusAddress, 5);
            this.m_grbStandardEffectiveModbusAddress.Controls.Add(this.m_tlpStandardEffectiveModbusAddress);
            resources.ApplyResources(this.m_grbStandardEffectiveModbusAddress, "m_grbStandardEffectiveModbusAddress");
            this.m_grbStandardEffectiveModbusAddress.Name = "m_grbStandardEffectiveModbusAddress";
            this.m_grbStandardEffectiveModbusAddress.TabStop = false;
            // 
            // m_tlpStandardEffectiveModbusAddress
            // 
            resources.ApplyResources(this.m_tlpStandardEffectiveModbusAddress, "m_tlpStandardEffectiveModbusAddress");
            this.m_tlpStandardEffectiveModbusAddress.Controls.Add(this.m_txtOneBasedSystem, 4, 0);
            this.m_tlpStandardEffectiveModbusAddress.Controls.Add(this.m_txtZeroBasedSystem, 1, 0);
            this.m_tlpStandardEffectiveModbusAddress.Controls.Add(this.m_lblZeroBasedSystem, 0, 0);
            this.m_tlpStandardEffectiveModbusAddress.Controls.Add(this.m_lblOneBasedSystem, 3, 0);
            this.m_tlpStandardEffectiveModbusAddress.Name = "m_tlpStandardEffectiveModbusAddress";
            // 
            // m_txtOneBasedSystem
            // 
            resources.ApplyResources(this.m_txtOneBasedSystem, "m_txtOneBasedSystem");
            this.m_txtOneBasedSystem.FieldReadOnly = false;
            this.m_txtOneBasedSystem.InformationMessage = "";
            this.m_txtOneBasedSystem.IsForwardNavigation = false;
            this.m_txtOneBasedSystem.Name = "m_txtOneBasedSystem";
            this.m_txtOneBasedSystem.NavigationName = null;
            this.m_txtOneBasedSystem.ReadOnly = false;
            this.m_txtOneBasedSystem.ShowNavigation = false;
            this.m_txtOneBasedSystem.UseSystemPasswordChar = false;
            // 
            // m_txtZeroBasedSystem
            // 
            resources.ApplyResources(this.m_txtZeroBasedSystem, "m_txtZeroBasedSystem");
            this.m_txtZeroBasedSystem.FieldReadOnly = false;
            this.m_txtZeroBasedSystem.InformationMessage = "";
            this.m_txtZeroBasedSystem.IsForwardNavigation = false;
            this.m_txtZeroBasedSystem.Name = "m_txtZeroBasedSystem";
            this.m_txtZeroBasedSystem.NavigationName = null;
            this.m_txtZeroBasedSystem.ReadOnly = false;
            this.m_txtZeroBasedSystem.ShowNavigation = false;
            this.m_txtZeroBasedSystem.UseSystemPasswordChar = false;
            // 
            // m_lblZeroBasedSystem
            // 
            resources.ApplyResources(this.m_lblZeroBasedSystem, "m_lblZeroBasedSystem");
            this.m_lblZeroBasedSystem.Name = "m_lblZeroBasedSystem";
            // 
            // m_lblOneBasedSystem
            // 
            resources.ApplyResources(this.m_lblOneBasedSystem, "m_lblOneBasedSystem");
            this.m_lblOneBasedSystem.Name = "m_lblOneBasedSystem";
            // 
            // m_cbxType
            // 
            resources.ApplyResources(this.m_cbxType, "m_cbxType");
            this.m_cbxType.DropDownWidth = 0;
            this.m_cbxType.Editable = false;
            this.m_cbxType.FieldReadOnly = false;
            this.m_cbxType.ImageList = null;
            this.m_cbxType.Name = "m_cbxType";
            this.m_cbxType.SelectedIndex = -1;
            this.m_cbxType.SelectedItem = null;
            this.m_cbxType.SelectedValue = null;
            this.m_cbxType.Sorted = false;
            this.m_cbxType.UseAutoDropDownWidth = true;
            this.m_cbxType.UseAutoFill = true;
            // 
            // m_lblDataType
            // 
            resources.ApplyResources(this.m_lblDataType, "m_lblDataType");
            this.m_lblDataType.Name = "m_lblDataType";
            // 
            // m_cbxSwapping
            // 
            resources.ApplyResources(this.m_cbxSwapping, "m_cbxSwapping");
            this.m_cbxSwapping.DropDownWidth = 0;
            this.m_cbxSwapping.Editable = false;
            this.m_cbxSwapping.FieldReadOnly = false;
            this.m_cbxSwapping.ImageList = null;
            this.m_cbxSwapping.Name = "m_cbxSwapping";
            this.m_cbxSwapping.SelectedIndex = -1;
            this.m_cbxSwapping.SelectedItem = null;
            this.m_cbxSwapping.SelectedValue = null;
            this.m_cbxSwapping.Sorted = false;
            this.m_cbxSwapping.UseAutoDropDownWidth = true;
            this.m_cbxSwapping.UseAutoFill = true;
            // 
            // m_lblByteOrdering
            // 
            resources.ApplyResources(this.m_lblByteOrdering, "m_lblByteOrdering");
            this.m_lblByteOrdering.Name = "m_lblByteOrdering";
            // 
            // m_cbxMemorySpace
            // 
            resources.ApplyResources(this.m_cbxMemorySpace, "m_cbxMemorySpace");
            this.m_cbxMemorySpace.DropDownWidth = 0;
            this.m_cbxMemorySpace.Editable = false;
            this.m_cbxMemorySpace.FieldReadOnly = false;
            this.m_cbxMemorySpace.ImageList = null;
            this.m_cbxMemorySpace.Name = "m_cbxMemorySpace";
            this.m_cbxMemorySpace.SelectedIndex = -1;
            this.m_cbxMemorySpace.SelectedItem = null;
            this.m_cbxMemorySpace.SelectedValue = null;
            this.m_cbxMemorySpace.Sorted = false;
            this.m_cbxMemorySpace.UseAutoDropDownWidth = true;
            this.m_cbxMemorySpace.UseAutoFill = false;
            // 
            // m_lblFMemorySpace
            // 
            resources.ApplyResources(this.m_lblFMemorySpace, "m_lblFMemorySpace");
            this.m_lblFMemorySpace.Name = "m_lblFMemorySpace";
            // 
            // m_txtAddress
            // 
            resources.ApplyResources(this.m_txtAddress, "m_txtAddress");
            this.m_txtAddress.FieldReadOnly = false;
            this.m_txtAddress.InformationMessage = "";
            this.m_txtAddress.IsForwardNavigation = false;
            this.m_txtAddress.Max = 65535D;
            this.m_txtAddress.Min = 0D;
            this.m_txtAddress.Name = "m_txtAddress";
            this.m_txtAddress.NavigationName = null;
            this.m_txtAddress.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.UInt16;
            this.m_txtAddress.ReadOnly = false;
            this.m_txtAddress.ShowNavigation = false;
            this.m_txtAddress.UseSystemPasswordChar = false;
            // 
            // m_lblAddress
            // 
            resources.ApplyResources(this.m_lblAddress, "m_lblAddress");
            this.m_lblAddress.Name = "m_lblAddress";
            // 
            // m_grpAlarms
            // 
            this.m_tlpUpper.SetColumnSpan(this.m_grpAlarms, 5);
            this.m_grpAlarms.Controls.Add(this.m_alarmControl);
            resources.ApplyResources(this.m_grpAlarms, "m_grpAlarms");
            this.m_grpAlarms.Name = "m_grpAlarms";
            this.m_grpAlarms.TabStop = false;
            // 
            // m_alarmControl
            // 
            resources.ApplyResources(this.m_alarmControl, "m_alarmControl");
            this.m_alarmControl.Name = "m_alarmControl";
            // 
            // m_lblValueOffset
            // 
            resources.ApplyResources(this.m_lblValueOffset, "m_lblValueOffset");
            this.m_lblValueOffset.Name = "m_lblValueOffset";
            // 
            // m_lblValueMultiplier
            // 
            resources.ApplyResources(this.m_lblValueMultiplier, "m_lblValueMultiplier");
            this.m_lblValueMultiplier.Name = "m_lblValueMultiplier";
            // 
            // m_txtScaleFactor
            // 
            resources.ApplyResources(this.m_txtScaleFactor, "m_txtScaleFactor");
            this.m_txtScaleFactor.FieldReadOnly = false;
            this.m_txtScaleFactor.InformationMessage = "";
            this.m_txtScaleFactor.IsForwardNavigation = false;
            this.m_txtScaleFactor.Max = 3.4028234663852886E+38D;
            this.m_txtScaleFactor.Min = -3.4028234663852886E+38D;
            this.m_txtScaleFactor.Name = "m_txtScaleFactor";
            this.m_txtScaleFactor.NavigationName = null;
            this.m_txtScaleFactor.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Single;
            this.m_txtScaleFactor.ReadOnly = false;
            this.m_txtScaleFactor.ShowNavigation = false;
            this.m_txtScaleFactor.UseSystemPasswordChar = false;
            // 
            // m_tlpOffset
            // 
            resources.ApplyResources(this.m_tlpOffset, "m_tlpOffset");
            this.m_tlpOffset.Controls.Add(this.m_txtOffset, 0, 0);
            this.m_tlpOffset.Controls.Add(this.m_lblOffsetUnit, 1, 0);
            this.m_tlpOffset.Name = "m_tlpOffset";
            // 
            // m_txtOffset
            // 
            resources.ApplyResources(this.m_txtOffset, "m_txtOffset");
            this.m_txtOffset.FieldReadOnly = false;
            this.m_txtOffset.InformationMessage = "";
            this.m_txtOffset.IsForwardNavigation = false;
            this.m_txtOffset.Max = 3.4028234663852886E+38D;
            this.m_txtOffset.Min = -3.4028234663852886E+38D;
            this.m_txtOffset.Name = "m_txtOffset";
            this.m_txtOffset.NavigationName = null;
            this.m_txtOffset.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Single;
            this.m_txtOffset.ReadOnly = false;
            this.m_txtOffset.ShowNavigation = false;
            this.m_txtOffset.UseSystemPasswordChar = false;
            // 
            // m_lblOffsetUnit
            // 
            resources.ApplyResources(this.m_lblOffsetUnit, "m_lblOffsetUnit");
            this.m_lblOffsetUnit.Name = "m_lblOffsetUnit";
            // 
            // m_edbState
            // 
            resources.ApplyResources(this.m_edbState, "m_edbState");
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Value = false;
            // 
            // m_cbxRectifier
            // 
            resources.ApplyResources(this.m_cbxRectifier, "m_cbxRectifier");
            this.m_cbxRectifier.DropDownWidth = 0;
            this.m_cbxRectifier.Editable = false;
            this.m_cbxRectifier.FieldReadOnly = false;
            this.m_cbxRectifier.ImageList = null;
            this.m_cbxRectifier.Name = "m_cbxRectifier";
            this.m_cbxRectifier.SelectedIndex = -1;
            this.m_cbxRectifier.SelectedItem = null;
            this.m_cbxRectifier.SelectedValue = null;
            this.m_cbxRectifier.Sorted = false;
            this.m_cbxRectifier.UseAutoDropDownWidth = true;
            this.m_cbxRectifier.UseAutoFill = true;
            // 
            // m_lblState
            // 
            resources.ApplyResources(this.m_lblState, "m_lblState");
            this.m_lblState.Name = "m_lblState";
            // 
            // m_cbxUnit
            // 
            resources.ApplyResources(this.m_cbxUnit, "m_cbxUnit");
            this.m_cbxUnit.DropDownWidth = 0;
            this.m_cbxUnit.Editable = false;
            this.m_cbxUnit.FieldReadOnly = false;
            this.m_cbxUnit.ImageList = null;
            this.m_cbxUnit.Name = "m_cbxUnit";
            this.m_cbxUnit.SelectedIndex = -1;
            this.m_cbxUnit.SelectedItem = null;
            this.m_cbxUnit.SelectedValue = null;
            this.m_cbxUnit.Sorted = false;
            this.m_cbxUnit.UseAutoDropDownWidth = true;
            this.m_cbxUnit.UseAutoFill = true;
            // 
            // m_lblUnit
            // 
            resources.ApplyResources(this.m_lblUnit, "m_lblUnit");
            this.m_lblUnit.Name = "m_lblUnit";
            // 
            // m_cbxPhysicalQuantity
            // 
            resources.ApplyResources(this.m_cbxPhysicalQuantity, "m_cbxPhysicalQuantity");
            this.m_cbxPhysicalQuantity.DropDownWidth = 0;
            this.m_cbxPhysicalQuantity.Editable = false;
            this.m_cbxPhysicalQuantity.FieldReadOnly = false;
            this.m_cbxPhysicalQuantity.ImageList = null;
            this.m_cbxPhysicalQuantity.Name = "m_cbxPhysicalQuantity";
            this.m_cbxPhysicalQuantity.SelectedIndex = -1;
            this.m_cbxPhysicalQuantity.SelectedItem = null;
            this.m_cbxPhysicalQuantity.SelectedValue = null;
            this.m_cbxPhysicalQuantity.Sorted = true;
            this.m_cbxPhysicalQuantity.UseAutoDropDownWidth = true;
            this.m_cbxPhysicalQuantity.UseAutoFill = true;
            this.m_cbxPhysicalQuantity.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnPhysicalQuantityValueChanged);
            // 
            // m_lblName
            // 
            resources.ApplyResources(this.m_lblName, "m_lblName");
            this.m_lblName.Name = "m_lblName";
            // 
            // m_txtName
            // 
            resources.ApplyResources(this.m_txtName, "m_txtName");
            this.m_txtName.FieldReadOnly = false;
            this.m_txtName.InformationMessage = "";
            this.m_txtName.IsForwardNavigation = false;
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.NavigationName = null;
            this.m_txtName.ReadOnly = false;
            this.m_txtName.ShowNavigation = false;
            this.m_txtName.UseSystemPasswordChar = false;
            // 
            // m_lblPhysicalQuantity
            // 
            resources.ApplyResources(this.m_lblPhysicalQuantity, "m_lblPhysicalQuantity");
            this.m_lblPhysicalQuantity.Name = "m_lblPhysicalQuantity";
            // 
            // m_lblRectifier
            // 
            resources.ApplyResources(this.m_lblRectifier, "m_lblRectifier");
            this.m_lblRectifier.Name = "m_lblRectifier";
            // 
            // m_gpbFullDisplayRange
            // 
            this.m_tlpUpper.SetColumnSpan(this.m_gpbFullDisplayRange, 5);
            this.m_gpbFullDisplayRange.Controls.Add(this.m_tlpFullDisplayRange);
            resources.ApplyResources(this.m_gpbFullDisplayRange, "m_gpbFullDisplayRange");
            this.m_gpbFullDisplayRange.Name = "m_gpbFullDisplayRange";
            this.m_gpbFullDisplayRange.TabStop = false;
            // 
            // m_tlpFullDisplayRange
            // 
            resources.ApplyResources(this.m_tlpFullDisplayRange, "m_tlpFullDisplayRange");
            this.m_tlpFullDisplayRange.Controls.Add(this.m_pvbMinFullDisplay, 1, 0);
            this.m_tlpFullDisplayRange.Controls.Add(this.m_lblMinFullDisplay, 0, 0);
            this.m_tlpFullDisplayRange.Controls.Add(this.m_pvbMaxFullDisplay, 4, 0);
            this.m_tlpFullDisplayRange.Controls.Add(this.m_lblMaxFullDisplay, 3, 0);
            this.m_tlpFullDisplayRange.Name = "m_tlpFullDisplayRange";
            // 
            // m_pvbMinFullDisplay
            // 
            resources.ApplyResources(this.m_pvbMinFullDisplay, "m_pvbMinFullDisplay");
            this.m_pvbMinFullDisplay.Name = "m_pvbMinFullDisplay";
            this.m_pvbMinFullDisplay.PhysicalQuantity = null;
            this.m_pvbMinFullDisplay.ReadOnly = false;
            // 
            // m_lblMinFullDisplay
            // 
            resources.ApplyResources(this.m_lblMinFullDisplay, "m_lblMinFullDisplay");
            this.m_lblMinFullDisplay.Name = "m_lblMinFullDisplay";
            // 
            // m_pvbMaxFullDisplay
            // 
            resources.ApplyResources(this.m_pvbMaxFullDisplay, "m_pvbMaxFullDisplay");
            this.m_pvbMaxFullDisplay.Name = "m_pvbMaxFullDisplay";
            this.m_pvbMaxFullDisplay.PhysicalQuantity = null;
            this.m_pvbMaxFullDisplay.ReadOnly = false;
            // 
            // m_lblMaxFullDisplay
            // 
            resources.ApplyResources(this.m_lblMaxFullDisplay, "m_lblMaxFullDisplay");
            this.m_lblMaxFullDisplay.Name = "m_lblMaxFullDisplay";
            // 
            // m_gpbMeasurementRangeScaling
            // 
            this.m_tlpUpper.SetColumnSpan(this.m_gpbMeasurementRangeScaling, 5);
            this.m_gpbMeasurementRangeScaling.Controls.Add(this.m_tlpMeasurementRangeScaling);
            resources.ApplyResources(this.m_gpbMeasurementRangeScaling, "m_gpbMeasurementRangeScaling");
            this.m_gpbMeasurementRangeScaling.Name = "m_gpbMeasurementRangeScaling";
            this.m_gpbMeasurementRangeScaling.TabStop = false;
            // 
            // m_tlpMeasurementRangeScaling
            // 
            resources.ApplyResources(this.m_tlpMeasurementRangeScaling, "m_tlpMeasurementRangeScaling");
            this.m_tlpMeasurementRangeScaling.Controls.Add(this.m_txtMeasurementRangeScalingMin, 1, 1);
            this.m_tlpMeasurementRangeScaling.Controls.Add(this.m_txtMeasurementRangeScalingMax, 4, 1);
            this.m_tlpMeasurementRangeScaling.Controls.Add(this.m_chkEnableRangeEncoding, 0, 0);
            this.m_tlpMeasurementRangeScaling.Controls.Add(this.m_lblMeasurementRangeScalingMax, 3, 1);
            this.m_tlpMeasurementRangeScaling.Controls.Add(this.m_lblMeasurementRangeScalingMin, 0, 1);
            this.m_tlpMeasurementRangeScaling.Name = "m_tlpMeasurementRangeScaling";
            // 
            // m_txtMeasurementRangeScalingMin
            // 
            resources.ApplyResources(this.m_txtMeasurementRangeScalingMin, "m_txtMeasurementRangeScalingMin");
            this.m_txtMeasurementRangeScalingMin.FieldReadOnly = false;
            this.m_txtMeasurementRangeScalingMin.InformationMessage = "";
            this.m_txtMeasurementRangeScalingMin.IsForwardNavigation = false;
            this.m_txtMeasurementRangeScalingMin.Max = 2147483647D;
            this.m_txtMeasurementRangeScalingMin.Min = -2147483648D;
            this.m_txtMeasurementRangeScalingMin.Name = "m_txtMeasurementRangeScalingMin";
            this.m_txtMeasurementRangeScalingMin.NavigationName = null;
            this.m_txtMeasurementRangeScalingMin.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Int32;
            this.m_txtMeasurementRangeScalingMin.ReadOnly = false;
            this.m_txtMeasurementRangeScalingMin.ShowNavigation = false;
            this.m_txtMeasurementRangeScalingMin.UseSystemPasswordChar = false;
            // 
            // m_txtMeasurementRangeScalingMax
            // 
            resources.ApplyResources(this.m_txtMeasurementRangeScalingMax, "m_txtMeasurementRangeScalingMax");
            this.m_txtMeasurementRangeScalingMax.FieldReadOnly = false;
            this.m_txtMeasurementRangeScalingMax.InformationMessage = "";
            this.m_txtMeasurementRangeScalingMax.IsForwardNavigation = false;
            this.m_txtMeasurementRangeScalingMax.Max = 2147483647D;
            this.m_txtMeasurementRangeScalingMax.Min = -2147483648D;
            this.m_txtMeasurementRangeScalingMax.Name = "m_txtMeasurementRangeScalingMax";
            this.m_txtMeasurementRangeScalingMax.NavigationName = null;
            this.m_txtMeasurementRangeScalingMax.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Int32;
            this.m_txtMeasurementRangeScalingMax.ReadOnly = false;
            this.m_txtMeasurementRangeScalingMax.ShowNavigation = false;
            this.m_txtMeasurementRangeScalingMax.UseSystemPasswordChar = false;
            // 
            // m_chkEnableRangeEncoding
            // 
            resources.ApplyResources(this.m_chkEnableRangeEncoding, "m_chkEnableRangeEncoding");
            this.m_chkEnableRangeEncoding.ButtonProperties.BorderOffset = 2;
            this.m_tlpMeasurementRangeScaling.SetColumnSpan(this.m_chkEnableRangeEncoding, 2);
            this.m_chkEnableRangeEncoding.Name = "m_chkEnableRangeEncoding";
            this.m_chkEnableRangeEncoding.CheckedChanged += new System.EventHandler(this.OnEnableRangeEncodingCheckedChanged);
            // 
            // m_lblMeasurementRangeScalingMax
            // 
            resources.ApplyResources(this.m_lblMeasurementRangeScalingMax, "m_lblMeasurementRangeScalingMax");
            this.m_lblMeasurementRangeScalingMax.Name = "m_lblMeasurementRangeScalingMax";
            // 
            // m_lblMeasurementRangeScalingMin
            // 
            resources.ApplyResources(this.m_lblMeasurementRangeScalingMin, "m_lblMeasurementRangeScalingMin");
            this.m_lblMeasurementRangeScalingMin.Name = "m_lblMeasurementRangeScalingMin";
            // 
            // m_pnlUpper
            // 
            this.m_pnlUpper.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.m_pnlUpper.Controls.Add(this.m_tlpUpper);
            resources.ApplyResources(this.m_pnlUpper, "m_pnlUpper");
            this.m_pnlUpper.Name = "m_pnlUpper";
            this.m_pnlUpper.UseCustomScrollBars = true;
            // 
            // m_pnlDowner
            // 
            this.m_pnlDowner.Controls.Add(this.m_tlpDescription);
            resources.ApplyResources(this.m_pnlDowner, "m_pnlDowner");
            this.m_pnlDowner.Name = "m_pnlDowner";
            this.m_pnlDowner.UseCustomScrollBars = true;
            // 
            // m_tlpDescription
            // 
            resources.ApplyResources(this.m_tlpDescription, "m_tlpDescription");
            this.m_tlpDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tlpDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tlpDescription.Name = "m_tlpDescription";
            // 
            // m_lblDescription
            // 
            resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
            this.m_lblDescription.Name = "m_lblDescription";
            // 
            // m_txtDescription
            // 
            resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
            this.m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
            this.m_txtDescription.IsCut = false;
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.SelectionNumbered = false;
            this.m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
            this.m_txtDescription.Value = "";
            // 
            // m_splitter
            // 
            resources.ApplyResources(this.m_splitter, "m_splitter");
            this.m_splitter.Name = "m_splitter";
            this.m_splitter.TabStop = false;
            // 
            // ModbusDataEntityPane
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_pnlDowner);
            this.Controls.Add(this.m_pnlUpper);
            this.MinimumSize = new System.Drawing.Size(713, 680);
            this.Name = "ModbusDataEntityPane";
            this.m_tlpUpper.ResumeLayout(false);
            this.m_tlpUpper.PerformLayout();
            this.m_grbModbusDataMapping.ResumeLayout(false);
            this.m_tlpModbusDataMapping.ResumeLayout(false);
            this.m_tlpModbusDataMapping.PerformLayout();
            this.m_grbStandardEffectiveModbusAddress.ResumeLayout(false);
            this.m_tlpStandardEffectiveModbusAddress.ResumeLayout(false);
            this.m_tlpStandardEffectiveModbusAddress.PerformLayout();
            this.m_grpAlarms.ResumeLayout(false);
            this.m_tlpOffset.ResumeLayout(false);
            this.m_tlpOffset.PerformLayout();
            this.m_gpbFullDisplayRange.ResumeLayout(false);
            this.m_tlpFullDisplayRange.ResumeLayout(false);
            this.m_tlpFullDisplayRange.PerformLayout();
            this.m_gpbMeasurementRangeScaling.ResumeLayout(false);
            this.m_tlpMeasurementRangeScaling.ResumeLayout(false);
            this.m_tlpMeasurementRangeScaling.PerformLayout();
            this.m_pnlUpper.ResumeLayout(false);
            this.m_pnlDowner.ResumeLayout(false);
            this.m_tlpDescription.ResumeLayout(false);
            this.m_tlpDescription.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
