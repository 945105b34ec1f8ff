/*
 * Edits one dynamic input channel object in a WinForms parameter pane, with labelled controls for
 * name, input channel, physical quantity, signal transmission mode, coupling, sensitivity, state,
 * sensor orientation, input range, high-pass analog filter and description. The constructor builds
 * the layout and fills the combo boxes whose choices never change. BindParameters then fills the
 * filter list, which depends on the bound channel, binds the binding watchers, and lists the
 * processing blocks that reference the channel. UnbindParameters undoes this. The watchers'
 * ValueChanged events, wired in InitializeComponent, refill dependent lists and recompute the
 * shown measurement range whenever a bound parameter changes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.AccessRights;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using ch.AlraBex.Lantaria.Winform.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    /// <summary>
    /// The attribute keeps the pane out of the designer toolbox. The pane is built in code and
    /// bound to a channel through the ParameterBasePane overrides below.
    /// </summary>
    [ToolboxItem(false)]
    public class DmsXtranDynamicInputChannelPane : ParameterBasePane
    {
        #region Fields

        /// <summary>
        /// Cached by InitializeColumns so that UnbindParameters can pick out the name sub-items,
        /// which are the ones AddProcessingBlock bound to a block's Name.
        /// </summary>
        private NTreeListColumn _colProcessingBlockName;
        private NTreeListColumn _colProcessingBlockType;

        private System.ComponentModel.IContainer components;
        private NUIPanel m_pnlMain;
        private TableLayoutPanel m_tableMain;
        private Label m_lblProcessingBlocks;
        private NTreeList m_tblAttachedProcessingBlocks;
        private TableLayoutPanel m_tableLeft;
        private Label m_lblName;
        private Label m_lblInputChannel;
        private Label m_lblSignalTransmissionMode;
        private Label m_lblSensitivity;
        private LantariaComboBox m_cbxSignalTransmissionMode;
        private TableLayoutPanel m_tableSensitivity;
        private LantariaComboBox m_cbxSensitivityPhysicalUnit;
        private Label m_lblSensitivitySlash;
        private LantariaTextBox m_txtName;
        private LantariaComboBox m_cbxInputChannel;
        private TableLayoutPanel m_tableRight;
        private LantariaEnabledDisabledBox m_edbState;
        private Label m_lblMeasurementRange;
        private LantariaComboBox m_cbxInputRange;
        private Label m_lblInputRange;
        private Label m_lblSensorOrientation;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvxSensorOrientation;
        private Label m_lblState;
        private LantariaTextBox m_txtMeasurementRangeValue;
        private TableLayoutPanel m_tableDescription;
        private Label m_lblDescription;
        private LantariaRichTextBox m_txtDescription;
        private NSplitter m_splitter;
        private NUIPanel m_pnlDescription;
        private LantariaComboBox m_cbxPhysicalQuantity;
        private Label m_lblPhysicalQuantity;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvbSensitivityElectricalValue;
        /// <summary>
        /// Each watcher is bound to one channel parameter in BindParameters and unbound in
        /// UnbindParameters. Its ValueChanged event, hooked in InitializeComponent, runs the
        /// matching handler.
        /// </summary>
        private BindingWatcher m_bwPhysicalQuantity;
        private BindingWatcher m_bwSignalTransmissionMode;
        private BindingWatcher m_bwSensitivityElectricalValue;
        private BindingWatcher m_bwSensitivityPhysicalUnit;
        private BindingWatcher m_bwInputRange;
        /// <summary>
        /// Child control that binds, unbinds and registers its own controls against the same
        /// channel object the pane uses.
        /// </summary>
        private DmsSensorOkCheckSetup m_sensorOkCheckSetup;
        private Label m_lblSensorPowerSupply;
        private LantariaComboBox m_cbxSensorPowerSupply;
        private Label m_lblCoupling;
        private LantariaComboBox m_lantariaComboBoxCoupling;
        private Label m_labelHighPassAnalogFilter;
        private LantariaComboBox m_lantariaComboBoxAnalogFilter;
        private BindingWatcher m_bwCoupling;
        private BindingWatcher m_bwHighPassAnalogFilter;
        
        #endregion Fields

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first, because it creates the tree list columns that
        /// InitializeColumns reads by index. The input channel, power supply, coupling and
        /// transmission mode lists are filled only once here. The filter list depends on the
        /// channel's coupling, so it is filled in BindParameters instead.
        /// </summary>
        public DmsXtranDynamicInputChannelPane()
        {
            InitializeComponent();
            InitializeColumns();
            PopulateCbxInputChannel();
            PopulateCbxSensorPowerSupply();
            PopulateCbxCoupling();
            PopulateSignalTransmissionMode();

        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Wires the pane to the current channel. The base implementation is called last, after the
        /// pane's own watchers and the processing block rows are in place.
        /// </summary>
        protected override void BindParameters()
        {

            var inputChannel = GetObject<DmsXtranDynamicInputChannel>();

            // Runs before any binding. In the DC case, and in the AC case when the filter is
            // disabled, it may overwrite the channel's HighPassAnalogFilter, so the combo box
            // already holds a matching item when binding starts.
            PopulateCbxHighPassAnalogFilter(inputChannel);
            
            Binder.Bind(inputChannel, DmsXtranInputChannel.EnumSignalTransmissionModeParameterName, m_bwSignalTransmissionMode, true);
            Binder.Bind(inputChannel, DmsXtranInputChannel.EnumPhysicalQuantityParameterName, m_bwPhysicalQuantity, true);

            Binder.Bind(inputChannel, DmsXtranInputChannel.EnumSensitivityElectricalValueParameterName, m_bwSensitivityElectricalValue, true);
            Binder.Bind(inputChannel, DmsXtranInputChannel.EnumSensitivityElectricalUnitParameterName, m_bwSensitivityPhysicalUnit, true);
            Binder.Bind(inputChannel, DmsXtranInputChannel.EnumInputRangeParameterName, m_bwInputRange, true);
            Binder.Bind(inputChannel, nameof(DmsXtranDynamicInputChannel.Coupling), m_bwCoupling, true);
            Binder.Bind(inputChannel, nameof(DmsXtranDynamicInputChannel.HighPassAnalogFilter), m_bwHighPassAnalogFilter, true);
           

            m_sensorOkCheckSetup.Bind(inputChannel);

            // The orientation box looks up its physical quantity by the parameter name, not from
            // the channel instance.
            m_pvxSensorOrientation.PhysicalQuantity = PhysicalQuantity.Get(DmsXtranInputChannel.EnumSensorOrientationParameterName);

            var allProcessingBlocks = new System.Collections.Generic.List<DmsXtranProcessingBlock>();

            // Collects every processing block of the channel's module. The foreach below keeps
            // only blocks whose InputChannel is this exact channel instance.
            inputChannel.Module.GetProcessingBlocks<DmsXtranProcessingBlock>(allProcessingBlocks, null);

            foreach (var processingBlock in allProcessingBlocks.Where(p=>p.InputChannel == inputChannel))
            {
                var processingBlockNode = ConfiguratorTreeFactory.GetMainHierarchicalNode(processingBlock, Node.View);

                // A block that has no main tree node in the current view gets no row, so every
                // listed row can be activated by a click.
                if (processingBlockNode == null)
                {
                    continue;
                }

                AddProcessingBlock(processingBlockNode);
            }

            base.BindParameters();
        }

        protected override void UnbindParameters()
        {
            // Teardown runs in the reverse order of BindParameters: base first, then the pane's
            // own bindings, then the processing block rows.
            base.UnbindParameters();

            var inputChannel = GetObject<DmsXtranDynamicInputChannel>();

            m_sensorOkCheckSetup.Unbind(inputChannel);

            Binder.Unbind(inputChannel, DmsXtranInputChannel.EnumPhysicalQuantityParameterName, m_bwPhysicalQuantity);
            Binder.Unbind(inputChannel, DmsXtranInputChannel.EnumSignalTransmissionModeParameterName, m_bwSignalTransmissionMode);

            Binder.Unbind(inputChannel, DmsXtranInputChannel.EnumSensitivityElectricalValueParameterName, m_bwSensitivityElectricalValue);
            Binder.Unbind(inputChannel, DmsXtranInputChannel.EnumSensitivityElectricalUnitParameterName, m_bwSensitivityPhysicalUnit);
            Binder.Unbind(inputChannel, DmsXtranInputChannel.EnumInputRangeParameterName, m_bwInputRange);
            Binder.Unbind(inputChannel, nameof(DmsXtranDynamicInputChannel.Coupling), m_bwCoupling);
            Binder.Unbind(inputChannel, nameof(DmsXtranDynamicInputChannel.HighPassAnalogFilter), m_bwHighPassAnalogFilter);

            // Only sub-items in the name column are unbound here. Rows whose Tag is not a
            // hierarchical node, or whose node object is not a processing block, are skipped.
            foreach (NTreeListNode item in m_tblAttachedProcessingBlocks.Nodes)
            {
                foreach (NTreeListNodeSubItem treeItem in item.SubItems)
                {
                    if (treeItem.Column != _colProcessingBlockName)
                    {
                        continue;
                    }

                    var node = treeItem.Tag as IHierarchicalTreeNode;

                    if (node == null)
                    {
                        continue;
                    }

                    var activeDevice = node.Object as DmsXtranProcessingBlock;

                    if (activeDevice == null)
                    {
                        continue;
                    }

                    // The cast holds because AddProcessingBlock creates every name sub-item as a
                    // LantariaTreeListNodeStringSubItem.
                    Binder.Unbind(activeDevice, nameof(IConfigurationNode.Name), (LantariaTreeListNodeStringSubItem)treeItem);

                    
                }
            }

            // Clearing the rows means the next BindParameters rebuilds the list from scratch
            // instead of appending duplicate rows.
            m_tblAttachedProcessingBlocks.Nodes.Clear();
        }

        /// <summary>
        /// Maps each control to its parameter name on DmsXtranDynamicInputChannel and sets its
        /// read/write binding and the roles allowed to edit it. The state box is the only control
        /// here that also lists the Service role. The sensor-OK child control then registers its
        /// own controls.
        /// </summary>
        protected override void RegisterControls()
        {
            Type objectType = typeof(DmsXtranDynamicInputChannel);

            ControlsManager.RegisterControl(m_txtName, DmsXtranInputChannel.EnumNameParameterName, objectType, BindingType.ReadWrite, LantariaRole.Installer);
            ControlsManager.RegisterControl(m_txtDescription, DmsXtranInputChannel.EnumDescriptionParameterName, objectType, BindingType.ReadWrite, LantariaRole.Installer);
            ControlsManager.RegisterControl(m_edbState, DmsXtranInputChannel.EnumStateParameterName, objectType, BindingType.ReadWrite, LantariaRole.Installer, LantariaRole.Service);
            ControlsManager.RegisterControl(m_cbxPhysicalQuantity, DmsXtranInputChannel.EnumPhysicalQuantityParameterName, objectType, BindingType.ReadWrite, LantariaRole.Installer);
            ControlsManager.RegisterControl(m_pvxSensorOrientation, DmsXtranInputChannel.EnumSensorOrientationParameterName, objectType, BindingType.ReadWrite, LantariaRole.Installer);
            ControlsManager.RegisterControl(m_cbxSignalTransmissionMode, DmsXtranInputChannel.EnumSignalTransmissionModeParameterName, objectType, BindingType.ReadWrite, LantariaRole.Installer);
            ControlsManager.RegisterControl(m_cbxInputChannel, nameof(DmsXtranDynamicInputChannel.InputId), objectType, BindingType.ReadWrite, LantariaRole.Installer);
            ControlsManager.RegisterControl(m_cbxSensorPowerSupply, nameof(DmsXtranDynamicInputChannel.SensorPowerSupply), objectType, BindingType.ReadWrite, LantariaRole.Installer);
            ControlsManager.RegisterControl(m_pvbSensitivityElectricalValue, DmsXtranInputChannel.EnumSensitivityElectricalValueParameterName, objectType, BindingType.ReadWrite, LantariaRole.Installer);
            ControlsManager.RegisterControl(m_cbxSensitivityPhysicalUnit, DmsXtranInputChannel.EnumSensitivityElectricalUnitParameterName, objectType, BindingType.ReadWrite, LantariaRole.Installer);
            ControlsManager.RegisterControl(m_cbxInputRange, DmsXtranInputChannel.EnumInputRangeParameterName, objectType, BindingType.ReadWrite, LantariaRole.Installer);
            ControlsManager.RegisterControl(m_lantariaComboBoxCoupling, nameof(DmsXtranDynamicInputChannel.Coupling), objectType, BindingType.ReadWrite, LantariaRole.Installer);
            ControlsManager.RegisterControl(m_lantariaComboBoxAnalogFilter, nameof(DmsXtranDynamicInputChannel.HighPassAnalogFilter), objectType, BindingType.ReadWrite, LantariaRole.Installer);
            m_sensorOkCheckSetup.RegisterControls(ControlsManager, objectType);
        }

        private void InitializeColumns()
        {
            // Index 0 is the Name column and index 1 is the Type column, in the order
            // InitializeComponent adds them.
            _colProcessingBlockName = m_tblAttachedProcessingBlocks.Columns[0];
            _colProcessingBlockType = m_tblAttachedProcessingBlocks.Columns[1];
        }

        private void PopulateSignalTransmissionMode()
        {
            // Each item shows the localized text and carries the enum value in Tag, which is what
            // selection by value compares against.
            foreach (SignalTransmissionMode signalTransmissionMode in DmsXtranInputChannel.AvailableSignalTransmissionModes)
            {
                var item = new NListBoxItem
                {
                    Text = signalTransmissionMode.ToLocalizedString(),
                    Tag = signalTransmissionMode
                };

                m_cbxSignalTransmissionMode.ListBoxItems.Add(item);
            }
        }

        private void PopulateCbxInputChannel()
        {
            // Only Channel1 and Channel2 are offered, in that order.
            foreach (var inputChannel in new [] { DmsXtranDynamicInputId.Channel1, DmsXtranDynamicInputId.Channel2 })
            {
                var item = new NListBoxItem
                {
                    Text = inputChannel.ToLocalizedString(),
                    Tag = inputChannel
                };

                m_cbxInputChannel.ListBoxItems.Add(item);
            }
        }

        /// <summary>
        /// Rebuilds the filter choices for the channel's current coupling and keeps the channel's
        /// HighPassAnalogFilter consistent with them. With AC, all enabled filter values are
        /// listed. With DC, only a single disabled entry is listed.
        /// </summary>
        private void PopulateCbxHighPassAnalogFilter(DmsXtranDynamicInputChannel inputChannel)
        {
            m_lantariaComboBoxAnalogFilter.ListBoxItems.Clear();

            if (inputChannel.Coupling== DynamicInputChannelCoupling.AC)
            {
                foreach (var value in DmsXtranDynamicInputChannel.EnabledHpAnalogFilterValue)
                {
                    var item = new NListBoxItem
                    {
                        Text = $"{value.Value} {value.Unit.Symbol}",
                        Tag = value
                    };

                    m_lantariaComboBoxAnalogFilter.ListBoxItems.Add(item);
                }

                // When switching to AC while the filter is disabled, the disabled value is not in
                // the list. Both the combo box and the channel are moved to the third enabled
                // value, so EnabledHpAnalogFilterValue must hold at least three entries.
                if (inputChannel.HighPassAnalogFilter == DmsXtranDynamicInputChannel.DisableHpAnalogFilterValue)
                {
                    m_lantariaComboBoxAnalogFilter.SelectedIndex = 2;
                    inputChannel.HighPassAnalogFilter =
                        DmsXtranDynamicInputChannel.EnabledHpAnalogFilterValue.ElementAt(2);
                }
            }

            else
            {
                var item = new NListBoxItem
                {
                    Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.HighPassAnalogFilter_Disabled,
                    Tag = DmsXtranDynamicInputChannel.DisableHpAnalogFilterValue
                };

                m_lantariaComboBoxAnalogFilter.ListBoxItems.Add(item);
                // DC coupling always forces the channel's filter to the disabled value, whatever
                // it held before.
                inputChannel.HighPassAnalogFilter = DmsXtranDynamicInputChannel.DisableHpAnalogFilterValue;
                
            }

            // Re-selects by value after the rebuild, because Clear dropped the previous selection.
            m_lantariaComboBoxAnalogFilter.SelectedValue = inputChannel.HighPassAnalogFilter;
        }


        private void PopulateCbxCoupling()
        {
            foreach (var coupling in new[] { DynamicInputChannelCoupling.AC, DynamicInputChannelCoupling.DC })
            {
                var item = new NListBoxItem
                {
                    Text = coupling.ToLocalizedString(),
                    Tag = coupling
                };

                m_lantariaComboBoxCoupling.ListBoxItems.Add(item);
            }
        }

        private void PopulateCbxSensorPowerSupply()
        {
            // Four fixed options in display order: disabled, +24 V, −24 V and 6 mA current.
            foreach (var powerSupply in new[] { DmsXtranDynamicInputSensorPowerSupply.Disabled, DmsXtranDynamicInputSensorPowerSupply.VoltagePlus24V, DmsXtranDynamicInputSensorPowerSupply.VoltageMinus24V, DmsXtranDynamicInputSensorPowerSupply.Current6mA })
            {
                var item = new NListBoxItem
                {
                    Text = powerSupply.ToLocalizedString(),
                    Tag = powerSupply
                };

                m_cbxSensorPowerSupply.ListBoxItems.Add(item);
            }
        }

        /// <summary>
        /// Shows the channel's maximum measurement range in a read-only box. The box is cleared
        /// first, so it stays empty when no channel is bound, when the value is null, or when it is
        /// infinite.
        /// </summary>
        private void UpdateMeasurementRange()
        {
            m_txtMeasurementRangeValue.Text = string.Empty;

            var inputChannel = GetObject<DmsXtranDynamicInputChannel>();

            if (inputChannel != null)
            {
                var value = inputChannel.MaxMeasurementRangeValue;

                if (value != null && !float.IsInfinity(value.Value))
                {
                    m_txtMeasurementRangeValue.Text = value.ToString("#.####");
                }
            }
        }

        private void AddProcessingBlock(IHierarchicalTreeNode processingBlockNode)
        {
            // The cast assumes the node wraps a DmsXtranProcessingBlock. BindParameters only
            // passes nodes built from such blocks.
            var activeDevice = (DmsXtranProcessingBlock)processingBlockNode.Object;

            // The row's Tag keeps the tree node, so OnItemNotify can activate it and
            // UnbindParameters can reach the block.
            var trItem = new NTreeListNode()
            {
                Tag = processingBlockNode
            };


            var nameItem = new LantariaTreeListNodeStringSubItem { Column = _colProcessingBlockName };
            var typeItem = new LantariaTreeListNodeStringSubItem { Column = _colProcessingBlockType };

            // Binding the sub-items keeps each row's block name and type name in step with later
            // renames while the pane is bound.
            Binder.Bind(activeDevice, nameof(IConfigurationNode.Name), nameItem);
            Binder.Bind(activeDevice.Type, nameof(IConfigurationNode.Name), typeItem);

            trItem.SubItems.AddRange(new NTreeListNodeSubItem[] { nameItem, typeItem });

            m_tblAttachedProcessingBlocks.Nodes.Add(trItem);
        }
        
        /// <summary>
        /// Chooses the range table from the transmission mode. Voltage ranges are shown in volts
        /// and current ranges in milliamperes. Any other mode throws NotSupportedException. The
        /// first range is then selected whenever the list is not empty.
        /// </summary>
        private void UpdateInputRange()
        {
            switch (GetObject<DmsXtranDynamicInputChannel>().SignalTransmissionMode)
            {
                case SignalTransmissionMode.Voltage:
                    FillInputRange(DmsXtranInputChannel.AcdcRangeVoltageMode, SystemUnitsProvider.Units.Volt);
                    break;
                case SignalTransmissionMode.Current:
                    FillInputRange(DmsXtranInputChannel.AcdcRangeCurrentMode, SystemUnitsProvider.Units.Milliampere);
                    break;
                default:
                    throw new NotSupportedException();
            }

            if (m_cbxInputRange.ListBoxItems.Count > 0)
            {
                m_cbxInputRange.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Replaces the whole range list. Each range is converted into the given unit and shown as
        /// value plus unit symbol. The converted value goes into Tag, so the selected item carries
        /// a value in that display unit.
        /// </summary>
        private void FillInputRange(System.Collections.Generic.IEnumerable<PhysicalValue> physicalValues, Unit unit)
        {
            m_cbxInputRange.ListBoxItems.Clear();

            foreach (PhysicalValue range in physicalValues)
            {
                var item = new NListBoxItem();

                var value = range.ConvertTo(unit);

                item.Text = $"{value.Value} {value.Unit.Symbol}";

                item.Tag = value;

                m_cbxInputRange.ListBoxItems.Add(item);
            }
        }

        #endregion Methods

        #region Event handlers

        private void OnItemNotify(object sender, NLightUIItemNotifyData data)
        {
            // Only a left mouse-button press counts; every other notification is ignored.
            if (data.NotifyCode != (int)NLightUINotifyCode.LeftMouseDown)
            {
                return;
            }

            // The null-conditional operators make clicks on anything other than a row with a
            // hierarchical node Tag do nothing.
            var processingBlockNode = (data.Sender as NTreeListNode)?.Tag as IHierarchicalTreeNode;

            processingBlockNode?.ActivateNode();
        }

        private void OnPhysicalQuantityChanged(IBindable sender, BindableValueChangedArgs e)
        {
            var inputChannel = GetObject<DmsXtranDynamicInputChannel>();
            // Refills the sensitivity unit list from the channel's new physical quantity, passing
            // null as the second argument.
            m_cbxSensitivityPhysicalUnit.PopulateUnit(inputChannel.PhysicalQuantity, null);
        }

        private void OnSignalTransmissionModeValueChanged(IBindable sender, BindableValueChangedArgs e)
        {
            // The range list is refilled first, so the new selection already matches the new
            // mode's unit. Then the electrical sensitivity box gets the quantity that belongs to
            // that mode.
            UpdateInputRange();

            DmsXtranDynamicInputChannel inputChannel = GetObject<DmsXtranDynamicInputChannel>();

            m_pvbSensitivityElectricalValue.PhysicalQuantity = inputChannel.SignalTransmissionMode.GetPhysicalQuantity();

            // Pulses the physical-quantity parameter that m_bwPhysicalQuantity watches, tying a
            // mode change to the unit-list refresh in OnPhysicalQuantityChanged.
            Binder.Pulse(inputChannel, DmsXtranInputChannel.EnumPhysicalQuantityParameterName);
        }

        private void OnInputRangeValueChanged(IBindable sender, BindableValueChangedArgs e)
        {
            // Falls back to the first range when nothing is selected before the measurement range
            // is recomputed.
            if (m_cbxInputRange.SelectedIndex < 0)
            {
                m_cbxInputRange.SelectedIndex = 0;
            }

            UpdateMeasurementRange();
        }

        private void OnSensitivityValueChanged(IBindable sender, BindableValueChangedArgs e)
        {
            // Both the sensitivity value watcher and the sensitivity unit watcher share this
            // handler, since either one changes the measurement range.
            UpdateMeasurementRange();
        }

        // Depending on the Coupling,
        // disable OR populate the Cb with the corresponding Filter Values
        private void OnCouplingValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            var inputChannel = GetObject<DmsXtranDynamicInputChannel>();
            // Rebuilding the list can also overwrite the channel's HighPassAnalogFilter, for
            // example it is forced to disabled when switching to DC.
            PopulateCbxHighPassAnalogFilter(inputChannel);
        }

        #region Cleanup

        /// <summary>
        /// Disposes the designer component container, if one exists, before the base control is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion Cleanup
        #endregion Event handlers

        #region Component Designer generated code

        /// <summary>
        /// Creates and lays out every control, adds the Name and Type columns in the order
        /// InitializeColumns relies on, hooks the row click handler, and wires the binding
        /// watchers' ValueChanged events to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            NTreeListColumn nTreeListColumn1 = new NTreeListColumn();
            NTreeListColumn nTreeListColumn2 = new NTreeListColumn();
            this.m_pnlMain = new NUIPanel();
            this.m_tableMain = new TableLayoutPanel();
            this.m_lblProcessingBlocks = new Label();
            this.m_tblAttachedProcessingBlocks = new NTreeList();
            this.m_tableLeft = new TableLayoutPanel();
            this.m_cbxSensorPowerSupply = new LantariaComboBox();
            this.m_lblSensorPowerSupply = new Label();
            this.m_cbxPhysicalQuantity = new LantariaComboBox();
            this.m_lblPhysicalQuantity = new Label();
            this.m_lblName = new Label();
            this.m_lblInputChannel = new Label();
            this.m_lblSignalTransmissionMode = new Label();
            this.m_lblSensitivity = new Label();
            this.m_cbxSignalTransmissionMode = new LantariaComboBox();
            this.m_tableSensitivity = new TableLayoutPanel();
            this.m_pvbSensitivityElectricalValue = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_cbxSensitivityPhysicalUnit = new LantariaComboBox();
            this.m_lblSensitivitySlash = new Label();
            this.m_txtName = new LantariaTextBox();
            this.m_cbxInputChannel = new LantariaComboBox();
            this.m_lblCoupling = new Label();
            this.m_lantariaComboBoxCoupling = new LantariaComboBox();
            this.m_tableRight = new TableLayoutPanel();
            this.m_edbState = new LantariaEnabledDisabledBox();
            this.m_lblMeasurementRange = new Label();
            this.m_cbxInputRange = new LantariaComboBox();
            this.m_lblInputRange = new Label();
            this.m_lblSensorOrientation = new Label();
            this.m_pvxSensorOrientation = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_lblState = new Label();
            this.m_txtMeasurementRangeValue = new LantariaTextBox();
            this.m_labelHighPassAnalogFilter = new Label();
            this.m_lantariaComboBoxAnalogFilter = new LantariaComboBox();
            this.m_tableDescription = new TableLayoutPanel();
            this.m_lblDescription = new Label();
            this.m_txtDescription = new LantariaRichTextBox();
            this.m_splitter = new NSplitter();
            this.m_pnlDescription = new NUIPanel();
            this.m_bwPhysicalQuantity = new BindingWatcher();
            this.m_bwSignalTransmissionMode = new BindingWatcher();
            this.m_bwSensitivityElectricalValue = new BindingWatcher();
            this.m_bwSensitivityPhysicalUnit = new BindingWatcher();
            this.m_bwInputRange = new BindingWatcher();
            this.m_sensorOkCheckSetup = new DmsSensorOkCheckSetup();
            this.m_bwCoupling = new BindingWatcher();
            this.m_bwHighPassAnalogFilter = new BindingWatcher();
            this.m_pnlMain.SuspendLayout();
            this.m_tableMain.SuspendLayout();
            this.m_tableLeft.SuspendLayout();
            this.m_tableSensitivity.SuspendLayout();
            this.m_tableRight.SuspendLayout();
            this.m_tableDescription.SuspendLayout();
            this.m_pnlDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pnlMain
            // 
            this.m_pnlMain.Border.Style = BorderStyle3D.Flat;
            this.m_pnlMain.Controls.Add(this.m_tableMain);
            this.m_pnlMain.Dock = DockStyle.Fill;
            this.m_pnlMain.Location = new Point(0, 0);
            this.m_pnlMain.Name = "m_pnlMain";
            this.m_pnlMain.Padding = new Padding(10);
            this.m_pnlMain.Size = new Size(587, 382);
            this.m_pnlMain.TabIndex = 2;
            this.m_pnlMain.Text = "m_pnlMain";
            // 
            // m_tableMain
            // 
            this.m_tableMain.ColumnCount = 3;
            this.m_tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
            this.m_tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.m_tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            this.m_tableMain.Controls.Add(this.m_sensorOkCheckSetup, 0, 2);
            this.m_tableMain.Controls.Add(this.m_lblProcessingBlocks, 0, 4);
            this.m_tableMain.Controls.Add(this.m_tblAttachedProcessingBlocks, 0, 5);
            this.m_tableMain.Controls.Add(this.m_tableLeft, 0, 0);
            this.m_tableMain.Controls.Add(this.m_tableRight, 2, 0);
            this.m_tableMain.Dock = DockStyle.Fill;
            this.m_tableMain.Location = new Point(0, 0);
            this.m_tableMain.Name = "m_tableMain";
            this.m_tableMain.Padding = new Padding(10, 10, 10, 0);
            this.m_tableMain.RowCount = 7;
            this.m_tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 217F));
            this.m_tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 47F));
            this.m_tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 74F));
            this.m_tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableMain.Size = new Size(587, 382);
            this.m_tableMain.TabIndex = 0;
            // 
            // m_sensorOkCheckSetup
            // 
            this.m_sensorOkCheckSetup.AutoSize = true;
            this.m_tableMain.SetColumnSpan(this.m_sensorOkCheckSetup, 3);
            this.m_sensorOkCheckSetup.Dock = DockStyle.Fill;
            this.m_sensorOkCheckSetup.Location = new Point(13, 277);
            this.m_sensorOkCheckSetup.Name = "m_sensorOkCheckSetup";
            this.m_sensorOkCheckSetup.Size = new Size(561, 68);
            this.m_sensorOkCheckSetup.TabIndex = 31;
            // 
            // m_lblProcessingBlocks
            // 
            this.m_lblProcessingBlocks.AutoSize = true;
            this.m_tableMain.SetColumnSpan(this.m_lblProcessingBlocks, 3);
            this.m_lblProcessingBlocks.Dock = DockStyle.Fill;
            this.m_lblProcessingBlocks.ImeMode = ImeMode.NoControl;
            this.m_lblProcessingBlocks.Location = new Point(13, 372);
            this.m_lblProcessingBlocks.Name = "m_lblProcessingBlocks";
            this.m_lblProcessingBlocks.Size = new Size(561, 24);
            this.m_lblProcessingBlocks.TabIndex = 26;
            this.m_lblProcessingBlocks.Text = "Processing blocks";
            this.m_lblProcessingBlocks.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_tblAttachedProcessingBlocks
            // 
            nTreeListColumn1.Header.Name = null;
            nTreeListColumn1.Header.Text = "Name";
            nTreeListColumn1.Name = "Name";
            nTreeListColumn2.Header.Name = null;
            nTreeListColumn2.Header.Text = "Type";
            nTreeListColumn2.Name = "Type";
            this.m_tblAttachedProcessingBlocks.Columns.AddRange(new NTreeListColumn[] { nTreeListColumn1, nTreeListColumn2 });
            this.m_tableMain.SetColumnSpan(this.m_tblAttachedProcessingBlocks, 3);
            this.m_tblAttachedProcessingBlocks.Dock = DockStyle.Fill;
            this.m_tblAttachedProcessingBlocks.Location = new Point(13, 399);
            this.m_tblAttachedProcessingBlocks.Name = "m_tblAttachedProcessingBlocks";
            this.m_tblAttachedProcessingBlocks.Size = new Size(561, 4);
            this.m_tblAttachedProcessingBlocks.TabIndex = 27;
            this.m_tblAttachedProcessingBlocks.Text = "m_tblAttachedProcessingBlocks";
            this.m_tblAttachedProcessingBlocks.ItemNotify += new NLightUIItemNotifyEventHandler(this.OnItemNotify);
            // 
            // m_tableLeft
            // 
            this.m_tableLeft.ColumnCount = 2;
            this.m_tableLeft.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLeft.Controls.Add(this.m_cbxSensorPowerSupply, 1, 8);
            this.m_tableLeft.Controls.Add(this.m_lblSensorPowerSupply, 0, 8);
            this.m_tableLeft.Controls.Add(this.m_cbxPhysicalQuantity, 1, 3);
            this.m_tableLeft.Controls.Add(this.m_lblPhysicalQuantity, 0, 3);
            this.m_tableLeft.Controls.Add(this.m_lblName, 0, 0);
            this.m_tableLeft.Controls.Add(this.m_lblInputChannel, 0, 1);
            this.m_tableLeft.Controls.Add(this.m_lblSignalTransmissionMode, 0, 4);
            this.m_tableLeft.Controls.Add(this.m_lblSensitivity, 0, 6);
            this.m_tableLeft.Controls.Add(this.m_cbxSignalTransmissionMode, 1, 4);
            this.m_tableLeft.Controls.Add(this.m_tableSensitivity, 1, 6);
            this.m_tableLeft.Controls.Add(this.m_txtName, 1, 0);
            this.m_tableLeft.Controls.Add(this.m_cbxInputChannel, 1, 1);
            this.m_tableLeft.Controls.Add(this.m_lblCoupling, 0, 5);
            this.m_tableLeft.Controls.Add(this.m_lantariaComboBoxCoupling, 1, 5);
            this.m_tableLeft.Dock = DockStyle.Fill;
            this.m_tableLeft.Location = new Point(10, 10);
            this.m_tableLeft.Margin = new Padding(0);
            this.m_tableLeft.Name = "m_tableLeft";
            this.m_tableLeft.RowCount = 9;
            this.m_tableLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLeft.Size = new Size(300, 217);
            this.m_tableLeft.TabIndex = 28;
            // 
            // m_cbxSensorPowerSupply
            // 
            this.m_cbxSensorPowerSupply.Dock = DockStyle.Fill;
            this.m_cbxSensorPowerSupply.DropDownWidth = 0;
            this.m_cbxSensorPowerSupply.Editable = false;
            this.m_cbxSensorPowerSupply.FieldReadOnly = false;
            this.m_cbxSensorPowerSupply.ImageList = null;
            this.m_cbxSensorPowerSupply.Location = new Point(141, 195);
            this.m_cbxSensorPowerSupply.Margin = new Padding(2, 3, 2, 1);
            this.m_cbxSensorPowerSupply.Name = "m_cbxSensorPowerSupply";
            this.m_cbxSensorPowerSupply.SelectedIndex = -1;
            this.m_cbxSensorPowerSupply.SelectedItem = null;
            this.m_cbxSensorPowerSupply.SelectedValue = null;
            this.m_cbxSensorPowerSupply.Size = new Size(157, 21);
            this.m_cbxSensorPowerSupply.Sorted = false;
            this.m_cbxSensorPowerSupply.TabIndex = 26;
            this.m_cbxSensorPowerSupply.UseAutoDropDownWidth = true;
            this.m_cbxSensorPowerSupply.UseAutoFill = true;
            // 
            // m_lblSensorPowerSupply
            // 
            this.m_lblSensorPowerSupply.AutoSize = true;
            this.m_lblSensorPowerSupply.Dock = DockStyle.Fill;
            this.m_lblSensorPowerSupply.ImeMode = ImeMode.NoControl;
            this.m_lblSensorPowerSupply.Location = new Point(3, 192);
            this.m_lblSensorPowerSupply.Name = "m_lblSensorPowerSupply";
            this.m_lblSensorPowerSupply.Size = new Size(133, 25);
            this.m_lblSensorPowerSupply.TabIndex = 25;
            this.m_lblSensorPowerSupply.Text = "Sensor power supply";
            this.m_lblSensorPowerSupply.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_cbxPhysicalQuantity
            // 
            this.m_cbxPhysicalQuantity.Dock = DockStyle.Fill;
            this.m_cbxPhysicalQuantity.DropDownWidth = 0;
            this.m_cbxPhysicalQuantity.Editable = false;
            this.m_cbxPhysicalQuantity.FieldReadOnly = false;
            this.m_cbxPhysicalQuantity.ImageList = null;
            this.m_cbxPhysicalQuantity.Location = new Point(141, 75);
            this.m_cbxPhysicalQuantity.Margin = new Padding(2, 3, 2, 1);
            this.m_cbxPhysicalQuantity.Name = "m_cbxPhysicalQuantity";
            this.m_cbxPhysicalQuantity.SelectedIndex = -1;
            this.m_cbxPhysicalQuantity.SelectedItem = null;
            this.m_cbxPhysicalQuantity.SelectedValue = null;
            this.m_cbxPhysicalQuantity.Size = new Size(157, 20);
            this.m_cbxPhysicalQuantity.Sorted = true;
            this.m_cbxPhysicalQuantity.TabIndex = 24;
            this.m_cbxPhysicalQuantity.UseAutoDropDownWidth = true;
            this.m_cbxPhysicalQuantity.UseAutoFill = true;
            // 
            // m_lblPhysicalQuantity
            // 
            this.m_lblPhysicalQuantity.AutoSize = true;
            this.m_lblPhysicalQuantity.Dock = DockStyle.Fill;
            this.m_lblPhysicalQuantity.ImeMode = ImeMode.NoControl;
            this.m_lblPhysicalQuantity.Location = new Point(3, 72);
            this.m_lblPhysicalQuantity.Name = "m_lblPhysicalQuantity";
            this.m_lblPhysicalQuantity.Size = new Size(133, 24);
            this.m_lblPhysicalQuantity.TabIndex = 23;
            this.m_lblPhysicalQuantity.Text = "Physical quantity";
            this.m_lblPhysicalQuantity.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Dock = DockStyle.Fill;
            this.m_lblName.ImeMode = ImeMode.NoControl;
            this.m_lblName.Location = new Point(3, 0);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new Size(133, 24);
            this.m_lblName.TabIndex = 0;
            this.m_lblName.Text = "Name";
            this.m_lblName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_lblInputChannel
            // 
            this.m_lblInputChannel.AutoSize = true;
            this.m_lblInputChannel.Dock = DockStyle.Fill;
            this.m_lblInputChannel.ImeMode = ImeMode.NoControl;
            this.m_lblInputChannel.Location = new Point(3, 24);
            this.m_lblInputChannel.Name = "m_lblInputChannel";
            this.m_lblInputChannel.Size = new Size(133, 24);
            this.m_lblInputChannel.TabIndex = 10;
            this.m_lblInputChannel.Text = "Input channel";
            this.m_lblInputChannel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_lblSignalTransmissionMode
            // 
            this.m_lblSignalTransmissionMode.AutoSize = true;
            this.m_lblSignalTransmissionMode.Dock = DockStyle.Fill;
            this.m_lblSignalTransmissionMode.ImeMode = ImeMode.NoControl;
            this.m_lblSignalTransmissionMode.Location = new Point(3, 96);
            this.m_lblSignalTransmissionMode.Name = "m_lblSignalTransmissionMode";
            this.m_lblSignalTransmissionMode.Size = new Size(133, 24);
            this.m_lblSignalTransmissionMode.TabIndex = 19;
            this.m_lblSignalTransmissionMode.Text = "Signal transmission mode";
            this.m_lblSignalTransmissionMode.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_lblSensitivity
            // 
            this.m_lblSensitivity.AutoSize = true;
            this.m_lblSensitivity.Dock = DockStyle.Fill;
            this.m_lblSensitivity.ImeMode = ImeMode.NoControl;
            this.m_lblSensitivity.Location = new Point(3, 144);
            this.m_lblSensitivity.Name = "m_lblSensitivity";
            this.m_lblSensitivity.Size = new Size(133, 24);
            this.m_lblSensitivity.TabIndex = 21;
            this.m_lblSensitivity.Text = "Sensitivity";
            this.m_lblSensitivity.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_cbxSignalTransmissionMode
            // 
            this.m_cbxSignalTransmissionMode.Dock = DockStyle.Fill;
            this.m_cbxSignalTransmissionMode.DropDownWidth = 0;
            this.m_cbxSignalTransmissionMode.Editable = false;
            this.m_cbxSignalTransmissionMode.FieldReadOnly = false;
            this.m_cbxSignalTransmissionMode.ImageList = null;
            this.m_cbxSignalTransmissionMode.Location = new Point(141, 99);
            this.m_cbxSignalTransmissionMode.Margin = new Padding(2, 3, 2, 1);
            this.m_cbxSignalTransmissionMode.Name = "m_cbxSignalTransmissionMode";
            this.m_cbxSignalTransmissionMode.SelectedIndex = -1;
            this.m_cbxSignalTransmissionMode.SelectedItem = null;
            this.m_cbxSignalTransmissionMode.SelectedValue = null;
            this.m_cbxSignalTransmissionMode.Size = new Size(157, 20);
            this.m_cbxSignalTransmissionMode.Sorted = false;
            this.m_cbxSignalTransmissionMode.TabIndex = 20;
            this.m_cbxSignalTransmissionMode.UseAutoDropDownWidth = true;
            this.m_cbxSignalTransmissionMode.UseAutoFill = false;
            // 
            // m_tableSensitivity
            // 
            this.m_tableSensitivity.ColumnCount = 3;
            this.m_tableSensitivity.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 66.66666F));
            this.m_tableSensitivity.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.m_tableSensitivity.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.m_tableSensitivity.Controls.Add(this.m_pvbSensitivityElectricalValue, 0, 0);
            this.m_tableSensitivity.Controls.Add(this.m_cbxSensitivityPhysicalUnit, 2, 0);
            this.m_tableSensitivity.Controls.Add(this.m_lblSensitivitySlash, 1, 0);
            this.m_tableSensitivity.Dock = DockStyle.Fill;
            this.m_tableSensitivity.Location = new Point(139, 144);
            this.m_tableSensitivity.Margin = new Padding(0);
            this.m_tableSensitivity.Name = "m_tableSensitivity";
            this.m_tableSensitivity.RowCount = 1;
            this.m_tableSensitivity.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableSensitivity.Size = new Size(161, 24);
            this.m_tableSensitivity.TabIndex = 22;
            // 
            // m_pvbSensitivityElectricalValue
            // 
            this.m_pvbSensitivityElectricalValue.Dock = DockStyle.Fill;
            this.m_pvbSensitivityElectricalValue.Location = new Point(2, 3);
            this.m_pvbSensitivityElectricalValue.Margin = new Padding(2, 3, 3, 1);
            this.m_pvbSensitivityElectricalValue.Name = "m_pvbSensitivityElectricalValue";
            this.m_pvbSensitivityElectricalValue.PhysicalQuantity = null;
            this.m_pvbSensitivityElectricalValue.ReadOnly = false;
            this.m_pvbSensitivityElectricalValue.Size = new Size(89, 20);
            this.m_pvbSensitivityElectricalValue.TabIndex = 26;
            // 
            // m_cbxSensitivityPhysicalUnit
            // 
            this.m_cbxSensitivityPhysicalUnit.Dock = DockStyle.Fill;
            this.m_cbxSensitivityPhysicalUnit.DropDownWidth = 0;
            this.m_cbxSensitivityPhysicalUnit.Editable = false;
            this.m_cbxSensitivityPhysicalUnit.FieldReadOnly = false;
            this.m_cbxSensitivityPhysicalUnit.ImageList = null;
            this.m_cbxSensitivityPhysicalUnit.Location = new Point(116, 3);
            this.m_cbxSensitivityPhysicalUnit.Margin = new Padding(2, 3, 2, 1);
            this.m_cbxSensitivityPhysicalUnit.Name = "m_cbxSensitivityPhysicalUnit";
            this.m_cbxSensitivityPhysicalUnit.SelectedIndex = -1;
            this.m_cbxSensitivityPhysicalUnit.SelectedItem = null;
            this.m_cbxSensitivityPhysicalUnit.SelectedValue = null;
            this.m_cbxSensitivityPhysicalUnit.Size = new Size(43, 20);
            this.m_cbxSensitivityPhysicalUnit.Sorted = false;
            this.m_cbxSensitivityPhysicalUnit.TabIndex = 25;
            this.m_cbxSensitivityPhysicalUnit.UseAutoDropDownWidth = true;
            this.m_cbxSensitivityPhysicalUnit.UseAutoFill = true;
            // 
            // m_lblSensitivitySlash
            // 
            this.m_lblSensitivitySlash.AutoSize = true;
            this.m_lblSensitivitySlash.Dock = DockStyle.Fill;
            this.m_lblSensitivitySlash.ImeMode = ImeMode.NoControl;
            this.m_lblSensitivitySlash.Location = new Point(97, 0);
            this.m_lblSensitivitySlash.Name = "m_lblSensitivitySlash";
            this.m_lblSensitivitySlash.Size = new Size(14, 24);
            this.m_lblSensitivitySlash.TabIndex = 24;
            this.m_lblSensitivitySlash.Text = "/";
            this.m_lblSensitivitySlash.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // m_txtName
            // 
            this.m_txtName.Dock = DockStyle.Fill;
            this.m_txtName.Enabled = true;
            this.m_txtName.FieldReadOnly = false;
            this.m_txtName.InformationMessage = "";
            this.m_txtName.IsForwardNavigation = false;
            this.m_txtName.Location = new Point(141, 3);
            this.m_txtName.Margin = new Padding(2, 3, 2, 1);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.NavigationName = null;
            this.m_txtName.ReadOnly = false;
            this.m_txtName.ShowNavigation = true;
            this.m_txtName.Size = new Size(157, 20);
            this.m_txtName.TabIndex = 1;
            this.m_txtName.UseSystemPasswordChar = false;
            // 
            // m_cbxInputChannel
            // 
            this.m_cbxInputChannel.Dock = DockStyle.Fill;
            this.m_cbxInputChannel.DropDownWidth = 0;
            this.m_cbxInputChannel.Editable = false;
            this.m_cbxInputChannel.FieldReadOnly = false;
            this.m_cbxInputChannel.ImageList = null;
            this.m_cbxInputChannel.Location = new Point(141, 27);
            this.m_cbxInputChannel.Margin = new Padding(2, 3, 2, 1);
            this.m_cbxInputChannel.Name = "m_cbxInputChannel";
            this.m_cbxInputChannel.SelectedIndex = -1;
            this.m_cbxInputChannel.SelectedItem = null;
            this.m_cbxInputChannel.SelectedValue = null;
            this.m_cbxInputChannel.Size = new Size(157, 20);
            this.m_cbxInputChannel.Sorted = false;
            this.m_cbxInputChannel.TabIndex = 11;
            this.m_cbxInputChannel.UseAutoDropDownWidth = true;
            this.m_cbxInputChannel.UseAutoFill = true;
            // 
            // m_lblCoupling
            // 
            this.m_lblCoupling.Anchor = AnchorStyles.Left;
            this.m_lblCoupling.AutoSize = true;
            this.m_lblCoupling.Location = new Point(3, 125);
            this.m_lblCoupling.Name = "m_lblCoupling";
            this.m_lblCoupling.Size = new Size(51, 13);
            this.m_lblCoupling.TabIndex = 27;
            this.m_lblCoupling.Text = "Coupling";
            // 
            // m_lantariaComboBoxCoupling
            // 
            this.m_lantariaComboBoxCoupling.Dock = DockStyle.Fill;
            this.m_lantariaComboBoxCoupling.DropDownWidth = 0;
            this.m_lantariaComboBoxCoupling.Editable = false;
            this.m_lantariaComboBoxCoupling.FieldReadOnly = false;
            this.m_lantariaComboBoxCoupling.ImageList = null;
            this.m_lantariaComboBoxCoupling.Location = new Point(141, 123);
            this.m_lantariaComboBoxCoupling.Margin = new Padding(2, 3, 2, 1);
            this.m_lantariaComboBoxCoupling.Name = "m_lantariaComboBoxCoupling";
            this.m_lantariaComboBoxCoupling.SelectedIndex = -1;
            this.m_lantariaComboBoxCoupling.SelectedItem = null;
            this.m_lantariaComboBoxCoupling.SelectedValue = null;
            this.m_lantariaComboBoxCoupling.Size = new Size(157, 20);
            this.m_lantariaComboBoxCoupling.Sorted = false;
            this.m_lantariaComboBoxCoupling.TabIndex = 28;
            this.m_lantariaComboBoxCoupling.UseAutoDropDownWidth = true;
            this.m_lantariaComboBoxCoupling.UseAutoFill = true;
            // 
            // m_tableRight
            // 
            this.m_tableRight.ColumnCount = 2;
            this.m_tableRight.ColumnStyles.Add(new ColumnStyle());
            this.m_tableRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableRight.Controls.Add(this.m_edbState, 1, 0);
            this.m_tableRight.Controls.Add(this.m_lblMeasurementRange, 0, 4);
            this.m_tableRight.Controls.Add(this.m_cbxInputRange, 1, 3);
            this.m_tableRight.Controls.Add(this.m_lblInputRange, 0, 3);
            this.m_tableRight.Controls.Add(this.m_lblSensorOrientation, 0, 1);
            this.m_tableRight.Controls.Add(this.m_pvxSensorOrientation, 1, 1);
            this.m_tableRight.Controls.Add(this.m_lblState, 0, 0);
            this.m_tableRight.Controls.Add(this.m_txtMeasurementRangeValue, 1, 4);
            this.m_tableRight.Controls.Add(this.m_labelHighPassAnalogFilter, 0, 5);
            this.m_tableRight.Controls.Add(this.m_lantariaComboBoxAnalogFilter, 1, 5);
            this.m_tableRight.Dock = DockStyle.Fill;
            this.m_tableRight.Location = new Point(330, 10);
            this.m_tableRight.Margin = new Padding(0);
            this.m_tableRight.Name = "m_tableRight";
            this.m_tableRight.RowCount = 8;
            this.m_tableRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableRight.Size = new Size(247, 217);
            this.m_tableRight.TabIndex = 29;
            // 
            // m_edbState
            // 
            this.m_edbState.Dock = DockStyle.Fill;
            this.m_edbState.Location = new Point(122, 3);
            this.m_edbState.Margin = new Padding(2, 3, 2, 1);
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Size = new Size(123, 20);
            this.m_edbState.TabIndex = 21;
            this.m_edbState.Value = false;
            // 
            // m_lblMeasurementRange
            // 
            this.m_lblMeasurementRange.AutoSize = true;
            this.m_lblMeasurementRange.Dock = DockStyle.Fill;
            this.m_lblMeasurementRange.ImeMode = ImeMode.NoControl;
            this.m_lblMeasurementRange.Location = new Point(3, 96);
            this.m_lblMeasurementRange.Name = "m_lblMeasurementRange";
            this.m_lblMeasurementRange.Size = new Size(114, 24);
            this.m_lblMeasurementRange.TabIndex = 15;
            this.m_lblMeasurementRange.Text = "Measurement range";
            this.m_lblMeasurementRange.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_cbxInputRange
            // 
            this.m_cbxInputRange.Dock = DockStyle.Fill;
            this.m_cbxInputRange.DropDownWidth = 0;
            this.m_cbxInputRange.Editable = false;
            this.m_cbxInputRange.FieldReadOnly = false;
            this.m_cbxInputRange.ImageList = null;
            this.m_cbxInputRange.Location = new Point(122, 75);
            this.m_cbxInputRange.Margin = new Padding(2, 3, 2, 1);
            this.m_cbxInputRange.Name = "m_cbxInputRange";
            this.m_cbxInputRange.SelectedIndex = -1;
            this.m_cbxInputRange.SelectedItem = null;
            this.m_cbxInputRange.SelectedValue = null;
            this.m_cbxInputRange.Size = new Size(123, 20);
            this.m_cbxInputRange.Sorted = false;
            this.m_cbxInputRange.TabIndex = 13;
            this.m_cbxInputRange.UseAutoDropDownWidth = true;
            this.m_cbxInputRange.UseAutoFill = true;
            // 
            // m_lblInputRange
            // 
            this.m_lblInputRange.AutoSize = true;
            this.m_lblInputRange.Dock = DockStyle.Fill;
            this.m_lblInputRange.ImeMode = ImeMode.NoControl;
            this.m_lblInputRange.Location = new Point(3, 72);
            this.m_lblInputRange.Name = "m_lblInputRange";
            this.m_lblInputRange.Size = new Size(114, 24);
            this.m_lblInputRange.TabIndex = 12;
            this.m_lblInputRange.Text = "Input range";
            this.m_lblInputRange.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_lblSensorOrientation
            // 
            this.m_lblSensorOrientation.AutoSize = true;
            this.m_lblSensorOrientation.Dock = DockStyle.Fill;
            this.m_lblSensorOrientation.ImeMode = ImeMode.NoControl;
            this.m_lblSensorOrientation.Location = new Point(3, 24);
            this.m_lblSensorOrientation.Name = "m_lblSensorOrientation";
            this.m_lblSensorOrientation.Size = new Size(114, 24);
            this.m_lblSensorOrientation.TabIndex = 4;
            this.m_lblSensorOrientation.Text = "Sensor orientation";
            this.m_lblSensorOrientation.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_pvxSensorOrientation
            // 
            this.m_pvxSensorOrientation.Dock = DockStyle.Fill;
            this.m_pvxSensorOrientation.Location = new Point(122, 27);
            this.m_pvxSensorOrientation.Margin = new Padding(2, 3, 2, 1);
            this.m_pvxSensorOrientation.Name = "m_pvxSensorOrientation";
            this.m_pvxSensorOrientation.PhysicalQuantity = null;
            this.m_pvxSensorOrientation.ReadOnly = false;
            this.m_pvxSensorOrientation.Size = new Size(123, 20);
            this.m_pvxSensorOrientation.TabIndex = 5;
            // 
            // m_lblState
            // 
            this.m_lblState.AutoSize = true;
            this.m_lblState.Dock = DockStyle.Fill;
            this.m_lblState.ImeMode = ImeMode.NoControl;
            this.m_lblState.Location = new Point(3, 0);
            this.m_lblState.Name = "m_lblState";
            this.m_lblState.Size = new Size(114, 24);
            this.m_lblState.TabIndex = 22;
            this.m_lblState.Text = "State";
            this.m_lblState.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_txtMeasurementRangeValue
            // 
            this.m_txtMeasurementRangeValue.Dock = DockStyle.Fill;
            this.m_txtMeasurementRangeValue.Enabled = true;
            this.m_txtMeasurementRangeValue.FieldReadOnly = false;
            this.m_txtMeasurementRangeValue.InformationMessage = "";
            this.m_txtMeasurementRangeValue.IsForwardNavigation = false;
            this.m_txtMeasurementRangeValue.Location = new Point(122, 99);
            this.m_txtMeasurementRangeValue.Margin = new Padding(2, 3, 2, 1);
            this.m_txtMeasurementRangeValue.Name = "m_txtMeasurementRangeValue";
            this.m_txtMeasurementRangeValue.NavigationName = null;
            this.m_txtMeasurementRangeValue.ReadOnly = true;
            this.m_txtMeasurementRangeValue.ShowNavigation = true;
            this.m_txtMeasurementRangeValue.Size = new Size(123, 20);
            this.m_txtMeasurementRangeValue.TabIndex = 23;
            this.m_txtMeasurementRangeValue.TabStop = false;
            this.m_txtMeasurementRangeValue.UseSystemPasswordChar = false;
            // 
            // m_labelHighPassAnalogFilter
            // 
            this.m_labelHighPassAnalogFilter.Anchor = AnchorStyles.Left;
            this.m_labelHighPassAnalogFilter.AutoSize = true;
            this.m_labelHighPassAnalogFilter.Location = new Point(3, 125);
            this.m_labelHighPassAnalogFilter.Name = "m_labelHighPassAnalogFilter";
            this.m_labelHighPassAnalogFilter.Size = new Size(114, 13);
            this.m_labelHighPassAnalogFilter.TabIndex = 24;
            this.m_labelHighPassAnalogFilter.Text = "High-pass analog filter";
            // 
            // m_lantariaComboBoxAnalogFilter
            // 
            this.m_lantariaComboBoxAnalogFilter.Dock = DockStyle.Fill;
            this.m_lantariaComboBoxAnalogFilter.DropDownWidth = 0;
            this.m_lantariaComboBoxAnalogFilter.Editable = false;
            this.m_lantariaComboBoxAnalogFilter.FieldReadOnly = false;
            this.m_lantariaComboBoxAnalogFilter.ImageList = null;
            this.m_lantariaComboBoxAnalogFilter.Location = new Point(122, 123);
            this.m_lantariaComboBoxAnalogFilter.Margin = new Padding(2, 3, 2, 1);
            this.m_lantariaComboBoxAnalogFilter.Name = "m_lantariaComboBoxAnalogFilter";
            this.m_lantariaComboBoxAnalogFilter.SelectedIndex = -1;
            this.m_lantariaComboBoxAnalogFilter.SelectedItem = null;
            this.m_lantariaComboBoxAnalogFilter.SelectedValue = null;
            this.m_lantariaComboBoxAnalogFilter.Size = new Size(123, 20);
            this.m_lantariaComboBoxAnalogFilter.Sorted = false;
            this.m_lantariaComboBoxAnalogFilter.TabIndex = 29;
            this.m_lantariaComboBoxAnalogFilter.UseAutoDropDownWidth = true;
            this.m_lantariaComboBoxAnalogFilter.UseAutoFill = true;
            // 
            // m_tableDescription
            // 
            this.m_tableDescription.ColumnCount = 1;
            this.m_tableDescription.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tableDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tableDescription.Dock = DockStyle.Fill;
            this.m_tableDescription.Location = new Point(0, 0);
            this.m_tableDescription.MinimumSize = new Size(0, 30);
            this.m_tableDescription.Name = "m_tableDescription";
            this.m_tableDescription.Padding = new Padding(10, 0, 10, 10);
            this.m_tableDescription.RowCount = 2;
            this.m_tableDescription.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableDescription.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableDescription.Size = new Size(587, 130);
            this.m_tableDescription.TabIndex = 0;
            // 
            // m_lblDescription
            // 
            this.m_lblDescription.AutoSize = true;
            this.m_lblDescription.Dock = DockStyle.Fill;
            this.m_lblDescription.ImeMode = ImeMode.NoControl;
            this.m_lblDescription.Location = new Point(13, 0);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new Size(561, 24);
            this.m_lblDescription.TabIndex = 0;
            this.m_lblDescription.Text = "Description";
            this.m_lblDescription.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_txtDescription
            // 
            this.m_txtDescription.Dock = DockStyle.Fill;
            this.m_txtDescription.HiglightColor = RtfColor.White;
            this.m_txtDescription.IsCut = false;
            this.m_txtDescription.Location = new Point(13, 27);
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.SelectionNumbered = false;
            this.m_txtDescription.Size = new Size(561, 90);
            this.m_txtDescription.TabIndex = 1;
            this.m_txtDescription.TextColor = RtfColor.Black;
            this.m_txtDescription.Value = "";
            // 
            // m_splitter
            // 
            this.m_splitter.Dock = DockStyle.Bottom;
            this.m_splitter.ImeMode = ImeMode.NoControl;
            this.m_splitter.Location = new Point(0, 382);
            this.m_splitter.MinimumSize = new Size(34, 5);
            this.m_splitter.Name = "m_splitter";
            this.m_splitter.Size = new Size(587, 5);
            this.m_splitter.TabIndex = 4;
            this.m_splitter.TabStop = false;
            // 
            // m_pnlDescription
            // 
            this.m_pnlDescription.Border.Style = BorderStyle3D.Flat;
            this.m_pnlDescription.Controls.Add(this.m_tableDescription);
            this.m_pnlDescription.Dock = DockStyle.Bottom;
            this.m_pnlDescription.Location = new Point(0, 387);
            this.m_pnlDescription.MinimumSize = new Size(0, 50);
            this.m_pnlDescription.Name = "m_pnlDescription";
            this.m_pnlDescription.Size = new Size(587, 130);
            this.m_pnlDescription.TabIndex = 3;
            this.m_pnlDescription.Text = "m_pnlDescription";
            // 
            // binding watchers
            // 
            this.m_bwPhysicalQuantity.ValueChanged += new BindableValueChangedHandler(this.OnPhysicalQuantityChanged);
            this.m_bwSignalTransmissionMode.ValueChanged += new BindableValueChangedHandler(this.OnSignalTransmissionModeValueChanged);
            this.m_bwSensitivityElectricalValue.ValueChanged += new BindableValueChangedHandler(this.OnSensitivityValueChanged);
            this.m_bwSensitivityPhysicalUnit.ValueChanged += new BindableValueChangedHandler(this.OnSensitivityValueChanged);
            this.m_bwInputRange.ValueChanged += new BindableValueChangedHandler(this.OnInputRangeValueChanged);
            this.m_bwCoupling.ValueChanged += new BindableValueChangedHandler(this.OnCouplingValueChanged);
            // 
            // DmsXtranDynamicInputChannelPane
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlMain);
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_pnlDescription);
            this.Name = "DmsXtranDynamicInputChannelPane";
            this.Size = new Size(587, 517);
            this.m_pnlMain.ResumeLayout(false);
            this.m_tableMain.ResumeLayout(false);
            this.m_tableMain.PerformLayout();
            this.m_tableLeft.ResumeLayout(false);
            this.m_tableLeft.PerformLayout();
            this.m_tableSensitivity.ResumeLayout(false);
            this.m_tableSensitivity.PerformLayout();
            this.m_tableRight.ResumeLayout(false);
            this.m_tableRight.PerformLayout();
            this.m_tableDescription.ResumeLayout(false);
            this.m_tableDescription.PerformLayout();
            this.m_pnlDescription.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
