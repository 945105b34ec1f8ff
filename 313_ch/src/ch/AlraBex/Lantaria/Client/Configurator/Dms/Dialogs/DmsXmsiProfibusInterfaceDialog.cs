/*
 * Lets the user edit a Profibus interface's serial port, bus address and baud rate in a modal
 * dialog. The constructor stores the adapter, builds the controls, then fills the editors from the
 * adapter's current values. OK copies the three selections back onto that same adapter and closes
 * with DialogResult.OK. Cancel closes without writing, so the adapter changes only on OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using DevExpress.XtraEditors.Controls;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Dialogs
{
    public class DmsXmsiProfibusInterfaceDialog : LantariaDialogBox
    {
        /// <summary>
        /// Read when the dialog is built and written only in the OK handler.
        /// </summary>
        private readonly IProfibusInterfaceAdapter m_interface;
        private IContainer components;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private TableLayoutPanel m_tableLayoutPanelParameters;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditSerialPort;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditBaudRate;
        private TableLayoutPanel m_tableLayoutPanelButtons;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonCancel;
        private DevExpress.XtraEditors.LabelControl m_labelControlSerialPort;
        private DevExpress.XtraEditors.LabelControl m_labelControlBaudRate;
        private DevExpress.XtraEditors.LabelControl m_labelControlBusAddress;
        private DevExpress.XtraEditors.SpinEdit m_spinEditBusAddress;

        public DmsXmsiProfibusInterfaceDialog(IProfibusInterfaceAdapter serialInterface)
        {
            m_interface = serialInterface;
            InitializeComponent();
            InitializeComponentValues();
        }

        private void InitializeComponentValues()
        {
            // com port
            for (var i = 0; i <= 1; i++)
            {
                // Two entries, labelled with the resource text plus _1 and _2, carry the values 0
                // and 1, so a stored port value is one less than its label number.
                m_comboBoxEditSerialPort.Properties.Items.Add(new ImageComboBoxItem(global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ID_SERIALINTERFACE + "_" + (i + 1), i));
            }

            // PortId is used as a list index, which relies on the item at index i carrying value
            // i.
            m_comboBoxEditSerialPort.SelectedIndex = m_interface.PortId;

            // baud rate
            var baudRateMap = new SortedDictionary<int, DmsXmsiProfibusPortBaudRate>();

            foreach (DmsXmsiProfibusPortBaudRate baudRate in Enum.GetValues(typeof(DmsXmsiProfibusPortBaudRate)))
            {
                baudRateMap.Add(baudRate.ToBaudRateValue(), baudRate);
            }

            foreach (var baudRate in baudRateMap)
            {
                m_comboBoxEditBaudRate.Properties.Items.Add(new ImageComboBoxItem(baudRate.Value.ToLocalizedString(), baudRate.Value));
            }

            // Selection is matched by enum value, not index; if no item matches, the combo stays
            // unselected.
            foreach (ImageComboBoxItem comboCommonBaudRate in m_comboBoxEditBaudRate.Properties.Items)
            {
                if (((DmsXmsiProfibusPortBaudRate)comboCommonBaudRate.Value) == m_interface.BaudRate)
                {
                    m_comboBoxEditBaudRate.SelectedItem = comboCommonBaudRate;
                    break;
                }
            }
            m_spinEditBusAddress.Value = m_interface.BusAddress;
        }

        private void OnSimpleButtonOkClick(object sender, EventArgs e)
        {
            m_interface.PortId = (int)((ImageComboBoxItem)m_comboBoxEditSerialPort.SelectedItem).Value;
            // The spin edit is limited to 0..32767 with mask F0, so the int cast drops no
            // fraction.
            m_interface.BusAddress = (int)m_spinEditBusAddress.Value;

            m_interface.BaudRate = (DmsXmsiProfibusPortBaudRate)((ImageComboBoxItem)m_comboBoxEditBaudRate.SelectedItem).Value;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The same button is also the form's CancelButton, so Escape ends up here too.
        /// </summary>
        private void OnSimpleButtonCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Parameters sit in a two-column table with labels on the left and editors on the right,
        /// in the row order port, address, baud rate. A 100% spacer column pushes the buttons to
        /// the right.
        /// </summary>
        private void InitializeComponent()
        {
            m_tableLayoutPanelMain = new TableLayoutPanel();
            m_tableLayoutPanelParameters = new TableLayoutPanel();
            m_spinEditBusAddress = new DevExpress.XtraEditors.SpinEdit();
            m_comboBoxEditSerialPort = new DevExpress.XtraEditors.ImageComboBoxEdit();
            m_comboBoxEditBaudRate = new DevExpress.XtraEditors.ImageComboBoxEdit();
            m_labelControlSerialPort = new DevExpress.XtraEditors.LabelControl();
            m_labelControlBaudRate = new DevExpress.XtraEditors.LabelControl();
            m_labelControlBusAddress = new DevExpress.XtraEditors.LabelControl();
            m_tableLayoutPanelButtons = new TableLayoutPanel();
            m_simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            m_tableLayoutPanelMain.SuspendLayout();
            m_tableLayoutPanelParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_spinEditBusAddress.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_comboBoxEditSerialPort.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_comboBoxEditBaudRate.Properties).BeginInit();
            m_tableLayoutPanelButtons.SuspendLayout();
            SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            m_tableLayoutPanelMain.AutoSize = true;
            m_tableLayoutPanelMain.ColumnCount = 1;
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelParameters, 0, 0);
            m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelButtons, 0, 2);
            m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            m_tableLayoutPanelMain.Margin = new Padding(0);
            m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            m_tableLayoutPanelMain.Padding = new Padding(10);
            m_tableLayoutPanelMain.RowCount = 3;
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.Size = new System.Drawing.Size(334, 147);
            m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_tableLayoutPanelParameters
            // 
            m_tableLayoutPanelParameters.AutoSize = true;
            m_tableLayoutPanelParameters.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_tableLayoutPanelParameters.ColumnCount = 2;
            m_tableLayoutPanelParameters.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelParameters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelParameters.Controls.Add(m_spinEditBusAddress, 1, 1);
            m_tableLayoutPanelParameters.Controls.Add(m_comboBoxEditSerialPort, 1, 0);
            m_tableLayoutPanelParameters.Controls.Add(m_comboBoxEditBaudRate, 1, 2);
            m_tableLayoutPanelParameters.Controls.Add(m_labelControlSerialPort, 0, 0);
            m_tableLayoutPanelParameters.Controls.Add(m_labelControlBaudRate, 0, 2);
            m_tableLayoutPanelParameters.Controls.Add(m_labelControlBusAddress, 0, 1);
            m_tableLayoutPanelParameters.Dock = DockStyle.Top;
            m_tableLayoutPanelParameters.Location = new System.Drawing.Point(10, 10);
            m_tableLayoutPanelParameters.Margin = new Padding(0);
            m_tableLayoutPanelParameters.Name = "m_tableLayoutPanelParameters";
            m_tableLayoutPanelParameters.RowCount = 3;
            m_tableLayoutPanelParameters.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelParameters.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelParameters.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelParameters.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            m_tableLayoutPanelParameters.Size = new System.Drawing.Size(314, 78);
            m_tableLayoutPanelParameters.TabIndex = 0;
            // 
            // m_spinEditBusAddress
            // 
            m_spinEditBusAddress.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            m_spinEditBusAddress.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            m_spinEditBusAddress.Location = new System.Drawing.Point(72, 29);
            m_spinEditBusAddress.Name = "m_spinEditBusAddress";
            m_spinEditBusAddress.Properties.Appearance.Options.UseTextOptions = true;
            m_spinEditBusAddress.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            m_spinEditBusAddress.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            m_spinEditBusAddress.Properties.Mask.EditMask = "F0";
            m_spinEditBusAddress.Properties.MaxValue = new decimal(new int[] {32767, 0, 0, 0});
            m_spinEditBusAddress.Properties.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            m_spinEditBusAddress.RightToLeft = System.Windows.Forms.RightToLeft.No;
            m_spinEditBusAddress.Size = new System.Drawing.Size(239, 20);
            m_spinEditBusAddress.TabIndex = 21;
            // 
            // m_comboBoxEditSerialPort
            // 
            m_comboBoxEditSerialPort.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            m_comboBoxEditSerialPort.Location = new System.Drawing.Point(72, 3);
            m_comboBoxEditSerialPort.Name = "m_comboBoxEditSerialPort";
            m_comboBoxEditSerialPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_comboBoxEditSerialPort.Properties.Sorted = true;
            m_comboBoxEditSerialPort.Size = new System.Drawing.Size(239, 20);
            m_comboBoxEditSerialPort.TabIndex = 11;
            // 
            // m_comboBoxEditBaudRate
            // 
            m_comboBoxEditBaudRate.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            m_comboBoxEditBaudRate.Location = new System.Drawing.Point(72, 55);
            m_comboBoxEditBaudRate.Name = "m_comboBoxEditBaudRate";
            m_comboBoxEditBaudRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            m_comboBoxEditBaudRate.Size = new System.Drawing.Size(239, 20);
            m_comboBoxEditBaudRate.TabIndex = 12;
            // 
            // m_labelControlSerialPort
            // 
            m_labelControlSerialPort.Anchor = (AnchorStyles.Left);
            m_labelControlSerialPort.Location = new System.Drawing.Point(3, 6);
            m_labelControlSerialPort.Name = "m_labelControlSerialPort";
            m_labelControlSerialPort.Size = new System.Drawing.Size(53, 13);
            m_labelControlSerialPort.TabIndex = 17;
            m_labelControlSerialPort.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ID_SERIALPORT;
            // 
            // m_labelControlBaudRate
            // 
            m_labelControlBaudRate.Anchor = (AnchorStyles.Left);
            m_labelControlBaudRate.Location = new System.Drawing.Point(3, 58);
            m_labelControlBaudRate.Name = "m_labelControlBaudRate";
            m_labelControlBaudRate.Size = new System.Drawing.Size(54, 13);
            m_labelControlBaudRate.TabIndex = 18;
            m_labelControlBaudRate.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ID_COMMONBAUDRATE;
            // 
            // m_labelControlBusAddress
            // 
            m_labelControlBusAddress.Anchor = (AnchorStyles.Left);
            m_labelControlBusAddress.Location = new System.Drawing.Point(3, 32);
            m_labelControlBusAddress.Name = "m_labelControlSlaveAddress";
            m_labelControlBusAddress.Size = new System.Drawing.Size(63, 13);
            m_labelControlBusAddress.TabIndex = 19;
            m_labelControlBusAddress.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ID_SNMPSLAVEADDRESS;
            // 
            // m_tableLayoutPanelButtons
            // 
            m_tableLayoutPanelButtons.AutoSize = true;
            m_tableLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_tableLayoutPanelButtons.ColumnCount = 3;
            m_tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelButtons.Controls.Add(m_simpleButtonOk, 1, 0);
            m_tableLayoutPanelButtons.Controls.Add(m_simpleButtonCancel, 2, 0);
            m_tableLayoutPanelButtons.Dock = DockStyle.Top;
            m_tableLayoutPanelButtons.Location = new System.Drawing.Point(10, 108);
            m_tableLayoutPanelButtons.Margin = new Padding(0);
            m_tableLayoutPanelButtons.Name = "m_tableLayoutPanelButtons";
            m_tableLayoutPanelButtons.RowCount = 1;
            m_tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelButtons.Size = new System.Drawing.Size(314, 29);
            m_tableLayoutPanelButtons.TabIndex = 1;
            // 
            // m_simpleButtonOk
            // 
            m_simpleButtonOk.Location = new System.Drawing.Point(155, 3);
            m_simpleButtonOk.Name = "m_simpleButtonOk";
            m_simpleButtonOk.Size = new System.Drawing.Size(75, 23);
            m_simpleButtonOk.TabIndex = 0;
            m_simpleButtonOk.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ID_OK;
            m_simpleButtonOk.Click += OnSimpleButtonOkClick;
            // 
            // m_simpleButtonCancel
            // 
            m_simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_simpleButtonCancel.Location = new System.Drawing.Point(236, 3);
            m_simpleButtonCancel.Name = "m_simpleButtonCancel";
            m_simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            m_simpleButtonCancel.TabIndex = 1;
            m_simpleButtonCancel.Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ID_CANCEL;
            m_simpleButtonCancel.Click += OnSimpleButtonCancelClick;
            // 
            // DmsXmsiProfibusInterfaceDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            CancelButton = m_simpleButtonCancel;
            ClientSize = new System.Drawing.Size(334, 148);
            Controls.Add(m_tableLayoutPanelMain);
            MinimumSize = new System.Drawing.Size(342, 175);
            Name = "DmsXmsiProfibusInterfaceDialog";
            Text = global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.ID_OPTIONSPROFIBUSINTERFACE;
            m_tableLayoutPanelMain.ResumeLayout(false);
            m_tableLayoutPanelMain.PerformLayout();
            m_tableLayoutPanelParameters.ResumeLayout(false);
            m_tableLayoutPanelParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_spinEditBusAddress.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_comboBoxEditSerialPort.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_comboBoxEditBaudRate.Properties).EndInit();
            m_tableLayoutPanelButtons.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
