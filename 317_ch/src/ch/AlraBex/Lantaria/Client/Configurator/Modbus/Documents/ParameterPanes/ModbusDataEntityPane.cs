/*
 * Edits one Modbus data entity: general settings, address mapping, value scaling, the optional
 * range encoding, full display range and alarms. The constructor builds the controls, creates the
 * source-type listener, fills the fixed combo boxes and hooks the watcher events. The order
 * matters because the listener must exist before anything binds to it. RegisterControls maps each
 * control to an entity property. BindParameters and UnbindParameters attach and detach the extra
 * watchers, the listener and the alarm control around the base binding. Changes then flow back
 * through handlers that refresh the rectifier list, the effective addresses, the unit label and
 * the range section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Controls.Binding;
using SystemUnitsProvider = ch.AlraBex.Lantaria.SystemUnitsProvider;
using ch.AlraBex.Lantaria.Winform.Controls;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes {
    public partial class ModbusDataEntityPane : ParameterBasePane {
        #region Members

        #region ParameterBase members

        /// <summary>
        /// Listens to the entity's SourceType binding; when it pulses, OnSourceTypeChanged
        /// refreshes whether the measurement range group is shown.
        /// </summary>
        private BindingListener m_modbusSourceTypeBindingListener;

        #endregion

        #endregion

        #region Construction

        /// <summary>
        /// The listener is created before any binding can use it, and the watcher events are hooked
        /// after the controls exist. The last call makes the range min/max boxes' enabled state
        /// match the checkbox from the start.
        /// </summary>
        public ModbusDataEntityPane() {
            InitializeComponent();
            InitializeBindingListeners();
            PopulateComboBoxes();
            RegisterComponentsEvents();
            UpdateMeasurementScalingRangeEnabled();
        }

        #endregion

        #region Methods

        public override void ApplyAccessRights() {
            base.ApplyAccessRights();

            // The alarm control also gets its own ApplyAccessRights call after the base pass,
            // alongside the registration it receives in RegisterControls.
            m_alarmControl.ApplyAccessRights();
        }

        #region ParameterBase overrides

        /// <summary>
        /// The rectifier list and the physical quantity of both full-display boxes are prepared
        /// from the entity before base.BindParameters runs. The full-display boxes stay read-only
        /// while the entity has no physical quantity.
        /// </summary>
        protected override void BindParameters() {
            ModbusDataEntity dataEntity = GetObject<ModbusDataEntity>();

            PopulateRectifierComboBox(newPhysicalQuantity: dataEntity.PhysicalQuantity);
            m_pvbMaxFullDisplay.PhysicalQuantity = dataEntity.PhysicalQuantity;
            m_pvbMinFullDisplay.PhysicalQuantity = dataEntity.PhysicalQuantity;

            m_pvbMaxFullDisplay.ReadOnly = dataEntity.PhysicalQuantity == null;
            m_pvbMinFullDisplay.ReadOnly = dataEntity.PhysicalQuantity == null;

            // The final true argument is passed to each Bind call here; the same three watchers
            // and the listener are detached with matching Unbind calls in UnbindParameters.
            Binder.Bind(dataEntity, nameof(ModbusDataEntity.PhysicalQuantity), dataEntity.GetType(),
                        m_entityPhysicalQuantityWatcher, true);
            Binder.Bind(dataEntity, nameof(ModbusDataEntity.Address), dataEntity.GetType(), m_addressWatcher, true);
            Binder.Bind(dataEntity, nameof(ModbusDataEntity.MemorySpace), dataEntity.GetType(), m_memorySpaceWatcher,
                        true);
            Binder.Bind(dataEntity, nameof(ModbusDataEntity.SourceType), m_modbusSourceTypeBindingListener, true);

            m_alarmControl.BindAlarms(dataEntity);

            base.BindParameters();
        }

        /// <summary>
        /// Base unbinding runs first, then the steps of BindParameters are reversed. The value
        /// boxes get no physical quantity and become editable again, and the rectifier list is
        /// emptied so the next entity's BindParameters refills it.
        /// </summary>
        protected override void UnbindParameters() {
            base.UnbindParameters();

            ModbusDataEntity dataEntity = GetObject<ModbusDataEntity>();

            m_pvbMaxFullDisplay.PhysicalQuantity = null;
            m_pvbMinFullDisplay.PhysicalQuantity = null;

            m_pvbMaxFullDisplay.ReadOnly = false;
            m_pvbMinFullDisplay.ReadOnly = false;

            Binder.Unbind(dataEntity, nameof(ModbusDataEntity.PhysicalQuantity), dataEntity.GetType(),
                          m_entityPhysicalQuantityWatcher);
            Binder.Unbind(dataEntity, nameof(ModbusDataEntity.Address), dataEntity.GetType(), m_addressWatcher);
            Binder.Unbind(dataEntity, nameof(ModbusDataEntity.MemorySpace), dataEntity.GetType(), m_memorySpaceWatcher);
            Binder.Unbind(dataEntity, nameof(ModbusDataEntity.SourceType), m_modbusSourceTypeBindingListener);

            m_alarmControl.UnbindAlarms(dataEntity);

            m_cbxRectifier.ListBoxItems.Clear();
        }

        /// <summary>
        /// Each control is tied to one ModbusDataEntity property as ReadWrite for the Admin role.
        /// Only the enabled/disabled state box also allows the Service role.
        /// </summary>
        protected override void RegisterControls() {
            Type dataEntityType = typeof(ModbusDataEntity);
            ControlsManager.RegisterControl(m_txtName, nameof(ModbusDataEntity.Name), dataEntityType,
                                            BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_txtDescription, nameof(ModbusDataEntity.Description), dataEntityType,
                                            BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_edbState, nameof(ModbusDataEntity.IsDisabled), dataEntityType,
                                            BindingType.ReadWrite, LantariaRole.Admin, LantariaRole.Service);
            ControlsManager.RegisterControl(m_cbxRectifier, nameof(ModbusDataEntity.Rectifier), dataEntityType,
                                            BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_cbxMemorySpace, nameof(ModbusDataEntity.MemorySpace), dataEntityType,
                                            BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_txtAddress, nameof(ModbusDataEntity.Address), dataEntityType,
                                            BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_cbxType, nameof(ModbusDataEntity.SourceType), dataEntityType,
                                            BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_cbxSwapping, nameof(ModbusDataEntity.Swapping), dataEntityType,
                                            BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_cbxPhysicalQuantity, nameof(ModbusDataEntity.PhysicalQuantity),
                                            dataEntityType, BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_cbxUnit, nameof(ModbusDataEntity.Unit), dataEntityType,
                                            BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_chkEnableRangeEncoding, nameof(ModbusDataEntity.RangeEnabled),
                                            dataEntityType, BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_txtMeasurementRangeScalingMin,
                                            nameof(ModbusDataEntity.RangeFrom), dataEntityType,
                                            BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_txtMeasurementRangeScalingMax,
                                            nameof(ModbusDataEntity.RangeTo), dataEntityType,
                                            BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_pvbMaxFullDisplay, nameof(ModbusDataEntity.MaxFullDisplayValue),
                                            dataEntityType, BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_pvbMinFullDisplay, nameof(ModbusDataEntity.MinFullDisplayValue),
                                            dataEntityType, BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_txtScaleFactor, nameof(ModbusDataEntity.ScaleFactor), dataEntityType,
                                            BindingType.ReadWrite, LantariaRole.Admin);
            ControlsManager.RegisterControl(m_txtOffset, nameof(ModbusDataEntity.Offset), dataEntityType,
                                            BindingType.ReadWrite, LantariaRole.Admin);

            m_alarmControl.RegisterControls(ControlsManager);
        }

        #endregion

        #region Private methods

        private void InitializeBindingListeners() {
            m_modbusSourceTypeBindingListener = new BindingListener();
            m_modbusSourceTypeBindingListener.ValueChangedPulsed += OnSourceTypeChanged;
        }

        private void OnSourceTypeChanged(Object sender, EventArgs e) {
            UpdateMeasurementRangeVisibility();
        }

        private void RegisterComponentsEvents() {
            m_entityPhysicalQuantityWatcher.ValueChanged += OnEntityPhysicalQuantityChanged;
            m_addressWatcher.ValueChanged += OnAddressValueChanged;
            m_memorySpaceWatcher.ValueChanged += OnMemorySpaceValueChanged;
            m_cbxUnit.ValueChanged += OnUnitComboBoxValueChanged;
        }

        /// <summary>
        /// Rebuilds the rectifier list only when the kind of list has to change. The physical
        /// quantity comes from newPhysicalQuantity, or else from the physical quantity combo's
        /// selection. With an old quantity given, the list changes only when moving from Phase to
        /// non-Phase or back. For example, Phase to Voltage loads the non-phase rectifiers, while
        /// Voltage to Current leaves newRectifiers null and keeps the current list. Without an old
        /// quantity the list is chosen from the new one, and with no quantity at all the non-phase
        /// list is used.
        /// </summary>
        private void PopulateRectifierComboBox(PhysicalQuantity oldPhysicalQuantity = null,
                                               PhysicalQuantity newPhysicalQuantity = null) {
            IEnumerable<Rectifier> newRectifiers = null;

            PhysicalQuantity physicalQuantity = newPhysicalQuantity ?? m_cbxPhysicalQuantity.SelectedValue as PhysicalQuantity;
            if (physicalQuantity != null) {
                if (oldPhysicalQuantity != null) {
                    if (oldPhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase) &&
                        !physicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase)) {
                        newRectifiers = GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers;
                    } else if (physicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase) &&
                               !oldPhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase)) {
                        newRectifiers = GenericSupportedRectifiersHelper.SupportedPhaseRectifiers;
                    }
                } else {
                    newRectifiers = physicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Phase)
                                        ? GenericSupportedRectifiersHelper.SupportedPhaseRectifiers
                                        : GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers;
                }
            } else { newRectifiers = GenericSupportedRectifiersHelper.SupportedNonPhaseRectifiers; }

            // A rebuilt list always starts with a "None" entry whose Tag is null, followed by the
            // rectifiers sorted by Name. The selection is then reset to that first entry.
            if (newRectifiers != null) {
                m_cbxRectifier.ListBoxItems.Clear();

                NListBoxItem noneItem = new NListBoxItem { Text = Properties.Resources.Msg_None, Tag = null };
                m_cbxRectifier.ListBoxItems.Add(noneItem);

                foreach (Rectifier rectifier in newRectifiers.OrderBy(r => r.Name)) {
                    NListBoxItem item = new NListBoxItem { Text = rectifier.Name, Tag = rectifier };
                    m_cbxRectifier.ListBoxItems.Add(item);
                }

                m_cbxRectifier.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The type combo follows the order of m_orderedModbusTypes rather than enum order. The
        /// memory space and swapping combos take every enum value in Enum.GetValues order. Each
        /// item shows the localized text and carries the enum value in its Tag.
        /// </summary>
        private void PopulateComboBoxes() {
            foreach (ModbusType modbusType in m_orderedModbusTypes) {
                m_cbxType.ListBoxItems.Add(new NListBoxItem {
                    Text = modbusType.ToLocalizedString(), Tag = modbusType
                });
            }

            foreach (ModbusMemorySpace space in Enum.GetValues(typeof(ModbusMemorySpace))) {
                m_cbxMemorySpace.ListBoxItems.Add(new NListBoxItem { Text = space.ToLocalizedString(), Tag = space });
            }

            foreach (ModbusSwapping swapping in Enum.GetValues(typeof(ModbusSwapping))) {
                m_cbxSwapping.ListBoxItems.Add(new NListBoxItem {
                    Text = swapping.ToLocalizedString(), Tag = swapping
                });
            }
        }

        /// <summary>
        /// Fills the two read-only address views from the entity's Address and MemorySpace. The
        /// one-based value is always the zero-based value plus one.
        /// </summary>
        private void UpdateEffectiveModbusAddresses() {
            ModbusDataEntity dataEntity = GetObject<ModbusDataEntity>();

            // Only addresses below 10000 get a computed value. For example, Address 5 in
            // InputDiscretes gives 10005 and 10006, and the same address in HoldingRegisters gives
            // 30005 and 30006. An address of 10000 or more shows the out-of-range text in both
            // boxes.
            if (dataEntity.Address < 10000) {
                switch (dataEntity.MemorySpace) {
                    case ModbusMemorySpace.CoilDiscretes:
                        m_txtZeroBasedSystem.Text = $"{dataEntity.Address}";
                        m_txtOneBasedSystem.Text = $"{dataEntity.Address + 1}";
                        break;
                    case ModbusMemorySpace.InputDiscretes:
                        m_txtZeroBasedSystem.Text = $"{dataEntity.Address + 10000}";
                        m_txtOneBasedSystem.Text = $"{dataEntity.Address + 10001}";
                        break;
                    case ModbusMemorySpace.InputRegisters:
                        m_txtZeroBasedSystem.Text = $"{dataEntity.Address + 40000}";
                        m_txtOneBasedSystem.Text = $"{dataEntity.Address + 40001}";
                        break;
                    case ModbusMemorySpace.HoldingRegisters:
                        m_txtZeroBasedSystem.Text = $"{dataEntity.Address + 30000}";
                        m_txtOneBasedSystem.Text = $"{dataEntity.Address + 30001}";
                        break;
                    // Any memory space other than the four listed throws NotSupportedException out
                    // of the watcher handler.
                    default: throw new NotSupportedException();
                }
            } else {
                m_txtZeroBasedSystem.Text = Properties.Resources.EffectiveModbusAddress_OutOfRange;
                m_txtOneBasedSystem.Text = Properties.Resources.EffectiveModbusAddress_OutOfRange;
            }
        }

        private void UpdateMeasurementScalingRangeEnabled() {
            m_txtMeasurementRangeScalingMin.Enabled = m_chkEnableRangeEncoding.Checked;
            m_txtMeasurementRangeScalingMax.Enabled = m_chkEnableRangeEncoding.Checked;
        }

        /// <summary>
        /// Runs when the user picks a physical quantity. A PhysicalQuantity value repopulates the
        /// unit list and may rebuild the rectifier list, then hands the quantity to both
        /// full-display boxes and makes them editable.
        /// </summary>
        private void OnPhysicalQuantityValueChanged(IBindable sender, BindableValueChangedArgs e) {
            if (e.Value is PhysicalQuantity) {
                PhysicalQuantity pq = (PhysicalQuantity)e.Value;
                m_cbxUnit.PopulateUnit(pq);

                // The old quantity is read from m_pvbMaxFullDisplay before the next lines
                // overwrite it. The new quantity comes from the combo's selection because
                // newPhysicalQuantity is null.
                PopulateRectifierComboBox(m_pvbMaxFullDisplay.PhysicalQuantity, newPhysicalQuantity: null);

                m_pvbMaxFullDisplay.PhysicalQuantity = pq;
                m_pvbMinFullDisplay.PhysicalQuantity = pq;

                m_pvbMaxFullDisplay.ReadOnly = false;
                m_pvbMinFullDisplay.ReadOnly = false;
            } else {
                m_pvbMaxFullDisplay.ReadOnly = true;
                m_pvbMinFullDisplay.ReadOnly = true;
            }
        }

        private void OnAddressValueChanged(IBindable sender, BindableValueChangedArgs args) {
            UpdateEffectiveModbusAddresses();
        }

        private void OnMemorySpaceValueChanged(IBindable sender, BindableValueChangedArgs args) {
            UpdateEffectiveModbusAddresses();
        }

        private void OnEnableRangeEncodingCheckedChanged(object sender, EventArgs e) {
            UpdateMeasurementScalingRangeEnabled();
        }

        /// <summary>
        /// Shows the unit symbol in parentheses next to the offset, for example "(V)" for a unit
        /// with symbol V. A value that is not a Unit leaves the label unchanged.
        /// </summary>
        private void OnUnitComboBoxValueChanged(IBindable sender, BindableValueChangedArgs e) {
            if (e.Value is Unit) {
                m_lblOffsetUnit.Text = "(" + ((Unit)e.Value).Symbol + ")";
            }
        }

        /// <summary>
        /// Shows or hides the measurement range group according to the entity's RangeAvailable.
        /// </summary>
        private void UpdateMeasurementRangeVisibility() {
            ModbusDataEntity dataEntity = GetObject<ModbusDataEntity>();

            // When the range is not available, the group is hidden, the checkbox is cleared and
            // both limit boxes are emptied.
            if (!dataEntity.RangeAvailable) {
                m_gpbMeasurementRangeScaling.Visible = false;
                
                m_chkEnableRangeEncoding.Checked = false;
                m_txtMeasurementRangeScalingMax.Text = string.Empty;
                m_txtMeasurementRangeScalingMin.Text = string.Empty;
            } else {
                // The reset runs only when the group goes from hidden to visible. If it is already
                // visible, the user's checkbox and limits are kept. The min/max boxes are disabled
                // here directly as well as through the checkbox handler.
                if (!m_gpbMeasurementRangeScaling.Visible) {
                    m_gpbMeasurementRangeScaling.Visible = true;
                    m_chkEnableRangeEncoding.Checked = false;
                    m_txtMeasurementRangeScalingMin.Enabled = false;
                    m_txtMeasurementRangeScalingMax.Enabled = false;
                    m_txtMeasurementRangeScalingMax.Text = string.Empty;
                    m_txtMeasurementRangeScalingMin.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Any change to the entity's PhysicalQuantity seen by the watcher is pulsed back through
        /// the Binder for that same property.
        /// </summary>
        private void OnEntityPhysicalQuantityChanged(IBindable sender, BindableValueChangedArgs args) {
            Binder.Pulse(GetObject<ModbusDataEntity>(), nameof(ModbusDataEntity.PhysicalQuantity));
        }

        #endregion

        #endregion
    }
}
