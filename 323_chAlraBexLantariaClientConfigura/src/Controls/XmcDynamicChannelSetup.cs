/*
 * A WinForms user control that edits the settings of one dynamic processing block picked from a
 * combo box. RegisterControls gives each editor a property path on XmcDynamicProcessingBlock with
 * read-write, admin-role access. Bind fills the selector from a property of a host object and then
 * binds the detail editors to the block that ends up selected; Unbind undoes this in reverse
 * order. Changing the selection unbinds the old block, binds the new one and then raises
 * SelectedProcessingBlockChanged. The field m_processingBlock is shared by Bind, Unbind and the
 * selection handler and always names the block the detail editors are currently bound to.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Winform.Controls;
using DevExpress.XtraEditors;
using Nevron.UI.WinForm.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls
{

    public class XmcDynamicChannelSetup : UserControl
    {
        #region Public Properties

        public string Title
        {
            // Reads and writes the group box caption, which InitializeComponent sets to an empty
            // string.
            get { return m_gbChannelSetup.Text; }
            set { m_gbChannelSetup.Text = value; }
        } //Property Title End

        public bool IsIntegrationCountVisible
        {
            // Reports only the text box's visibility; the label is assumed to follow it.
            get
            {
                return m_txtIntegrationCount.Visible;
            }
            set
            {
                // Text box and label are toggled together so the whole integration-count row hides
                // or shows as one.
                m_txtIntegrationCount.Visible = value;
                m_lblIntegrationCount.Visible = value;
            }
        }

        #endregion

        #region Setup

        /// <summary>Default constructor</summary>
        public XmcDynamicChannelSetup()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which sets PhysicalQuantity to null; this makes
            // the orientation value use angle units.
            m_pvSensorOrientation.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Angle;
            // Fills the sampling mode combo with the SamplingMode values, shown by their localized
            // text.
            m_cbSamplingMode.Populate<SamplingMode>(sm => sm.ToLocalizedString());
        }

        /// <summary>Sets up the controls manager with this control</summary>
        public void RegisterControls(IControlsManager controlsManager, String prefix)
        {
            // Every path below is resolved against this type. The prefix is concatenated as is, so
            // the caller supplies any separator: prefix "P." gives "P.SamplingSettings.Mode".
            var configType = typeof(XmcDynamicProcessingBlock);

            controlsManager.RegisterControl(m_edbState, prefix + nameof(XmcDynamicProcessingBlock.IsDisabled), configType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            controlsManager.RegisterControl(m_cbSamplingMode, prefix + $"{nameof(XmcDynamicProcessingBlock.SamplingSettings)}.{nameof(XmcSamplingSettings.Mode)}", configType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            controlsManager.RegisterControl(m_txtBandwidth, prefix + $"{nameof(XmcDynamicProcessingBlock.SamplingSettings)}.{nameof(XmcSamplingSettings.Bandwidth)}", configType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            controlsManager.RegisterControl(m_txtReferenceSpeed, prefix + nameof(XmcDynamicProcessingBlock.SpeedReference), configType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            controlsManager.RegisterControl(m_pvSensorOrientation, prefix + $"{nameof(XmcDynamicProcessingBlock.InputChannel)}.{nameof(XmcDynamicInputChannel.SensorOrientation)}", configType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            controlsManager.RegisterControl(m_cbPhysicalQuantity, prefix + $"{nameof(XmcDynamicProcessingBlock.PrincipalProcessing)}.{nameof(XmcPrincipalDynamicProcessing.IntegratedPhysicalQuantity)}", configType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            controlsManager.RegisterControl(m_txtIntegrationCount, prefix + $"{nameof(XmcDynamicProcessingBlock.PrincipalProcessing)}.{nameof(XmcPrincipalDynamicProcessing.IntegrationCount)}", configType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
            // The selector itself is registered under the block's Name path, alongside the detail
            // editors.
            controlsManager.RegisterControl(m_cbProcessingBlock, prefix + nameof(XmcDynamicProcessingBlock.Name), configType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);            
            controlsManager.RegisterControl(m_txtInputUpdateRate, prefix + nameof(XmcDynamicProcessingBlock.AuxiliaryModeUpdateRate), configType, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
        }

        /// <summary>
        /// Does nothing when obj is null. The host property fills the selector, after which the
        /// detail editors follow its selection.
        /// </summary>
        internal void Bind(object obj, string propertyName)
        {
            if (obj != null)
            {

                //Unregister OnValueChanged event to avoid unwanted event handler execution while rebinding properties
                //when switching from one XMC to another
                m_cbProcessingBlock.ValueChanged -= OnCbProcessingBlockValueChanged;
                Binder.Bind(obj, propertyName, m_cbProcessingBlock);   //auto populate            
                m_cbProcessingBlock.ValueChanged += OnCbProcessingBlockValueChanged;

                // The handler was detached while binding, so the selected block is read and bound
                // here directly; with nothing selected it is null and no detail editor is bound.
                m_processingBlock = m_cbProcessingBlock.SelectedItem as XmcDynamicProcessingBlock;
                BindProcessingBlock(m_processingBlock);
            }
        }

        /// <summary>
        /// Does nothing when obj is null. Mirrors Bind in reverse: detail editors first, then the
        /// selector.
        /// </summary>
        internal void Unbind(object obj, string propertyName)
        {
            if (obj != null)
            {           
                //First unbind current selected processing block
                UnbindProcessingBlock(m_processingBlock);
                // Cleared so a later selection change does not try to unbind a block from the
                // previous host.
                m_processingBlock = null;

                //unbind main properties             
                Binder.Unbind(obj, propertyName, m_cbProcessingBlock);  //auto unpopulate
                // Leaves the selector empty, so no block stays selectable after unbinding.
                m_cbProcessingBlock.ListBoxItems.Clear();
            }
        }

        /// <summary>Populates the processing block combo box with the given list of processing block</summary>
        internal void PopulateProcessingBlocks(IEnumerable<XmcDynamicProcessingBlock> processingBlocks)
        {
            // Replaces any existing items. Each block becomes one item with its Name as text and
            // the block itself as Tag; the designer sets Sorted, so items appear ordered by text.
            // An empty sequence leaves the combo empty, and a null one throws in the foreach.
            m_cbProcessingBlock.ListBoxItems.Clear();
            foreach (var processingBlock in processingBlocks)
            {
                var nItem = new NListBoxItem
                {
                    Text = processingBlock.Name,
                    Tag = processingBlock
                };
                m_cbProcessingBlock.ListBoxItems.Add(nItem);
            }
        }

        /// <summary>
        /// Null is ignored. The eight paths must match RegisterControls and UnbindProcessingBlock
        /// exactly, or an editor will be registered under one path and bound or unbound under
        /// another.
        /// </summary>
        private void BindProcessingBlock(XmcDynamicProcessingBlock processingBlock)
        {
            if (processingBlock != null)
            {      
                Binder.Bind(processingBlock, nameof(XmcDynamicProcessingBlock.IsDisabled), m_edbState, true);
                Binder.Bind(processingBlock, $"{nameof(XmcDynamicProcessingBlock.SamplingSettings)}.{nameof(XmcSamplingSettings.Mode)}", m_cbSamplingMode, true);
                Binder.Bind(processingBlock, $"{nameof(XmcDynamicProcessingBlock.SamplingSettings)}.{nameof(XmcSamplingSettings.Bandwidth)}", m_txtBandwidth, true);
                Binder.Bind(processingBlock, nameof(XmcDynamicProcessingBlock.SpeedReference), m_txtReferenceSpeed, true);
                Binder.Bind(processingBlock, $"{nameof(XmcDynamicProcessingBlock.InputChannel)}.{nameof(XmcDynamicInputChannel.SensorOrientation)}", m_pvSensorOrientation, true);
                Binder.Bind(processingBlock, $"{nameof(XmcDynamicProcessingBlock.PrincipalProcessing)}.{nameof(XmcPrincipalDynamicProcessing.IntegratedPhysicalQuantity)}", m_cbPhysicalQuantity, true);
                Binder.Bind(processingBlock, $"{nameof(XmcDynamicProcessingBlock.PrincipalProcessing)}.{nameof(XmcPrincipalDynamicProcessing.IntegrationCount)}", m_txtIntegrationCount, true);               
                Binder.Bind(processingBlock, nameof(XmcDynamicProcessingBlock.AuxiliaryModeUpdateRate), m_txtInputUpdateRate, true);
            }
        }

        /// <summary>
        /// Unbinds the same eight editor/path pairs that BindProcessingBlock binds. The caller must
        /// still clear m_processingBlock if the block should no longer count as bound.
        /// </summary>
        private void UnbindProcessingBlock(XmcDynamicProcessingBlock processingBlock)
        {
            if (processingBlock != null)
            {                
                //unbind channel properties
                Binder.Unbind(processingBlock, nameof(XmcDynamicProcessingBlock.IsDisabled), m_edbState);
                Binder.Unbind(processingBlock, $"{nameof(XmcDynamicProcessingBlock.SamplingSettings)}.{nameof(XmcSamplingSettings.Mode)}", m_cbSamplingMode);
                Binder.Unbind(processingBlock, $"{nameof(XmcDynamicProcessingBlock.SamplingSettings)}.{nameof(XmcSamplingSettings.Bandwidth)}", m_txtBandwidth);
                Binder.Unbind(processingBlock, nameof(XmcDynamicProcessingBlock.SpeedReference), m_txtReferenceSpeed);
                Binder.Unbind(processingBlock, $"{nameof(XmcDynamicProcessingBlock.InputChannel)}.{nameof(XmcDynamicInputChannel.SensorOrientation)}", m_pvSensorOrientation);
                Binder.Unbind(processingBlock, $"{nameof(XmcDynamicProcessingBlock.PrincipalProcessing)}.{nameof(XmcPrincipalDynamicProcessing.IntegratedPhysicalQuantity)}", m_cbPhysicalQuantity);
                Binder.Unbind(processingBlock, $"{nameof(XmcDynamicProcessingBlock.PrincipalProcessing)}.{nameof(XmcPrincipalDynamicProcessing.IntegrationCount)}", m_txtIntegrationCount);                
                Binder.Unbind(processingBlock, nameof(XmcDynamicProcessingBlock.AuxiliaryModeUpdateRate), m_txtInputUpdateRate);
            }
        }

        #endregion

        /// <summary>
        /// Public delegate field rather than an event; it is raised with EventArgs.Empty after the
        /// detail editors have been rebound.
        /// </summary>
        public EventHandler SelectedProcessingBlockChanged;
        /// <summary>
        /// Null when no block is selected or after Unbind.
        /// </summary>
        private XmcDynamicProcessingBlock m_processingBlock;

        /// <summary>
        /// Order matters: the old block is unbound before m_processingBlock is overwritten,
        /// otherwise its bindings could no longer be reached.
        /// </summary>
        private void OnCbProcessingBlockValueChanged(IBindable sender, BindableValueChangedArgs args)
        {
            if(m_processingBlock != null)
            {
                UnbindProcessingBlock(m_processingBlock);
            }
            m_processingBlock = m_cbProcessingBlock.SelectedItem as XmcDynamicProcessingBlock;
            if (m_processingBlock != null)
            {                
                BindProcessingBlock(m_processingBlock);
            }
            // Raised even when the new selection is null, so listeners also learn that the
            // selection was cleared.
            if (SelectedProcessingBlockChanged != null) SelectedProcessingBlockChanged(this, EventArgs.Empty);
        }

        #region Component Designer

        private System.ComponentModel.IContainer components = null;
        private GroupBox m_gbChannelSetup;
        private TableLayoutPanel m_tblXChannelSetup;
        private ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox m_pvSensorOrientation;
        private LantariaComboBox m_cbPhysicalQuantity;
        private LantariaComboBox m_cbSamplingMode;
        private LantariaTextBox m_txtIntegrationCount;
        private LantariaTextBox m_txtReferenceSpeed;
        private LantariaTextBox m_txtBandwidth;
        private Label m_lblIntegrationCount;
        private Label m_lblPhysicalQantity;
        private Label m_lblSensorOrientation;
        private Label m_lblReferenceSpeed;
        private Label m_lblBandwidth;
        private Label m_lblSamplingMode;
        private Label m_lblState;
        private LantariaComboBox m_cbProcessingBlock;
        private Label m_lblProcessingBlock;
        private LantariaEnabledDisabledBox m_edbState;
        private LantariaTextBox m_txtInputUpdateRate;
        private Label label1;
        private LabelControl m_labelControlHelp;

        /// <summary>Cleans up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer-managed components only on explicit disposal, not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a three-column table: a 150-pixel label column, an editor column that
        /// stretches, and an auto-sized column used only by the help icon in row 7. Most editors
        /// span columns 1 and 2. Of the nine rows used, the tenth row takes the leftover height.
        /// All editors except the selector start disabled, and every label text starts empty. The
        /// selector's ValueChanged handler is attached here; Bind detaches and reattaches it around
        /// binding.
        /// </summary>
        private void InitializeComponent()
        {
            m_gbChannelSetup = new GroupBox();
            m_tblXChannelSetup = new TableLayoutPanel();
            m_txtInputUpdateRate = new LantariaTextBox();
            label1 = new Label();
            m_pvSensorOrientation = new ch.AlraBex.Lantaria.Controls.LantariaPhysicalValueBox();
            m_cbPhysicalQuantity = new LantariaComboBox();
            m_cbSamplingMode = new LantariaComboBox();
            m_txtIntegrationCount = new LantariaTextBox();
            m_txtReferenceSpeed = new LantariaTextBox();
            m_txtBandwidth = new LantariaTextBox();
            m_lblIntegrationCount = new Label();
            m_lblPhysicalQantity = new Label();
            m_lblSensorOrientation = new Label();
            m_lblReferenceSpeed = new Label();
            m_lblBandwidth = new Label();
            m_lblSamplingMode = new Label();
            m_lblState = new Label();
            m_cbProcessingBlock = new LantariaComboBox();
            m_lblProcessingBlock = new Label();
            m_edbState = new LantariaEnabledDisabledBox();
            m_labelControlHelp = new LabelControl();
            m_gbChannelSetup.SuspendLayout();
            m_tblXChannelSetup.SuspendLayout();
            SuspendLayout();
            // 
            // m_gbChannelSetup
            // 
            m_gbChannelSetup.Controls.Add(m_tblXChannelSetup);
            m_gbChannelSetup.Dock = DockStyle.Fill;
            m_gbChannelSetup.Location = new Point(0, 0);
            m_gbChannelSetup.Name = nameof(m_gbChannelSetup);
            m_gbChannelSetup.Size = new Size(391, 283);
            m_gbChannelSetup.TabIndex = 1;
            m_gbChannelSetup.TabStop = false;
            m_gbChannelSetup.Text = "";
            // 
            // m_tblXChannelSetup
            // 
            m_tblXChannelSetup.ColumnCount = 3;
            m_tblXChannelSetup.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            m_tblXChannelSetup.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tblXChannelSetup.ColumnStyles.Add(new ColumnStyle());
            m_tblXChannelSetup.Controls.Add(m_txtInputUpdateRate, 1, 7);
            m_tblXChannelSetup.Controls.Add(label1, 0, 7);
            m_tblXChannelSetup.Controls.Add(m_pvSensorOrientation, 1, 5);
            m_tblXChannelSetup.Controls.Add(m_cbPhysicalQuantity, 1, 6);
            m_tblXChannelSetup.Controls.Add(m_cbSamplingMode, 1, 2);
            m_tblXChannelSetup.Controls.Add(m_txtIntegrationCount, 1, 8);
            m_tblXChannelSetup.Controls.Add(m_txtReferenceSpeed, 1, 4);
            m_tblXChannelSetup.Controls.Add(m_txtBandwidth, 1, 3);
            m_tblXChannelSetup.Controls.Add(m_lblIntegrationCount, 0, 8);
            m_tblXChannelSetup.Controls.Add(m_lblPhysicalQantity, 0, 6);
            m_tblXChannelSetup.Controls.Add(m_lblSensorOrientation, 0, 5);
            m_tblXChannelSetup.Controls.Add(m_lblReferenceSpeed, 0, 4);
            m_tblXChannelSetup.Controls.Add(m_lblBandwidth, 0, 3);
            m_tblXChannelSetup.Controls.Add(m_lblSamplingMode, 0, 2);
            m_tblXChannelSetup.Controls.Add(m_lblState, 0, 1);
            m_tblXChannelSetup.Controls.Add(m_cbProcessingBlock, 1, 0);
            m_tblXChannelSetup.Controls.Add(m_lblProcessingBlock, 0, 0);
            m_tblXChannelSetup.Controls.Add(m_edbState, 1, 1);
            m_tblXChannelSetup.Controls.Add(m_labelControlHelp, 2, 7);
            m_tblXChannelSetup.Dock = DockStyle.Fill;
            m_tblXChannelSetup.Location = new Point(3, 16);
            m_tblXChannelSetup.Name = nameof(m_tblXChannelSetup);
            m_tblXChannelSetup.RowCount = 10;
            m_tblXChannelSetup.RowStyles.Add(new RowStyle());
            m_tblXChannelSetup.RowStyles.Add(new RowStyle());
            m_tblXChannelSetup.RowStyles.Add(new RowStyle());
            m_tblXChannelSetup.RowStyles.Add(new RowStyle());
            m_tblXChannelSetup.RowStyles.Add(new RowStyle());
            m_tblXChannelSetup.RowStyles.Add(new RowStyle());
            m_tblXChannelSetup.RowStyles.Add(new RowStyle());
            m_tblXChannelSetup.RowStyles.Add(new RowStyle());
            m_tblXChannelSetup.RowStyles.Add(new RowStyle());
            m_tblXChannelSetup.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tblXChannelSetup.Size = new Size(385, 264);
            m_tblXChannelSetup.TabIndex = 0;
            // 
            // m_txtInputUpdateRate
            // 
            m_txtInputUpdateRate.Dock = DockStyle.Fill;
            m_txtInputUpdateRate.Enabled = false;
            m_txtInputUpdateRate.FieldReadOnly = false;
            m_txtInputUpdateRate.InformationMessage = "";
            m_txtInputUpdateRate.IsForwardNavigation = false;
            m_txtInputUpdateRate.Location = new Point(152, 171);
            m_txtInputUpdateRate.Margin = new Padding(2, 3, 3, 1);
            m_txtInputUpdateRate.Name = nameof(m_txtInputUpdateRate);
            m_txtInputUpdateRate.NavigationName = null;
            m_txtInputUpdateRate.ReadOnly = false;
            m_txtInputUpdateRate.ShowNavigation = false;
            m_txtInputUpdateRate.Size = new Size(205, 21);
            m_txtInputUpdateRate.TabIndex = 23;
            m_txtInputUpdateRate.UseSystemPasswordChar = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(3, 168);
            label1.Name = nameof(label1);
            label1.Size = new Size(144, 25);
            label1.TabIndex = 22;
            label1.Text = "";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_pvSensorOrientation
            // 
            m_tblXChannelSetup.SetColumnSpan(m_pvSensorOrientation, 2);
            m_pvSensorOrientation.Dock = DockStyle.Fill;
            m_pvSensorOrientation.Enabled = false;
            m_pvSensorOrientation.Location = new Point(152, 123);
            m_pvSensorOrientation.Margin = new Padding(2, 3, 3, 1);
            m_pvSensorOrientation.Name = nameof(m_pvSensorOrientation);
            m_pvSensorOrientation.PhysicalQuantity = null;
            m_pvSensorOrientation.ReadOnly = true;
            m_pvSensorOrientation.Size = new Size(230, 20);
            m_pvSensorOrientation.TabIndex = 21;
            // 
            // m_cbPhysicalQuantity
            // 
            m_tblXChannelSetup.SetColumnSpan(m_cbPhysicalQuantity, 2);
            m_cbPhysicalQuantity.Dock = DockStyle.Fill;
            m_cbPhysicalQuantity.DropDownWidth = 0;
            m_cbPhysicalQuantity.Editable = false;
            m_cbPhysicalQuantity.Enabled = false;
            m_cbPhysicalQuantity.FieldReadOnly = false;
            m_cbPhysicalQuantity.ImageList = null;
            m_cbPhysicalQuantity.Location = new Point(152, 147);
            m_cbPhysicalQuantity.Margin = new Padding(2, 3, 2, 1);
            m_cbPhysicalQuantity.Name = nameof(m_cbPhysicalQuantity);
            m_cbPhysicalQuantity.SelectedIndex = -1;
            m_cbPhysicalQuantity.SelectedItem = null;
            m_cbPhysicalQuantity.SelectedValue = null;
            m_cbPhysicalQuantity.Size = new Size(231, 20);
            m_cbPhysicalQuantity.Sorted = true;
            m_cbPhysicalQuantity.TabIndex = 20;
            m_cbPhysicalQuantity.UseAutoDropDownWidth = true;
            m_cbPhysicalQuantity.UseAutoFill = true;
            // 
            // m_cbSamplingMode
            // 
            m_tblXChannelSetup.SetColumnSpan(m_cbSamplingMode, 2);
            m_cbSamplingMode.Dock = DockStyle.Fill;
            m_cbSamplingMode.DropDownWidth = 0;
            m_cbSamplingMode.Editable = true;
            m_cbSamplingMode.Enabled = false;
            m_cbSamplingMode.FieldReadOnly = false;
            m_cbSamplingMode.ImageList = null;
            m_cbSamplingMode.Location = new Point(152, 51);
            m_cbSamplingMode.Margin = new Padding(2, 3, 2, 1);
            m_cbSamplingMode.Name = nameof(m_cbSamplingMode);
            m_cbSamplingMode.SelectedIndex = -1;
            m_cbSamplingMode.SelectedItem = null;
            m_cbSamplingMode.SelectedValue = null;
            m_cbSamplingMode.Size = new Size(231, 20);
            m_cbSamplingMode.Sorted = false;
            m_cbSamplingMode.TabIndex = 19;
            m_cbSamplingMode.UseAutoDropDownWidth = true;
            m_cbSamplingMode.UseAutoFill = true;
            // 
            // m_txtIntegrationCount
            // 
            m_tblXChannelSetup.SetColumnSpan(m_txtIntegrationCount, 2);
            m_txtIntegrationCount.Dock = DockStyle.Fill;
            m_txtIntegrationCount.Enabled = false;
            m_txtIntegrationCount.FieldReadOnly = false;
            m_txtIntegrationCount.InformationMessage = "";
            m_txtIntegrationCount.IsForwardNavigation = false;
            m_txtIntegrationCount.Location = new Point(152, 196);
            m_txtIntegrationCount.Margin = new Padding(2, 3, 3, 1);
            m_txtIntegrationCount.Name = nameof(m_txtIntegrationCount);
            m_txtIntegrationCount.NavigationName = null;
            m_txtIntegrationCount.ReadOnly = false;
            m_txtIntegrationCount.ShowNavigation = false;
            m_txtIntegrationCount.Size = new Size(230, 20);
            m_txtIntegrationCount.TabIndex = 17;
            m_txtIntegrationCount.UseSystemPasswordChar = false;
            // 
            // m_txtReferenceSpeed
            // 
            m_tblXChannelSetup.SetColumnSpan(m_txtReferenceSpeed, 2);
            m_txtReferenceSpeed.Dock = DockStyle.Fill;
            m_txtReferenceSpeed.Enabled = false;
            m_txtReferenceSpeed.FieldReadOnly = false;
            m_txtReferenceSpeed.InformationMessage = "";
            m_txtReferenceSpeed.IsForwardNavigation = false;
            m_txtReferenceSpeed.Location = new Point(152, 99);
            m_txtReferenceSpeed.Margin = new Padding(2, 3, 3, 1);
            m_txtReferenceSpeed.Name = nameof(m_txtReferenceSpeed);
            m_txtReferenceSpeed.NavigationName = null;
            m_txtReferenceSpeed.ReadOnly = false;
            m_txtReferenceSpeed.ShowNavigation = false;
            m_txtReferenceSpeed.Size = new Size(230, 20);
            m_txtReferenceSpeed.TabIndex = 14;
            m_txtReferenceSpeed.UseSystemPasswordChar = false;
            // 
            // m_txtBandwidth
            // 
            m_tblXChannelSetup.SetColumnSpan(m_txtBandwidth, 2);
            m_txtBandwidth.Dock = DockStyle.Fill;
            m_txtBandwidth.Enabled = false;
            m_txtBandwidth.FieldReadOnly = false;
            m_txtBandwidth.InformationMessage = "";
            m_txtBandwidth.IsForwardNavigation = false;
            m_txtBandwidth.Location = new Point(152, 75);
            m_txtBandwidth.Margin = new Padding(2, 3, 3, 1);
            m_txtBandwidth.Name = nameof(m_txtBandwidth);
            m_txtBandwidth.NavigationName = null;
            m_txtBandwidth.ReadOnly = false;
            m_txtBandwidth.ShowNavigation = false;
            m_txtBandwidth.Size = new Size(230, 20);
            m_txtBandwidth.TabIndex = 13;
            m_txtBandwidth.UseSystemPasswordChar = false;
            // 
            // m_lblIntegrationCount
            // 
            m_lblIntegrationCount.Dock = DockStyle.Fill;
            m_lblIntegrationCount.Location = new Point(3, 193);
            m_lblIntegrationCount.Name = nameof(m_lblIntegrationCount);
            m_lblIntegrationCount.Size = new Size(144, 24);
            m_lblIntegrationCount.TabIndex = 10;
            m_lblIntegrationCount.Text = "";
            m_lblIntegrationCount.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_lblPhysicalQantity
            // 
            m_lblPhysicalQantity.AutoSize = true;
            m_lblPhysicalQantity.Dock = DockStyle.Fill;
            m_lblPhysicalQantity.Location = new Point(3, 144);
            m_lblPhysicalQantity.Name = nameof(m_lblPhysicalQantity);
            m_lblPhysicalQantity.Size = new Size(144, 24);
            m_lblPhysicalQantity.TabIndex = 9;
            m_lblPhysicalQantity.Text = "";
            m_lblPhysicalQantity.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_lblSensorOrientation
            // 
            m_lblSensorOrientation.AutoSize = true;
            m_lblSensorOrientation.Dock = DockStyle.Fill;
            m_lblSensorOrientation.Location = new Point(3, 120);
            m_lblSensorOrientation.Name = nameof(m_lblSensorOrientation);
            m_lblSensorOrientation.Size = new Size(144, 24);
            m_lblSensorOrientation.TabIndex = 8;
            m_lblSensorOrientation.Text = "";
            m_lblSensorOrientation.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_lblReferenceSpeed
            // 
            m_lblReferenceSpeed.AutoSize = true;
            m_lblReferenceSpeed.Dock = DockStyle.Fill;
            m_lblReferenceSpeed.Location = new Point(3, 96);
            m_lblReferenceSpeed.Name = nameof(m_lblReferenceSpeed);
            m_lblReferenceSpeed.Size = new Size(144, 24);
            m_lblReferenceSpeed.TabIndex = 7;
            m_lblReferenceSpeed.Text = "";
            m_lblReferenceSpeed.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_lblBandwidth
            // 
            m_lblBandwidth.AutoSize = true;
            m_lblBandwidth.Dock = DockStyle.Fill;
            m_lblBandwidth.Location = new Point(3, 72);
            m_lblBandwidth.Name = nameof(m_lblBandwidth);
            m_lblBandwidth.Size = new Size(144, 24);
            m_lblBandwidth.TabIndex = 6;
            m_lblBandwidth.Text = "";
            m_lblBandwidth.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_lblSamplingMode
            // 
            m_lblSamplingMode.AutoSize = true;
            m_lblSamplingMode.Dock = DockStyle.Fill;
            m_lblSamplingMode.Location = new Point(3, 48);
            m_lblSamplingMode.Name = nameof(m_lblSamplingMode);
            m_lblSamplingMode.Size = new Size(144, 24);
            m_lblSamplingMode.TabIndex = 5;
            m_lblSamplingMode.Text = "";
            m_lblSamplingMode.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_lblState
            // 
            m_lblState.AutoSize = true;
            m_lblState.Dock = DockStyle.Fill;
            m_lblState.Location = new Point(3, 24);
            m_lblState.Name = nameof(m_lblState);
            m_lblState.Size = new Size(144, 24);
            m_lblState.TabIndex = 4;
            m_lblState.Text = "";
            m_lblState.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_cbProcessingBlock
            // 
            m_tblXChannelSetup.SetColumnSpan(m_cbProcessingBlock, 2);
            m_cbProcessingBlock.Dock = DockStyle.Fill;
            m_cbProcessingBlock.DropDownWidth = 0;
            m_cbProcessingBlock.Editable = false;
            m_cbProcessingBlock.FieldReadOnly = false;
            m_cbProcessingBlock.ImageList = null;
            m_cbProcessingBlock.Location = new Point(152, 3);
            m_cbProcessingBlock.Margin = new Padding(2, 3, 2, 1);
            m_cbProcessingBlock.Name = nameof(m_cbProcessingBlock);
            m_cbProcessingBlock.SelectedIndex = -1;
            m_cbProcessingBlock.SelectedItem = null;
            m_cbProcessingBlock.SelectedValue = null;
            m_cbProcessingBlock.Size = new Size(231, 20);
            m_cbProcessingBlock.Sorted = true;
            m_cbProcessingBlock.TabIndex = 3;
            m_cbProcessingBlock.UseAutoDropDownWidth = true;
            m_cbProcessingBlock.UseAutoFill = true;
            m_cbProcessingBlock.ValueChanged += OnCbProcessingBlockValueChanged;
            // 
            // m_lblProcessingBlock
            // 
            m_lblProcessingBlock.AutoSize = true;
            m_lblProcessingBlock.Dock = DockStyle.Fill;
            m_lblProcessingBlock.Location = new Point(3, 0);
            m_lblProcessingBlock.Name = nameof(m_lblProcessingBlock);
            m_lblProcessingBlock.Size = new Size(144, 24);
            m_lblProcessingBlock.TabIndex = 1;
            m_lblProcessingBlock.Text = "";
            m_lblProcessingBlock.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_edbState
            // 
            m_tblXChannelSetup.SetColumnSpan(m_edbState, 2);
            m_edbState.Dock = DockStyle.Fill;
            m_edbState.Enabled = false;
            m_edbState.Location = new Point(152, 27);
            m_edbState.Margin = new Padding(2, 3, 3, 1);
            m_edbState.Name = nameof(m_edbState);
            m_edbState.Size = new Size(230, 20);
            m_edbState.TabIndex = 18;
            m_edbState.Value = false;
            // 
            // m_labelControlHelp
            // 
            m_labelControlHelp.Appearance.Image = Properties.Resources.img_help;
            m_labelControlHelp.Dock = DockStyle.Fill;
            m_labelControlHelp.Location = new Point(363, 171);
            m_labelControlHelp.MinimumSize = new Size(19, 19);
            m_labelControlHelp.Name = nameof(m_labelControlHelp);
            m_labelControlHelp.Size = new Size(19, 19);
            m_labelControlHelp.TabIndex = 39;
            m_labelControlHelp.ToolTip = "";
            // 
            // XmcDynamicChannelSetup
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_gbChannelSetup);
            Name = nameof(XmcDynamicChannelSetup);
            Size = new Size(391, 283);
            m_gbChannelSetup.ResumeLayout(false);
            m_tblXChannelSetup.ResumeLayout(false);
            m_tblXChannelSetup.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
