/*
 * Shows and edits the settings of the DmsXtranDcInputChannel returned by GetObject, and lists the
 * processing blocks whose InputChannel is that channel. The constructor builds the controls,
 * caches the two list columns and fills the fixed combo-box items. RegisterControls hands the
 * editable controls to ControlsManager with their parameter names and roles. BindParameters and
 * UnbindParameters attach and detach the BindingWatcher fields, the sensor-check control and one
 * binding pair per list row. The watchers' ValueChanged handlers recompute the read-only
 * input-range and measurement-range texts, the sensitivity unit list and the sensitivity value's
 * physical quantity, and clicking a list row activates that block's tree node.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
        
    using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
    using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
    using ch.AlraBex.Lantaria.Controls;    
    using ch.AlraBex.Lantaria.Controls.Binding;    
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Configuration.Dms;
    using ch.AlraBex.Lantaria.Controls.TreeList;
    using ch.AlraBex.Lantaria.Winform.Controls;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
    using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;

    using DevExpress.XtraEditors;

    using Nevron.UI;
    using Nevron.UI.WinForm.Controls;

    #endregion

    [ToolboxItem(false)]
    public class DmsXtranDcInputChannelPane : ParameterBasePane
    {
        /// <summary>
        /// Set from column 0 by InitializeColumns; UnbindParameters compares each cell's Column
        /// against it to pick the processing block's own Name binding to undo.
        /// </summary>
        private NTreeListColumn m_colProcessingBlockName;

        /// <summary>
        /// Set from column 1 by InitializeColumns; UnbindParameters uses it to find the cells bound
        /// to the name of the block's Type.
        /// </summary>
        private NTreeListColumn m_colProcessingBlockType;

        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlMain;
        private System.Windows.Forms.TableLayoutPanel m_tableMain;
        private System.Windows.Forms.Label m_lblProcessingBlocks;
        private Nevron.UI.WinForm.Controls.NTreeList m_tblAttachedProcessingBlocks;
        private System.Windows.Forms.TableLayoutPanel m_tableLeft;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.Label m_lblSignalTransmissionMode;
        private System.Windows.Forms.Label m_lblSensitivity;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxSignalTransmissionMode;
        private System.Windows.Forms.TableLayoutPanel m_tableSensitivity;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxSensitivityPhysicalUnit;
        private System.Windows.Forms.Label m_lblSensitivitySlash;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtName;
        private System.Windows.Forms.TableLayoutPanel m_tableRight;
        private ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox m_edbState;
        private System.Windows.Forms.Label m_lblMeasurementRange;
        private System.Windows.Forms.Label m_lblInputRange;
        private System.Windows.Forms.Label m_lblSensorOrientation;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvxSensorOrientation;
        private System.Windows.Forms.Label m_lblState;
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtMeasurementRangeValue;
        private System.Windows.Forms.TableLayoutPanel m_tableDescription;
        private System.Windows.Forms.Label m_lblDescription;
        private ch.AlraBex.Lantaria.Controls.LantariaRichTextBox m_txtDescription;
        private Nevron.UI.WinForm.Controls.NSplitter m_splitter;
        private Nevron.UI.WinForm.Controls.NUIPanel m_pnlDescription;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxPhysicalQuantity;
        private System.Windows.Forms.Label m_lblPhysicalQuantity;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvbSensitivityElectricalValue;
        /// <summary>
        /// The five watchers are bound to channel parameters in BindParameters, and their
        /// ValueChanged events are wired to the handlers at the end of InitializeComponent.
        /// </summary>
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_bwPhysicalQuantity;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_bwSignalTransmissionMode;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_bwSensitivityElectricalValue;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_bwSensitivityElectricalUnit;
        private ch.AlraBex.Lantaria.Controls.BindingWatcher m_bwInputRange;
        /// <summary>
        /// Has its own Bind, Unbind and RegisterControls, which this pane calls from its matching
        /// methods with the same channel or object type.
        /// </summary>
        private ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsSensorOkCheckSetup m_sensorOkCheckSetup;
        private System.Windows.Forms.Label m_lblSensorPowerSupply;
        private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxSensorPowerSupply;
        /// <summary>
        /// Despite its prefix, a LantariaTextBox set ReadOnly in InitializeComponent; only
        /// UpdateInputRange writes its text.
        /// </summary>
        private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_cbxInputRange;

        #region Ctor

        public DmsXtranDcInputChannelPane()
        {
            // Must run first: it creates the list columns that InitializeColumns reads by index
            // and the combo boxes the two populate calls fill.
            this.InitializeComponent();
            this.InitializeColumns();
            this.PopulateCbxSensorPowerSupply();
            this.PopulateSignalTransmissionMode();
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Binds the watchers to the channel, then adds one list row for each of the module's
        /// processing blocks fed by this channel, and only then calls the base binding.
        /// </summary>
        protected override void BindParameters()
        {
            var inputChannel = this.GetObject<DmsXtranDcInputChannel>();
            // A direct cast, so a Module that is not a DmsModule throws InvalidCastException here.
            var module = (DmsModule)inputChannel.Module;
            Binder.Bind(inputChannel, DmsXtranInputChannel.EnumPhysicalQuantityParameterName, this.m_bwPhysicalQuantity, true);
            Binder.Bind(inputChannel, DmsXtranInputChannel.EnumSignalTransmissionModeParameterName, this.m_bwSignalTransmissionMode, true);
            Binder.Bind(inputChannel, DmsXtranInputChannel.EnumSensitivityElectricalValueParameterName, this.m_bwSensitivityElectricalValue, true);
            Binder.Bind(inputChannel, DmsXtranInputChannel.EnumSensitivityElectricalUnitParameterName, this.m_bwSensitivityElectricalUnit, true);
            Binder.Bind(inputChannel, DmsXtranInputChannel.EnumInputRangeParameterName, this.m_bwInputRange, true);
            this.m_sensorOkCheckSetup.Bind(inputChannel);

            // The orientation box always works in the Angle quantity, whatever the channel's other
            // settings are.
            m_pvxSensorOrientation.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Angle;

            var processingBlocks = new List<DmsXtranProcessingBlock>();
            processingBlocks.AddRange(module.GetProcessingBlocks<DmsXtranProcessingBlock>());

            // Blocks of the module that belong to other input channels are skipped, so a channel
            // with no attached blocks leaves the list empty.
            foreach (var processingBlock in processingBlocks.Where(p => p.InputChannel == inputChannel))
            {
                var processingBlockNode = ConfiguratorTreeFactory.GetMainHierarchicalNode(processingBlock, this.Node.View);
                //We may found main nodes that doesn't have a UI presentation
                if (processingBlockNode != null)
                {
                    this.AddProcessingBlock(processingBlockNode);
                }
            }

            base.BindParameters();
        }

        /// <summary>
        /// Undoes BindParameters in reverse order: the base first, then the sensor check and
        /// watchers, then each row's cell bindings.
        /// </summary>
        protected override void UnbindParameters()
        {
            base.UnbindParameters();
            var inputChannel = this.GetObject<DmsXtranDcInputChannel>();
            this.m_sensorOkCheckSetup.Unbind(inputChannel);
            Binder.Unbind(inputChannel, DmsXtranInputChannel.EnumPhysicalQuantityParameterName, this.m_bwPhysicalQuantity);
            Binder.Unbind(inputChannel, DmsXtranInputChannel.EnumSignalTransmissionModeParameterName, this.m_bwSignalTransmissionMode);
            Binder.Unbind(inputChannel, DmsXtranInputChannel.EnumSensitivityElectricalValueParameterName, this.m_bwSensitivityElectricalValue);
            Binder.Unbind(inputChannel, DmsXtranInputChannel.EnumSensitivityElectricalUnitParameterName, this.m_bwSensitivityElectricalUnit);
            Binder.Unbind(inputChannel, DmsXtranInputChannel.EnumInputRangeParameterName, this.m_bwInputRange);

            // Each row holds a name cell and a type cell, which were bound to different objects in
            // AddProcessingBlock, so each cell must be unbound from the object it was bound to.
            foreach (NTreeListNode child in this.m_tblAttachedProcessingBlocks.Nodes)
            {
                foreach (NTreeListNodeSubItem subItem in child.SubItems)
                {
                    if (subItem.Column == this.m_colProcessingBlockName)
                    {
                        var treeNode = child.Tag as IHierarchicalTreeNode;
                        if (treeNode != null)
                        {
                            var processingBlock = treeNode.Object as DmsXtranProcessingBlock;
                            if (processingBlock != null)
                            {
                                // The cast relies on AddProcessingBlock having created every name
                                // cell as an LantariaTreeListNodeStringSubItem.
                                Binder.Unbind(processingBlock, nameof(IConfigurationNode.Name), (LantariaTreeListNodeStringSubItem)subItem);
                            }
                        }
                    }
                    else if (subItem.Column == this.m_colProcessingBlockType && (child.Tag as IHierarchicalTreeNode)?.Object is DmsXtranProcessingBlock processingBlock)
                    {
                        // Mirrors the Type binding made in AddProcessingBlock; unbinding from the
                        // block itself here would leave the type-name binding attached.
                        Binder.Unbind(processingBlock.Type, nameof(IConfigurationNode.Name), (LantariaTreeListNodeStringSubItem)subItem);
                    }
                }
            }

            // Rows are rebuilt on every bind, so without this clear a second BindParameters would
            // list each block twice.
            this.m_tblAttachedProcessingBlocks.Nodes.Clear();
        }

        /// <summary>
        /// Every control is registered as ReadOnly or ReadWrite for the Installer role; only the
        /// state box also lists LantariaRole.Any.
        /// </summary>
        protected override void RegisterControls()
        {
            var objectType = typeof(DmsXtranDcInputChannel);

            this.ControlsManager.RegisterControl(m_txtName, DmsXtranInputChannel.EnumNameParameterName, objectType, BindingType.ReadOnly | BindingType.ReadWrite, LantariaRole.Installer);
            this.ControlsManager.RegisterControl(m_txtDescription, DmsXtranInputChannel.EnumDescriptionParameterName, objectType, BindingType.ReadOnly | BindingType.ReadWrite, LantariaRole.Installer);
            this.ControlsManager.RegisterControl(m_edbState, DmsXtranInputChannel.EnumStateParameterName, objectType, BindingType.ReadOnly | BindingType.ReadWrite, LantariaRole.Installer, LantariaRole.Any);
            this.ControlsManager.RegisterControl(m_cbxPhysicalQuantity, DmsXtranInputChannel.EnumPhysicalQuantityParameterName, objectType, BindingType.ReadOnly | BindingType.ReadWrite, LantariaRole.Installer);
            this.ControlsManager.RegisterControl(m_pvxSensorOrientation, DmsXtranInputChannel.EnumSensorOrientationParameterName, objectType, BindingType.ReadOnly | BindingType.ReadWrite, LantariaRole.Installer);
            this.ControlsManager.RegisterControl(m_cbxSignalTransmissionMode, DmsXtranInputChannel.EnumSignalTransmissionModeParameterName, objectType, BindingType.ReadOnly | BindingType.ReadWrite, LantariaRole.Installer);

            this.ControlsManager.RegisterControl(m_pvbSensitivityElectricalValue, DmsXtranInputChannel.EnumSensitivityElectricalValueParameterName, objectType, BindingType.ReadOnly | BindingType.ReadWrite, LantariaRole.Installer);
            this.ControlsManager.RegisterControl(m_cbxSensitivityPhysicalUnit, DmsXtranInputChannel.EnumSensitivityElectricalUnitParameterName, objectType, BindingType.ReadOnly | BindingType.ReadWrite, LantariaRole.Installer);
            // The parameter name comes from nameof on DmsXtranAuxiliaryInputChannel, which yields
            // the plain string "SensorPowerSupply" checked against the DC channel type.
            this.ControlsManager.RegisterControl(m_cbxSensorPowerSupply, nameof(DmsXtranAuxiliaryInputChannel.SensorPowerSupply), objectType, BindingType.ReadOnly | BindingType.ReadWrite, LantariaRole.Installer);

            // Lets the sensor-check control register its own editors under the same object type
            // and manager.
            m_sensorOkCheckSetup.RegisterControls(this.ControlsManager, objectType);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private

        private void InitializeColumns()
        {
            // Depends on InitializeComponent adding the columns in the order name, then type.
            this.m_colProcessingBlockName = this.m_tblAttachedProcessingBlocks.Columns[0];
            this.m_colProcessingBlockType = this.m_tblAttachedProcessingBlocks.Columns[1];
        }

        /// <summary>
        /// Each item shows the localized text and keeps the enum value in Tag; the designer leaves
        /// Sorted false, so the list keeps the order of AvailableSignalTransmissionModes.
        /// </summary>
        private void PopulateSignalTransmissionMode()
        {
            foreach (SignalTransmissionMode type in DmsXtranInputChannel.AvailableSignalTransmissionModes)
            {
                var item = new NListBoxItem
                {
                    Text = type.ToLocalizedString(),
                    Tag = type,
                };
                m_cbxSignalTransmissionMode.ListBoxItems.Add(item);
            }
        }

        private void PopulateCbxSensorPowerSupply()
        {
            // A fixed list of three values in this order; the combo box is not sorted, so Disabled
            // stays first.
            var values = new[] { DmsXtranAuxiliaryInputSensorPowerSupply.Disabled, DmsXtranAuxiliaryInputSensorPowerSupply.VoltagePlus24V, DmsXtranAuxiliaryInputSensorPowerSupply.VoltageMinus24V };
            foreach (var value in values)
            {
                var listBoxItem = new NListBoxItem
                {
                    Text = value.ToLocalizedString(),
                    Tag = value
                };
                m_cbxSensorPowerSupply.ListBoxItems.Add(listBoxItem);
            }
        }

        private void UpdateMeasurementRange()
        {
            // Cleared first, so a missing channel, a null maximum or an infinite maximum all leave
            // the field empty instead of showing a stale value.
            m_txtMeasurementRangeValue.Text = string.Empty;
            var inputChannel = this.GetObject<DmsXtranDcInputChannel>();
            if (inputChannel != null)
            {
                var maxRangeValue = inputChannel.MaxMeasurementRangeValue;
                // For example, if MaxMeasurementRangeValue is null or its Value is
                // float.PositiveInfinity, nothing is written; a finite value is formatted with
                // "D".
                if (maxRangeValue != null && !float.IsInfinity(maxRangeValue.Value))
                {
                    m_txtMeasurementRangeValue.Text = maxRangeValue.ToString(@"D");
                }
            }
        }

        /// <summary>
        /// Adds the processing block.
        /// </summary>
        /// <param name="processingBlockNode">The processing block node.</param>
        private void AddProcessingBlock(IHierarchicalTreeNode processingBlockNode)
        {
            // The row's Tag keeps the hierarchical node, which OnItemNotify activates and
            // UnbindParameters uses to reach the block again.
            var processingBlock = (DmsXtranProcessingBlock)processingBlockNode.Object;
            var treeListNode = new NTreeListNode
            {
                Tag = processingBlockNode
            };

            var nameSubItem = new LantariaTreeListNodeStringSubItem
            {
                Column = this.m_colProcessingBlockName
            };
            var typeSubItem = new LantariaTreeListNodeStringSubItem
            {
                Column = this.m_colProcessingBlockType
            };

            // The name cell follows the block's Name and the type cell follows the Name of the
            // block's Type; UnbindParameters has to undo both pairs.
            Binder.Bind(processingBlock, nameof(IConfigurationNode.Name), nameSubItem);
            Binder.Bind(processingBlock.Type, nameof(IConfigurationNode.Name), typeSubItem);

            // Added in column order, so the name cell shows under the name column and the type
            // cell under the type column.
            treeListNode.SubItems.AddRange(new[] { nameSubItem, typeSubItem });
            this.m_tblAttachedProcessingBlocks.Nodes.Add(treeListNode);
        }

        private void UpdateInputRange()
        {
            var inputChannel = this.GetObject<DmsXtranDcInputChannel>();
            // Builds the text from the value and the unit symbol with a space between them, e.g. a
            // value of 10 with symbol V shows "10 V".
            m_cbxInputRange.Text = string.Format("{0} {1}", inputChannel.InputRange.Value, inputChannel.InputRange.Unit.Symbol);
        }
        #endregion

        #region Control event handlers

        /// <summary>
        /// Called when [item notify].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="data">The data.</param>
        private void OnItemNotify(object sender, NLightUIItemNotifyData data)
        {
            // Only a left mouse press reacts; other notifications and rows without a hierarchical
            // node in Tag are ignored.
            if (data.NotifyCode == (int)NLightUINotifyCode.LeftMouseDown)
            {
                var listNode = data.Sender as NTreeListNode;
                if (listNode != null && (listNode.Tag as IHierarchicalTreeNode) != null)
                {
                    var treeNode = listNode.Tag as IHierarchicalTreeNode;
                    treeNode.ActivateNode();
                }
            }
        }


        private void OnPhysicalQuantityChanged(IBindable sender, BindableValueChangedArgs e)
        {
            var inputChannel = this.GetObject<DmsXtranDcInputChannel>();
            // Refills the sensitivity unit combo with the units of the newly chosen physical
            // quantity, passing null as the second argument.
            this.m_cbxSensitivityPhysicalUnit.PopulateUnit(inputChannel.PhysicalQuantity, null);
        }

        /// <summary>
        /// Called when signal transmission mode value changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="BindableValueChangedArgs"/> instance containing the event data.</param>
        private void OnSignalTransmissionModeValueChanged(IBindable sender, BindableValueChangedArgs e)
        {
            // A new transmission mode can change the input range, so its text is refreshed right
            // away.
            this.UpdateInputRange();
            var inputChannel = this.GetObject<DmsXtranDcInputChannel>();
            // Pulses the input range parameter, which m_bwInputRange is bound to and whose handler
            // recomputes the measurement range.
            Binder.Pulse(inputChannel, DmsXtranInputChannel.EnumInputRangeParameterName);
            // The sensitivity value box switches to the physical quantity that belongs to the
            // chosen transmission mode.
            this.m_pvbSensitivityElectricalValue.PhysicalQuantity = inputChannel.SignalTransmissionMode.GetPhysicalQuantity();
        }

        /// <summary>
        /// The measurement range is derived from the channel's maximum value, so it is recomputed
        /// when the input range changes.
        /// </summary>
        private void OnInputRangeValueChanged(IBindable sender, BindableValueChangedArgs e)
        {
            this.UpdateMeasurementRange();
        }

        /// <summary>
        /// Shared by the sensitivity value watcher and the sensitivity unit watcher, so a change to
        /// either one refreshes the measurement range.
        /// </summary>
        private void OnSensitivityValueChanged(IBindable sender, BindableValueChangedArgs e)
        {
            this.UpdateMeasurementRange();
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout: a main table with a 55 percent column, a 20 pixel gap and a 45
        /// percent column holds the left and right settings tables, the sensor check and the
        /// processing-block list, with a description panel and splitter docked at the bottom. It
        /// also wires the list's ItemNotify and the watchers' ValueChanged events.
        /// </summary>
        private void InitializeComponent()
        {
            Nevron.UI.WinForm.Controls.NTreeListColumn nameColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            Nevron.UI.WinForm.Controls.NTreeListColumn typeColumn = new Nevron.UI.WinForm.Controls.NTreeListColumn();
            this.m_pnlMain = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_sensorOkCheckSetup = new ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.DmsSensorOkCheckSetup();
            this.m_lblProcessingBlocks = new System.Windows.Forms.Label();
            this.m_tblAttachedProcessingBlocks = new Nevron.UI.WinForm.Controls.NTreeList();
            this.m_tableLeft = new System.Windows.Forms.TableLayoutPanel();
            this.m_cbxSensorPowerSupply = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblSensorPowerSupply = new System.Windows.Forms.Label();
            this.m_cbxPhysicalQuantity = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblPhysicalQuantity = new System.Windows.Forms.Label();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_lblSignalTransmissionMode = new System.Windows.Forms.Label();
            this.m_lblSensitivity = new System.Windows.Forms.Label();
            this.m_cbxSignalTransmissionMode = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_tableSensitivity = new System.Windows.Forms.TableLayoutPanel();
            this.m_pvbSensitivityElectricalValue = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_cbxSensitivityPhysicalUnit = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
            this.m_lblSensitivitySlash = new System.Windows.Forms.Label();
            this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_tableRight = new System.Windows.Forms.TableLayoutPanel();
            this.m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this.m_lblMeasurementRange = new System.Windows.Forms.Label();
            this.m_lblInputRange = new System.Windows.Forms.Label();
            this.m_lblSensorOrientation = new System.Windows.Forms.Label();
            this.m_pvxSensorOrientation = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            this.m_lblState = new System.Windows.Forms.Label();
            this.m_txtMeasurementRangeValue = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_tableDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDescription = new System.Windows.Forms.Label();
            this.m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
            this.m_splitter = new Nevron.UI.WinForm.Controls.NSplitter();
            this.m_pnlDescription = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.m_bwPhysicalQuantity = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_bwSignalTransmissionMode = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_bwSensitivityElectricalValue = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_bwSensitivityElectricalUnit = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_bwInputRange = new ch.AlraBex.Lantaria.Controls.BindingWatcher();
            this.m_cbxInputRange = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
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
            this.m_pnlMain.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.m_pnlMain.Controls.Add(this.m_tableMain);
            this.m_pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlMain.Location = new System.Drawing.Point(0, 0);
            this.m_pnlMain.Name = "m_pnlMain";
            this.m_pnlMain.Padding = new System.Windows.Forms.Padding(10);
            this.m_pnlMain.Size = new System.Drawing.Size(587, 382);
            this.m_pnlMain.TabIndex = 2;
            this.m_pnlMain.Text = "m_pnlMain";
            // 
            // m_tableMain
            // 
            this.m_tableMain.ColumnCount = 3;
            this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.m_tableMain.Controls.Add(this.m_sensorOkCheckSetup, 0, 2);
            this.m_tableMain.Controls.Add(this.m_lblProcessingBlocks, 0, 4);
            this.m_tableMain.Controls.Add(this.m_tblAttachedProcessingBlocks, 0, 5);
            this.m_tableMain.Controls.Add(this.m_tableLeft, 0, 0);
            this.m_tableMain.Controls.Add(this.m_tableRight, 2, 0);
            this.m_tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableMain.Name = "m_tableMain";
            this.m_tableMain.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.m_tableMain.RowCount = 7;
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 192F));
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableMain.Size = new System.Drawing.Size(587, 382);
            this.m_tableMain.TabIndex = 0;
            // 
            // m_sensorOkCheckSetup
            // 
            this.m_sensorOkCheckSetup.AutoSize = true;
            this.m_tableMain.SetColumnSpan(this.m_sensorOkCheckSetup, 3);
            this.m_sensorOkCheckSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_sensorOkCheckSetup.Location = new System.Drawing.Point(13, 229);
            this.m_sensorOkCheckSetup.Name = "m_sensorOkCheckSetup";
            this.m_sensorOkCheckSetup.Size = new System.Drawing.Size(561, 68);
            this.m_sensorOkCheckSetup.TabIndex = 31;
            // 
            // m_lblProcessingBlocks
            // 
            this.m_lblProcessingBlocks.AutoSize = true;
            this.m_tableMain.SetColumnSpan(this.m_lblProcessingBlocks, 3);
            this.m_lblProcessingBlocks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblProcessingBlocks.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblProcessingBlocks.Location = new System.Drawing.Point(13, 324);
            this.m_lblProcessingBlocks.Name = "m_lblProcessingBlocks";
            this.m_lblProcessingBlocks.Size = new System.Drawing.Size(561, 24);
            this.m_lblProcessingBlocks.TabIndex = 26;
            this.m_lblProcessingBlocks.Text = "Attached processing blocks:";
            this.m_lblProcessingBlocks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tblAttachedProcessingBlocks
            // 
            nameColumn.Header.Name = null;
            nameColumn.Header.Text = "Name";
            nameColumn.Name = "Name";
            typeColumn.Header.Name = null;
            typeColumn.Header.Text = "Type";
            typeColumn.Name = "Type";
            this.m_tblAttachedProcessingBlocks.Columns.AddRange(new Nevron.UI.WinForm.Controls.NTreeListColumn[] { nameColumn, typeColumn });
            this.m_tableMain.SetColumnSpan(this.m_tblAttachedProcessingBlocks, 3);
            this.m_tblAttachedProcessingBlocks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblAttachedProcessingBlocks.Location = new System.Drawing.Point(13, 351);
            this.m_tblAttachedProcessingBlocks.Name = "m_tblAttachedProcessingBlocks";
            this.m_tblAttachedProcessingBlocks.Size = new System.Drawing.Size(561, 8);
            this.m_tblAttachedProcessingBlocks.TabIndex = 27;
            this.m_tblAttachedProcessingBlocks.Text = "m_tblAttachedProcessingBlocks";
            this.m_tblAttachedProcessingBlocks.ItemNotify += new Nevron.UI.WinForm.Controls.NLightUIItemNotifyEventHandler(this.OnItemNotify);
            // 
            // m_tableLeft
            // 
            this.m_tableLeft.ColumnCount = 2;
            this.m_tableLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLeft.Controls.Add(this.m_cbxSensorPowerSupply, 1, 7);
            this.m_tableLeft.Controls.Add(this.m_lblSensorPowerSupply, 0, 7);
            this.m_tableLeft.Controls.Add(this.m_cbxPhysicalQuantity, 1, 3);
            this.m_tableLeft.Controls.Add(this.m_lblPhysicalQuantity, 0, 3);
            this.m_tableLeft.Controls.Add(this.m_lblName, 0, 0);
            this.m_tableLeft.Controls.Add(this.m_lblSignalTransmissionMode, 0, 4);
            this.m_tableLeft.Controls.Add(this.m_lblSensitivity, 0, 5);
            this.m_tableLeft.Controls.Add(this.m_cbxSignalTransmissionMode, 1, 4);
            this.m_tableLeft.Controls.Add(this.m_tableSensitivity, 1, 5);
            this.m_tableLeft.Controls.Add(this.m_txtName, 1, 0);
            this.m_tableLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLeft.Location = new System.Drawing.Point(10, 10);
            this.m_tableLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLeft.Name = "m_tableLeft";
            this.m_tableLeft.RowCount = 8;
            this.m_tableLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableLeft.Size = new System.Drawing.Size(300, 192);
            this.m_tableLeft.TabIndex = 28;
            // 
            // m_cbxSensorPowerSupply
            // 
            this.m_cbxSensorPowerSupply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxSensorPowerSupply.DropDownWidth = 0;
            this.m_cbxSensorPowerSupply.Editable = false;
            this.m_cbxSensorPowerSupply.FieldReadOnly = false;
            this.m_cbxSensorPowerSupply.ImageList = null;
            this.m_cbxSensorPowerSupply.Location = new System.Drawing.Point(141, 171);
            this.m_cbxSensorPowerSupply.Margin = new System.Windows.Forms.Padding(2, 3, 2, 1);
            this.m_cbxSensorPowerSupply.Name = "m_cbxSensorPowerSupply";
            this.m_cbxSensorPowerSupply.SelectedIndex = -1;
            this.m_cbxSensorPowerSupply.SelectedItem = null;
            this.m_cbxSensorPowerSupply.SelectedValue = null;
            this.m_cbxSensorPowerSupply.Size = new System.Drawing.Size(157, 20);
            this.m_cbxSensorPowerSupply.Sorted = false;
            this.m_cbxSensorPowerSupply.TabIndex = 27;
            this.m_cbxSensorPowerSupply.UseAutoDropDownWidth = true;
            this.m_cbxSensorPowerSupply.UseAutoFill = true;
            // 
            // m_lblSensorPowerSupply
            // 
            this.m_lblSensorPowerSupply.AutoSize = true;
            this.m_lblSensorPowerSupply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSensorPowerSupply.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblSensorPowerSupply.Location = new System.Drawing.Point(3, 168);
            this.m_lblSensorPowerSupply.Name = "m_lblSensorPowerSupply";
            this.m_lblSensorPowerSupply.Size = new System.Drawing.Size(133, 24);
            this.m_lblSensorPowerSupply.TabIndex = 26;
            this.m_lblSensorPowerSupply.Text = "Sensor power supply:";
            this.m_lblSensorPowerSupply.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbxPhysicalQuantity
            // 
            this.m_cbxPhysicalQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxPhysicalQuantity.DropDownWidth = 0;
            this.m_cbxPhysicalQuantity.Editable = false;
            this.m_cbxPhysicalQuantity.FieldReadOnly = false;
            this.m_cbxPhysicalQuantity.ImageList = null;
            this.m_cbxPhysicalQuantity.Location = new System.Drawing.Point(141, 75);
            this.m_cbxPhysicalQuantity.Margin = new System.Windows.Forms.Padding(2, 3, 2, 1);
            this.m_cbxPhysicalQuantity.Name = "m_cbxPhysicalQuantity";
            this.m_cbxPhysicalQuantity.SelectedIndex = -1;
            this.m_cbxPhysicalQuantity.SelectedItem = null;
            this.m_cbxPhysicalQuantity.SelectedValue = null;
            this.m_cbxPhysicalQuantity.Size = new System.Drawing.Size(157, 20);
            this.m_cbxPhysicalQuantity.Sorted = true;
            this.m_cbxPhysicalQuantity.TabIndex = 24;
            this.m_cbxPhysicalQuantity.UseAutoDropDownWidth = true;
            this.m_cbxPhysicalQuantity.UseAutoFill = true;
            // 
            // m_lblPhysicalQuantity
            // 
            this.m_lblPhysicalQuantity.AutoSize = true;
            this.m_lblPhysicalQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblPhysicalQuantity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblPhysicalQuantity.Location = new System.Drawing.Point(3, 72);
            this.m_lblPhysicalQuantity.Name = "m_lblPhysicalQuantity";
            this.m_lblPhysicalQuantity.Size = new System.Drawing.Size(133, 24);
            this.m_lblPhysicalQuantity.TabIndex = 23;
            this.m_lblPhysicalQuantity.Text = "Physical quantity:";
            this.m_lblPhysicalQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this.m_lblName.Text = "Name:";
            this.m_lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblSignalTransmissionMode
            // 
            this.m_lblSignalTransmissionMode.AutoSize = true;
            this.m_lblSignalTransmissionMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSignalTransmissionMode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblSignalTransmissionMode.Location = new System.Drawing.Point(3, 96);
            this.m_lblSignalTransmissionMode.Name = "m_lblSignalTransmissionMode";
            this.m_lblSignalTransmissionMode.Size = new System.Drawing.Size(133, 24);
            this.m_lblSignalTransmissionMode.TabIndex = 19;
            this.m_lblSignalTransmissionMode.Text = "Signal transmission mode:";
            this.m_lblSignalTransmissionMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblSensitivity
            // 
            this.m_lblSensitivity.AutoSize = true;
            this.m_lblSensitivity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSensitivity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblSensitivity.Location = new System.Drawing.Point(3, 120);
            this.m_lblSensitivity.Name = "m_lblSensitivity";
            this.m_lblSensitivity.Size = new System.Drawing.Size(133, 24);
            this.m_lblSensitivity.TabIndex = 21;
            this.m_lblSensitivity.Text = "Sensitivity:";
            this.m_lblSensitivity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbxSignalTransmissionMode
            // 
            this.m_cbxSignalTransmissionMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxSignalTransmissionMode.DropDownWidth = 0;
            this.m_cbxSignalTransmissionMode.Editable = false;
            this.m_cbxSignalTransmissionMode.FieldReadOnly = false;
            this.m_cbxSignalTransmissionMode.ImageList = null;
            this.m_cbxSignalTransmissionMode.Location = new System.Drawing.Point(141, 99);
            this.m_cbxSignalTransmissionMode.Margin = new System.Windows.Forms.Padding(2, 3, 2, 1);
            this.m_cbxSignalTransmissionMode.Name = "m_cbxSignalTransmissionMode";
            this.m_cbxSignalTransmissionMode.SelectedIndex = -1;
            this.m_cbxSignalTransmissionMode.SelectedItem = null;
            this.m_cbxSignalTransmissionMode.SelectedValue = null;
            this.m_cbxSignalTransmissionMode.Size = new System.Drawing.Size(157, 20);
            this.m_cbxSignalTransmissionMode.Sorted = false;
            this.m_cbxSignalTransmissionMode.TabIndex = 20;
            this.m_cbxSignalTransmissionMode.UseAutoDropDownWidth = true;
            this.m_cbxSignalTransmissionMode.UseAutoFill = false;
            // 
            // m_tableSensitivity
            // 
            this.m_tableSensitivity.ColumnCount = 3;
            this.m_tableSensitivity.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 66.66666F));
            this.m_tableSensitivity.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableSensitivity.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.m_tableSensitivity.Controls.Add(this.m_pvbSensitivityElectricalValue, 0, 0);
            this.m_tableSensitivity.Controls.Add(this.m_cbxSensitivityPhysicalUnit, 2, 0);
            this.m_tableSensitivity.Controls.Add(this.m_lblSensitivitySlash, 1, 0);
            this.m_tableSensitivity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableSensitivity.Location = new System.Drawing.Point(139, 120);
            this.m_tableSensitivity.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableSensitivity.Name = "m_tableSensitivity";
            this.m_tableSensitivity.RowCount = 1;
            this.m_tableSensitivity.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableSensitivity.Size = new System.Drawing.Size(161, 24);
            this.m_tableSensitivity.TabIndex = 22;
            // 
            // m_pvbSensitivityElectricalValue
            // 
            this.m_pvbSensitivityElectricalValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvbSensitivityElectricalValue.Location = new System.Drawing.Point(2, 3);
            this.m_pvbSensitivityElectricalValue.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvbSensitivityElectricalValue.Name = "m_pvbSensitivityElectricalValue";
            this.m_pvbSensitivityElectricalValue.PhysicalQuantity = null;
            this.m_pvbSensitivityElectricalValue.ReadOnly = false;
            this.m_pvbSensitivityElectricalValue.Size = new System.Drawing.Size(89, 20);
            this.m_pvbSensitivityElectricalValue.TabIndex = 26;
            // 
            // m_cbxSensitivityPhysicalUnit
            // 
            this.m_cbxSensitivityPhysicalUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxSensitivityPhysicalUnit.DropDownWidth = 0;
            this.m_cbxSensitivityPhysicalUnit.Editable = false;
            this.m_cbxSensitivityPhysicalUnit.FieldReadOnly = false;
            this.m_cbxSensitivityPhysicalUnit.ImageList = null;
            this.m_cbxSensitivityPhysicalUnit.Location = new System.Drawing.Point(116, 3);
            this.m_cbxSensitivityPhysicalUnit.Margin = new System.Windows.Forms.Padding(2, 3, 2, 1);
            this.m_cbxSensitivityPhysicalUnit.Name = "m_cbxSensitivityPhysicalUnit";
            this.m_cbxSensitivityPhysicalUnit.SelectedIndex = -1;
            this.m_cbxSensitivityPhysicalUnit.SelectedItem = null;
            this.m_cbxSensitivityPhysicalUnit.SelectedValue = null;
            this.m_cbxSensitivityPhysicalUnit.Size = new System.Drawing.Size(43, 20);
            this.m_cbxSensitivityPhysicalUnit.Sorted = false;
            this.m_cbxSensitivityPhysicalUnit.TabIndex = 25;
            this.m_cbxSensitivityPhysicalUnit.UseAutoDropDownWidth = true;
            this.m_cbxSensitivityPhysicalUnit.UseAutoFill = true;
            // 
            // m_lblSensitivitySlash
            // 
            this.m_lblSensitivitySlash.AutoSize = true;
            this.m_lblSensitivitySlash.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSensitivitySlash.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblSensitivitySlash.Location = new System.Drawing.Point(97, 0);
            this.m_lblSensitivitySlash.Name = "m_lblSensitivitySlash";
            this.m_lblSensitivitySlash.Size = new System.Drawing.Size(14, 24);
            this.m_lblSensitivitySlash.TabIndex = 24;
            this.m_lblSensitivitySlash.Text = "/";
            this.m_lblSensitivitySlash.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.m_txtName.Size = new System.Drawing.Size(155, 20);
            this.m_txtName.TabIndex = 1;
            this.m_txtName.UseSystemPasswordChar = false;
            // 
            // m_tableRight
            // 
            this.m_tableRight.ColumnCount = 2;
            this.m_tableRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableRight.Controls.Add(this.m_edbState, 1, 0);
            this.m_tableRight.Controls.Add(this.m_lblMeasurementRange, 0, 4);
            this.m_tableRight.Controls.Add(this.m_lblInputRange, 0, 3);
            this.m_tableRight.Controls.Add(this.m_lblSensorOrientation, 0, 1);
            this.m_tableRight.Controls.Add(this.m_pvxSensorOrientation, 1, 1);
            this.m_tableRight.Controls.Add(this.m_lblState, 0, 0);
            this.m_tableRight.Controls.Add(this.m_txtMeasurementRangeValue, 1, 4);
            this.m_tableRight.Controls.Add(this.m_cbxInputRange, 1, 3);
            this.m_tableRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableRight.Location = new System.Drawing.Point(330, 10);
            this.m_tableRight.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableRight.Name = "m_tableRight";
            this.m_tableRight.RowCount = 8;
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tableRight.Size = new System.Drawing.Size(247, 192);
            this.m_tableRight.TabIndex = 29;
            // 
            // m_edbState
            // 
            this.m_edbState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_edbState.Location = new System.Drawing.Point(117, 3);
            this.m_edbState.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Size = new System.Drawing.Size(127, 20);
            this.m_edbState.TabIndex = 21;
            this.m_edbState.Value = false;
            // 
            // m_lblMeasurementRange
            // 
            this.m_lblMeasurementRange.AutoSize = true;
            this.m_lblMeasurementRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblMeasurementRange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblMeasurementRange.Location = new System.Drawing.Point(3, 96);
            this.m_lblMeasurementRange.Name = "m_lblMeasurementRange";
            this.m_lblMeasurementRange.Size = new System.Drawing.Size(109, 24);
            this.m_lblMeasurementRange.TabIndex = 15;
            this.m_lblMeasurementRange.Text = "Measurement range:";
            this.m_lblMeasurementRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblInputRange
            // 
            this.m_lblInputRange.AutoSize = true;
            this.m_lblInputRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblInputRange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblInputRange.Location = new System.Drawing.Point(3, 72);
            this.m_lblInputRange.Name = "m_lblInputRange";
            this.m_lblInputRange.Size = new System.Drawing.Size(109, 24);
            this.m_lblInputRange.TabIndex = 12;
            this.m_lblInputRange.Text = "Input range:";
            this.m_lblInputRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblSensorOrientation
            // 
            this.m_lblSensorOrientation.AutoSize = true;
            this.m_lblSensorOrientation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblSensorOrientation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblSensorOrientation.Location = new System.Drawing.Point(3, 24);
            this.m_lblSensorOrientation.Name = "m_lblSensorOrientation";
            this.m_lblSensorOrientation.Size = new System.Drawing.Size(109, 24);
            this.m_lblSensorOrientation.TabIndex = 4;
            this.m_lblSensorOrientation.Text = "Sensor orientation:";
            this.m_lblSensorOrientation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pvxSensorOrientation
            // 
            this.m_pvxSensorOrientation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pvxSensorOrientation.Location = new System.Drawing.Point(117, 27);
            this.m_pvxSensorOrientation.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_pvxSensorOrientation.Name = "m_pvxSensorOrientation";
            this.m_pvxSensorOrientation.PhysicalQuantity = null;
            this.m_pvxSensorOrientation.ReadOnly = false;
            this.m_pvxSensorOrientation.Size = new System.Drawing.Size(127, 20);
            this.m_pvxSensorOrientation.TabIndex = 5;
            // 
            // m_lblState
            // 
            this.m_lblState.AutoSize = true;
            this.m_lblState.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblState.Location = new System.Drawing.Point(3, 0);
            this.m_lblState.Name = "m_lblState";
            this.m_lblState.Size = new System.Drawing.Size(109, 24);
            this.m_lblState.TabIndex = 22;
            this.m_lblState.Text = "State:";
            this.m_lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtMeasurementRangeValue
            // 
            this.m_txtMeasurementRangeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtMeasurementRangeValue.Enabled = true;
            this.m_txtMeasurementRangeValue.FieldReadOnly = false;
            this.m_txtMeasurementRangeValue.InformationMessage = "";
            this.m_txtMeasurementRangeValue.IsForwardNavigation = false;
            this.m_txtMeasurementRangeValue.Location = new System.Drawing.Point(118, 99);
            this.m_txtMeasurementRangeValue.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.m_txtMeasurementRangeValue.Name = "m_txtMeasurementRangeValue";
            this.m_txtMeasurementRangeValue.NavigationName = null;
            this.m_txtMeasurementRangeValue.ReadOnly = true;
            this.m_txtMeasurementRangeValue.ShowNavigation = true;
            this.m_txtMeasurementRangeValue.Size = new System.Drawing.Size(126, 20);
            this.m_txtMeasurementRangeValue.TabIndex = 23;
            this.m_txtMeasurementRangeValue.TabStop = false;
            this.m_txtMeasurementRangeValue.UseSystemPasswordChar = false;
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
            this.m_lblDescription.Text = "Description:";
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
            this.m_pnlDescription.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.m_pnlDescription.Controls.Add(this.m_tableDescription);
            this.m_pnlDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_pnlDescription.Location = new System.Drawing.Point(0, 387);
            this.m_pnlDescription.MinimumSize = new System.Drawing.Size(0, 50);
            this.m_pnlDescription.Name = "m_pnlDescription";
            this.m_pnlDescription.Size = new System.Drawing.Size(587, 130);
            this.m_pnlDescription.TabIndex = 3;
            this.m_pnlDescription.Text = "m_pnlDescription";
            // 
            // m_bwPhysicalQuantity
            // 
            this.m_bwPhysicalQuantity.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnPhysicalQuantityChanged);
            // 
            // m_bwSignalTransmissionMode
            // 
            this.m_bwSignalTransmissionMode.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnSignalTransmissionModeValueChanged);
            // 
            // m_bwSensitivityElectricalValue
            // 
            this.m_bwSensitivityElectricalValue.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnSensitivityValueChanged);
            // 
            // m_bwSensitivityElectricalUnit
            // 
            this.m_bwSensitivityElectricalUnit.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnSensitivityValueChanged);
            // 
            // m_bwInputRange
            // 
            this.m_bwInputRange.ValueChanged += new ch.AlraBex.Lantaria.Controls.Binding.BindableValueChangedHandler(this.OnInputRangeValueChanged);
            // 
            // m_cbxInputRange
            // 
            this.m_cbxInputRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbxInputRange.Enabled = true;
            this.m_cbxInputRange.FieldReadOnly = false;
            this.m_cbxInputRange.InformationMessage = "";
            this.m_cbxInputRange.IsForwardNavigation = false;
            this.m_cbxInputRange.Location = new System.Drawing.Point(118, 75);
            this.m_cbxInputRange.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.m_cbxInputRange.Name = "m_cbxInputRange";
            this.m_cbxInputRange.NavigationName = null;
            this.m_cbxInputRange.ReadOnly = true;
            this.m_cbxInputRange.ShowNavigation = true;
            this.m_cbxInputRange.Size = new System.Drawing.Size(126, 20);
            this.m_cbxInputRange.TabIndex = 24;
            this.m_cbxInputRange.TabStop = false;
            this.m_cbxInputRange.UseSystemPasswordChar = false;
            // 
            // DmsXtranDcInputChannelPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlMain);
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_pnlDescription);
            this.Name = "DmsXtranDcInputChannelPane";
            this.Size = new System.Drawing.Size(587, 517);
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

        #endregion
    }
}
