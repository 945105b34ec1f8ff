/*
 * Edits a Modbus boolean state entity in a WinForms pane. Name, description, disabled state,
 * memory space, bit index and address are each registered with ControlsManager. The address is
 * also watched through a BindingWatcher. Changes to the address (through the watcher) or to the
 * memory space (through a binding listener) both recompute two read-only boxes. These boxes show
 * the effective Modbus address in zero-based and one-based form. A memory space change also shows
 * or hides the bit index row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Configuration;
using EnumExtension = ch.AlraBex.Lantaria.Common.Configuration.Extensions.EnumExtension;
using Resources = ch.AlraBex.Lantaria.Client.Configurator.Modbus.Properties.Resources;

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes
{
    /// <summary>
    /// Keeps this pane out of the designer toolbox.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class ModbusBooleanStateEntityPane : ParameterBasePane
    {
        /// <summary>
        /// Tied to the entity's Address in BindParameters and released in UnbindParameters. Its
        /// ValueChanged is the trigger for refreshing the effective-address boxes when the address
        /// changes.
        /// </summary>
        private readonly Lantaria.Controls.BindingWatcher _addressWatcher = new Lantaria.Controls.BindingWatcher();

        /// <summary>
        ///     Initializes a new instance of the <see cref="ModbusBooleanStateEntityPane" /> class.
        /// </summary>
        public ModbusBooleanStateEntityPane()
        {
            // Must come first, because the event hookup and combo filling below use controls
            // created here.
            InitializeComponent();

            // Hooked once per instance in the constructor, so the handler is already attached when
            // BindParameters later binds the watcher.
            RegisterComponentsEvents();

            PopulateComboBoxes();
        }

        /// <summary>
        ///     Registers the controls.
        /// </summary>
        protected override void RegisterControls()
        {
            ControlsManager.RegisterControl(_txtName, nameof(IConfigurationNode.Name));
            ControlsManager.RegisterControl(_txtDescription, nameof(IConfigurationNode.Description));
            ControlsManager.RegisterControl(_edbState, nameof(ModbusBooleanStateEntity.IsDisabled));
            ControlsManager.RegisterControl(_cbxMemorySpace, nameof(ModbusBooleanStateEntity.MemorySpace));
            ControlsManager.RegisterControl(_cbxBitIndex, nameof(ModbusBooleanStateEntity.BitIndex));
            // Unlike the other registrations, Address names the entity type, a read-write binding
            // and the Installer role explicitly.
            ControlsManager.RegisterControl(_txtAddress, nameof(ModbusBooleanStateEntity.Address),
                typeof(ModbusBooleanStateEntity), BindingType.ReadWrite, new[] { LantariaAccessRightsDefinitions.LantariaRole.Installer });

            // Forwards every bound MemorySpace value to HandleMemorySpaceChanged, which keeps bit
            // index visibility and the effective addresses in step with the selection.
            ControlsManager.RegisterBindingConsumer(
                new BindingListener<ModbusMemorySpace>(HandleMemorySpaceChanged), nameof(ModbusBooleanStateEntity.MemorySpace));
        }

        /// <summary>
        ///     Binds the parameters.
        /// </summary>
        protected override void BindParameters()
        {
            var m_Element = GetObject<ModbusBooleanStateEntity>();

            Binder.Bind(m_Element, nameof(ModbusStateEntity.Address), m_Element.GetType(), _addressWatcher, true);

            // Sets the bit index row from the loaded entity's memory space before the base binding
            // runs, so the row matches the entity on first display.
            SetBitIndexVisibility(m_Element.MemorySpace);

            base.BindParameters();
        }

        /// <summary>
        ///     Unbinds the parameters. This method is called before UnregistreControls.
        /// </summary>
        protected override void UnbindParameters()
        {
            // Undoes BindParameters in reverse order: the base bindings are released first, then
            // the address watcher is detached.
            base.UnbindParameters();

            var m_Element = GetObject<ModbusBooleanStateEntity>();

            Binder.Unbind(m_Element, nameof(ModbusStateEntity.Address), m_Element.GetType(), _addressWatcher);
        }

        private void RegisterComponentsEvents()
        {
            _addressWatcher.ValueChanged += (_, _) =>
            {
                UpdateEffectiveModbusAddresses();
            };
        }

        private void HandleMemorySpaceChanged(ModbusMemorySpace memorySpace)
        {
            SetBitIndexVisibility(memorySpace);

            UpdateEffectiveModbusAddresses();
        }

        private void SetBitIndexVisibility(ModbusMemorySpace memorySpace)
        {
            // Discrete spaces address single bits, so the bit index row is hidden for coils and
            // input discretes and shown for every other memory space.
            var isVisible = memorySpace is not (ModbusMemorySpace.CoilDiscretes or ModbusMemorySpace.InputDiscretes);

            _lblBitIndex.Visible = isVisible;
            _cbxBitIndex.Visible = isVisible;
        }

        private void PopulateComboBoxes()
        {
            _cbxMemorySpace.Initialize<ModbusMemorySpace>(m => m.ToLocalizedString());
            _cbxMemorySpace.SetItems(Enum.GetValues(typeof(ModbusMemorySpace)).Cast<ModbusMemorySpace>());

            // Offers values 0 to 15, one for each bit of a 16-bit Modbus register.
            List<byte> bitIndexes = new List<byte>();
            for (byte index = 0; index < 16; index++)
            {
                bitIndexes.Add(index);
            }
            _cbxBitIndex.Initialize<byte>(m => m.ToString());
            _cbxBitIndex.SetItems(bitIndexes);
        }

        /// <summary>
        /// Turns the entity's raw address into the classic prefixed notation for its memory space.
        /// For example, HoldingRegisters with address 123 gives 40123 zero-based and 40124
        /// one-based, and InputDiscretes with address 5 gives 10005 and 10006. If no entity is
        /// available, both boxes are left unchanged.
        /// </summary>
        private void UpdateEffectiveModbusAddresses()
        {
            var m_Element = GetObject<ModbusBooleanStateEntity>();

            if (m_Element != null)
            {
                // Prefixed values stay inside their block only below 10000: 9999 in holding
                // registers gives 49999. The address box accepts up to 65535, so larger values
                // fall through to the out-of-range text.
                if (m_Element.Address < 10000)
                {
                    switch (m_Element.MemorySpace)
                    {
                        case ModbusMemorySpace.CoilDiscretes:
                            _txtZeroBasedSystem.Text = $"{m_Element.Address}";
                            _txtOneBasedSystem.Text = $"{m_Element.Address + 1}";
                            break;
                        case ModbusMemorySpace.InputDiscretes:
                            _txtZeroBasedSystem.Text = $"{m_Element.Address + 10000}";
                            _txtOneBasedSystem.Text = $"{m_Element.Address + 10001}";
                            break;
                        case ModbusMemorySpace.HoldingRegisters:
                            _txtZeroBasedSystem.Text = $"{m_Element.Address + 40000}";
                            _txtOneBasedSystem.Text = $"{m_Element.Address + 40001}";
                            break;
                        case ModbusMemorySpace.InputRegisters:
                            _txtZeroBasedSystem.Text = $"{m_Element.Address + 30000}";
                            _txtOneBasedSystem.Text = $"{m_Element.Address + 30001}";
                            break;
                        default:
                            // Any memory space outside the four handled cases raises
                            // NotSupportedException instead of showing an address.
                            throw new NotSupportedException();
                    }

                    return;
                }

                // Both boxes show the same out-of-range resource text for addresses of 10000 or
                // more.
                _txtZeroBasedSystem.Text = Properties.Resources.EffectiveModbusAddress_OutOfRange;
                _txtOneBasedSystem.Text = Properties.Resources.EffectiveModbusAddress_OutOfRange;
            }
        }

        /// <summary>
        /// Disposes the components container only when disposing managed resources and when it
        /// exists, then lets the base class release the rest.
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
        /// Builds the control tree with each layout suspended during setup and resumed at the end.
        /// The address box takes Int32 values from 0 to 65535. The zero-based and one-based boxes
        /// are read-only, so only UpdateEffectiveModbusAddresses writes them.
        /// </summary>
        private void InitializeComponent()
        {
            m_tlpDescription = new System.Windows.Forms.TableLayoutPanel();
            m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            _txtDescription = new Controls.TextBox.LantariaMemoBox();
            m_splitterDescription = new DevExpress.XtraEditors.SplitterControl();
            m_tlpRight = new System.Windows.Forms.TableLayoutPanel();
            _cbxMemorySpace = new Controls.ComboBox.LantariaComboBox();
            _lblFMemorySpace = new System.Windows.Forms.Label();
            _lblState = new System.Windows.Forms.Label();
            _edbState = new Controls.ComboBox.LantariaEnabledDisabledBox();
            m_tlpLeft = new System.Windows.Forms.TableLayoutPanel();
            _cbxBitIndex = new Controls.ComboBox.LantariaComboBox();
            _lblBitIndex = new System.Windows.Forms.Label();
            _txtAddress = new Lantaria.Controls.LantariaNumericTextBox();
            _lblAddress = new System.Windows.Forms.Label();
            _lblName = new System.Windows.Forms.Label();
            _txtName = new Controls.TextBox.LantariaTextBox();
            m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
            _grpModbusAddress = new DevExpress.XtraEditors.GroupControl();
            m_tlpFunction = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            _txtOneBasedSystem = new Controls.TextBox.LantariaTextBox();
            _lblOneBasedSystem = new System.Windows.Forms.Label();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            _txtZeroBasedSystem = new Controls.TextBox.LantariaTextBox();
            _lblZeroBasedSystem = new System.Windows.Forms.Label();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            lantariaNumericTextBox1 = new Lantaria.Controls.LantariaNumericTextBox();
            label1 = new System.Windows.Forms.Label();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            lantariaNumericTextBox2 = new Lantaria.Controls.LantariaNumericTextBox();
            label2 = new System.Windows.Forms.Label();
            m_tlpDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_txtDescription.Properties).BeginInit();
            m_tlpRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_cbxMemorySpace.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_edbState.Properties).BeginInit();
            m_tlpLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_cbxBitIndex.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_txtName.Properties).BeginInit();
            m_tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_grpModbusAddress).BeginInit();
            _grpModbusAddress.SuspendLayout();
            m_tlpFunction.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_txtOneBasedSystem.Properties).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_txtZeroBasedSystem.Properties).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // m_tlpDescription
            // 
            m_tlpDescription.ColumnCount = 1;
            m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            m_tlpDescription.Controls.Add(m_lblDescription, 0, 0);
            m_tlpDescription.Controls.Add(_txtDescription, 0, 1);
            m_tlpDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            m_tlpDescription.Location = new System.Drawing.Point(17, 653);
            m_tlpDescription.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            m_tlpDescription.Name = "m_tlpDescription";
            m_tlpDescription.RowCount = 2;
            m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            m_tlpDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpDescription.Size = new System.Drawing.Size(699, 192);
            m_tlpDescription.TabIndex = 13;
            // 
            // m_lblDescription
            // 
            m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            m_lblDescription.Location = new System.Drawing.Point(6, 5);
            m_lblDescription.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            m_lblDescription.Name = "m_lblDescription";
            m_lblDescription.Size = new System.Drawing.Size(687, 37);
            m_lblDescription.TabIndex = 0;
            m_lblDescription.Text = "Description";
            // 
            // _txtDescription
            // 
            _txtDescription.BindingPropertyName = null;
            _txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            _txtDescription.EditValue = "";
            _txtDescription.Location = new System.Drawing.Point(3, 52);
            _txtDescription.Margin = new System.Windows.Forms.Padding(3, 5, 6, 2);
            _txtDescription.Name = "_txtDescription";
            _txtDescription.Size = new System.Drawing.Size(690, 138);
            _txtDescription.TabIndex = 1;
            // 
            // m_splitterDescription
            // 
            m_splitterDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            m_splitterDescription.Location = new System.Drawing.Point(17, 638);
            m_splitterDescription.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            m_splitterDescription.MinExtra = 305;
            m_splitterDescription.MinSize = 40;
            m_splitterDescription.Name = "m_splitterDescription";
            m_splitterDescription.Size = new System.Drawing.Size(699, 15);
            m_splitterDescription.TabIndex = 14;
            m_splitterDescription.TabStop = false;
            // 
            // m_tlpRight
            // 
            m_tlpRight.AutoSize = true;
            m_tlpRight.ColumnCount = 2;
            m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpRight.Controls.Add(_cbxMemorySpace, 1, 1);
            m_tlpRight.Controls.Add(_lblFMemorySpace, 0, 1);
            m_tlpRight.Controls.Add(_lblState, 0, 0);
            m_tlpRight.Controls.Add(_edbState, 1, 0);
            m_tlpRight.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpRight.Location = new System.Drawing.Point(366, 0);
            m_tlpRight.Margin = new System.Windows.Forms.Padding(0);
            m_tlpRight.Name = "m_tlpRight";
            m_tlpRight.RowCount = 3;
            m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpRight.Size = new System.Drawing.Size(333, 96);
            m_tlpRight.TabIndex = 26;
            // 
            // _cbxMemorySpace
            // 
            _cbxMemorySpace.BindingPropertyName = null;
            _cbxMemorySpace.Dock = System.Windows.Forms.DockStyle.Fill;
            _cbxMemorySpace.Location = new System.Drawing.Point(138, 35);
            _cbxMemorySpace.Name = "_cbxMemorySpace";
            _cbxMemorySpace.Properties.AutoComplete = false;
            _cbxMemorySpace.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            _cbxMemorySpace.SelectedValue = null;
            _cbxMemorySpace.Size = new System.Drawing.Size(192, 26);
            _cbxMemorySpace.TabIndex = 35;
            // 
            // _lblFMemorySpace
            // 
            _lblFMemorySpace.AutoSize = true;
            _lblFMemorySpace.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblFMemorySpace.Font = new System.Drawing.Font("微软雅黑", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            _lblFMemorySpace.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _lblFMemorySpace.Location = new System.Drawing.Point(6, 32);
            _lblFMemorySpace.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            _lblFMemorySpace.Name = "_lblFMemorySpace";
            _lblFMemorySpace.Size = new System.Drawing.Size(123, 32);
            _lblFMemorySpace.TabIndex = 23;
            _lblFMemorySpace.Text = "Output Boolean State";
            _lblFMemorySpace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblState
            // 
            _lblState.AutoSize = true;
            _lblState.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblState.Font = new System.Drawing.Font("微软雅黑", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            _lblState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _lblState.Location = new System.Drawing.Point(6, 0);
            _lblState.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            _lblState.Name = "_lblState";
            _lblState.Size = new System.Drawing.Size(123, 32);
            _lblState.TabIndex = 21;
            _lblState.Text = "Boolean State";
            _lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _edbState
            // 
            _edbState.BindingPropertyName = null;
            _edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            _edbState.EditValue = false;
            _edbState.Location = new System.Drawing.Point(138, 3);
            _edbState.Name = "_edbState";
            _edbState.Properties.AutoComplete = false;
            _edbState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            _edbState.Properties.DropDownRows = 2;
            _edbState.SelectedValue = false;
            _edbState.Size = new System.Drawing.Size(192, 26);
            _edbState.TabIndex = 22;
            // 
            // m_tlpLeft
            // 
            m_tlpLeft.AutoSize = true;
            m_tlpLeft.ColumnCount = 2;
            m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tlpLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpLeft.Controls.Add(_cbxBitIndex, 1, 2);
            m_tlpLeft.Controls.Add(_lblBitIndex, 0, 2);
            m_tlpLeft.Controls.Add(_txtAddress, 1, 1);
            m_tlpLeft.Controls.Add(_lblAddress, 0, 1);
            m_tlpLeft.Controls.Add(_lblName, 0, 0);
            m_tlpLeft.Controls.Add(_txtName, 1, 0);
            m_tlpLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpLeft.Location = new System.Drawing.Point(0, 0);
            m_tlpLeft.Margin = new System.Windows.Forms.Padding(0);
            m_tlpLeft.Name = "m_tlpLeft";
            m_tlpLeft.RowCount = 3;
            m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpLeft.Size = new System.Drawing.Size(333, 96);
            m_tlpLeft.TabIndex = 25;
            // 
            // _cbxBitIndex
            // 
            _cbxBitIndex.BindingPropertyName = null;
            _cbxBitIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            _cbxBitIndex.Location = new System.Drawing.Point(174, 67);
            _cbxBitIndex.Name = "_cbxBitIndex";
            _cbxBitIndex.Properties.AutoComplete = false;
            _cbxBitIndex.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            _cbxBitIndex.SelectedValue = null;
            _cbxBitIndex.Size = new System.Drawing.Size(156, 26);
            _cbxBitIndex.TabIndex = 36;
            // 
            // _lblBitIndex
            // 
            _lblBitIndex.AutoSize = true;
            _lblBitIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblBitIndex.Font = new System.Drawing.Font("微软雅黑", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            _lblBitIndex.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _lblBitIndex.Location = new System.Drawing.Point(6, 64);
            _lblBitIndex.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            _lblBitIndex.Name = "_lblBitIndex";
            _lblBitIndex.Size = new System.Drawing.Size(159, 32);
            _lblBitIndex.TabIndex = 11;
            _lblBitIndex.Text = "Bit Index";
            _lblBitIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txtAddress
            // 
            _txtAddress.AllowScientificNotationDisplay = Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            _txtAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            _txtAddress.Enabled = true;
            _txtAddress.FieldReadOnly = false;
            _txtAddress.InformationMessage = "";
            _txtAddress.IsForwardNavigation = false;
            _txtAddress.Location = new System.Drawing.Point(174, 35);
            _txtAddress.Max = 65535D;
            _txtAddress.Min = 0D;
            _txtAddress.Name = "_txtAddress";
            _txtAddress.NavigationName = null;
            _txtAddress.NumericType = Lantaria.Controls.NumericType.Int32;
            _txtAddress.ReadOnly = false;
            _txtAddress.ShowNavigation = false;
            _txtAddress.Size = new System.Drawing.Size(156, 26);
            _txtAddress.TabIndex = 10;
            _txtAddress.UseDefaultLookAndFeel = false;
            _txtAddress.UseSystemPasswordChar = false;
            // 
            // _lblAddress
            // 
            _lblAddress.AutoSize = true;
            _lblAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblAddress.Font = new System.Drawing.Font("微软雅黑", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            _lblAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _lblAddress.Location = new System.Drawing.Point(6, 32);
            _lblAddress.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            _lblAddress.Name = "_lblAddress";
            _lblAddress.Size = new System.Drawing.Size(159, 32);
            _lblAddress.TabIndex = 9;
            _lblAddress.Text = "Address";
            _lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblName
            // 
            _lblName.AutoSize = true;
            _lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblName.Font = new System.Drawing.Font("微软雅黑", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            _lblName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _lblName.Location = new System.Drawing.Point(6, 0);
            _lblName.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            _lblName.Name = "_lblName";
            _lblName.Size = new System.Drawing.Size(159, 32);
            _lblName.TabIndex = 0;
            _lblName.Text = "Name";
            _lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txtName
            // 
            _txtName.BindingPropertyName = null;
            _txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            _txtName.Location = new System.Drawing.Point(174, 3);
            _txtName.Name = "_txtName";
            _txtName.Size = new System.Drawing.Size(156, 26);
            _txtName.TabIndex = 4;
            // 
            // m_tlpMain
            // 
            m_tlpMain.ColumnCount = 3;
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpMain.Controls.Add(_grpModbusAddress, 0, 3);
            m_tlpMain.Controls.Add(m_tlpLeft, 0, 0);
            m_tlpMain.Controls.Add(m_tlpRight, 2, 0);
            m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpMain.Location = new System.Drawing.Point(17, 20);
            m_tlpMain.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            m_tlpMain.Name = "m_tlpMain";
            m_tlpMain.RowCount = 5;
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tlpMain.Size = new System.Drawing.Size(699, 618);
            m_tlpMain.TabIndex = 15;
            // 
            // _grpModbusAddress
            // 
            _grpModbusAddress.AllowTouchScroll = true;
            _grpModbusAddress.AutoSize = true;
            m_tlpMain.SetColumnSpan(_grpModbusAddress, 3);
            _grpModbusAddress.Controls.Add(m_tlpFunction);
            _grpModbusAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            _grpModbusAddress.Location = new System.Drawing.Point(6, 134);
            _grpModbusAddress.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            _grpModbusAddress.Name = "_grpModbusAddress";
            _grpModbusAddress.Size = new System.Drawing.Size(687, 68);
            _grpModbusAddress.TabIndex = 48;
            _grpModbusAddress.Text = "MODBUS address";
            // 
            // m_tlpFunction
            // 
            m_tlpFunction.AutoSize = true;
            m_tlpFunction.ColumnCount = 3;
            m_tlpFunction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpFunction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            m_tlpFunction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tlpFunction.Controls.Add(tableLayoutPanel4, 2, 0);
            m_tlpFunction.Controls.Add(tableLayoutPanel1, 0, 0);
            m_tlpFunction.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tlpFunction.Location = new System.Drawing.Point(2, 34);
            m_tlpFunction.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            m_tlpFunction.Name = "m_tlpFunction";
            m_tlpFunction.RowCount = 1;
            m_tlpFunction.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tlpFunction.Size = new System.Drawing.Size(683, 32);
            m_tlpFunction.TabIndex = 1;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.AutoSize = true;
            tableLayoutPanel4.ColumnCount = 2;
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel4.Controls.Add(_txtOneBasedSystem, 0, 0);
            tableLayoutPanel4.Controls.Add(_lblOneBasedSystem, 0, 0);
            tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel4.Location = new System.Drawing.Point(358, 0);
            tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 1;
            tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel4.Size = new System.Drawing.Size(325, 32);
            tableLayoutPanel4.TabIndex = 50;
            // 
            // _txtOneBasedSystem
            // 
            _txtOneBasedSystem.BindingPropertyName = null;
            _txtOneBasedSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            _txtOneBasedSystem.Location = new System.Drawing.Point(138, 3);
            _txtOneBasedSystem.Name = "_txtOneBasedSystem";
            _txtOneBasedSystem.Properties.ReadOnly = true;
            _txtOneBasedSystem.Size = new System.Drawing.Size(184, 26);
            _txtOneBasedSystem.TabIndex = 26;
            // 
            // _lblOneBasedSystem
            // 
            _lblOneBasedSystem.AutoSize = true;
            _lblOneBasedSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblOneBasedSystem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _lblOneBasedSystem.Location = new System.Drawing.Point(4, 0);
            _lblOneBasedSystem.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblOneBasedSystem.Name = "_lblOneBasedSystem";
            _lblOneBasedSystem.Size = new System.Drawing.Size(127, 32);
            _lblOneBasedSystem.TabIndex = 21;
            _lblOneBasedSystem.Text = "One-based system";
            _lblOneBasedSystem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(_txtZeroBasedSystem, 1, 0);
            tableLayoutPanel1.Controls.Add(_lblZeroBasedSystem, 0, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.Size = new System.Drawing.Size(325, 32);
            tableLayoutPanel1.TabIndex = 49;
            // 
            // _txtZeroBasedSystem
            // 
            _txtZeroBasedSystem.BindingPropertyName = null;
            _txtZeroBasedSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            _txtZeroBasedSystem.Location = new System.Drawing.Point(138, 3);
            _txtZeroBasedSystem.Name = "_txtZeroBasedSystem";
            _txtZeroBasedSystem.Properties.ReadOnly = true;
            _txtZeroBasedSystem.Size = new System.Drawing.Size(184, 26);
            _txtZeroBasedSystem.TabIndex = 25;
            // 
            // _lblZeroBasedSystem
            // 
            _lblZeroBasedSystem.AutoSize = true;
            _lblZeroBasedSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblZeroBasedSystem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            _lblZeroBasedSystem.Location = new System.Drawing.Point(4, 0);
            _lblZeroBasedSystem.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            _lblZeroBasedSystem.Name = "_lblZeroBasedSystem";
            _lblZeroBasedSystem.Size = new System.Drawing.Size(127, 32);
            _lblZeroBasedSystem.TabIndex = 24;
            _lblZeroBasedSystem.Text = "Zero-based system";
            _lblZeroBasedSystem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(lantariaNumericTextBox1, 0, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel2.Size = new System.Drawing.Size(200, 100);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // lantariaNumericTextBox1
            // 
            lantariaNumericTextBox1.AllowScientificNotationDisplay = Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            lantariaNumericTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            lantariaNumericTextBox1.Enabled = true;
            lantariaNumericTextBox1.FieldReadOnly = false;
            lantariaNumericTextBox1.InformationMessage = "";
            lantariaNumericTextBox1.IsForwardNavigation = false;
            lantariaNumericTextBox1.Location = new System.Drawing.Point(2, 2);
            lantariaNumericTextBox1.Margin = new System.Windows.Forms.Padding(2);
            lantariaNumericTextBox1.Max = 65535D;
            lantariaNumericTextBox1.Min = 0D;
            lantariaNumericTextBox1.Name = "lantariaNumericTextBox1";
            lantariaNumericTextBox1.NavigationName = null;
            lantariaNumericTextBox1.NumericType = Lantaria.Controls.NumericType.Int32;
            lantariaNumericTextBox1.ReadOnly = false;
            lantariaNumericTextBox1.ShowNavigation = false;
            lantariaNumericTextBox1.Size = new System.Drawing.Size(117, 96);
            lantariaNumericTextBox1.TabIndex = 9;
            lantariaNumericTextBox1.UseDefaultLookAndFeel = false;
            lantariaNumericTextBox1.UseSystemPasswordChar = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label1.Location = new System.Drawing.Point(3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(105, 100);
            label1.TabIndex = 8;
            label1.Text = "Address";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.AutoSize = true;
            tableLayoutPanel3.ColumnCount = 2;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.Controls.Add(lantariaNumericTextBox2, 0, 0);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel3.Size = new System.Drawing.Size(200, 100);
            tableLayoutPanel3.TabIndex = 0;
            // 
            // lantariaNumericTextBox2
            // 
            lantariaNumericTextBox2.AllowScientificNotationDisplay = Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            lantariaNumericTextBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            lantariaNumericTextBox2.Enabled = true;
            lantariaNumericTextBox2.FieldReadOnly = false;
            lantariaNumericTextBox2.InformationMessage = "";
            lantariaNumericTextBox2.IsForwardNavigation = false;
            lantariaNumericTextBox2.Location = new System.Drawing.Point(2, 2);
            lantariaNumericTextBox2.Margin = new System.Windows.Forms.Padding(2);
            lantariaNumericTextBox2.Max = 65535D;
            lantariaNumericTextBox2.Min = 0D;
            lantariaNumericTextBox2.Name = "lantariaNumericTextBox2";
            lantariaNumericTextBox2.NavigationName = null;
            lantariaNumericTextBox2.NumericType = Lantaria.Controls.NumericType.Int32;
            lantariaNumericTextBox2.ReadOnly = false;
            lantariaNumericTextBox2.ShowNavigation = false;
            lantariaNumericTextBox2.Size = new System.Drawing.Size(117, 96);
            lantariaNumericTextBox2.TabIndex = 9;
            lantariaNumericTextBox2.UseDefaultLookAndFeel = false;
            lantariaNumericTextBox2.UseSystemPasswordChar = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label2.Location = new System.Drawing.Point(3, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(105, 100);
            label2.TabIndex = 8;
            label2.Text = "Address";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ModbusBooleanStateEntityPane
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_tlpMain);
            Controls.Add(m_splitterDescription);
            Controls.Add(m_tlpDescription);
            Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            MinimumSize = new System.Drawing.Size(733, 865);
            Name = "ModbusBooleanStateEntityPane";
            Padding = new System.Windows.Forms.Padding(17, 20, 17, 20);
            Size = new System.Drawing.Size(733, 865);
            m_tlpDescription.ResumeLayout(false);
            m_tlpDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_txtDescription.Properties).EndInit();
            m_tlpRight.ResumeLayout(false);
            m_tlpRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_cbxMemorySpace.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_edbState.Properties).EndInit();
            m_tlpLeft.ResumeLayout(false);
            m_tlpLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_cbxBitIndex.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_txtName.Properties).EndInit();
            m_tlpMain.ResumeLayout(false);
            m_tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_grpModbusAddress).EndInit();
            _grpModbusAddress.ResumeLayout(false);
            _grpModbusAddress.PerformLayout();
            m_tlpFunction.ResumeLayout(false);
            m_tlpFunction.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_txtOneBasedSystem.Properties).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_txtZeroBasedSystem.Properties).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tlpDescription;
        private DevExpress.XtraEditors.LabelControl m_lblDescription;
        private Controls.TextBox.LantariaMemoBox _txtDescription;
        private DevExpress.XtraEditors.SplitterControl m_splitterDescription;
        private System.Windows.Forms.TableLayoutPanel m_tlpRight;
        protected Controls.ComboBox.LantariaComboBox _cbxMemorySpace;
        private System.Windows.Forms.Label _lblFMemorySpace;
        private System.Windows.Forms.Label _lblState;
        private Controls.ComboBox.LantariaEnabledDisabledBox _edbState;
        private System.Windows.Forms.TableLayoutPanel m_tlpLeft;
        private System.Windows.Forms.Label _lblName;
        private Controls.TextBox.LantariaTextBox _txtName;
        private System.Windows.Forms.TableLayoutPanel m_tlpMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Lantaria.Controls.LantariaNumericTextBox lantariaNumericTextBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Lantaria.Controls.LantariaNumericTextBox lantariaNumericTextBox2;
        private System.Windows.Forms.Label label2;
        private Lantaria.Controls.LantariaNumericTextBox _txtAddress;
        private System.Windows.Forms.Label _lblAddress;
        private DevExpress.XtraEditors.GroupControl _grpModbusAddress;
        private System.Windows.Forms.TableLayoutPanel m_tlpFunction;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label _lblOneBasedSystem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label _lblZeroBasedSystem;
        private Controls.TextBox.LantariaTextBox _txtZeroBasedSystem;
        private Controls.TextBox.LantariaTextBox _txtOneBasedSystem;
        private System.Windows.Forms.Label _lblBitIndex;
        protected Controls.ComboBox.LantariaComboBox _cbxBitIndex;
    }
}
