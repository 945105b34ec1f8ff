/*
 * A WinForms user control that lets the user pick one processing block and shows that block's
 * channel settings in disabled editors. The caller fills the block list with
 * PopulateProcessingBlocks, then calls Bind with a getter and a setter for the selected block.
 * Bind shows the current block and only then subscribes to selection changes. After that, each
 * user pick goes out through the setter, refreshes the fields and sets Helper.HasChanges. Unbind
 * reverses this, and mouse moves over the layout show the reference-speed hint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Linq;
using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.PhysicalValueBox;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Xtran.Controls
{
    public class DmsXtranDynamicChannelSetup : UserControl
    {
        public EventHandler SelectedProcessingBlockChanged;

        /// <summary>
        /// Held from Bind onward; the selection handler calls the setter, so it must not be
        /// attached before these are assigned.
        /// </summary>
        private Func<DmsXtranProcessingBlock> m_getProcessingBlockDelegate;
        private Action<DmsXtranProcessingBlock> m_setProcessingBlockDelegate;

        private IContainer components;
        private GroupBox m_gbChannelSetup;
        private TableLayoutPanel m_tblXChannelSetup;
        private LantariaPhysicalValueBox m_pvSensorOrientation;
        private LantariaPhysicalQuantityComboBox m_cbPhysicalQuantity;
        private LantariaComboBox m_cbSamplingMode;
        private Label m_lblPhysicalQantity;
        private Label m_lblSensorOrientation;
        private Label m_lblReferenceSpeed;
        private Label m_lblBandwidth;
        private Label m_lblSamplingMode;
        private Label m_lblState;
        private LantariaComboBox m_cbProcessingBlock;
        private Label m_lblProcessingBlock;
        private LantariaEnabledDisabledBox m_edbState;
        private TextEdit m_bandwidthTextEdit;
        private TextEdit m_referenceSpeedTextEdit;
        private ToolTipController m_toolTipController;

        public string Title
        {
            get { return m_gbChannelSetup.Text; }
            set { m_gbChannelSetup.Text = value; }
        }

        public DmsXtranDynamicChannelSetup()
        {
            InitializeComponent();

            m_pvSensorOrientation.Properties.PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Angle;
            m_cbProcessingBlock.Initialize<DmsProcessingBlock>(pb => pb.Name);
            m_cbSamplingMode.Initialize<SamplingMode>(m => m.ToLocalizedString());
            // Only these two modes are offered, so any other mode value from a block has no
            // matching item in the list.
            m_cbSamplingMode.SetItems(new[] { SamplingMode.FixedFrequency, SamplingMode.OrderTracked });
        }

        /// <summary>
        /// The current block is shown and UpdateValues is called by hand before the handler is
        /// attached, so the first assignment neither writes back through the setter nor flags
        /// changes.
        /// </summary>
        internal void Bind(Func<DmsXtranProcessingBlock> getProcessingBlock, Action<DmsXtranProcessingBlock> setProcessingBlock)
        {
            m_getProcessingBlockDelegate = getProcessingBlock;
            m_setProcessingBlockDelegate = setProcessingBlock;

            m_cbProcessingBlock.SelectedValue = m_getProcessingBlockDelegate();
            UpdateValues(m_cbProcessingBlock.SelectedValue as DmsXtranProcessingBlock);

            m_cbProcessingBlock.SelectedValueChanged += OnSelectedProcessingBlockValueChanged;
        }

        /// <summary>
        /// The handler is detached first; otherwise setting the combo to null in ClearValues would
        /// push null through the setter and set HasChanges.
        /// </summary>
        internal void Unbind()
        {
            m_cbProcessingBlock.SelectedValueChanged -= OnSelectedProcessingBlockValueChanged;
            ClearValues();
        }

        /// <summary>
        /// The list is cleared first, so calling this again replaces the items instead of adding to
        /// them.
        /// </summary>
        internal void PopulateProcessingBlocks(IEnumerable<DmsXtranProcessingBlock> processingBlocks)
        {
            m_cbProcessingBlock.Properties.Items.Clear();
            m_cbProcessingBlock.SetItems(processingBlocks);
        }

        /// <summary>
        /// The order is write-back, then refresh, then mark dirty. If the selection is empty, the
        /// setter receives null and the dependent fields are cleared.
        /// </summary>
        private void OnSelectedProcessingBlockValueChanged(object sender, EventArgs e)
        {
            var dmsProcessingBlock = m_cbProcessingBlock.SelectedValue as DmsXtranProcessingBlock;
            m_setProcessingBlockDelegate(dmsProcessingBlock);

            UpdateValues(dmsProcessingBlock);

            Helper.HasChanges = true;
        }

        /// <summary>
        /// The reference-speed editor is created disabled, so its hint is shown from mouse moves on
        /// the table. Any point not over that editor, including empty cells, hides the hint.
        /// </summary>
        private void OnChannelSetupMouseMove(object sender, MouseEventArgs e)
        {
            var editor = m_tblXChannelSetup.GetChildAtPoint(new System.Drawing.Point(e.X, e.Y)) as TextEdit;

            if (Equals(editor, m_referenceSpeedTextEdit))
            {
                m_toolTipController.ShowHint(editor.ToolTip, MousePosition);
                return;
            }

            m_toolTipController.HideHint();
        }

        /// <summary>
        /// Null clears only the dependent fields and leaves the combo as it is. A block that does
        /// not implement the dual-shaft interface throws ArgumentException. A missing or
        /// non-dynamic input channel leaves orientation and quantity empty.
        /// </summary>
        private void UpdateValues(DmsXtranProcessingBlock dmsProcessingBlock)
        {
            if (dmsProcessingBlock == null)
            {
                ClearDependantValues();
                return;
            }

            var xChannelSetup = dmsProcessingBlock as IDmsXtranDualShaftRelativeCompatibleProcessingBlock;
            if (xChannelSetup == null)
            {
                throw new ArgumentException(@"The given parameter is not an instance of IXChannelSetup");
            }

            var dynamicInputChannel = dmsProcessingBlock.InputChannel as DmsXtranDynamicInputChannel;

            var speedReferenceProcessingBlock = dmsProcessingBlock.GetSpeedReference();

            m_edbState.EditValue = dmsProcessingBlock.IsDisabled;
            m_cbSamplingMode.SelectedValue = xChannelSetup.SamplingSettings.Mode;
            m_bandwidthTextEdit.Text = xChannelSetup.SamplingSettings.BandwidthPhysicalValue.ToString();
            IEnumerable<IConfigurationNode> hierarchyNodes;
            // The hierarchy string is built in the hardware view; the returned node list is not
            // used. No speed reference gives an empty text.
            m_referenceSpeedTextEdit.Text = speedReferenceProcessingBlock == null ? string.Empty : speedReferenceProcessingBlock.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out hierarchyNodes);
            m_pvSensorOrientation.EditValue = dynamicInputChannel == null ? null : dynamicInputChannel.SensorOrientation;
            m_cbPhysicalQuantity.EditValue = dynamicInputChannel == null ? null : dynamicInputChannel.PhysicalQuantity;
            // Set after the text so the hint shows the full path even when the box is too narrow.
            m_referenceSpeedTextEdit.ToolTip = m_referenceSpeedTextEdit.Text;
        }

        /// <summary>
        /// Unlike ClearDependantValues, this also empties the block selection.
        /// </summary>
        private void ClearValues()
        {
            m_cbProcessingBlock.SelectedValue = null;
            ClearDependantValues();
        }

        private void ClearDependantValues()
        {
            m_edbState.EditValue = null;
            m_cbSamplingMode.SelectedValue = null;
            m_bandwidthTextEdit.Text = string.Empty;
            m_referenceSpeedTextEdit.Text = string.Empty;
            m_pvSensorOrientation.EditValue = null;
            m_cbPhysicalQuantity.EditValue = null;
        }

        /// <summary>
        /// Only these five editors are put under role control; the bandwidth and reference-speed
        /// text boxes are left out.
        /// </summary>
        public void RegisterControls(IControlsManager controlsManager)
        {
            controlsManager.RegisterControl(m_edbState, LantariaRole.Configurator);
            controlsManager.RegisterControl(m_cbSamplingMode, LantariaRole.Configurator);
            controlsManager.RegisterControl(m_pvSensorOrientation, LantariaRole.Configurator);
            controlsManager.RegisterControl(m_cbPhysicalQuantity, LantariaRole.Configurator);
            controlsManager.RegisterControl(m_cbProcessingBlock, LantariaRole.Configurator);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Labels sit in a 150 px column and editors in the rest, with seven 24 px rows and a
        /// filler row. Only the block combo stays enabled, and MouseMove is wired to both the table
        /// and the control itself.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            m_gbChannelSetup = new GroupBox();
            m_tblXChannelSetup = new TableLayoutPanel();
            m_pvSensorOrientation = new LantariaPhysicalValueBox();
            m_cbPhysicalQuantity = new LantariaPhysicalQuantityComboBox();
            m_cbSamplingMode = new LantariaComboBox();
            m_lblPhysicalQantity = new Label();
            m_lblSensorOrientation = new Label();
            m_lblReferenceSpeed = new Label();
            m_lblBandwidth = new Label();
            m_lblSamplingMode = new Label();
            m_lblState = new Label();
            m_cbProcessingBlock = new LantariaComboBox();
            m_lblProcessingBlock = new Label();
            m_edbState = new LantariaEnabledDisabledBox();
            m_bandwidthTextEdit = new TextEdit();
            m_referenceSpeedTextEdit = new TextEdit();
            m_toolTipController = new ToolTipController(components);
            m_gbChannelSetup.SuspendLayout();
            m_tblXChannelSetup.SuspendLayout();
            ((ISupportInitialize)m_pvSensorOrientation.Properties).BeginInit();
            ((ISupportInitialize)m_cbPhysicalQuantity.Properties).BeginInit();
            ((ISupportInitialize)m_cbSamplingMode.Properties).BeginInit();
            ((ISupportInitialize)m_cbProcessingBlock.Properties).BeginInit();
            ((ISupportInitialize)m_edbState.Properties).BeginInit();
            ((ISupportInitialize)m_bandwidthTextEdit.Properties).BeginInit();
            ((ISupportInitialize)m_referenceSpeedTextEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_gbChannelSetup
            // 
            m_gbChannelSetup.Controls.Add(m_tblXChannelSetup);
            m_gbChannelSetup.Dock = DockStyle.Fill;
            m_gbChannelSetup.Location = new System.Drawing.Point(0, 0);
            m_gbChannelSetup.Name = "m_gbChannelSetup";
            m_gbChannelSetup.Size = new System.Drawing.Size(365, 284);
            m_gbChannelSetup.TabIndex = 1;
            m_gbChannelSetup.TabStop = false;
            m_gbChannelSetup.Text = "Channel Setup";
            // 
            // m_tblXChannelSetup
            // 
            m_tblXChannelSetup.ColumnCount = 2;
            m_tblXChannelSetup.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            m_tblXChannelSetup.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tblXChannelSetup.Controls.Add(m_pvSensorOrientation, 1, 5);
            m_tblXChannelSetup.Controls.Add(m_cbPhysicalQuantity, 1, 6);
            m_tblXChannelSetup.Controls.Add(m_cbSamplingMode, 1, 2);
            m_tblXChannelSetup.Controls.Add(m_lblPhysicalQantity, 0, 6);
            m_tblXChannelSetup.Controls.Add(m_lblSensorOrientation, 0, 5);
            m_tblXChannelSetup.Controls.Add(m_lblReferenceSpeed, 0, 4);
            m_tblXChannelSetup.Controls.Add(m_lblBandwidth, 0, 3);
            m_tblXChannelSetup.Controls.Add(m_lblSamplingMode, 0, 2);
            m_tblXChannelSetup.Controls.Add(m_lblState, 0, 1);
            m_tblXChannelSetup.Controls.Add(m_cbProcessingBlock, 1, 0);
            m_tblXChannelSetup.Controls.Add(m_lblProcessingBlock, 0, 0);
            m_tblXChannelSetup.Controls.Add(m_edbState, 1, 1);
            m_tblXChannelSetup.Controls.Add(m_bandwidthTextEdit, 1, 3);
            m_tblXChannelSetup.Controls.Add(m_referenceSpeedTextEdit, 1, 4);
            m_tblXChannelSetup.Dock = DockStyle.Fill;
            m_tblXChannelSetup.Location = new System.Drawing.Point(3, 16);
            m_tblXChannelSetup.Name = "m_tblXChannelSetup";
            m_tblXChannelSetup.RowCount = 8;
            m_tblXChannelSetup.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tblXChannelSetup.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tblXChannelSetup.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tblXChannelSetup.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tblXChannelSetup.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tblXChannelSetup.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tblXChannelSetup.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tblXChannelSetup.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tblXChannelSetup.Size = new System.Drawing.Size(359, 265);
            m_tblXChannelSetup.TabIndex = 0;
            m_tblXChannelSetup.MouseMove += OnChannelSetupMouseMove;
            // 
            // m_pvSensorOrientation
            // 
            m_pvSensorOrientation.BindingPropertyName = null;
            m_pvSensorOrientation.Dock = DockStyle.Fill;
            m_pvSensorOrientation.Enabled = false;
            m_pvSensorOrientation.HideAngleConventionPart = false;
            m_pvSensorOrientation.Location = new System.Drawing.Point(152, 123);
            m_pvSensorOrientation.Margin = new Padding(2, 3, 3, 1);
            m_pvSensorOrientation.Name = "m_pvSensorOrientation";
            m_pvSensorOrientation.ReadOnly = true;
            m_pvSensorOrientation.Size = new System.Drawing.Size(204, 20);
            m_pvSensorOrientation.TabIndex = 21;
            m_pvSensorOrientation.TabStop = false;
            // 
            // m_cbPhysicalQuantity
            // 
            m_cbPhysicalQuantity.BindingPropertyName = null;
            m_cbPhysicalQuantity.Dock = DockStyle.Fill;
            m_cbPhysicalQuantity.Enabled = false;
            m_cbPhysicalQuantity.Location = new System.Drawing.Point(153, 147);
            m_cbPhysicalQuantity.Name = "m_cbPhysicalQuantity";
            m_cbPhysicalQuantity.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cbPhysicalQuantity.Properties.Sorted = true;
            m_cbPhysicalQuantity.SelectedValue = null;
            m_cbPhysicalQuantity.Size = new System.Drawing.Size(203, 20);
            m_cbPhysicalQuantity.TabIndex = 20;
            // 
            // m_cbSamplingMode
            // 
            m_cbSamplingMode.BindingPropertyName = null;
            m_cbSamplingMode.Dock = DockStyle.Fill;
            m_cbSamplingMode.Enabled = false;
            m_cbSamplingMode.Location = new System.Drawing.Point(153, 51);
            m_cbSamplingMode.Name = "m_cbSamplingMode";
            m_cbSamplingMode.Properties.AutoComplete = false;
            m_cbSamplingMode.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cbSamplingMode.SelectedValue = null;
            m_cbSamplingMode.Size = new System.Drawing.Size(203, 20);
            m_cbSamplingMode.TabIndex = 19;
            // 
            // m_lblPhysicalQantity
            // 
            m_lblPhysicalQantity.AutoSize = true;
            m_lblPhysicalQantity.Dock = DockStyle.Fill;
            m_lblPhysicalQantity.Location = new System.Drawing.Point(3, 144);
            m_lblPhysicalQantity.Name = "m_lblPhysicalQantity";
            m_lblPhysicalQantity.Size = new System.Drawing.Size(144, 24);
            m_lblPhysicalQantity.TabIndex = 9;
            m_lblPhysicalQantity.Text = "Physical quantity";
            m_lblPhysicalQantity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblSensorOrientation
            // 
            m_lblSensorOrientation.AutoSize = true;
            m_lblSensorOrientation.Dock = DockStyle.Fill;
            m_lblSensorOrientation.Location = new System.Drawing.Point(3, 120);
            m_lblSensorOrientation.Name = "m_lblSensorOrientation";
            m_lblSensorOrientation.Size = new System.Drawing.Size(144, 24);
            m_lblSensorOrientation.TabIndex = 8;
            m_lblSensorOrientation.Text = "Sensor orientation";
            m_lblSensorOrientation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblReferenceSpeed
            // 
            m_lblReferenceSpeed.AutoSize = true;
            m_lblReferenceSpeed.Dock = DockStyle.Fill;
            m_lblReferenceSpeed.Location = new System.Drawing.Point(3, 96);
            m_lblReferenceSpeed.Name = "m_lblReferenceSpeed";
            m_lblReferenceSpeed.Size = new System.Drawing.Size(144, 24);
            m_lblReferenceSpeed.TabIndex = 7;
            m_lblReferenceSpeed.Text = "Reference speed";
            m_lblReferenceSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblBandwidth
            // 
            m_lblBandwidth.AutoSize = true;
            m_lblBandwidth.Dock = DockStyle.Fill;
            m_lblBandwidth.Location = new System.Drawing.Point(3, 72);
            m_lblBandwidth.Name = "m_lblBandwidth";
            m_lblBandwidth.Size = new System.Drawing.Size(144, 24);
            m_lblBandwidth.TabIndex = 6;
            m_lblBandwidth.Text = "Bandwidth";
            m_lblBandwidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblSamplingMode
            // 
            m_lblSamplingMode.AutoSize = true;
            m_lblSamplingMode.Dock = DockStyle.Fill;
            m_lblSamplingMode.Location = new System.Drawing.Point(3, 48);
            m_lblSamplingMode.Name = "m_lblSamplingMode";
            m_lblSamplingMode.Size = new System.Drawing.Size(144, 24);
            m_lblSamplingMode.TabIndex = 5;
            m_lblSamplingMode.Text = "Sampling mode";
            m_lblSamplingMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblState
            // 
            m_lblState.AutoSize = true;
            m_lblState.Dock = DockStyle.Fill;
            m_lblState.Location = new System.Drawing.Point(3, 24);
            m_lblState.Name = "m_lblState";
            m_lblState.Size = new System.Drawing.Size(144, 24);
            m_lblState.TabIndex = 4;
            m_lblState.Text = "State";
            m_lblState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbProcessingBlock
            // 
            m_cbProcessingBlock.BindingPropertyName = null;
            m_cbProcessingBlock.Dock = DockStyle.Fill;
            m_cbProcessingBlock.Location = new System.Drawing.Point(153, 3);
            m_cbProcessingBlock.Name = "m_cbProcessingBlock";
            m_cbProcessingBlock.Properties.AutoComplete = false;
            m_cbProcessingBlock.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cbProcessingBlock.SelectedValue = null;
            m_cbProcessingBlock.Size = new System.Drawing.Size(203, 20);
            m_cbProcessingBlock.TabIndex = 3;
            // 
            // m_lblProcessingBlock
            // 
            m_lblProcessingBlock.AutoSize = true;
            m_lblProcessingBlock.Dock = DockStyle.Fill;
            m_lblProcessingBlock.Location = new System.Drawing.Point(3, 0);
            m_lblProcessingBlock.Name = "m_lblProcessingBlock";
            m_lblProcessingBlock.Size = new System.Drawing.Size(144, 24);
            m_lblProcessingBlock.TabIndex = 1;
            m_lblProcessingBlock.Text = "Processing block";
            m_lblProcessingBlock.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_edbState
            // 
            m_edbState.BindingPropertyName = null;
            m_edbState.Dock = DockStyle.Fill;
            m_edbState.Enabled = false;
            m_edbState.Location = new System.Drawing.Point(153, 27);
            m_edbState.Name = "m_edbState";
            m_edbState.Properties.AutoComplete = false;
            m_edbState.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_edbState.SelectedValue = null;
            m_edbState.Size = new System.Drawing.Size(203, 20);
            m_edbState.TabIndex = 18;
            // 
            // m_bandwidthTextEdit
            // 
            m_bandwidthTextEdit.Dock = DockStyle.Fill;
            m_bandwidthTextEdit.Enabled = false;
            m_bandwidthTextEdit.Location = new System.Drawing.Point(153, 75);
            m_bandwidthTextEdit.Name = "m_bandwidthTextEdit";
            m_bandwidthTextEdit.Size = new System.Drawing.Size(203, 20);
            m_bandwidthTextEdit.TabIndex = 22;
            // 
            // m_referenceSpeedTextEdit
            // 
            m_referenceSpeedTextEdit.Dock = DockStyle.Fill;
            m_referenceSpeedTextEdit.Enabled = false;
            m_referenceSpeedTextEdit.Location = new System.Drawing.Point(153, 99);
            m_referenceSpeedTextEdit.Name = "m_referenceSpeedTextEdit";
            m_referenceSpeedTextEdit.Size = new System.Drawing.Size(203, 20);
            m_referenceSpeedTextEdit.TabIndex = 23;
            m_referenceSpeedTextEdit.ToolTip = "Reference speed";
            // 
            // DmsXtranDynamicChannelSetup
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_gbChannelSetup);
            Name = "DmsXtranDynamicChannelSetup";
            Size = new System.Drawing.Size(365, 284);
            MouseMove += OnChannelSetupMouseMove;
            m_gbChannelSetup.ResumeLayout(false);
            m_tblXChannelSetup.ResumeLayout(false);
            m_tblXChannelSetup.PerformLayout();
            ((ISupportInitialize)m_pvSensorOrientation.Properties).EndInit();
            ((ISupportInitialize)m_cbPhysicalQuantity.Properties).EndInit();
            ((ISupportInitialize)m_cbSamplingMode.Properties).EndInit();
            ((ISupportInitialize)m_cbProcessingBlock.Properties).EndInit();
            ((ISupportInitialize)m_edbState.Properties).EndInit();
            ((ISupportInitialize)m_bandwidthTextEdit.Properties).EndInit();
            ((ISupportInitialize)m_referenceSpeedTextEdit.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
