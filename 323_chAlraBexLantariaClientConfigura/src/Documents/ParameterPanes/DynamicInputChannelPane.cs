/*
 * A WinForms pane that edits one dynamic input channel. It maps each control to a channel property
 * in RegisterControls, and BindParameters binds change listeners, fills the per-channel combo
 * boxes and lists the processing blocks attached to the channel. When the coupling, transmission
 * mode, signal origin, input range or sensitivity changes, the listeners refill the input range
 * list, relabel it, show or hide rows and recompute the measurement range text. A nested
 * interceptor wraps four controls and asks the user to confirm a RawBus-related edit before it
 * passes the edit on, restoring the old value on Cancel. The interceptor and the pane share
 * `_isBinding`, which silences those prompts while values are loaded or cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Utils;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using ch.AlraBex.Lantaria.Winform.Controls;

using Nevron.UI.WinForm.Controls;

using LantariaPhysicalValueBox = ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes
{
    [ToolboxItem(false)]
    public class DynamicInputChannelPane : ParameterBasePane
    {
        #region Private Fields

        /// <summary>
        /// Only item notifications whose NotifyCode equals this value lead OnItemNotify to activate
        /// the clicked processing block node.
        /// </summary>
        private const int ItemClickedNotifyCode = 15;

        /// <summary>
        /// Each listener raises ValueChangedPulsed when its bound channel property is pulsed, and
        /// InitializeBindingListeners attaches exactly one handler to each. The listeners must
        /// exist before BindParameters binds them.
        /// </summary>
        private BindingListener _physicalQuantityListener;
        private BindingListener _signalTransmissionModeListener;
        private BindingListener _couplingListener;
        private BindingListener _inputRangeListener;
        private BindingListener _signalOriginListener;
        /// <summary>
        /// Bound to three properties: SensitivityPhysicalUnit, Sensitivity and
        /// SensitivityElectricalUnit. A change to any part of the sensitivity ratio runs the same
        /// handler.
        /// </summary>
        private BindingListener _sensitivityListener;

        /// <summary>
        /// These interceptors are registered with ControlsManager in place of the four controls
        /// they wrap, so every binder write and every user edit on those controls passes through
        /// them.
        /// </summary>
        private readonly RawbusBindingInterceptor _isDisabledInterceptor;
        private readonly RawbusBindingInterceptor _inputIdInterceptor;
        private readonly RawbusBindingInterceptor _signalOriginInterceptor;
        private readonly RawbusBindingInterceptor _rawbusRoutingInterceptor;

        /// <summary>
        /// True for the whole of BindParameters and UnbindParameters. RawbusBindingInterceptor
        /// reads it and ignores control changes during that time, so loading or clearing values
        /// never opens the warning dialog.
        /// </summary>
        private bool _isBinding;

        private IContainer components;
        private NUIPanel m_pnlMain;
        private NSplitter m_splitter;
        private NUIPanel m_pnlDescription;
        private TableLayoutPanel m_tableDescription;
        private Label m_lblDescription;
        private LantariaRichTextBox m_txtDescription;
        private TableLayoutPanel m_tableMain;
        private LantariaComboBox m_cbxCoupling;
        private Label m_lblCoupling;
        private Label m_lblSensitivitySlash;
        private LantariaComboBox m_cbxPhysicalUnit;
        private LantariaComboBox m_cbxElectricalUnit;
        private Label m_lblInputRange;
        private LantariaComboBox m_cbxSignalTransmissionMode;
        private Label m_lblSignalTransmissionMode;
        private Label m_lblInputGain;
        private Label m_lblProcessingBlocks;
        private LantariaComboBox m_cbxSignalOrigin;
        private LantariaNumericTextBox m_txtSignalSensitivity;
        private Label m_lblSensitivity;
        private Label m_lblRawBusRouting;
        private Label m_lblSignalOrigin;
        private Label m_lblSensorOrientation;
        private Label m_lblInputChannel;
        private LantariaComboBox m_cbxPhysicalQuantity;
        private Label m_lblPhysicalQuantity;
        private LantariaTextBox m_txtName;
        private Label m_lblName;
        private NTreeList m_tblAttachedPoints;
        private LantariaComboBox m_cbxInputRange;
        private LantariaComboBox m_cbxInputChannel;
        private LantariaComboBox m_cbxRawBusRouting;
        private LantariaPhysicalValueBox m_pvxSensorOrientation;
        private TableLayoutPanel m_tableLeft;
        private TableLayoutPanel m_tableSensitivity;
        private TableLayoutPanel m_tableRight;
        private LantariaNumericTextBox m_txtInputGain;
        private Label m_lblMeasurementRange;
        private LantariaTextBox m_txtMeasurementRangeValue;
        private LantariaEnabledDisabledBox m_edbState;
        private Label m_lblState;
        private Label m_labelOffset;
        private TableLayoutPanel tableLayoutPanelOffset;
        private Label m_labelOffsetUnit;
        private LantariaNumericTextBox m_lantariaNumericTextBoxOffset;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first because the interceptors and listeners need the
        /// controls to exist. The transmission mode list does not depend on the channel, so it is
        /// filled once here, while the input channel and coupling lists are refilled on each bind.
        /// The interceptors for signal origin and RawBus routing get true and warn on every edit;
        /// the other two warn only when the channel already uses RawBus.
        /// </summary>
        public DynamicInputChannelPane()
        {
            InitializeComponent();
            InitializeBindingListeners();

            PopulateSignalTransmissionMode();

            _isDisabledInterceptor = new RawbusBindingInterceptor(m_edbState, false, this);
            _inputIdInterceptor = new RawbusBindingInterceptor(m_cbxInputChannel, false, this);
            _signalOriginInterceptor = new RawbusBindingInterceptor(m_cbxSignalOrigin, true, this);
            _rawbusRoutingInterceptor = new RawbusBindingInterceptor(m_cbxRawBusRouting, true, this);
        }

        #endregion Constructors

        #region Protected Methods

        protected override void BindParameters()
        {
            _isBinding = true;
            // The orientation box is set to the angle quantity on every bind, before
            // base.BindParameters runs at the end of this method.
            m_pvxSensorOrientation.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Angle;
            XmcDynamicInputChannel inputChannel = GetObject<XmcDynamicInputChannel>();

            // UnbindParameters clears these two lists, so they are refilled here. Filling them
            // again without an unbind in between would add duplicate items.
            PopulateCbxInputChannel();
            PopulateCbxCoupling();

            // Three of these bindings share _sensitivityListener. UnbindParameters must remove the
            // same property/listener pairs.
            Binder.Bind(inputChannel, nameof(XmcDynamicInputChannel.SensitivityPhysicalQuantity), _physicalQuantityListener);
            Binder.Bind(inputChannel, nameof(XmcDynamicInputChannel.SignalOrigin), _signalOriginListener);
            Binder.Bind(inputChannel, nameof(XmcDynamicInputChannel.Coupling), _couplingListener);
            Binder.Bind(inputChannel, nameof(XmcDynamicInputChannel.SignalTransmissionMode), _signalTransmissionModeListener);
            Binder.Bind(inputChannel, nameof(XmcDynamicInputChannel.SensitivityPhysicalUnit), _sensitivityListener);
            Binder.Bind(inputChannel, nameof(XmcDynamicInputChannel.Sensitivity), _sensitivityListener);
            Binder.Bind(inputChannel, nameof(XmcDynamicInputChannel.SensitivityElectricalUnit), _sensitivityListener);
            Binder.Bind(inputChannel, nameof(XmcDynamicInputChannel.Range), _inputRangeListener);

            // Only blocks whose InputChannel is this same instance (a reference check, not
            // equality) get a row. A block with no main hierarchical node in the current view is
            // skipped.
            foreach (XmcDynamicProcessingBlock processingBlock in inputChannel.Card.GetProcessingBlocks<XmcDynamicProcessingBlock>())
            {
                if (ReferenceEquals(processingBlock.InputChannel, inputChannel))
                {
                    IHierarchicalTreeNode mainHierarchicalNode = ConfiguratorTreeFactory.GetMainHierarchicalNode(processingBlock, Node.View);
                    if (mainHierarchicalNode != null)
                    {
                        AddPoint(mainHierarchicalNode);
                    }
                }
            }

            base.BindParameters();

            // Visibility and the range label are set explicitly from the bound channel once
            // everything is bound.
            UpdateControlsState(inputChannel);
            UpdateInputRangeLabel();

            _isBinding = false;
        }

        /// <summary>
        /// Mirrors BindParameters: it empties the per-channel combo lists, removes the listener
        /// bindings and then the Name binding of each attached-point row. Only after that does it
        /// drop the rows.
        /// </summary>
        protected override void UnbindParameters()
        {
            _isBinding = true;
            base.UnbindParameters();
            m_cbxInputChannel.ListBoxItems.Clear();
            m_cbxCoupling.ListBoxItems.Clear();

            XmcDynamicInputChannel inputChannel = GetObject<XmcDynamicInputChannel>();

            Binder.Unbind(inputChannel, nameof(XmcDynamicInputChannel.SensitivityPhysicalQuantity), _physicalQuantityListener);
            Binder.Unbind(inputChannel, nameof(XmcDynamicInputChannel.SignalOrigin), _signalOriginListener);
            Binder.Unbind(inputChannel, nameof(XmcDynamicInputChannel.Coupling), _couplingListener);
            Binder.Unbind(inputChannel, nameof(XmcDynamicInputChannel.SignalTransmissionMode), _signalTransmissionModeListener);
            Binder.Unbind(inputChannel, nameof(XmcDynamicInputChannel.SensitivityPhysicalUnit), _sensitivityListener);
            Binder.Unbind(inputChannel, nameof(XmcDynamicInputChannel.Sensitivity), _sensitivityListener);
            Binder.Unbind(inputChannel, nameof(XmcDynamicInputChannel.SensitivityElectricalUnit), _sensitivityListener);
            Binder.Unbind(inputChannel, nameof(XmcDynamicInputChannel.Range), _inputRangeListener);

            // Only first-column subitems carry a hierarchical node in their Tag, as AddPoint
            // creates them. The cast matches the subitem type AddPoint binds, so the Unbind call
            // receives the same object that Bind received.
            foreach (NTreeListNode node in m_tblAttachedPoints.Nodes)
            {
                foreach (NTreeListNodeSubItem subItem in node.SubItems)
                {
                    if (ReferenceEquals(subItem.Column, m_tblAttachedPoints.Columns[0]))
                    {
                        if (subItem.Tag is IHierarchicalTreeNode mainHierarchicalNode)
                        {
                            if (mainHierarchicalNode.Object is XmcProcessingBlock xmcProcessingBlock)
                            {
                                Binder.Unbind(xmcProcessingBlock, nameof(XmcProcessingBlock.Name), (LantariaTreeListNodeStringSubItem)subItem);
                            }
                        }
                    }
                }
            }

            // The rows are cleared only after their Name bindings are removed, so no binding still
            // points at a discarded subitem.
            m_tblAttachedPoints.Nodes.Clear();

            _isBinding = false;
        }

        /// <summary>
        /// Maps each control to a channel property as ReadWrite for the Configurator role.
        /// IsDisabled also grants SystemOperator. For IsDisabled, SignalOrigin, InputId and
        /// RawBusRouting the interceptor is registered instead of the visible control.
        /// </summary>
        protected override void RegisterControls()
        {
            Type xmcDynamicInputChannelType = typeof(XmcDynamicInputChannel);

            ControlsManager.RegisterControl(m_txtName, nameof(XmcDynamicInputChannel.Name), xmcDynamicInputChannelType, BindingType.ReadWrite, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_txtDescription, nameof(XmcDynamicInputChannel.Description), xmcDynamicInputChannelType, BindingType.ReadWrite, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(_isDisabledInterceptor, nameof(XmcDynamicInputChannel.IsDisabled), xmcDynamicInputChannelType, BindingType.ReadWrite, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
            ControlsManager.RegisterControl(m_cbxPhysicalQuantity, nameof(XmcDynamicInputChannel.SensitivityPhysicalQuantity), xmcDynamicInputChannelType, BindingType.ReadWrite, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_pvxSensorOrientation, nameof(XmcDynamicInputChannel.SensorOrientation), xmcDynamicInputChannelType, BindingType.ReadWrite, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(_signalOriginInterceptor, nameof(XmcDynamicInputChannel.SignalOrigin), xmcDynamicInputChannelType, BindingType.ReadWrite, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_cbxCoupling, nameof(XmcDynamicInputChannel.Coupling), xmcDynamicInputChannelType, BindingType.ReadWrite, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_cbxSignalTransmissionMode, nameof(XmcDynamicInputChannel.SignalTransmissionMode), xmcDynamicInputChannelType, BindingType.ReadWrite, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_cbxPhysicalUnit, nameof(XmcDynamicInputChannel.SensitivityPhysicalUnit), xmcDynamicInputChannelType, BindingType.ReadWrite, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(_inputIdInterceptor, nameof(XmcDynamicInputChannel.InputId), xmcDynamicInputChannelType, BindingType.ReadWrite, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(_rawbusRoutingInterceptor, nameof(XmcDynamicInputChannel.RawBusRouting), xmcDynamicInputChannelType, BindingType.ReadWrite, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_cbxElectricalUnit, nameof(XmcDynamicInputChannel.SensitivityElectricalUnit), xmcDynamicInputChannelType, BindingType.ReadWrite, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_txtSignalSensitivity, nameof(XmcDynamicInputChannel.Sensitivity), xmcDynamicInputChannelType, BindingType.ReadWrite, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_txtInputGain, nameof(XmcDynamicInputChannel.InputGain), xmcDynamicInputChannelType, BindingType.ReadWrite, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_cbxInputRange, nameof(XmcDynamicInputChannel.Range), xmcDynamicInputChannelType, BindingType.ReadWrite, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
            ControlsManager.RegisterControl(m_lantariaNumericTextBoxOffset, nameof(XmcDynamicInputChannel.Offset), xmcDynamicInputChannelType, BindingType.ReadWrite, AccessRights.LantariaAccessRightsDefinitions.LantariaRole.Configurator);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Populates signal transmission mode combobox with all available signal transmission modes
        /// </summary>
        private void PopulateSignalTransmissionMode()
        {
            // Each item shows the enum's display name and keeps the enum value in Tag.
            foreach (SignalTransmissionMode signalTransmissionMode in XmcInputChannel.AvailableSignalTransmissionModes)
            {
                NListBoxItem listBoxItem = new NListBoxItem
                {
                    Text = signalTransmissionMode.ConvertEnumValueToDisplayName(),
                    Tag = signalTransmissionMode
                };

                m_cbxSignalTransmissionMode.ListBoxItems.Add(listBoxItem);
            }
        }

        /// <summary>
        /// Populates the ComboBox for input channel
        /// </summary>
        private void PopulateCbxInputChannel()
        {
            // Each item shows the channel number and tags it with that number minus one. For
            // example, number 3 is displayed as "3" with Tag 2.
            for (int i = 0; i < XmcConfiguratorConstants.DynamicInputChannelNumbers.Length; i++)
            {
                NListBoxItem listBoxItem = new NListBoxItem
                {
                    Text = XmcConfiguratorConstants.DynamicInputChannelNumbers[i].ToString(CultureInfo.InvariantCulture),
                    Tag = XmcConfiguratorConstants.DynamicInputChannelNumbers[i] - 1
                };

                m_cbxInputChannel.ListBoxItems.Add(listBoxItem);
            }
        }

        /// <summary>
        /// Populates the ComboBox for coupling type ("AC" and "AC / DC")
        /// </summary>
        private void PopulateCbxCoupling()
        {
            // Only the AC and DC couplings are offered, in that order.
            foreach (DynamicInputChannelCoupling coupling in new[] { DynamicInputChannelCoupling.AC, DynamicInputChannelCoupling.DC })
            {
                NListBoxItem listBoxItem = new NListBoxItem
                {
                    Text = coupling.ConvertEnumValueToDisplayName(),
                    Tag = coupling
                };

                m_cbxCoupling.ListBoxItems.Add(listBoxItem);
            }
        }

        /// <summary>
        /// Converts the current screen mouse position to tree-list client coordinates and tests it
        /// against the subitem's view bounds. The result therefore depends on where the mouse is
        /// when the notification is handled.
        /// </summary>
        private bool IsSubItemSelected(NTreeListNodeSubItem subItem)
        {
            Point ptSelected = m_tblAttachedPoints.PointToClient(MousePosition);
            return subItem.ViewBounds.Contains(ptSelected.X, ptSelected.Y);
        }

        /// <summary>
        /// Chooses one of four constant range arrays from transmission mode and coupling: volts for
        /// voltage mode, milliamperes for current mode. Any other mode or coupling throws
        /// NotSupportedException. Afterwards the first entry is selected, so every change of mode
        /// or coupling replaces the previously chosen range.
        /// </summary>
        private void UpdateInputRange()
        {
            XmcDynamicInputChannel inputChannel = GetObject<XmcDynamicInputChannel>();
            SignalTransmissionMode transmissionMode = inputChannel.SignalTransmissionMode;
            switch (transmissionMode)
            {
                case SignalTransmissionMode.Voltage:
                    switch (inputChannel.Coupling)
                    {
                        case DynamicInputChannelCoupling.AC:
                            FillInputRange(XmcConfiguratorConstants.AcRangeVoltageMode, SystemUnitsProvider.Units.Volt);
                            break;
                        case DynamicInputChannelCoupling.DC:
                            FillInputRange(XmcConfiguratorConstants.AcdcRangeVoltageMode, SystemUnitsProvider.Units.Volt);
                            break;
                        default:
                            throw new NotSupportedException();
                    }

                    break;
                case SignalTransmissionMode.Current:
                    switch (inputChannel.Coupling)
                    {
                        case DynamicInputChannelCoupling.AC:
                            FillInputRange(XmcConfiguratorConstants.AcRangeCurrentMode, SystemUnitsProvider.Units.Milliampere);
                            break;
                        case DynamicInputChannelCoupling.DC:
                            FillInputRange(XmcConfiguratorConstants.AcdcRangeCurrentMode, SystemUnitsProvider.Units.Milliampere);
                            break;
                        default:
                            throw new NotSupportedException();
                    }

                    break;
                default:
                    throw new NotSupportedException();
            }

            // Select entry 0 for all cases
            if (m_cbxInputRange.ListBoxItems.Count > 0)
            {
                m_cbxInputRange.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// DC coupling uses the InputRangeACDC text and AC uses InputRangeAC. Any other coupling
        /// value throws ArgumentOutOfRangeException.
        /// </summary>
        private void UpdateInputRangeLabel()
        {
            XmcDynamicInputChannel inputChannel = GetObject<XmcDynamicInputChannel>();

            switch (inputChannel.Coupling)
            {
                case DynamicInputChannelCoupling.AC:
                    m_lblInputRange.Text = Properties.Resources.InputRangeAC;
                    break;
                case DynamicInputChannelCoupling.DC:
                    m_lblInputRange.Text = Properties.Resources.InputRangeACDC;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Shows MaxFullMeasurementValue converted into the sensitivity's physical unit. The text
        /// is cleared when there is no such value, no unit, a unit from another units group, or an
        /// infinite converted value.
        /// </summary>
        private void UpdateMeasurementRange()
        {
            XmcDynamicInputChannel inputChannel = GetObject<XmcDynamicInputChannel>();

            if (inputChannel.MaxFullMeasurementValue is PhysicalValue physicalValue)
            {
                Unit unit = inputChannel.SensitivityPhysicalUnit;
                if (unit != null && unit.UnitsGroup.Equals(physicalValue.Unit.UnitsGroup))
                {
                    PhysicalValue convertedValue = physicalValue.ConvertTo(unit);
                    if (!float.IsInfinity(convertedValue.Value))
                    {
                        m_txtMeasurementRangeValue.Text = convertedValue.ToString("4");
                        return;
                    }
                }
            }

            m_txtMeasurementRangeValue.Text = string.Empty;

        }

        /// <summary>
        /// Casts the node's object to XmcProcessingBlock, so a node holding anything else throws
        /// InvalidCastException. The single-column row keeps the node in Tag for OnItemNotify and
        /// UnbindParameters. Its text is bound to the block's Name, so the row follows renames.
        /// </summary>
        private void AddPoint(IHierarchicalTreeNode pointNode)
        {
            XmcProcessingBlock processingBlock = (XmcProcessingBlock)pointNode.Object;

            NTreeListNode nTreeListNode = new NTreeListNode();
            LantariaTreeListNodeStringSubItem subItem = new LantariaTreeListNodeStringSubItem
            {
                Column = m_tblAttachedPoints.Columns[0],
                Tag = pointNode
            };

            Binder.Bind(processingBlock, nameof(XmcProcessingBlock.Name), subItem);

            nTreeListNode.SubItems.AddRange(new[]
            {
                subItem,
            });
            m_tblAttachedPoints.Nodes.Add(nTreeListNode);
        }

        /// <summary>
        /// Replaces the whole list. Each array entry is read in the unit's reference unit and
        /// converted to the display unit; for instance, 0.02 with a reference unit of ampere would
        /// show as "20mA". The symbol follows the number with no space, and Tag keeps the converted
        /// PhysicalValue.
        /// </summary>
        private void FillInputRange(float[] values, Unit unit)
        {
            m_cbxInputRange.ListBoxItems.Clear();

            for (int i = 0; i < values.Length; i++)
            {
                NListBoxItem listBoxItem = new NListBoxItem();

                PhysicalValue physicalValue = new PhysicalValue(values[i], unit.ReferenceUnit).ConvertTo(unit);

                listBoxItem.Text = $"{physicalValue.Value}{physicalValue.Unit.Symbol}";
                listBoxItem.Tag = physicalValue;

                m_cbxInputRange.ListBoxItems.Add(listBoxItem);
            }
        }

        /// <summary>
        /// Must run before BindParameters, which binds these listener instances to channel
        /// properties.
        /// </summary>
        private void InitializeBindingListeners()
        {
            _physicalQuantityListener = new BindingListener();
            _physicalQuantityListener.ValueChangedPulsed += OnPhysicalQuantityChanged;

            _couplingListener = new BindingListener();
            _couplingListener.ValueChangedPulsed += OnCouplingValueChanged;

            _signalTransmissionModeListener = new BindingListener();
            _signalTransmissionModeListener.ValueChangedPulsed += OnSignalTransmissionModeValueChanged;

            _inputRangeListener = new BindingListener();
            _inputRangeListener.ValueChangedPulsed += OnInputRangeValueChanged;

            _signalOriginListener = new BindingListener();
            _signalOriginListener.ValueChangedPulsed += OnSignalOriginValueChanged;

            _sensitivityListener = new BindingListener();
            _sensitivityListener.ValueChangedPulsed += OnSensitivityValueChanged;
        }

        /// <summary>
        /// On an XmcvsCard the signal origin is locked. The RawBus routing row is shown only when
        /// the origin is Connector and the card is not a VS card. Input gain visibility is not set
        /// here; only OnSignalOriginValueChanged sets it.
        /// </summary>
        private void UpdateControlsState(XmcDynamicInputChannel inputChannel)
        {
            bool isVsCard = inputChannel.Card is XmcvsCard;

            // Signal origin controls
            m_cbxSignalOrigin.Enabled = !isVsCard;

            bool isSignalOriginRawBus = GetObject<XmcDynamicInputChannel>().SignalOrigin != XmcDynamicInputChannelSignalOrigin.Connector;
            m_cbxRawBusRouting.Visible = !isSignalOriginRawBus && !isVsCard;
            m_lblRawBusRouting.Visible = !isSignalOriginRawBus && !isVsCard;

            // Offset controls
            UpdateOffset(inputChannel);
        }

        /// <summary>
        /// The offset row is visible only for DC coupling, and its unit label takes the sensitivity
        /// electrical unit's symbol. For any other coupling, Offset is written as 0 and pulsed so
        /// the bound offset box shows the reset. Because this runs on every coupling or sensitivity
        /// change, an AC channel has its offset zeroed each time.
        /// </summary>
        private void UpdateOffset(XmcDynamicInputChannel inputChannel)
        {

            bool isOffsetVisible = inputChannel.Coupling == DynamicInputChannelCoupling.DC;

            m_labelOffset.Visible = isOffsetVisible;
            m_lantariaNumericTextBoxOffset.Visible = isOffsetVisible;
            m_labelOffsetUnit.Visible = isOffsetVisible;

            m_labelOffsetUnit.Text = inputChannel.SensitivityElectricalUnit.Symbol;

            if (!isOffsetVisible)
            {
                // reset offset in order to null effect on the gain based on the state and the coupling type
                inputChannel.Offset = 0;
                Binder.Pulse(inputChannel, nameof(XmcDynamicInputChannel.Offset));
            }
        }

        #endregion Private Methods

        #region Binding Listeners Event Handlers

        /// <summary>
        /// On a click notification, finds the subitem under the mouse in the clicked row and
        /// activates the tree node stored in its Tag. A click that matches no subitem, or a subitem
        /// without a node, does nothing.
        /// </summary>
        private void OnItemNotify(object sender, NLightUIItemNotifyData data)
        {
            if (data.NotifyCode == ItemClickedNotifyCode)
            {
                NTreeListNode treeListNode = data.Sender as NTreeListNode;
                if (treeListNode != null)
                {
                    NTreeListNodeSubItem subnode = null;

                    foreach (NTreeListNodeSubItem subitem in treeListNode.SubItems)
                    {
                        if (IsSubItemSelected(subitem))
                        {
                            subnode = subitem;
                            break;
                        }
                    }

                    IHierarchicalTreeNode node = subnode?.Tag as IHierarchicalTreeNode;
                    node?.ActivateNode();
                }
            }
        }

        /// <summary>
        /// Rebuilds the physical unit choices for the newly selected quantity.
        /// </summary>
        private void OnPhysicalQuantityChanged(object sender, EventArgs e)
        {
            XmcDynamicInputChannel inputChannel = GetObject<XmcDynamicInputChannel>();

            m_cbxPhysicalUnit.PopulateUnit(inputChannel.SensitivityPhysicalQuantity);
        }

        /// <summary>
        /// The order matters: the range list is refilled (selecting its first entry) before the
        /// label and offset row are updated for the new coupling.
        /// </summary>
        private void OnCouplingValueChanged(object sender, EventArgs e)
        {
            UpdateInputRange();
            UpdateInputRangeLabel();
            UpdateOffset(GetObject<XmcDynamicInputChannel>());
        }

        /// <summary>
        /// After the range list is refilled for the new mode, the electrical unit list is rebuilt
        /// with the current unit passed in. Range is then pulsed so anything bound to it, including
        /// _inputRangeListener, reacts to the replaced list.
        /// </summary>
        private void OnSignalTransmissionModeValueChanged(object sender, EventArgs e)
        {
            UpdateInputRange();
            XmcDynamicInputChannel inputChannel = GetObject<XmcDynamicInputChannel>();
            m_cbxElectricalUnit.PopulateUnit(inputChannel.SensitivityElectricalQuantity, inputChannel.SensitivityElectricalUnit);
            Binder.Pulse(inputChannel, nameof(XmcDynamicInputChannel.Range));
        }

        /// <summary>
        /// If the bound range matches no item, the selected index is negative and the first entry
        /// is forced, so the combo never stays empty while items exist.
        /// </summary>
        private void OnInputRangeValueChanged(object sender, EventArgs e)
        {
            if (m_cbxInputRange.SelectedIndex < 0)
            {
                m_cbxInputRange.SelectedIndex = 0;
            }

            UpdateMeasurementRange();
        }

        /// <summary>
        /// Any origin other than Connector counts as RawBus. Input gain and RawBus routing share
        /// column 1, row 2 of the right table, so exactly one of them is shown.
        /// </summary>
        private void OnSignalOriginValueChanged(object sender, EventArgs e)
        {
            XmcDynamicInputChannel inputChannel = GetObject<XmcDynamicInputChannel>();

            bool isSignalOriginRawBus = inputChannel.SignalOrigin != XmcDynamicInputChannelSignalOrigin.Connector;

            m_lblInputGain.Visible = isSignalOriginRawBus;
            m_txtInputGain.Visible = isSignalOriginRawBus;

            m_cbxRawBusRouting.Visible = !isSignalOriginRawBus;
            m_lblRawBusRouting.Visible = !isSignalOriginRawBus;


            if (isSignalOriginRawBus)
            {
                m_cbxRawBusRouting.SelectedIndex = 0; //Hardcoded value 0 ("Raw") is been chosen to fit for all LANTARIA systems
            }
        }

        /// <summary>
        /// Both the measurement range text and the offset unit label depend on the sensitivity
        /// units, so both are refreshed.
        /// </summary>
        private void OnSensitivityValueChanged(object sender, EventArgs e)
        {
            UpdateMeasurementRange();
            UpdateOffset(GetObject<XmcDynamicInputChannel>());
        }

        #endregion Binding Listeners Event Handlers

        #region Component Initialization

        /// <summary>
        /// Builds the layout: a main panel whose table holds the left and right field tables and
        /// the attached processing block list, plus a splitter and a description panel. The list's
        /// ItemNotify is wired to OnItemNotify here. m_txtInputGain and m_cbxRawBusRouting are
        /// placed in the same cell, and the visibility handlers decide which one shows. The pane's
        /// minimum size is 650 by 500.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DynamicInputChannelPane));
            NTreeListColumn nTreeListColumn1 = new NTreeListColumn();
            m_pnlMain = new NUIPanel();
            m_tableMain = new TableLayoutPanel();
            m_lblProcessingBlocks = new Label();
            m_tblAttachedPoints = new NTreeList();
            m_tableLeft = new TableLayoutPanel();
            m_lblName = new Label();
            m_lblInputChannel = new Label();
            m_lblSignalOrigin = new Label();
            m_cbxRawBusRouting = new LantariaComboBox();
            m_lblPhysicalQuantity = new Label();
            m_lblRawBusRouting = new Label();
            m_cbxPhysicalQuantity = new LantariaComboBox();
            m_txtName = new LantariaTextBox();
            m_cbxInputChannel = new LantariaComboBox();
            m_cbxSignalOrigin = new LantariaComboBox();
            m_lblSensitivity = new Label();
            m_tableSensitivity = new TableLayoutPanel();
            m_cbxPhysicalUnit = new LantariaComboBox();
            m_lblSensitivitySlash = new Label();
            m_txtSignalSensitivity = new LantariaNumericTextBox();
            m_cbxElectricalUnit = new LantariaComboBox();
            m_lblCoupling = new Label();
            m_cbxCoupling = new LantariaComboBox();
            m_lblSignalTransmissionMode = new Label();
            m_cbxSignalTransmissionMode = new LantariaComboBox();
            m_tableRight = new TableLayoutPanel();
            m_labelOffset = new Label();
            m_lblMeasurementRange = new Label();
            m_txtInputGain = new LantariaNumericTextBox();
            m_cbxInputRange = new LantariaComboBox();
            m_lblInputRange = new Label();
            m_lblSensorOrientation = new Label();
            m_pvxSensorOrientation = new LantariaPhysicalValueBox();
            m_lblInputGain = new Label();
            m_txtMeasurementRangeValue = new LantariaTextBox();
            m_lblState = new Label();
            m_edbState = new LantariaEnabledDisabledBox();
            tableLayoutPanelOffset = new TableLayoutPanel();
            m_labelOffsetUnit = new Label();
            m_lantariaNumericTextBoxOffset = new LantariaNumericTextBox();
            m_splitter = new NSplitter();
            m_pnlDescription = new NUIPanel();
            m_tableDescription = new TableLayoutPanel();
            m_lblDescription = new Label();
            m_txtDescription = new LantariaRichTextBox();
            m_pnlMain.SuspendLayout();
            m_tableMain.SuspendLayout();
            m_tableLeft.SuspendLayout();
            m_tableSensitivity.SuspendLayout();
            m_tableRight.SuspendLayout();
            ((ISupportInitialize)m_pvxSensorOrientation.Properties).BeginInit();
            tableLayoutPanelOffset.SuspendLayout();
            m_pnlDescription.SuspendLayout();
            m_tableDescription.SuspendLayout();
            SuspendLayout();
            //
            // m_pnlMain
            //
            m_pnlMain.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            m_pnlMain.Controls.Add(m_tableMain);
            resources.ApplyResources(m_pnlMain, nameof(m_pnlMain));
            m_pnlMain.Name = nameof(m_pnlMain);
            m_pnlMain.UseCustomScrollBars = true;
            //
            // m_tableMain
            //
            resources.ApplyResources(m_tableMain, nameof(m_tableMain));
            m_tableMain.Controls.Add(m_lblProcessingBlocks, 0, 2);
            m_tableMain.Controls.Add(m_tblAttachedPoints, 0, 3);
            m_tableMain.Controls.Add(m_tableLeft, 0, 0);
            m_tableMain.Controls.Add(m_tableRight, 2, 0);
            m_tableMain.Name = nameof(m_tableMain);
            //
            // m_lblProcessingBlocks
            //
            resources.ApplyResources(m_lblProcessingBlocks, nameof(m_lblProcessingBlocks));
            m_tableMain.SetColumnSpan(m_lblProcessingBlocks, 3);
            m_lblProcessingBlocks.Name = nameof(m_lblProcessingBlocks);
            //
            // m_tblAttachedPoints
            //
            nTreeListColumn1.Header.Name = resources.GetString("nTreeListColumn1.Header.Name");
            nTreeListColumn1.Header.Text = resources.GetString("nTreeListColumn1.Header.Text");
            nTreeListColumn1.Name = "nTreeListColumn1";
            m_tblAttachedPoints.Columns.AddRange(new NTreeListColumn[] { nTreeListColumn1 });
            m_tableMain.SetColumnSpan(m_tblAttachedPoints, 3);
            resources.ApplyResources(m_tblAttachedPoints, nameof(m_tblAttachedPoints));
            m_tblAttachedPoints.Name = nameof(m_tblAttachedPoints);
            m_tblAttachedPoints.ItemNotify += new NLightUIItemNotifyEventHandler(OnItemNotify);
            //
            // m_tableLeft
            //
            resources.ApplyResources(m_tableLeft, nameof(m_tableLeft));
            m_tableLeft.Controls.Add(m_lblName, 0, 0);
            m_tableLeft.Controls.Add(m_lblInputChannel, 0, 1);
            m_tableLeft.Controls.Add(m_lblSignalOrigin, 0, 2);
            m_tableLeft.Controls.Add(m_lblPhysicalQuantity, 0, 4);
            m_tableLeft.Controls.Add(m_cbxPhysicalQuantity, 1, 4);
            m_tableLeft.Controls.Add(m_txtName, 1, 0);
            m_tableLeft.Controls.Add(m_cbxInputChannel, 1, 1);
            m_tableLeft.Controls.Add(m_cbxSignalOrigin, 1, 2);
            m_tableLeft.Controls.Add(m_lblSensitivity, 0, 7);
            m_tableLeft.Controls.Add(m_tableSensitivity, 1, 7);
            m_tableLeft.Controls.Add(m_lblCoupling, 0, 6);
            m_tableLeft.Controls.Add(m_cbxCoupling, 1, 6);
            m_tableLeft.Controls.Add(m_lblSignalTransmissionMode, 0, 5);
            m_tableLeft.Controls.Add(m_cbxSignalTransmissionMode, 1, 5);
            m_tableLeft.Name = nameof(m_tableLeft);
            //
            // m_lblName
            //
            resources.ApplyResources(m_lblName, nameof(m_lblName));
            m_lblName.Name = nameof(m_lblName);
            //
            // m_lblInputChannel
            //
            resources.ApplyResources(m_lblInputChannel, nameof(m_lblInputChannel));
            m_lblInputChannel.Name = nameof(m_lblInputChannel);
            //
            // m_lblSignalOrigin
            //
            resources.ApplyResources(m_lblSignalOrigin, nameof(m_lblSignalOrigin));
            m_lblSignalOrigin.Name = nameof(m_lblSignalOrigin);
            //
            // m_cbxRawBusRouting
            //
            resources.ApplyResources(m_cbxRawBusRouting, nameof(m_cbxRawBusRouting));
            m_cbxRawBusRouting.DropDownWidth = 0;
            m_cbxRawBusRouting.Editable = false;
            m_cbxRawBusRouting.FieldReadOnly = false;
            m_cbxRawBusRouting.ImageList = null;
            m_cbxRawBusRouting.Name = nameof(m_cbxRawBusRouting);
            m_cbxRawBusRouting.SelectedIndex = -1;
            m_cbxRawBusRouting.SelectedItem = null;
            m_cbxRawBusRouting.SelectedValue = null;
            m_cbxRawBusRouting.Sorted = false;
            m_cbxRawBusRouting.UseAutoDropDownWidth = true;
            m_cbxRawBusRouting.UseAutoFill = true;
            //
            // m_lblPhysicalQuantity
            //
            resources.ApplyResources(m_lblPhysicalQuantity, nameof(m_lblPhysicalQuantity));
            m_lblPhysicalQuantity.Name = nameof(m_lblPhysicalQuantity);
            //
            // m_lblRawBusRouting
            //
            resources.ApplyResources(m_lblRawBusRouting, nameof(m_lblRawBusRouting));
            m_lblRawBusRouting.Name = nameof(m_lblRawBusRouting);
            //
            // m_cbxPhysicalQuantity
            //
            resources.ApplyResources(m_cbxPhysicalQuantity, nameof(m_cbxPhysicalQuantity));
            m_cbxPhysicalQuantity.DropDownWidth = 0;
            m_cbxPhysicalQuantity.Editable = false;
            m_cbxPhysicalQuantity.FieldReadOnly = false;
            m_cbxPhysicalQuantity.ImageList = null;
            m_cbxPhysicalQuantity.Name = nameof(m_cbxPhysicalQuantity);
            m_cbxPhysicalQuantity.SelectedIndex = -1;
            m_cbxPhysicalQuantity.SelectedItem = null;
            m_cbxPhysicalQuantity.SelectedValue = null;
            m_cbxPhysicalQuantity.Sorted = true;
            m_cbxPhysicalQuantity.UseAutoDropDownWidth = true;
            m_cbxPhysicalQuantity.UseAutoFill = true;
            //
            // m_txtName
            //
            resources.ApplyResources(m_txtName, nameof(m_txtName));
            m_txtName.FieldReadOnly = false;
            m_txtName.InformationMessage = "";
            m_txtName.IsForwardNavigation = false;
            m_txtName.Name = nameof(m_txtName);
            m_txtName.NavigationName = null;
            m_txtName.ReadOnly = false;
            m_txtName.ShowNavigation = true;
            m_txtName.UseDefaultLookAndFeel = true;
            m_txtName.UseSystemPasswordChar = false;
            //
            // m_cbxInputChannel
            //
            resources.ApplyResources(m_cbxInputChannel, nameof(m_cbxInputChannel));
            m_cbxInputChannel.DropDownWidth = 0;
            m_cbxInputChannel.Editable = false;
            m_cbxInputChannel.FieldReadOnly = false;
            m_cbxInputChannel.ImageList = null;
            m_cbxInputChannel.Name = nameof(m_cbxInputChannel);
            m_cbxInputChannel.SelectedIndex = -1;
            m_cbxInputChannel.SelectedItem = null;
            m_cbxInputChannel.SelectedValue = null;
            m_cbxInputChannel.Sorted = false;
            m_cbxInputChannel.UseAutoDropDownWidth = true;
            m_cbxInputChannel.UseAutoFill = true;
            //
            // m_cbxSignalOrigin
            //
            resources.ApplyResources(m_cbxSignalOrigin, nameof(m_cbxSignalOrigin));
            m_cbxSignalOrigin.DropDownWidth = 0;
            m_cbxSignalOrigin.Editable = false;
            m_cbxSignalOrigin.FieldReadOnly = false;
            m_cbxSignalOrigin.ImageList = null;
            m_cbxSignalOrigin.Name = nameof(m_cbxSignalOrigin);
            m_cbxSignalOrigin.SelectedIndex = -1;
            m_cbxSignalOrigin.SelectedItem = null;
            m_cbxSignalOrigin.SelectedValue = null;
            m_cbxSignalOrigin.Sorted = false;
            m_cbxSignalOrigin.UseAutoDropDownWidth = true;
            m_cbxSignalOrigin.UseAutoFill = true;
            //
            // m_lblSensitivity
            //
            resources.ApplyResources(m_lblSensitivity, nameof(m_lblSensitivity));
            m_lblSensitivity.Name = nameof(m_lblSensitivity);
            //
            // m_tableSensitivity
            //
            resources.ApplyResources(m_tableSensitivity, nameof(m_tableSensitivity));
            m_tableSensitivity.Controls.Add(m_cbxPhysicalUnit, 3, 0);
            m_tableSensitivity.Controls.Add(m_lblSensitivitySlash, 2, 0);
            m_tableSensitivity.Controls.Add(m_txtSignalSensitivity, 0, 0);
            m_tableSensitivity.Controls.Add(m_cbxElectricalUnit, 1, 0);
            m_tableSensitivity.Name = nameof(m_tableSensitivity);
            //
            // m_cbxPhysicalUnit
            //
            resources.ApplyResources(m_cbxPhysicalUnit, nameof(m_cbxPhysicalUnit));
            m_cbxPhysicalUnit.DropDownWidth = 0;
            m_cbxPhysicalUnit.Editable = false;
            m_cbxPhysicalUnit.FieldReadOnly = false;
            m_cbxPhysicalUnit.ImageList = null;
            m_cbxPhysicalUnit.Name = nameof(m_cbxPhysicalUnit);
            m_cbxPhysicalUnit.SelectedIndex = -1;
            m_cbxPhysicalUnit.SelectedItem = null;
            m_cbxPhysicalUnit.SelectedValue = null;
            m_cbxPhysicalUnit.Sorted = false;
            m_cbxPhysicalUnit.UseAutoDropDownWidth = true;
            m_cbxPhysicalUnit.UseAutoFill = true;
            //
            // m_lblSensitivitySlash
            //
            resources.ApplyResources(m_lblSensitivitySlash, nameof(m_lblSensitivitySlash));
            m_lblSensitivitySlash.Name = nameof(m_lblSensitivitySlash);
            //
            // m_txtSignalSensitivity
            //
            m_txtSignalSensitivity.AllowScientificNotationDisplay = ScientificNotationOption.NoScientificNotation;
            resources.ApplyResources(m_txtSignalSensitivity, nameof(m_txtSignalSensitivity));
            m_txtSignalSensitivity.FieldReadOnly = false;
            m_txtSignalSensitivity.InformationMessage = "";
            m_txtSignalSensitivity.IsForwardNavigation = false;
            m_txtSignalSensitivity.Max = 2147483647D;
            m_txtSignalSensitivity.Min = -2147483648D;
            m_txtSignalSensitivity.Name = nameof(m_txtSignalSensitivity);
            m_txtSignalSensitivity.NavigationName = null;
            m_txtSignalSensitivity.NumericType = NumericType.Single;
            m_txtSignalSensitivity.ReadOnly = false;
            m_txtSignalSensitivity.ShowNavigation = true;
            m_txtSignalSensitivity.UseDefaultLookAndFeel = false;
            m_txtSignalSensitivity.UseSystemPasswordChar = false;
            //
            // m_cbxElectricalUnit
            //
            resources.ApplyResources(m_cbxElectricalUnit, nameof(m_cbxElectricalUnit));
            m_cbxElectricalUnit.DropDownWidth = 0;
            m_cbxElectricalUnit.Editable = false;
            m_cbxElectricalUnit.FieldReadOnly = false;
            m_cbxElectricalUnit.ImageList = null;
            m_cbxElectricalUnit.Name = nameof(m_cbxElectricalUnit);
            m_cbxElectricalUnit.SelectedIndex = -1;
            m_cbxElectricalUnit.SelectedItem = null;
            m_cbxElectricalUnit.SelectedValue = null;
            m_cbxElectricalUnit.Sorted = false;
            m_cbxElectricalUnit.UseAutoDropDownWidth = true;
            m_cbxElectricalUnit.UseAutoFill = true;
            //
            // m_lblCoupling
            //
            resources.ApplyResources(m_lblCoupling, nameof(m_lblCoupling));
            m_lblCoupling.Name = nameof(m_lblCoupling);
            //
            // m_cbxCoupling
            //
            resources.ApplyResources(m_cbxCoupling, nameof(m_cbxCoupling));
            m_cbxCoupling.DropDownWidth = 0;
            m_cbxCoupling.Editable = false;
            m_cbxCoupling.FieldReadOnly = false;
            m_cbxCoupling.ImageList = null;
            m_cbxCoupling.Name = nameof(m_cbxCoupling);
            m_cbxCoupling.SelectedIndex = -1;
            m_cbxCoupling.SelectedItem = null;
            m_cbxCoupling.SelectedValue = null;
            m_cbxCoupling.Sorted = false;
            m_cbxCoupling.UseAutoDropDownWidth = true;
            m_cbxCoupling.UseAutoFill = false;
            //
            // m_lblSignalTransmissionMode
            //
            resources.ApplyResources(m_lblSignalTransmissionMode, nameof(m_lblSignalTransmissionMode));
            m_lblSignalTransmissionMode.Name = nameof(m_lblSignalTransmissionMode);
            //
            // m_cbxSignalTransmissionMode
            //
            resources.ApplyResources(m_cbxSignalTransmissionMode, nameof(m_cbxSignalTransmissionMode));
            m_cbxSignalTransmissionMode.DropDownWidth = 0;
            m_cbxSignalTransmissionMode.Editable = false;
            m_cbxSignalTransmissionMode.FieldReadOnly = false;
            m_cbxSignalTransmissionMode.ImageList = null;
            m_cbxSignalTransmissionMode.Name = nameof(m_cbxSignalTransmissionMode);
            m_cbxSignalTransmissionMode.SelectedIndex = -1;
            m_cbxSignalTransmissionMode.SelectedItem = null;
            m_cbxSignalTransmissionMode.SelectedValue = null;
            m_cbxSignalTransmissionMode.Sorted = false;
            m_cbxSignalTransmissionMode.UseAutoDropDownWidth = true;
            m_cbxSignalTransmissionMode.UseAutoFill = false;
            //
            // m_tableRight
            //
            resources.ApplyResources(m_tableRight, nameof(m_tableRight));
            m_tableRight.Controls.Add(m_labelOffset, 0, 7);
            m_tableRight.Controls.Add(m_lblMeasurementRange, 0, 5);
            m_tableRight.Controls.Add(m_txtInputGain, 1, 2);
            m_tableRight.Controls.Add(m_cbxRawBusRouting, 1, 2);
            m_tableRight.Controls.Add(m_lblRawBusRouting, 0, 2);
            m_tableRight.Controls.Add(m_cbxInputRange, 1, 4);
            m_tableRight.Controls.Add(m_lblInputRange, 0, 4);
            m_tableRight.Controls.Add(m_lblSensorOrientation, 0, 1);
            m_tableRight.Controls.Add(m_pvxSensorOrientation, 1, 1);
            m_tableRight.Controls.Add(m_lblInputGain, 0, 2);
            m_tableRight.Controls.Add(m_txtMeasurementRangeValue, 1, 5);
            m_tableRight.Controls.Add(m_lblState, 0, 0);
            m_tableRight.Controls.Add(m_edbState, 1, 0);
            m_tableRight.Controls.Add(tableLayoutPanelOffset, 1, 7);
            m_tableRight.Name = nameof(m_tableRight);
            //
            // m_labelOffset
            //
            resources.ApplyResources(m_labelOffset, nameof(m_labelOffset));
            m_labelOffset.Name = nameof(m_labelOffset);
            //
            // m_lblMeasurementRange
            //
            resources.ApplyResources(m_lblMeasurementRange, nameof(m_lblMeasurementRange));
            m_lblMeasurementRange.Name = nameof(m_lblMeasurementRange);
            //
            // m_txtInputGain
            //
            m_txtInputGain.AllowScientificNotationDisplay = ScientificNotationOption.NoScientificNotation;
            resources.ApplyResources(m_txtInputGain, nameof(m_txtInputGain));
            m_txtInputGain.FieldReadOnly = false;
            m_txtInputGain.InformationMessage = "";
            m_txtInputGain.IsForwardNavigation = false;
            m_txtInputGain.Max = 2147483647D;
            m_txtInputGain.Min = -2147483648D;
            m_txtInputGain.Name = nameof(m_txtInputGain);
            m_txtInputGain.NavigationName = null;
            m_txtInputGain.NumericType = NumericType.Single;
            m_txtInputGain.ReadOnly = false;
            m_txtInputGain.ShowNavigation = true;
            m_txtInputGain.UseDefaultLookAndFeel = false;
            m_txtInputGain.UseSystemPasswordChar = false;
            //
            // m_cbxInputRange
            //
            resources.ApplyResources(m_cbxInputRange, nameof(m_cbxInputRange));
            m_cbxInputRange.DropDownWidth = 0;
            m_cbxInputRange.Editable = false;
            m_cbxInputRange.FieldReadOnly = false;
            m_cbxInputRange.ImageList = null;
            m_cbxInputRange.Name = nameof(m_cbxInputRange);
            m_cbxInputRange.SelectedIndex = -1;
            m_cbxInputRange.SelectedItem = null;
            m_cbxInputRange.SelectedValue = null;
            m_cbxInputRange.Sorted = false;
            m_cbxInputRange.UseAutoDropDownWidth = true;
            m_cbxInputRange.UseAutoFill = true;
            //
            // m_lblInputRange
            //
            resources.ApplyResources(m_lblInputRange, nameof(m_lblInputRange));
            m_lblInputRange.Name = nameof(m_lblInputRange);
            //
            // m_lblSensorOrientation
            //
            resources.ApplyResources(m_lblSensorOrientation, nameof(m_lblSensorOrientation));
            m_lblSensorOrientation.Name = nameof(m_lblSensorOrientation);
            //
            // m_pvxSensorOrientation
            //
            m_pvxSensorOrientation.AllowScientificNotationDisplay = ScientificNotationOption.NoScientificNotation;
            resources.ApplyResources(m_pvxSensorOrientation, nameof(m_pvxSensorOrientation));
            m_pvxSensorOrientation.HideAngleConventionPart = false;
            m_pvxSensorOrientation.Name = nameof(m_pvxSensorOrientation);
            m_pvxSensorOrientation.PhysicalQuantity = null;
            m_pvxSensorOrientation.TabStop = false;
            m_pvxSensorOrientation.UseDefaultLookAndFeel = false;
            //
            // m_lblInputGain
            //
            resources.ApplyResources(m_lblInputGain, nameof(m_lblInputGain));
            m_lblInputGain.Name = nameof(m_lblInputGain);
            //
            // m_txtMeasurementRangeValue
            //
            resources.ApplyResources(m_txtMeasurementRangeValue, nameof(m_txtMeasurementRangeValue));
            m_txtMeasurementRangeValue.FieldReadOnly = false;
            m_txtMeasurementRangeValue.InformationMessage = "";
            m_txtMeasurementRangeValue.IsForwardNavigation = false;
            m_txtMeasurementRangeValue.Name = nameof(m_txtMeasurementRangeValue);
            m_txtMeasurementRangeValue.NavigationName = null;
            m_txtMeasurementRangeValue.ReadOnly = true;
            m_txtMeasurementRangeValue.ShowNavigation = true;
            m_txtMeasurementRangeValue.TabStop = false;
            m_txtMeasurementRangeValue.UseDefaultLookAndFeel = true;
            m_txtMeasurementRangeValue.UseSystemPasswordChar = false;
            //
            // m_lblState
            //
            resources.ApplyResources(m_lblState, nameof(m_lblState));
            m_lblState.Name = nameof(m_lblState);
            //
            // m_edbState
            //
            resources.ApplyResources(m_edbState, nameof(m_edbState));
            m_edbState.Name = nameof(m_edbState);
            m_edbState.Value = false;
            //
            // tableLayoutPanelOffset
            //
            resources.ApplyResources(tableLayoutPanelOffset, nameof(tableLayoutPanelOffset));
            tableLayoutPanelOffset.Controls.Add(m_labelOffsetUnit, 1, 0);
            tableLayoutPanelOffset.Controls.Add(m_lantariaNumericTextBoxOffset, 0, 0);
            tableLayoutPanelOffset.Name = nameof(tableLayoutPanelOffset);
            //
            // m_labelOffsetUnit
            //
            resources.ApplyResources(m_labelOffsetUnit, nameof(m_labelOffsetUnit));
            m_labelOffsetUnit.Name = nameof(m_labelOffsetUnit);
            //
            // m_lantariaNumericTextBoxOffset
            //
            m_lantariaNumericTextBoxOffset.AllowScientificNotationDisplay = ScientificNotationOption.NoScientificNotation;
            resources.ApplyResources(m_lantariaNumericTextBoxOffset, nameof(m_lantariaNumericTextBoxOffset));
            m_lantariaNumericTextBoxOffset.FieldReadOnly = false;
            m_lantariaNumericTextBoxOffset.InformationMessage = "";
            m_lantariaNumericTextBoxOffset.IsForwardNavigation = false;
            m_lantariaNumericTextBoxOffset.Max = 2147483647D;
            m_lantariaNumericTextBoxOffset.Min = -2147483648D;
            m_lantariaNumericTextBoxOffset.Name = nameof(m_lantariaNumericTextBoxOffset);
            m_lantariaNumericTextBoxOffset.NavigationName = null;
            m_lantariaNumericTextBoxOffset.NumericType = NumericType.Single;
            m_lantariaNumericTextBoxOffset.ReadOnly = false;
            m_lantariaNumericTextBoxOffset.ShowNavigation = true;
            m_lantariaNumericTextBoxOffset.UseDefaultLookAndFeel = false;
            m_lantariaNumericTextBoxOffset.UseSystemPasswordChar = false;
            //
            // m_splitter
            //
            resources.ApplyResources(m_splitter, nameof(m_splitter));
            m_splitter.Name = nameof(m_splitter);
            m_splitter.TabStop = false;
            //
            // m_pnlDescription
            //
            m_pnlDescription.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            m_pnlDescription.Controls.Add(m_tableDescription);
            resources.ApplyResources(m_pnlDescription, nameof(m_pnlDescription));
            m_pnlDescription.Name = nameof(m_pnlDescription);
            m_pnlDescription.UseCustomScrollBars = true;
            //
            // m_tableDescription
            //
            resources.ApplyResources(m_tableDescription, nameof(m_tableDescription));
            m_tableDescription.Controls.Add(m_lblDescription, 0, 0);
            m_tableDescription.Controls.Add(m_txtDescription, 0, 1);
            m_tableDescription.Name = nameof(m_tableDescription);
            //
            // m_lblDescription
            //
            resources.ApplyResources(m_lblDescription, nameof(m_lblDescription));
            m_lblDescription.Name = nameof(m_lblDescription);
            //
            // m_txtDescription
            //
            resources.ApplyResources(m_txtDescription, nameof(m_txtDescription));
            m_txtDescription.HiglightColor = RtfColor.White;
            m_txtDescription.IsCut = false;
            m_txtDescription.Name = nameof(m_txtDescription);
            m_txtDescription.SelectionNumbered = false;
            m_txtDescription.TextColor = RtfColor.Black;
            m_txtDescription.Value = "";
            //
            // DynamicInputChannelPane
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_pnlMain);
            Controls.Add(m_splitter);
            Controls.Add(m_pnlDescription);
            MinimumSize = new Size(650, 500);
            Name = nameof(DynamicInputChannelPane);
            m_pnlMain.ResumeLayout(false);
            m_tableMain.ResumeLayout(false);
            m_tableMain.PerformLayout();
            m_tableLeft.ResumeLayout(false);
            m_tableLeft.PerformLayout();
            m_tableSensitivity.ResumeLayout(false);
            m_tableSensitivity.PerformLayout();
            m_tableRight.ResumeLayout(false);
            m_tableRight.PerformLayout();
            ((ISupportInitialize)m_pvxSensorOrientation.Properties).EndInit();
            tableLayoutPanelOffset.ResumeLayout(false);
            tableLayoutPanelOffset.PerformLayout();
            m_pnlDescription.ResumeLayout(false);
            m_tableDescription.ResumeLayout(false);
            m_tableDescription.PerformLayout();
            ResumeLayout(false);
        }

        #endregion Component Initialization

        #region RawbusBindingInterceptor Class

        /// <summary>
        /// Specific class to manage the controls which modify the 'IsDisabled', 'InputId', 'RawBusRouting' or 'SignalOrigin' properties of the <see cref="XmcDynamicInputChannel"/> object.
        /// Its role is to intercept the changes done by the specified control and to ask the user to confirm his modification in case of risk of RawBus routing error.
        /// </summary>
        /// <remarks>
        /// The related controls are:
        /// <list type="bullet">
        /// <item><description><see cref="m_edbState"/></description></item>
        /// <item><description><see cref="m_cbxInputChannel"/></description></item>
        /// <item><description><see cref="m_cbxSignalOrigin"/></description></item>
        /// <item><description><see cref="m_cbxRawBusRouting"/></description></item>
        /// </list>
        /// </remarks>
        private sealed class RawbusBindingInterceptor : Control, IBindable
        {
            #region Events

            /// <summary>
            /// Raised toward the binder only after a user edit has passed the warning. A cancelled
            /// edit never reaches the channel.
            /// </summary>
            public event BindableValueChangedHandler ValueChanged;

            #endregion Events

            #region Private fields

            /// <summary>
            /// The wrapped control. Its own ValueChanged is consumed here and is not seen by the
            /// binder.
            /// </summary>
            private readonly IBindable _control;
            private readonly DynamicInputChannelPane _pane;
            /// <summary>
            /// When true, every user edit prompts. When false, the prompt appears only if the
            /// channel already routes through RawBus (routing not None or origin not Connector).
            /// </summary>
            private readonly bool _isDirectModifier;

            /// <summary>
            /// The last accepted value, either written by the binder or kept from a confirmed edit.
            /// It is restored into the control on Cancel and reset to null on unbind.
            /// </summary>
            private object _value;
            /// <summary>
            /// Re-entrancy guard. Restoring _control.Value after Cancel may raise the control's
            /// ValueChanged again, and this flag makes that nested call return at once.
            /// </summary>
            private bool _isCallback;

            #endregion Private fields

            #region Constructors

            /// <summary>
            /// A null control or pane throws ArgumentNullException. The subscription lasts for the
            /// interceptor's lifetime.
            /// </summary>
            public RawbusBindingInterceptor(IBindable control, bool isDirectModifier, DynamicInputChannelPane pane)
            {
                _control = control ?? throw new ArgumentNullException(nameof(control));
                _pane = pane ?? throw new ArgumentNullException(nameof(pane));
                _isDirectModifier = isDirectModifier;

                _control.ValueChanged += OnControlValueChanged;
            }

            #endregion Constructors

            #region Public Properties

            /// <summary>
            /// Resolved through the pane on every access, so it always reflects the currently bound
            /// channel.
            /// </summary>
            private XmcDynamicInputChannel InputChannel => _pane.GetObject<XmcDynamicInputChannel>();

            #endregion Public Properties

            #region Private Methods

            /// <summary>
            /// A binder write updates the restore value and the control together, so a later Cancel
            /// returns to the value last loaded.
            /// </summary>
            object IBindable.Value
            {
                set
                {
                    _value = value;
                    _control.Value = value;
                }
            }

            void IBindable.NotifyType(Type type)
            {
                _control.NotifyType(type);
            }

            /// <summary>
            /// The stored value is dropped after the control is unbound, so a following bind starts
            /// without a stale restore value.
            /// </summary>
            void IBindable.OnUnbind()
            {
                _control.OnUnbind();
                _value = null;
            }

            /// <summary>
            /// Because ControlsManager sees the interceptor rather than the control, any change to
            /// the interceptor's Enabled state is copied onto the wrapped control.
            /// </summary>
            protected override void OnEnabledChanged(EventArgs e)
            {
                if (_control is Control control)
                {
                    // Disable the intercepted control when the parent is disabled
                    control.Enabled = Enabled;
                }
            }

            /// <summary>
            /// <para>This method will be called when the user modifies the value in the <see cref="_control"/>
            /// or when the new information is got from the database (and thus call this method again)
            /// So we have this callback variable to deny multiple calls (and thus change the value further)</para>
            /// </summary>
            private void OnControlValueChanged(IBindable sender, BindableValueChangedArgs args)
            {
                // Edits that arrive while the pane is binding or unbinding, or during this
                // handler's own revert, are ignored and not forwarded.
                if (_isCallback || _pane._isBinding)
                {
                    return;
                }

                _isCallback = true;

                // Warn the user about the RawBus routing that may lead to data damage
                try
                {

                    // With no bound channel the edit is neither forwarded nor reverted.
                    if (InputChannel != null)
                    {
                        // Evaluated on the channel's state before the edit is forwarded, so for an
                        // indirect modifier the prompt depends on the routing in effect before the
                        // change.
                        bool isSignalOriginRawBus = InputChannel.RawBusRouting != XmcDynamicInputChannelRawBusRouting.None
                                                    || InputChannel.SignalOrigin != XmcDynamicInputChannelSignalOrigin.Connector;

                        // The static ShowWarning flag can switch the dialog off entirely; the edit
                        // is then accepted without asking.
                        if ((_isDirectModifier || isSignalOriginRawBus) && RawbusWarningMessageBox.ShowWarning)
                        {
                            RawbusWarningMessageBox dialog = new RawbusWarningMessageBox();
                            // On Cancel the control is set back to the last accepted value and
                            // ValueChanged is not raised, so the channel keeps its old value.
                            if (dialog.ShowDialog(_pane) == DialogResult.Cancel)
                            {
                                _control.Value = _value;
                                return;
                            }
                        }

                        _value = args.Value;
                        ValueChanged?.Invoke(this, args);
                    }
                }
                finally
                {
                    // Runs on the early Cancel return and on exceptions too, so the guard never
                    // stays set and later edits are still handled.
                    _isCallback = false;
                }
            }

            #endregion Private Methods
        }
        #endregion RawbusBindingInterceptor Class
    }
}
