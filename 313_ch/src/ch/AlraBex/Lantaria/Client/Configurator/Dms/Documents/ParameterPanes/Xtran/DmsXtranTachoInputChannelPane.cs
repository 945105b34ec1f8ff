/*
 * Edits one tacho input channel: its name, description, state, sensor orientation, signal
 * transmission mode, tooth count, sensor power supply, sensor OK check and software debounce
 * filter settings. The constructor builds the controls and fills the fixed choice lists and units.
 * RegisterControls ties each editor to a property of the channel type. BindParameters fetches the
 * channel, binds the sensor check sub-control and lists the module's processing blocks fed by this
 * channel, with each row bound to live names. UnbindParameters undoes those row bindings and
 * empties the list. The derived debounce time is recomputed when any of three filter inputs
 * changes, and the filter fields show only while the filter toggle is on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.AccessRights;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    public class DmsXtranTachoInputChannelPane : ParameterBasePane
    {
        #region Fields

        /// <summary>
        /// Set by BindParameters and read by UpdateDebounceTime. It stays null until the first
        /// bind, and the null-conditional read there turns that into empty text.
        /// </summary>
        private DmsXtranTachoInputChannel _inputChannel;
        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlMain;
        private System.Windows.Forms.TableLayoutPanel m_tableMain;
        private Nevron.UI.WinForm.Controls.NTreeList m_tblAttachedProcessingBlocks;
        private Nevron.UI.WinForm.Controls.NTreeListColumn _colProcessingBlockName;
        private Nevron.UI.WinForm.Controls.NTreeListColumn _colProcessingBlockType;
        private System.Windows.Forms.TableLayoutPanel m_tableLeft;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.Label m_lblSignalTransmissionMode;
        private LantariaComboBox m_cbxSignalTransmissionMode;
        private LantariaTextBox m_txtName;
        private System.Windows.Forms.TableLayoutPanel m_tableRight;
        private LantariaEnabledDisabledBox m_edbState;
        private System.Windows.Forms.Label _lblSensorOrientation;
        private LantariaPhysicalValueBox m_pvxSensorOrientation;
        private System.Windows.Forms.Label m_lblState;
        private System.Windows.Forms.TableLayoutPanel m_tableDescription;
        private System.Windows.Forms.Label m_lblDescription;
        private LantariaRichTextBox m_txtDescription;
        private DmsSensorOkCheckSetup m_sensorOkCheckSetup;
        private LantariaNumericTextBox m_ntxtNumberOfTeeth;
        private System.Windows.Forms.Label m_lblNumberOfTeeth;
        private LantariaComboBox m_cbxSensorPowerSupply;
        private System.Windows.Forms.Label m_lblSensorPowerSupply;
        private Nevron.UI.WinForm.Controls.NSplitter m_splitter;
        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlDescription;
        private System.Windows.Forms.Label m_lblProcessingBlocks;
        private LantariaEnabledDisabledBox _edbDebounceFilterState;
        private System.Windows.Forms.Label _lblDebounceFilterState;
        private System.Windows.Forms.Label _lblShaftCircumference;
        private System.Windows.Forms.Label _lblShaftProjectionOrNotchLength;
        private System.Windows.Forms.Label _lblFastestMeasurableSpeed;
        private System.Windows.Forms.Label _lblDebounceTime;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox _txtDebounceTime;
        private DevExpress.XtraEditors.LabelControl _labelControlDebounceFilterHelpImage;
        private LantariaPhysicalValueBox _pvbShaftCircumference;
        private LantariaPhysicalValueBox _pvbShaftProjectionOrNotchLength;
        private LantariaPhysicalValueBox _pvbFastestMeasurableSpeed;

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters. InitializeColumns reads columns that InitializeComponent creates. The
        /// last call hides the filter fields, because the designer starts the filter toggle at
        /// false.
        /// </summary>
        public DmsXtranTachoInputChannelPane()
        {
            InitializeComponent();
            InitializeColumns();
            PopulateSensorPowerSupplyComboBox();
            PopulateSignalTransmissionMode();
            PopulatePhysicalQuantities();
            UpdateDebounceFilterVisibility();
        }

        #endregion

        #region Parameter Panel base implementation

        protected override void BindParameters()
        {
            // Fetched here so that UpdateDebounceTime, called at the end of this method and from
            // the value-changed handlers, can read the channel's DebounceTime.
            _inputChannel = GetObject<DmsXtranTachoInputChannel>();

            m_sensorOkCheckSetup.Bind(_inputChannel);

            // Looked up by name on every bind, unlike the filter boxes, whose quantities are fixed
            // once in the constructor.
            m_pvxSensorOrientation.PhysicalQuantity = PhysicalQuantity.Get("SensorOrientationEvRange");

            var processingBlockList = new List<DmsXtranProcessingBlock>();
            // The call fills the list passed in rather than returning one. All of the module's
            // blocks are then filtered below.
            _inputChannel.Module.GetProcessingBlocks(processingBlockList, null);

            // Keeps only blocks whose InputChannel compares equal to the bound channel, so the
            // list shows what this channel feeds.
            foreach (var pb in processingBlockList.Where(p => p.InputChannel == _inputChannel))
            {
                var node = ConfiguratorTreeFactory.GetMainHierarchicalNode(pb, Node.View);

                // A block with no main tree node in the current view is left out of the list.
                if (node != null)
                {
                    AddProcessingBlock(node);
                }
            }

            // Refreshed once here because the channel was null when the constructor ran.
            UpdateDebounceTime();

            base.BindParameters();
        }

        protected override void UnbindParameters()
        {
            // The base runs first here, the reverse of BindParameters, where it runs last. The
            // channel is then fetched again through GetObject, not through the field.
            base.UnbindParameters();

            var inputChannel = GetObject<DmsXtranTachoInputChannel>();
            m_sensorOkCheckSetup.Unbind(inputChannel);

            // Each name sub-item was bound to its block's FriendlyName in AddProcessingBlock, and
            // each type sub-item to the FriendlyName of the block's type. They are found again
            // through their column and the tree node stored in the row's Tag.
            foreach (Nevron.UI.WinForm.Controls.NTreeListNode node in m_tblAttachedProcessingBlocks.Nodes)
            {
                foreach (Nevron.UI.WinForm.Controls.NTreeListNodeSubItem subItem in node.SubItems)
                {
                    if (subItem.Column == _colProcessingBlockName)
                    {
                        // Rows whose Tag is not a tree node holding a processing block are
                        // skipped, so their sub-items stay bound.
                        if ((node.Tag as IHierarchicalTreeNode)?.Object is DmsXtranProcessingBlock pb)
                        {
                            // The cast relies on every sub-item having been created as a
                            // LantariaTreeListNodeStringSubItem in AddProcessingBlock.
                            Binder.Unbind(pb, "FriendlyName", (LantariaTreeListNodeStringSubItem)subItem);
                        }
                    }
                    else if (subItem.Column == _colProcessingBlockType)
                    {
                        if ((node.Tag as IHierarchicalTreeNode)?.Object is DmsXtranProcessingBlock pb)
                        {
                            Binder.Unbind(((IConfigurationNode)pb).Type, "FriendlyName", (LantariaTreeListNodeStringSubItem)subItem);
                        }
                    }
                }
            }

            // Cleared only after every sub-item is unbound, so the next bind starts from an empty
            // list and rows do not pile up.
            m_tblAttachedProcessingBlocks.Nodes.Clear();
        }

        #endregion

        #region Control database implementation

        /// <summary>
        /// Each control is matched to a property name of the channel type, read-write, with the
        /// roles allowed to edit it. The sensor check sub-control registers its own controls last.
        /// </summary>
        protected override void RegisterControls()
        {
            var type = typeof(DmsXtranTachoInputChannel);

            ControlsManager.RegisterControl(m_txtName, "FriendlyName", type, BindingType.ReadWrite, LantariaRole.Service);
            ControlsManager.RegisterControl(m_txtDescription, "Description", type, BindingType.ReadWrite, LantariaRole.Service);
            // Among the registrations in this method, only State also lists SystemOperator besides
            // Service.
            ControlsManager.RegisterControl(m_edbState, "State", type, BindingType.ReadWrite, LantariaRole.Service, LantariaRole.SystemOperator);
            ControlsManager.RegisterControl(m_pvxSensorOrientation, "SensorOrientationEvRange", type, BindingType.ReadWrite, LantariaRole.Service);
            ControlsManager.RegisterControl(m_cbxSignalTransmissionMode, "SignalTransmissionMode", type, BindingType.ReadWrite, LantariaRole.Service);
            ControlsManager.RegisterControl(m_ntxtNumberOfTeeth, "NumberOfTeeth", type, BindingType.ReadWrite, LantariaRole.Service);
            ControlsManager.RegisterControl(m_cbxSensorPowerSupply, "AuxiliaryInputSensorPowerSupply", type, BindingType.ReadWrite, LantariaRole.Service);
            ControlsManager.RegisterControl(_edbDebounceFilterState, "IsSoftwareFilterEnabled", type, BindingType.ReadWrite, LantariaRole.Service);
            ControlsManager.RegisterControl(_pvbShaftCircumference, "SystemSoftwareFilterShaftCircumference", type, BindingType.ReadWrite, LantariaRole.Service);
            // The notch/projection box is registered under the property
            // "SystemSoftwareFilterShaftLength", whose name differs from the control's.
            ControlsManager.RegisterControl(_pvbShaftProjectionOrNotchLength, "SystemSoftwareFilterShaftLength", type, BindingType.ReadWrite, LantariaRole.Service);
            ControlsManager.RegisterControl(_pvbFastestMeasurableSpeed, "SystemSoftwareFilterFastestMeasurableSpeed", type, BindingType.ReadWrite, LantariaRole.Service);

            m_sensorOkCheckSetup.RegisterControls(ControlsManager, type);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Index 0 and 1 follow the AddRange order in InitializeComponent (name, then type).
        /// AddProcessingBlock and UnbindParameters match sub-items through these references.
        /// </summary>
        private void InitializeColumns()
        {
            _colProcessingBlockName = m_tblAttachedProcessingBlocks.Columns[0];
            _colProcessingBlockType = m_tblAttachedProcessingBlocks.Columns[1];
        }

        private void PopulateSensorPowerSupplyComboBox()
        {
            // Only these three supplies are offered, in this order. Each item shows localized text
            // and carries the enum value in its Tag.
            var availableAuxiliaryInputSensorPowerSupplies = new[] {
                DmsXtranAuxiliaryInputSensorPowerSupply.Disabled,
                DmsXtranAuxiliaryInputSensorPowerSupply.VoltagePlus24V,
                DmsXtranAuxiliaryInputSensorPowerSupply.VoltageMinus24V
            };

            foreach (var powerSupply in availableAuxiliaryInputSensorPowerSupplies)
            {
                var item = new Nevron.UI.WinForm.Controls.NListBoxItem
                {
                    Text = powerSupply.ToLocalizedString(),
                    Tag = powerSupply
                };

                m_cbxSensorPowerSupply.ListBoxItems.Add(item);
            }
        }

        private void PopulatePhysicalQuantities()
        {
            // Both shaft sizes use Distance. The speed box below uses RotationSpeed.
            _pvbShaftCircumference.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Distance;
            _pvbShaftProjectionOrNotchLength.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Distance;
            _pvbFastestMeasurableSpeed.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.RotationSpeed;
        }

        /// <summary>
        /// Precondition: processingBlockNode.Object must be a DmsXtranProcessingBlock, or the cast
        /// throws. The row's Tag keeps the tree node so that OnItemNotify can activate it and
        /// UnbindParameters can find the block again. The two Bind calls must stay mirrored by the
        /// Unbind calls there.
        /// </summary>
        private void AddProcessingBlock(IHierarchicalTreeNode processingBlockNode)
        {
            var pb = (DmsXtranProcessingBlock)processingBlockNode.Object;
            var node = new Nevron.UI.WinForm.Controls.NTreeListNode
            {
                Tag = processingBlockNode,

            };

            var friendlyNameSubItem = new LantariaTreeListNodeStringSubItem() { Column = _colProcessingBlockName };

            var typeSubItem = new LantariaTreeListNodeStringSubItem() { Column = _colProcessingBlockType };

            Binder.Bind(pb, "FriendlyName", friendlyNameSubItem);
            Binder.Bind(((IConfigurationNode)pb).Type, "FriendlyName", typeSubItem);

            node.SubItems.AddRange(new LantariaTreeListNodeStringSubItem[] { friendlyNameSubItem, typeSubItem });

            m_tblAttachedProcessingBlocks.Nodes.Add(node);
        }

        private void PopulateSignalTransmissionMode()
        {
            // Takes the choices from the shared static list on DmsXtranInputChannel, in its order,
            // with the localized text shown and the value kept in the Tag.
            foreach (var signalTransmissionMode in DmsXtranInputChannel.AvailableSignalTransmissionModes)
            {
                var item = new Nevron.UI.WinForm.Controls.NListBoxItem
                {
                    Text = signalTransmissionMode.ToLocalizedString(),
                    Tag = signalTransmissionMode
                };

                m_cbxSignalTransmissionMode.ListBoxItems.Add(item);
            }
        }

        #endregion

        #region Event handlers

        private void OnItemNotify(object sender, Nevron.UI.WinForm.Controls.NLightUIItemNotifyData data)
        {
            // Only notify code 15 is handled. For it, a row whose Tag holds a tree node has that
            // node activated, so the user moves to the processing block.
            if (data.NotifyCode == 15)
            {
                if (data.Sender is Nevron.UI.WinForm.Controls.NTreeListNode node)
                {
                    if (node.Tag is IHierarchicalTreeNode panel)
                    {
                        panel.ActivateNode();
                    }
                }
            }
        }

        private void OnShaftCircumferenceValueChanged(object sender, EventArgs e)
        {
            UpdateDebounceTime();
        }

        private void OnShaftProjectionOrNotchLengthValueChanged(object sender, EventArgs e)
        {
            UpdateDebounceTime();
        }

        private void OnFastestMeasurableSpeedValueChanged(object sender, EventArgs e)
        {
            UpdateDebounceTime();
        }

        /// <summary>
        /// Shows the channel's DebounceTime in milliseconds. If no channel is bound or DebounceTime
        /// is null, the box is emptied. The box is display-only: the designer disables it and it is
        /// not registered with ControlsManager.
        /// </summary>
        private void UpdateDebounceTime()
        {
            _txtDebounceTime.Text = _inputChannel?.DebounceTime?.ConvertTo(SystemUnitsProvider.Units.Millisecond).ToString() ?? string.Empty;
        }

        private void OnDebounceFilterStateValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            UpdateDebounceFilterVisibility();
        }

        /// <summary>
        /// All eight filter inputs, labels and the debounce result follow the toggle value. The
        /// toggle itself, its label and the help image always stay visible.
        /// </summary>
        private void UpdateDebounceFilterVisibility()
        {
            var isVisible = _edbDebounceFilterState.Value;
            _lblShaftCircumference.Visible = isVisible;
            _lblShaftProjectionOrNotchLength.Visible = isVisible;
            _lblFastestMeasurableSpeed.Visible = isVisible;
            _lblDebounceTime.Visible = isVisible;
            _txtDebounceTime.Visible = isVisible;
            _pvbShaftCircumference.Visible = isVisible;
            _pvbShaftProjectionOrNotchLength.Visible = isVisible;
            _pvbFastestMeasurableSpeed.Visible = isVisible;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, and only if it was created. The
            // base class always gets the call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: m_pnlMain fills the pane, with the splitter and description panel docked to the
        /// bottom. The processing block list spans all three main columns in the row that takes the
        /// spare height. The three filter value boxes and the filter toggle get their change
        /// handlers here, and the list's ItemNotify goes to OnItemNotify.
        /// </summary>
        private void InitializeComponent()
        {
            Nevron.UI.WinForm.Controls.NTreeListColumn nameColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            Nevron.UI.WinForm.Controls.NTreeListColumn typeColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            this.m_pnlMain = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblProcessingBlocks = new System.Windows.Forms.Label();
            this.m_tblAttachedProcessingBlocks = new Nevron.UI.WinForm.Controls.NTreeList();
            this.m_tableLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxSensorPowerSupply = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblSensorPowerSupply = new System.Windows.Forms.Label();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_lblSignalTransmissionMode = new System.Windows.Forms.Label();
            this.m_cbxSignalTransmissionMode = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_tableRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_ntxtNumberOfTeeth = new ch.AlraBex.Lantaria.Controls.LantariaNumericTextBox();
            this.m_lblNumberOfTeeth = new System.Windows.Forms.Label();
            this._labelControlDebounceFilterHelpImage = new DevExpress.XtraEditors.LabelControl();
            this._lblDebounceFilterState = new System.Windows.Forms.Label();
            this._lblShaftCircumference = new System.Windows.Forms.Label();
            this._lblShaftProjectionOrNotchLength = new System.Windows.Forms.Label();
            this._lblFastestMeasurableSpeed = new System.Windows.Forms.Label();
            this._lblDebounceTime = new System.Windows.Forms.Label();
            this._txtDebounceTime = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this._pvbShaftCircumference = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this._pvbShaftProjectionOrNotchLength = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this._pvbFastestMeasurableSpeed = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this._edbDebounceFilterState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this._lblSensorOrientation = new System.Windows.Forms.Label();
            this.m_pvxSensorOrientation = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_lblState = new System.Windows.Forms.Label();
            this.m_sensorOkCheckSetup = new ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsSensorOkCheckSetup();
            this.m_tableDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDescription = new System.Windows.Forms.Label();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            this.m_splitter = new Nevron.UI.WinForm.Controls.NSplitter();
            this.m_pnlDescription = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_pnlMain.SuspendLayout();
            this.m_tableMain.SuspendLayout();
            this.m_tableLeft.SuspendLayout();
            this.m_tableRight.SuspendLayout();
            this.m_tableDescription.SuspendLayout();
            this.m_pnlDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pvbShaftCircumference.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pvbShaftProjectionOrNotchLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pvbFastestMeasurableSpeed.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_pnlMain
            // 
            this.m_pnlMain.Border.Style = Nevron.UI.BorderStyle3D.Sunken1;
            this.m_pnlMain.Controls.Add(this.m_tableMain);
            this.m_pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlMain.Location = new System.Drawing.Point(0, 0);
            this.m_pnlMain.Name = "m_pnlMain";
            this.m_pnlMain.Padding = new System.Windows.Forms.Padding(10);
            this.m_pnlMain.Size = new System.Drawing.Size(587, 382);
            this.m_pnlMain.TabIndex = 2;
            this.m_pnlMain.Text = "m_pnlBase";
            // 
            // m_tableMain
            // 
            this.m_tableMain.ColumnCount = 3;
            this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableMain.Controls.Add(this.m_lblProcessingBlocks, 0, 4);
            this.m_tableMain.Controls.Add(this.m_tblAttachedProcessingBlocks, 0, 5);
            this.m_tableMain.Controls.Add(this.m_tableLeft, 0, 0);
            this.m_tableMain.Controls.Add(this.m_tableRight, 2, 0);
            this.m_tableMain.Controls.Add(this.m_sensorOkCheckSetup, 0, 2);
            this.m_tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableMain.Name = "m_tableMain";
            this.m_tableMain.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.m_tableMain.RowCount = 7;
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableMain.Size = new System.Drawing.Size(587, 382);
            this.m_tableMain.TabIndex = 0;
            // 
            // m_lblProcessingBlocks
            // 
            this.m_lblProcessingBlocks.AutoSize = true;
            this.m_tableMain.SetColumnSpan(this.m_lblProcessingBlocks, 3);
            this.m_lblProcessingBlocks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblProcessingBlocks.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblProcessingBlocks.Location = new System.Drawing.Point(13, 260);
            this.m_lblProcessingBlocks.Name = "m_lblProcessingBlocks";
            this.m_lblProcessingBlocks.Size = new System.Drawing.Size(561, 24);
            this.m_lblProcessingBlocks.TabIndex = 32;
            this.m_lblProcessingBlocks.Text = "m_lblProcessingBlocks";
            this.m_lblProcessingBlocks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tblAttachedProcessingBlocks
            // 
            nameColumn.Header.Name = null;
            nameColumn.Header.Text = "LISTHEADER_NAME";
            nameColumn.Name = "LISTHEADER_NAME";
            typeColumn.Header.Name = null;
            typeColumn.Header.Text = "LISTHEADER_TYPE";
            typeColumn.Name = "LISTHEADER_TYPE";
            this.m_tblAttachedProcessingBlocks.Columns.AddRange(new Nevron.UI.WinForm.Controls.NTreeListColumn[] {
            nameColumn,
            typeColumn});
            this.m_tableMain.SetColumnSpan(this.m_tblAttachedProcessingBlocks, 3);
            this.m_tblAttachedProcessingBlocks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblAttachedProcessingBlocks.Location = new System.Drawing.Point(13, 287);
            this.m_tblAttachedProcessingBlocks.Name = "m_tblAttachedProcessingBlocks";
            this.m_tblAttachedProcessingBlocks.Size = new System.Drawing.Size(561, 72);
            this.m_tblAttachedProcessingBlocks.TabIndex = 27;
            this.m_tblAttachedProcessingBlocks.Text = "nTreeList1";
            this.m_tblAttachedProcessingBlocks.ItemNotify += new Nevron.UI.WinForm.Controls.NLightUIItemNotifyEventHandler(this.OnItemNotify);
            // 
            // m_tableLeft
            // 
            this.m_tableLeft.ColumnCount = 2;
            this.m_tableLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLeft.Controls.Add(this.m_cbxSensorPowerSupply, 1, 5);
            this.m_tableLeft.Controls.Add(this.m_lblSensorPowerSupply, 0, 5);
            this.m_tableLeft.Controls.Add(this.m_lblName, 0, 0);
            this.m_tableLeft.Controls.Add(this.m_lblSignalTransmissionMode, 0, 3);
            this.m_tableLeft.Controls.Add(this.m_cbxSignalTransmissionMode, 1, 3);
            this.m_tableLeft.Controls.Add(this.m_txtName, 1, 0);
            this.m_tableLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLeft.Location = new System.Drawing.Point(10, 10);
            this.m_tableLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLeft.Name = "m_tableLeft";
            this.m_tableLeft.RowCount = 7;
            this.m_tableLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLeft.Size = new System.Drawing.Size(273, 136);
            this.m_tableLeft.TabIndex = 28;
            // 
            // m_cbxSensorPowerSupply
            // 
            this.m_cbxSensorPowerSupply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxSensorPowerSupply.DropDownWidth = 0;
            this.m_cbxSensorPowerSupply.Editable = false;
            this.m_cbxSensorPowerSupply.FieldReadOnly = false;
            this.m_cbxSensorPowerSupply.ImageList = null;
            this.m_cbxSensorPowerSupply.Location = new System.Drawing.Point(141, 115);
            this.m_cbxSensorPowerSupply.Margin = new System.Windows.Forms.Padding(2, 3, 2, 1);
            this.m_cbxSensorPowerSupply.Name = "m_cbxSensorPowerSupply";
            this.m_cbxSensorPowerSupply.SelectedIndex = -1;
            this.m_cbxSensorPowerSupply.SelectedItem = null;
            this.m_cbxSensorPowerSupply.SelectedValue = null;
            this.m_cbxSensorPowerSupply.Size = new System.Drawing.Size(130, 20);
            this.m_cbxSensorPowerSupply.Sorted = false;
            this.m_cbxSensorPowerSupply.TabIndex = 28;
            this.m_cbxSensorPowerSupply.UseAutoDropDownWidth = true;
            this.m_cbxSensorPowerSupply.UseAutoFill = true;
            // 
            // m_lblSensorPowerSupply
            // 
            this.m_lblSensorPowerSupply.AutoSize = true;
            this.m_lblSensorPowerSupply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSensorPowerSupply.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblSensorPowerSupply.Location = new System.Drawing.Point(3, 112);
            this.m_lblSensorPowerSupply.Name = "m_lblSensorPowerSupply";
            this.m_lblSensorPowerSupply.Size = new System.Drawing.Size(133, 24);
            this.m_lblSensorPowerSupply.TabIndex = 27;
            this.m_lblSensorPowerSupply.Text = "LBL_SENSOR_POWER_SUPPLY";
            this.m_lblSensorPowerSupply.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblName.Location = new System.Drawing.Point(3, 0);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(133, 24);
            this.m_lblName.TabIndex = 0;
            this.m_lblName.Text = "m_lblName";
            this.m_lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblSignalTransmissionMode
            // 
            this.m_lblSignalTransmissionMode.AutoSize = true;
            this.m_lblSignalTransmissionMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSignalTransmissionMode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblSignalTransmissionMode.Location = new System.Drawing.Point(3, 68);
            this.m_lblSignalTransmissionMode.Name = "m_lblSignalTransmissionMode";
            this.m_lblSignalTransmissionMode.Size = new System.Drawing.Size(133, 24);
            this.m_lblSignalTransmissionMode.TabIndex = 19;
            this.m_lblSignalTransmissionMode.Text = "LBL_SIGNAL_TRANSMISSION_MODE";
            this.m_lblSignalTransmissionMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbxSignalTransmissionMode
            // 
            this.m_cbxSignalTransmissionMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxSignalTransmissionMode.DropDownWidth = 0;
            this.m_cbxSignalTransmissionMode.Editable = false;
            this.m_cbxSignalTransmissionMode.FieldReadOnly = false;
            this.m_cbxSignalTransmissionMode.ImageList = null;
            this.m_cbxSignalTransmissionMode.Location = new System.Drawing.Point(141, 71);
            this.m_cbxSignalTransmissionMode.Margin = new System.Windows.Forms.Padding(2, 3, 2, 1);
            this.m_cbxSignalTransmissionMode.Name = "m_cbxSignalTransmissionMode";
            this.m_cbxSignalTransmissionMode.SelectedIndex = -1;
            this.m_cbxSignalTransmissionMode.SelectedItem = null;
            this.m_cbxSignalTransmissionMode.SelectedValue = null;
            this.m_cbxSignalTransmissionMode.Size = new System.Drawing.Size(130, 20);
            this.m_cbxSignalTransmissionMode.Sorted = false;
            this.m_cbxSignalTransmissionMode.TabIndex = 20;
            this.m_cbxSignalTransmissionMode.UseAutoDropDownWidth = true;
            this.m_cbxSignalTransmissionMode.UseAutoFill = false;
            // 
            // m_txtName
            // 
            this.m_txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtName.Enabled = true;
            this.m_txtName.FieldReadOnly = false;
            this.m_txtName.InformationMessage = "";
            this.m_txtName.IsForwardNavigation = false;
            this.m_txtName.Location = new System.Drawing.Point(142, 3);
            this.m_txtName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.NavigationName = null;
            this.m_txtName.ReadOnly = false;
            this.m_txtName.ShowNavigation = true;
            this.m_txtName.Size = new System.Drawing.Size(128, 20);
            this.m_txtName.TabIndex = 1;
            this.m_txtName.UseSystemPasswordChar = false;
            // 
            // m_tableRight
            // 
            this.m_tableRight.ColumnCount = 3;
            this.m_tableRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 145F));
            this.m_tableRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.m_tableRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableRight.Controls.Add(this.m_ntxtNumberOfTeeth, 2, 3);
            this.m_tableRight.Controls.Add(this.m_lblNumberOfTeeth, 0, 3);
            this.m_tableRight.Controls.Add(this._lblDebounceFilterState, 0, 4);
            this.m_tableRight.Controls.Add(this._labelControlDebounceFilterHelpImage, 1, 4);
            this.m_tableRight.Controls.Add(this._edbDebounceFilterState, 2, 4);
            this.m_tableRight.Controls.Add(this._lblShaftCircumference, 0, 5);
            this.m_tableRight.Controls.Add(this._pvbShaftCircumference, 2, 5);
            this.m_tableRight.Controls.Add(this._lblShaftProjectionOrNotchLength, 0, 6);
            this.m_tableRight.Controls.Add(this._pvbShaftProjectionOrNotchLength, 2, 6);
            this.m_tableRight.Controls.Add(this._lblFastestMeasurableSpeed, 0, 7);
            this.m_tableRight.Controls.Add(this._pvbFastestMeasurableSpeed, 2, 7);
            this.m_tableRight.Controls.Add(this._lblDebounceTime, 0, 8);
            this.m_tableRight.Controls.Add(this._txtDebounceTime, 2, 8);
            this.m_tableRight.Controls.Add(this.m_edbState, 2, 0);
            this.m_tableRight.Controls.Add(this._lblSensorOrientation, 0, 1);
            this.m_tableRight.Controls.Add(this.m_pvxSensorOrientation, 2, 1);
            this.m_tableRight.Controls.Add(this.m_lblState, 0, 0);
            this.m_tableRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableRight.Location = new System.Drawing.Point(303, 10);
            this.m_tableRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableRight.Name = "m_tableRight";
            this.m_tableRight.RowCount = 10;
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableRight.Size = new System.Drawing.Size(274, 136);
            this.m_tableRight.TabIndex = 29;
            // 
            // m_ntxtNumberOfTeeth
            // 
            this.m_ntxtNumberOfTeeth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ntxtNumberOfTeeth.Enabled = true;
            this.m_ntxtNumberOfTeeth.FieldReadOnly = false;
            this.m_ntxtNumberOfTeeth.InformationMessage = "";
            this.m_ntxtNumberOfTeeth.IsForwardNavigation = false;
            this.m_ntxtNumberOfTeeth.Location = new System.Drawing.Point(106, 71);
            this.m_ntxtNumberOfTeeth.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.m_ntxtNumberOfTeeth.Max = 3.4028234663852886E+38D;
            this.m_ntxtNumberOfTeeth.Min = -3.4028234663852886E+38D;
            this.m_ntxtNumberOfTeeth.Name = "m_ntxtNumberOfTeeth";
            this.m_ntxtNumberOfTeeth.NavigationName = null;
            this.m_ntxtNumberOfTeeth.NumericType = ch.AlraBex.Lantaria.Controls.NumericType.Int32;
            this.m_ntxtNumberOfTeeth.ReadOnly = false;
            this.m_ntxtNumberOfTeeth.ShowNavigation = true;
            this.m_ntxtNumberOfTeeth.Size = new System.Drawing.Size(165, 20);
            this.m_ntxtNumberOfTeeth.TabIndex = 24;
            this.m_ntxtNumberOfTeeth.UseSystemPasswordChar = false;
            // 
            // m_lblNumberOfTeeth
            // 
            this.m_lblNumberOfTeeth.AutoSize = true;
            this.m_tableRight.SetColumnSpan(this.m_lblNumberOfTeeth, 2);
            this.m_lblNumberOfTeeth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblNumberOfTeeth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblNumberOfTeeth.Location = new System.Drawing.Point(3, 68);
            this.m_lblNumberOfTeeth.Name = "m_lblNumberOfTeeth";
            this.m_lblNumberOfTeeth.Size = new System.Drawing.Size(97, 24);
            this.m_lblNumberOfTeeth.TabIndex = 23;
            this.m_lblNumberOfTeeth.Text = "LBL_NUMBER_OF_TEETH";
            this.m_lblNumberOfTeeth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelControlDebounceFilterHelpImage
            // 
            this._labelControlDebounceFilterHelpImage.Appearance.Image = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.img_help;
            this._labelControlDebounceFilterHelpImage.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._labelControlDebounceFilterHelpImage.Appearance.Options.UseImage = true;
            this._labelControlDebounceFilterHelpImage.Appearance.Options.UseImageAlign = true;
            this._labelControlDebounceFilterHelpImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labelControlDebounceFilterHelpImage.Location = new System.Drawing.Point(124, 59);
            this._labelControlDebounceFilterHelpImage.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this._labelControlDebounceFilterHelpImage.Name = "_labelControlDebounceFilterHelpImage";
            this._labelControlDebounceFilterHelpImage.Size = new System.Drawing.Size(20, 22);
            this._labelControlDebounceFilterHelpImage.TabIndex = 36;
            this._labelControlDebounceFilterHelpImage.ToolTip = "DEBOUNCE_FILTER_HELP";
            // 
            // _lblDebounceFilterState
            // 
            this._lblDebounceFilterState.AutoSize = true;
            this._lblDebounceFilterState.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblDebounceFilterState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._lblDebounceFilterState.Location = new System.Drawing.Point(3, 68);
            this._lblDebounceFilterState.Name = "_lblDebounceFilterState";
            this._lblDebounceFilterState.Size = new System.Drawing.Size(97, 24);
            this._lblDebounceFilterState.TabIndex = 23;
            this._lblDebounceFilterState.Text = "LBL_DEBOUNCE_FILTER_STATE";
            this._lblDebounceFilterState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblShaftCircumference
            // 
            this._lblShaftCircumference.AutoSize = true;
            this.m_tableRight.SetColumnSpan(this._lblShaftCircumference, 2);
            this._lblShaftCircumference.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblShaftCircumference.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._lblShaftCircumference.Location = new System.Drawing.Point(3, 68);
            this._lblShaftCircumference.Name = "_lblShaftCircumference";
            this._lblShaftCircumference.Size = new System.Drawing.Size(97, 24);
            this._lblShaftCircumference.TabIndex = 23;
            this._lblShaftCircumference.Text = "LBL_SHAFT_CIRCUMFERENCE";
            this._lblShaftCircumference.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblShaftProjectionOrNotchLength
            // 
            this._lblShaftProjectionOrNotchLength.AutoSize = true;
            this.m_tableRight.SetColumnSpan(this._lblShaftProjectionOrNotchLength, 2);
            this._lblShaftProjectionOrNotchLength.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblShaftProjectionOrNotchLength.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._lblShaftProjectionOrNotchLength.Location = new System.Drawing.Point(3, 68);
            this._lblShaftProjectionOrNotchLength.Name = "_lblShaftProjectionOrNotchLength";
            this._lblShaftProjectionOrNotchLength.Size = new System.Drawing.Size(97, 24);
            this._lblShaftProjectionOrNotchLength.TabIndex = 23;
            this._lblShaftProjectionOrNotchLength.Text = "LBL_SHAFT_PROJECTION_OR_NOTCH_LENGTH";
            this._lblShaftProjectionOrNotchLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblFastestMeasurableSpeed
            // 
            this._lblFastestMeasurableSpeed.AutoSize = true;
            this.m_tableRight.SetColumnSpan(this._lblFastestMeasurableSpeed, 2);
            this._lblFastestMeasurableSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblFastestMeasurableSpeed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._lblFastestMeasurableSpeed.Location = new System.Drawing.Point(3, 68);
            this._lblFastestMeasurableSpeed.Name = "_lblFastestMeasurableSpeed";
            this._lblFastestMeasurableSpeed.Size = new System.Drawing.Size(97, 24);
            this._lblFastestMeasurableSpeed.TabIndex = 23;
            this._lblFastestMeasurableSpeed.Text = "LBL_FASTEST_MEASURABLE_SPEED";
            this._lblFastestMeasurableSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblDebounceTime
            // 
            this._lblDebounceTime.AutoSize = true;
            this.m_tableRight.SetColumnSpan(this._lblDebounceTime, 2);
            this._lblDebounceTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblDebounceTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._lblDebounceTime.Location = new System.Drawing.Point(3, 68);
            this._lblDebounceTime.Name = "_lblDebounceTime";
            this._lblDebounceTime.Size = new System.Drawing.Size(97, 24);
            this._lblDebounceTime.TabIndex = 23;
            this._lblDebounceTime.Text = "LBL_DEBOUNCE_TIME";
            this._lblDebounceTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _txtDebounceTime
            // 
            this._txtDebounceTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtDebounceTime.Enabled = false;
            this._txtDebounceTime.FieldReadOnly = false;
            this._txtDebounceTime.InformationMessage = "";
            this._txtDebounceTime.IsForwardNavigation = false;
            this._txtDebounceTime.Location = new System.Drawing.Point(142, 3);
            this._txtDebounceTime.Margin = new System.Windows.Forms.Padding(1, 3, 3, 1);
            this._txtDebounceTime.Name = "_txtDebounceTime";
            this._txtDebounceTime.NavigationName = null;
            this._txtDebounceTime.ReadOnly = false;
            this._txtDebounceTime.ShowNavigation = true;
            this._txtDebounceTime.Size = new System.Drawing.Size(128, 20);
            this._txtDebounceTime.TabIndex = 1;
            this._txtDebounceTime.UseSystemPasswordChar = false;
            // 
            // _pvbShaftCircumference
            // 
            this._pvbShaftCircumference.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            this._pvbShaftCircumference.HideAngleConventionPart = false;
            this._pvbShaftCircumference.Name = "_pvbShaftCircumference";
            this._pvbShaftCircumference.PhysicalQuantity = null;
            this._pvbShaftCircumference.Properties.Appearance.Options.UseForeColor = true;
            this._pvbShaftCircumference.ReadOnly = false;
            this._pvbShaftCircumference.TabStop = false;
            this._pvbShaftCircumference.UseDefaultLookAndFeel = false;
            this._pvbShaftCircumference.ValueChanged += new System.EventHandler(this.OnShaftCircumferenceValueChanged);
            // 
            // _pvbShaftProjectionOrNotchLength
            // 
            this._pvbShaftProjectionOrNotchLength.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            this._pvbShaftProjectionOrNotchLength.HideAngleConventionPart = false;
            this._pvbShaftProjectionOrNotchLength.Name = "_pvbShaftProjectionOrNotchLength";
            this._pvbShaftProjectionOrNotchLength.PhysicalQuantity = null;
            this._pvbShaftProjectionOrNotchLength.Properties.Appearance.Options.UseForeColor = true;
            this._pvbShaftProjectionOrNotchLength.ReadOnly = false;
            this._pvbShaftProjectionOrNotchLength.TabStop = false;
            this._pvbShaftProjectionOrNotchLength.UseDefaultLookAndFeel = false;
            this._pvbShaftProjectionOrNotchLength.ValueChanged += new System.EventHandler(this.OnShaftProjectionOrNotchLengthValueChanged);
            // 
            // _pvbFastestMeasurableSpeed
            // 
            this._pvbFastestMeasurableSpeed.AllowScientificNotationDisplay = ch.AlraBex.Lantaria.Winform.Controls.ScientificNotationOption.NoScientificNotation;
            this._pvbFastestMeasurableSpeed.HideAngleConventionPart = false;
            this._pvbFastestMeasurableSpeed.Name = "_pvbFastestMeasurableSpeed";
            this._pvbFastestMeasurableSpeed.PhysicalQuantity = null;
            this._pvbFastestMeasurableSpeed.Properties.Appearance.Options.UseForeColor = true;
            this._pvbFastestMeasurableSpeed.ReadOnly = false;
            this._pvbFastestMeasurableSpeed.TabStop = false;
            this._pvbFastestMeasurableSpeed.UseDefaultLookAndFeel = false;
            this._pvbFastestMeasurableSpeed.ValueChanged += new System.EventHandler(this.OnFastestMeasurableSpeedValueChanged);
            // 
            // m_edbState
            // 
            this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbState.Location = new System.Drawing.Point(105, 3);
            this.m_edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Size = new System.Drawing.Size(166, 20);
            this.m_edbState.TabIndex = 21;
            this.m_edbState.Value = false;
            // 
            // _edbDebounceFilterState
            // 
            this._edbDebounceFilterState.Dock = System.Windows.Forms.DockStyle.Fill;
            this._edbDebounceFilterState.Location = new System.Drawing.Point(105, 3);
            this._edbDebounceFilterState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this._edbDebounceFilterState.Name = "_edbDebounceFilterState";
            this._edbDebounceFilterState.Size = new System.Drawing.Size(166, 20);
            this._edbDebounceFilterState.TabIndex = 21;
            this._edbDebounceFilterState.Value = false;
            this._edbDebounceFilterState.Inverted = false;
            this._edbDebounceFilterState.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnDebounceFilterStateValueChanged);
            // 
            // _lblSensorOrientation
            // 
            this._lblSensorOrientation.AutoSize = true;
            this.m_tableRight.SetColumnSpan(this._lblSensorOrientation, 2);
            this._lblSensorOrientation.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblSensorOrientation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._lblSensorOrientation.Location = new System.Drawing.Point(3, 24);
            this._lblSensorOrientation.Name = "_lblSensorOrientation";
            this._lblSensorOrientation.Size = new System.Drawing.Size(97, 24);
            this._lblSensorOrientation.TabIndex = 4;
            this._lblSensorOrientation.Text = "LBL_SENSOR_ORIENTATION";
            this._lblSensorOrientation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pvxSensorOrientation
            // 
            this.m_pvxSensorOrientation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvxSensorOrientation.Location = new System.Drawing.Point(105, 27);
            this.m_pvxSensorOrientation.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvxSensorOrientation.Name = "m_pvxSensorOrientation";
            this.m_pvxSensorOrientation.PhysicalQuantity = null;
            this.m_pvxSensorOrientation.ReadOnly = false;
            this.m_pvxSensorOrientation.Size = new System.Drawing.Size(166, 20);
            this.m_pvxSensorOrientation.TabIndex = 5;
            // 
            // m_lblState
            // 
            this.m_lblState.AutoSize = true;
            this.m_tableRight.SetColumnSpan(this.m_lblState, 2);
            this.m_lblState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblState.Location = new System.Drawing.Point(3, 0);
            this.m_lblState.Name = "m_lblState";
            this.m_lblState.Size = new System.Drawing.Size(97, 24);
            this.m_lblState.TabIndex = 22;
            this.m_lblState.Text = "LBL_STATE";
            this.m_lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_sensorOkCheckSetup
            // 
            this.m_sensorOkCheckSetup.AutoSize = true;
            this.m_tableMain.SetColumnSpan(this.m_sensorOkCheckSetup, 3);
            this.m_sensorOkCheckSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_sensorOkCheckSetup.Location = new System.Drawing.Point(13, 169);
            this.m_sensorOkCheckSetup.Name = "m_sensorOkCheckSetup";
            this.m_sensorOkCheckSetup.Size = new System.Drawing.Size(561, 68);
            this.m_sensorOkCheckSetup.TabIndex = 30;
            // 
            // m_tableDescription
            // 
            this.m_tableDescription.ColumnCount = 1;
            this.m_tableDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableDescription.Controls.Add(this.m_lblDescription, 0, 0);
            this.m_tableDescription.Controls.Add(this.m_txtDescription, 0, 1);
            this.m_tableDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableDescription.Location = new System.Drawing.Point(0, 0);
            this.m_tableDescription.MinimumSize = new System.Drawing.Size(0, 30);
            this.m_tableDescription.Name = "m_tableDescription";
            this.m_tableDescription.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.m_tableDescription.RowCount = 2;
            this.m_tableDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableDescription.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableDescription.Size = new System.Drawing.Size(587, 130);
            this.m_tableDescription.TabIndex = 0;
            // 
            // m_lblDescription
            // 
            this.m_lblDescription.AutoSize = true;
            this.m_lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblDescription.Location = new System.Drawing.Point(13, 0);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(561, 24);
            this.m_lblDescription.TabIndex = 0;
            this.m_lblDescription.Text = "m_lblDescription";
            this.m_lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtDescription
            // 
            this.m_txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
            this.m_txtDescription.IsCut = false;
            this.m_txtDescription.Location = new System.Drawing.Point(13, 27);
            this.m_txtDescription.Name = "m_txtDescription";
            this.m_txtDescription.SelectionNumbered = false;
            this.m_txtDescription.Size = new System.Drawing.Size(561, 90);
            this.m_txtDescription.TabIndex = 1;
            this.m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
            this.m_txtDescription.Value = "";
            // 
            // m_splitter
            // 
            this.m_splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_splitter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_splitter.Location = new System.Drawing.Point(0, 382);
            this.m_splitter.MinimumSize = new System.Drawing.Size(34, 5);
            this.m_splitter.Name = "m_splitter";
            this.m_splitter.Size = new System.Drawing.Size(587, 5);
            this.m_splitter.TabIndex = 4;
            this.m_splitter.TabStop = false;
            // 
            // m_pnlDescription
            // 
            this.m_pnlDescription.Border.Style = Nevron.UI.BorderStyle3D.Sunken1;
            this.m_pnlDescription.Controls.Add(this.m_tableDescription);
            this.m_pnlDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_pnlDescription.Location = new System.Drawing.Point(0, 387);
            this.m_pnlDescription.MinimumSize = new System.Drawing.Size(0, 50);
            this.m_pnlDescription.Name = "m_pnlDescription";
            this.m_pnlDescription.Size = new System.Drawing.Size(587, 130);
            this.m_pnlDescription.TabIndex = 3;
            this.m_pnlDescription.Text = "m_pnlDescription";
            // 
            // DmsXtranTachoInputChannelPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlMain);
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_pnlDescription);
            this.Name = "DmsXtranTachoInputChannelPane";
            this.Size = new System.Drawing.Size(587, 517);
            this.m_pnlMain.ResumeLayout(false);
            this.m_tableMain.ResumeLayout(false);
            this.m_tableMain.PerformLayout();
            this.m_tableLeft.ResumeLayout(false);
            this.m_tableLeft.PerformLayout();
            this.m_tableRight.ResumeLayout(false);
            this.m_tableRight.PerformLayout();
            this.m_tableDescription.ResumeLayout(false);
            this.m_tableDescription.PerformLayout();
            this.m_pnlDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._pvbShaftCircumference.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pvbShaftProjectionOrNotchLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pvbFastestMeasurableSpeed.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
