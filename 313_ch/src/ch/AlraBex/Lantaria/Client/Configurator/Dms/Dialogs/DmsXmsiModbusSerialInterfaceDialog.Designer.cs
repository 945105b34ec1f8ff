namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Dialogs
{
	partial class DmsXmsiModbusSerialInterfaceDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_tableLayoutPanelParameters = new System.Windows.Forms.TableLayoutPanel();
			this.m_labelControlDataBitsValue = new DevExpress.XtraEditors.LabelControl();
			this.m_comboBoxEditSerialPort = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.m_comboBoxEditBaudRate = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.m_comboBoxEditParity = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.m_comboBoxEditStopBits = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.m_labelControlSerialPort = new DevExpress.XtraEditors.LabelControl();
			this.m_labelControlBaudRate = new DevExpress.XtraEditors.LabelControl();
			this.m_labelControlDataBits = new DevExpress.XtraEditors.LabelControl();
			this.m_labelControlParity = new DevExpress.XtraEditors.LabelControl();
			this.m_labelControlStopBits = new DevExpress.XtraEditors.LabelControl();
			this.m_tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
			this.m_simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
			this.m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.m_lantariaSpinBoxSlaveId = new ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox.LantariaSpinBox();
			this.m_labelControlSlaveId = new DevExpress.XtraEditors.LabelControl();
			this.m_labelControlRts = new DevExpress.XtraEditors.LabelControl();
			this.m_imageComboBoxEditRts = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.m_tableLayoutPanelMain.SuspendLayout();
			this.m_tableLayoutPanelParameters.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditSerialPort.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditBaudRate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditParity.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditStopBits.Properties)).BeginInit();
			this.m_tableLayoutPanelButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_lantariaSpinBoxSlaveId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditRts.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// m_tableLayoutPanelMain
			// 
			this.m_tableLayoutPanelMain.AutoSize = true;
			this.m_tableLayoutPanelMain.ColumnCount = 1;
			this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelParameters, 0, 0);
			this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelButtons, 0, 2);
			this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this.m_tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
			this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
			this.m_tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(10);
			this.m_tableLayoutPanelMain.RowCount = 3;
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(334, 245);
			this.m_tableLayoutPanelMain.TabIndex = 0;
			// 
			// m_tableLayoutPanelParameters
			// 
			this.m_tableLayoutPanelParameters.AutoSize = true;
			this.m_tableLayoutPanelParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tableLayoutPanelParameters.ColumnCount = 2;
			this.m_tableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelParameters.Controls.Add(this.m_imageComboBoxEditRts, 0, 6);
			this.m_tableLayoutPanelParameters.Controls.Add(this.m_labelControlRts, 0, 6);
			this.m_tableLayoutPanelParameters.Controls.Add(this.m_labelControlSlaveId, 0, 5);
			this.m_tableLayoutPanelParameters.Controls.Add(this.m_lantariaSpinBoxSlaveId, 1, 5);
			this.m_tableLayoutPanelParameters.Controls.Add(this.m_labelControlDataBitsValue, 1, 7);
			this.m_tableLayoutPanelParameters.Controls.Add(this.m_comboBoxEditSerialPort, 1, 0);
			this.m_tableLayoutPanelParameters.Controls.Add(this.m_comboBoxEditBaudRate, 1, 1);
			this.m_tableLayoutPanelParameters.Controls.Add(this.m_comboBoxEditParity, 1, 3);
			this.m_tableLayoutPanelParameters.Controls.Add(this.m_comboBoxEditStopBits, 1, 4);
			this.m_tableLayoutPanelParameters.Controls.Add(this.m_labelControlSerialPort, 0, 0);
			this.m_tableLayoutPanelParameters.Controls.Add(this.m_labelControlBaudRate, 0, 1);
			this.m_tableLayoutPanelParameters.Controls.Add(this.m_labelControlDataBits, 0, 7);
			this.m_tableLayoutPanelParameters.Controls.Add(this.m_labelControlParity, 0, 3);
			this.m_tableLayoutPanelParameters.Controls.Add(this.m_labelControlStopBits, 0, 4);
			this.m_tableLayoutPanelParameters.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_tableLayoutPanelParameters.Location = new System.Drawing.Point(10, 10);
			this.m_tableLayoutPanelParameters.Margin = new System.Windows.Forms.Padding(0);
			this.m_tableLayoutPanelParameters.Name = "m_tableLayoutPanelParameters";
			this.m_tableLayoutPanelParameters.RowCount = 8;
			this.m_tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.m_tableLayoutPanelParameters.Size = new System.Drawing.Size(314, 176);
			this.m_tableLayoutPanelParameters.TabIndex = 0;
			// 
			// m_labelControlDataBitsValue
			// 
			this.m_labelControlDataBitsValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlDataBitsValue.Location = new System.Drawing.Point(103, 159);
			this.m_labelControlDataBitsValue.Name = "m_labelControlDataBitsValue";
			this.m_labelControlDataBitsValue.Size = new System.Drawing.Size(6, 13);
			this.m_labelControlDataBitsValue.TabIndex = 22;
			this.m_labelControlDataBitsValue.Text = "8";
			// 
			// m_comboBoxEditSerialPort
			// 
			this.m_comboBoxEditSerialPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.m_comboBoxEditSerialPort.Location = new System.Drawing.Point(103, 3);
			this.m_comboBoxEditSerialPort.Name = "m_comboBoxEditSerialPort";
			this.m_comboBoxEditSerialPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_comboBoxEditSerialPort.Properties.Sorted = true;
			this.m_comboBoxEditSerialPort.Size = new System.Drawing.Size(208, 20);
			this.m_comboBoxEditSerialPort.TabIndex = 11;
			// 
			// m_comboBoxEditBaudRate
			// 
			this.m_comboBoxEditBaudRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.m_comboBoxEditBaudRate.Location = new System.Drawing.Point(103, 29);
			this.m_comboBoxEditBaudRate.Name = "m_comboBoxEditBaudRate";
			this.m_comboBoxEditBaudRate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_comboBoxEditBaudRate.Size = new System.Drawing.Size(208, 20);
			this.m_comboBoxEditBaudRate.TabIndex = 12;
			// 
			// m_comboBoxEditParity
			// 
			this.m_comboBoxEditParity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.m_comboBoxEditParity.Location = new System.Drawing.Point(103, 55);
			this.m_comboBoxEditParity.Name = "m_comboBoxEditParity";
			this.m_comboBoxEditParity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_comboBoxEditParity.Size = new System.Drawing.Size(208, 20);
			this.m_comboBoxEditParity.TabIndex = 14;
			// 
			// m_comboBoxEditStopBits
			// 
			this.m_comboBoxEditStopBits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.m_comboBoxEditStopBits.Location = new System.Drawing.Point(103, 81);
			this.m_comboBoxEditStopBits.Name = "m_comboBoxEditStopBits";
			this.m_comboBoxEditStopBits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_comboBoxEditStopBits.Size = new System.Drawing.Size(208, 20);
			this.m_comboBoxEditStopBits.TabIndex = 15;
			// 
			// m_labelControlSerialPort
			// 
			this.m_labelControlSerialPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlSerialPort.Location = new System.Drawing.Point(3, 6);
			this.m_labelControlSerialPort.Name = "m_labelControlSerialPort";
			this.m_labelControlSerialPort.Size = new System.Drawing.Size(53, 13);
			this.m_labelControlSerialPort.TabIndex = 17;
			this.m_labelControlSerialPort.Text = "Serial port:";
			// 
			// m_labelControlBaudRate
			// 
			this.m_labelControlBaudRate.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlBaudRate.Location = new System.Drawing.Point(3, 32);
			this.m_labelControlBaudRate.Name = "m_labelControlBaudRate";
			this.m_labelControlBaudRate.Size = new System.Drawing.Size(54, 13);
			this.m_labelControlBaudRate.TabIndex = 18;
			this.m_labelControlBaudRate.Text = "Baud rate:";
			// 
			// m_labelControlDataBits
			// 
			this.m_labelControlDataBits.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlDataBits.Location = new System.Drawing.Point(3, 159);
			this.m_labelControlDataBits.Name = "m_labelControlDataBits";
			this.m_labelControlDataBits.Size = new System.Drawing.Size(47, 13);
			this.m_labelControlDataBits.TabIndex = 19;
			this.m_labelControlDataBits.Text = "Data bits:";
			// 
			// m_labelControlParity
			// 
			this.m_labelControlParity.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlParity.Location = new System.Drawing.Point(3, 58);
			this.m_labelControlParity.Name = "m_labelControlParity";
			this.m_labelControlParity.Size = new System.Drawing.Size(32, 13);
			this.m_labelControlParity.TabIndex = 20;
			this.m_labelControlParity.Text = "Parity:";
			// 
			// m_labelControlStopBits
			// 
			this.m_labelControlStopBits.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlStopBits.Location = new System.Drawing.Point(3, 84);
			this.m_labelControlStopBits.Name = "m_labelControlStopBits";
			this.m_labelControlStopBits.Size = new System.Drawing.Size(46, 13);
			this.m_labelControlStopBits.TabIndex = 21;
			this.m_labelControlStopBits.Text = "Stop bits:";
			// 
			// m_tableLayoutPanelButtons
			// 
			this.m_tableLayoutPanelButtons.AutoSize = true;
			this.m_tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tableLayoutPanelButtons.ColumnCount = 3;
			this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutPanelButtons.Controls.Add(this.m_simpleButtonOk, 1, 0);
			this.m_tableLayoutPanelButtons.Controls.Add(this.m_simpleButtonCancel, 2, 0);
			this.m_tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_tableLayoutPanelButtons.Location = new System.Drawing.Point(10, 206);
			this.m_tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
			this.m_tableLayoutPanelButtons.Name = "m_tableLayoutPanelButtons";
			this.m_tableLayoutPanelButtons.RowCount = 1;
			this.m_tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelButtons.Size = new System.Drawing.Size(314, 29);
			this.m_tableLayoutPanelButtons.TabIndex = 1;
			// 
			// m_simpleButtonOk
			// 
			this.m_simpleButtonOk.Location = new System.Drawing.Point(155, 3);
			this.m_simpleButtonOk.Name = "m_simpleButtonOk";
			this.m_simpleButtonOk.Size = new System.Drawing.Size(75, 23);
			this.m_simpleButtonOk.TabIndex = 0;
			this.m_simpleButtonOk.Text = "&OK";
			this.m_simpleButtonOk.Click += new System.EventHandler(this.OnSimpleButtonOkClick);
			// 
			// m_simpleButtonCancel
			// 
			this.m_simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_simpleButtonCancel.Location = new System.Drawing.Point(236, 3);
			this.m_simpleButtonCancel.Name = "m_simpleButtonCancel";
			this.m_simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.m_simpleButtonCancel.TabIndex = 1;
			this.m_simpleButtonCancel.Text = "&Cancel";
			this.m_simpleButtonCancel.Click += new System.EventHandler(this.OnSimpleButtonCancelClick);
			// 
			// m_lantariaSpinBoxSlaveId
			// 
			this.m_lantariaSpinBoxSlaveId.BindingPropertyName = null;
			this.m_lantariaSpinBoxSlaveId.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_lantariaSpinBoxSlaveId.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.m_lantariaSpinBoxSlaveId.Location = new System.Drawing.Point(103, 107);
			this.m_lantariaSpinBoxSlaveId.Name = "m_lantariaSpinBoxSlaveId";
			this.m_lantariaSpinBoxSlaveId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.m_lantariaSpinBoxSlaveId.Properties.Mask.EditMask = "d";
			this.m_lantariaSpinBoxSlaveId.Properties.MaxValue = new decimal(new int[] {
            32767,
            0,
            0,
            0});
			this.m_lantariaSpinBoxSlaveId.Size = new System.Drawing.Size(208, 20);
			this.m_lantariaSpinBoxSlaveId.TabIndex = 23;
			// 
			// m_labelControlSlaveId
			// 
			this.m_labelControlSlaveId.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlSlaveId.Location = new System.Drawing.Point(3, 110);
			this.m_labelControlSlaveId.Name = "m_labelControlSlaveId";
			this.m_labelControlSlaveId.Size = new System.Drawing.Size(44, 13);
			this.m_labelControlSlaveId.TabIndex = 24;
			this.m_labelControlSlaveId.Text = "Slave ID:";
			// 
			// m_labelControlRts
			// 
			this.m_labelControlRts.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlRts.Location = new System.Drawing.Point(3, 136);
			this.m_labelControlRts.Name = "m_labelControlRts";
			this.m_labelControlRts.Size = new System.Drawing.Size(23, 13);
			this.m_labelControlRts.TabIndex = 25;
			this.m_labelControlRts.Text = "RTS:";
			// 
			// m_imageComboBoxEditRts
			// 
			this.m_imageComboBoxEditRts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.m_imageComboBoxEditRts.Location = new System.Drawing.Point(103, 133);
			this.m_imageComboBoxEditRts.Name = "m_imageComboBoxEditRts";
			this.m_imageComboBoxEditRts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_imageComboBoxEditRts.Size = new System.Drawing.Size(208, 20);
			this.m_imageComboBoxEditRts.TabIndex = 26;
			// 
			// DmsXmsiModbusSerialInterfaceDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.CancelButton = this.m_simpleButtonCancel;
			this.ClientSize = new System.Drawing.Size(334, 245);
			this.Controls.Add(this.m_tableLayoutPanelMain);
			this.MinimumSize = new System.Drawing.Size(350, 237);
			this.Name = "DmsXmsiModbusSerialInterfaceDialog";
			this.Text = "Configure Serial Interface";
			this.m_tableLayoutPanelMain.ResumeLayout(false);
			this.m_tableLayoutPanelMain.PerformLayout();
			this.m_tableLayoutPanelParameters.ResumeLayout(false);
			this.m_tableLayoutPanelParameters.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditSerialPort.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditBaudRate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditParity.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditStopBits.Properties)).EndInit();
			this.m_tableLayoutPanelButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_lantariaSpinBoxSlaveId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditRts.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

		#endregion

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelParameters;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditSerialPort;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditBaudRate;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditParity;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditStopBits;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelButtons;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonCancel;
        private DevExpress.XtraEditors.LabelControl m_labelControlSerialPort;
        private DevExpress.XtraEditors.LabelControl m_labelControlBaudRate;
        private DevExpress.XtraEditors.LabelControl m_labelControlDataBits;
        private DevExpress.XtraEditors.LabelControl m_labelControlParity;
        private DevExpress.XtraEditors.LabelControl m_labelControlStopBits;
        private DevExpress.XtraEditors.LabelControl m_labelControlDataBitsValue;
        private Configurator.Controls.SpinBox.LantariaSpinBox m_lantariaSpinBoxSlaveId;
        private DevExpress.XtraEditors.LabelControl m_labelControlSlaveId;
		private DevExpress.XtraEditors.LabelControl m_labelControlRts;
		private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditRts;
	}
}
