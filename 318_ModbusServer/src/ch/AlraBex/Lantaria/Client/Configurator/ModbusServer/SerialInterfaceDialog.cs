/*
 * Shows a modal dialog that edits the serial settings held by an ISerialInterfaceAdapter. The
 * constructor stores the adapter and builds the controls. It then fills each combo box with fixed
 * choices, or with the port names found on this machine, and preselects the adapter's current
 * value. OK writes every selection back into the adapter and closes with DialogResult.OK, unless
 * no port is selected; in that case an error is shown and the dialog stays open. Cancel closes
 * without touching the adapter. Each item carries a boxed string, int or enum value that
 * SelectElement and the OK handler cast back to that exact type.
 */
using System;
using System.IO.Ports;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
   /// <summary>
   /// Basic serial port settings.
   /// </summary>
   public class SerialInterfaceDialog : LantariaDialogBox
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="SerialInterfaceDialog"/> class.
      /// </summary>
      /// <param name="serialInterface">The serial interface.</param>
      public SerialInterfaceDialog(ISerialInterfaceAdapter serialInterface)
      {
         // The adapter has to be stored before InitializeComponentValues runs, because that method
         // reads every current setting from it.
         m_serialInterface = serialInterface;
         // Builds the combo boxes first; InitializeComponentValues adds items to them and would
         // hit null fields if called earlier.
         InitializeComponent();
         InitializeComponentValues();
      }

      #region Private methods

      private void InitializeComponentValues()
      {
         // Lists the ports present when the dialog is created. If the adapter's port is not among
         // them, nothing gets selected and OK takes the error branch.
         foreach (var portName in SerialPort.GetPortNames())
         {
            m_comboBoxEditSerialPort.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(portName, portName));
         }

         SelectElement<string>(m_comboBoxEditSerialPort, m_serialInterface.PortName);

         // Item values are boxed ints, and SelectElement<int> and the (int) cast in the OK handler
         // unbox them. A value of any other numeric type, such as a long, would throw
         // InvalidCastException there.
         m_comboBoxEditBaudRate.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Properties.Resources.SerialMonitor_BaudRate_Auto, 0));
         m_comboBoxEditBaudRate.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Properties.Resources.SerialMonitor_BaudRate_9600, 9600));
         m_comboBoxEditBaudRate.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Properties.Resources.SerialMonitor_BaudRate_19200, 19200));
         m_comboBoxEditBaudRate.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Properties.Resources.SerialMonitor_BaudRate_31250, 31250));
         m_comboBoxEditBaudRate.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Properties.Resources.SerialMonitor_BaudRate_45450, 45450));
         m_comboBoxEditBaudRate.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Properties.Resources.SerialMonitor_BaudRate_93750, 93750));
         m_comboBoxEditBaudRate.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Properties.Resources.SerialMonitor_BaudRate_187500, 187500));
         SelectElement<int>(m_comboBoxEditBaudRate, m_serialInterface.BaudRate);

         m_comboBoxEditDataBits.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Properties.Resources.SerialMonitor_DataBits_7, 7));
         m_comboBoxEditDataBits.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Properties.Resources.SerialMonitor_DataBits_8, 8));
         SelectElement<int>(m_comboBoxEditDataBits, m_serialInterface.DataBits);

         // ResourceManager is static on the generic type, so each closed type (Parity, StopBits,
         // SerialTransmissionMode) needs it set before its DisplayText is read.
         EnumerationItem<Parity>.ResourceManager = m_resourceManager;
         m_comboBoxEditParity.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<Parity>(Parity.None).DisplayText, Parity.None));
         m_comboBoxEditParity.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<Parity>(Parity.Even).DisplayText, Parity.Even));
         m_comboBoxEditParity.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<Parity>(Parity.Mark).DisplayText, Parity.Mark));
         m_comboBoxEditParity.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<Parity>(Parity.Odd).DisplayText, Parity.Odd));
         m_comboBoxEditParity.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<Parity>(Parity.Space).DisplayText, Parity.Space));
         SelectElement<Parity>(m_comboBoxEditParity, m_serialInterface.Parity);

         EnumerationItem<StopBits>.ResourceManager = m_resourceManager;
         m_comboBoxEditStopBits.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<StopBits>(StopBits.One).DisplayText, StopBits.One));
         m_comboBoxEditStopBits.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<StopBits>(StopBits.OnePointFive).DisplayText, StopBits.OnePointFive));
         m_comboBoxEditStopBits.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<StopBits>(StopBits.Two).DisplayText, StopBits.Two));
         SelectElement<StopBits>(m_comboBoxEditStopBits, m_serialInterface.StopBits);

         EnumerationItem<SerialTransmissionMode>.ResourceManager = m_resourceManager;
         m_comboBoxEditTransmissionMode.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<SerialTransmissionMode>(SerialTransmissionMode.UseRemoteDevice).DisplayText, SerialTransmissionMode.UseRemoteDevice));
         m_comboBoxEditTransmissionMode.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<SerialTransmissionMode>(SerialTransmissionMode.StreamToSharedMemory).DisplayText, SerialTransmissionMode.StreamToSharedMemory));
         SelectElement<SerialTransmissionMode>(m_comboBoxEditTransmissionMode, m_serialInterface.TransmissionMode);
      }

      /// <summary>
      /// Walks every item, unboxes its value as T and compares it with the boxed current value
      /// through Equals. A match becomes the selection; later matches overwrite earlier ones; no
      /// match leaves the selection as it was. For example, a BaudRate of 19200 selects the third
      /// baud item, while 57600 selects nothing. T must match the stored item type, or the cast
      /// throws.
      /// </summary>
      private static void SelectElement<T>(DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit, object objectToCompare)
      {
         for (int i = 0; i < imageComboBoxEdit.Properties.Items.Count; i++)
         {
            var item = imageComboBoxEdit.Properties.Items[i];
            if (((T)item.Value).Equals(objectToCompare))
            {
               imageComboBoxEdit.SelectedItem = item;
            }
         }
      }

      void OnSimpleButtonOkClick(object sender, EventArgs e)
      {
         // Only the port box is tested. An empty port list, or an adapter port that is not
         // present, ends in the error message instead of an update.
         if (m_comboBoxEditSerialPort.SelectedItem != null)
         {
            // Writes straight into the shared adapter, so the caller sees the new values as soon
            // as ShowDialog returns OK.
            m_serialInterface.PortName = (string)((DevExpress.XtraEditors.Controls.ImageComboBoxItem)m_comboBoxEditSerialPort.SelectedItem).Value;
            m_serialInterface.BaudRate = (int)((DevExpress.XtraEditors.Controls.ImageComboBoxItem)m_comboBoxEditBaudRate.SelectedItem).Value;
            m_serialInterface.DataBits = (int)((DevExpress.XtraEditors.Controls.ImageComboBoxItem)m_comboBoxEditDataBits.SelectedItem).Value;
            m_serialInterface.Parity = (Parity)((DevExpress.XtraEditors.Controls.ImageComboBoxItem)m_comboBoxEditParity.SelectedItem).Value;
            m_serialInterface.StopBits = (StopBits)((DevExpress.XtraEditors.Controls.ImageComboBoxItem)m_comboBoxEditStopBits.SelectedItem).Value;
            m_serialInterface.TransmissionMode = (SerialTransmissionMode)((DevExpress.XtraEditors.Controls.ImageComboBoxItem)m_comboBoxEditTransmissionMode.SelectedItem).Value;

            // DialogResult is set before Close so that the ShowDialog caller can tell an accepted
            // edit from a cancelled one.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
         }
         else
         {
            // The dialog stays open and the adapter is left unchanged, so the user can pick a port
            // or cancel.
            LantariaMessageBox.ShowError(Properties.Resources.Msg_SelectAnAvailableSerialPort);
         }
      }

      void OnSimpleButtonCancelClick(object sender, EventArgs e)
      {
         // This button is also the form's CancelButton, so pressing Escape ends here as well; the
         // adapter is never written on this path.
         DialogResult = System.Windows.Forms.DialogResult.Cancel;
         Close();
      }

      #endregion

      #region IDisposable override

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         // The container exists only when designer components were created, so it may be null.
         if (disposing && (components != null))
         {
            components.Dispose();
         }

         // The base class still has to release the form's own controls and handles, whatever
         // disposing is.
         base.Dispose(disposing);
      }
      #endregion

      #region Windows Form Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
         this.m_tableLayoutPanelParameters = new System.Windows.Forms.TableLayoutPanel();
         this.m_comboBoxEditSerialPort = new DevExpress.XtraEditors.ImageComboBoxEdit();
         this.m_comboBoxEditBaudRate = new DevExpress.XtraEditors.ImageComboBoxEdit();
         this.m_comboBoxEditDataBits = new DevExpress.XtraEditors.ImageComboBoxEdit();
         this.m_comboBoxEditParity = new DevExpress.XtraEditors.ImageComboBoxEdit();
         this.m_comboBoxEditStopBits = new DevExpress.XtraEditors.ImageComboBoxEdit();
         this.m_comboBoxEditTransmissionMode = new DevExpress.XtraEditors.ImageComboBoxEdit();
         this.m_labelControlSerialPort = new DevExpress.XtraEditors.LabelControl();
         this.m_labelControlBaudRate = new DevExpress.XtraEditors.LabelControl();
         this.m_labelControlDataBits = new DevExpress.XtraEditors.LabelControl();
         this.m_labelControlParity = new DevExpress.XtraEditors.LabelControl();
         this.m_labelControlStopBits = new DevExpress.XtraEditors.LabelControl();
         this.m_labelControlTransmissionMode = new DevExpress.XtraEditors.LabelControl();
         this.m_tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
         this.m_simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
         this.m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
         this.m_tableLayoutPanelMain.SuspendLayout();
         this.m_tableLayoutPanelParameters.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditSerialPort.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditBaudRate.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditDataBits.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditParity.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditStopBits.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditTransmissionMode.Properties)).BeginInit();
         this.m_tableLayoutPanelButtons.SuspendLayout();
         this.SuspendLayout();
         // 
         // m_tableLayoutPanelMain
         // 
         this.m_tableLayoutPanelMain.AutoSize = true;
         this.m_tableLayoutPanelMain.ColumnCount = 1;
         this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelParameters, 0, 0);
         this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelButtons, 0, 2);
         this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Top;
         this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
         this.m_tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
         this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
         this.m_tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(10);
         this.m_tableLayoutPanelMain.RowCount = 3;
         this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
         this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(334, 225);
         this.m_tableLayoutPanelMain.TabIndex = 0;
         // 
         // m_tableLayoutPanelParameters
         // 
         this.m_tableLayoutPanelParameters.AutoSize = true;
         this.m_tableLayoutPanelParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.m_tableLayoutPanelParameters.ColumnCount = 2;
         this.m_tableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
         this.m_tableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.m_tableLayoutPanelParameters.Controls.Add(this.m_comboBoxEditSerialPort, 1, 0);
         this.m_tableLayoutPanelParameters.Controls.Add(this.m_comboBoxEditBaudRate, 1, 1);
         this.m_tableLayoutPanelParameters.Controls.Add(this.m_comboBoxEditDataBits, 1, 2);
         this.m_tableLayoutPanelParameters.Controls.Add(this.m_comboBoxEditParity, 1, 3);
         this.m_tableLayoutPanelParameters.Controls.Add(this.m_comboBoxEditStopBits, 1, 4);
         this.m_tableLayoutPanelParameters.Controls.Add(this.m_comboBoxEditTransmissionMode, 1, 5);
         this.m_tableLayoutPanelParameters.Controls.Add(this.m_labelControlSerialPort, 0, 0);
         this.m_tableLayoutPanelParameters.Controls.Add(this.m_labelControlBaudRate, 0, 1);
         this.m_tableLayoutPanelParameters.Controls.Add(this.m_labelControlDataBits, 0, 2);
         this.m_tableLayoutPanelParameters.Controls.Add(this.m_labelControlParity, 0, 3);
         this.m_tableLayoutPanelParameters.Controls.Add(this.m_labelControlStopBits, 0, 4);
         this.m_tableLayoutPanelParameters.Controls.Add(this.m_labelControlTransmissionMode, 0, 5);
         this.m_tableLayoutPanelParameters.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_tableLayoutPanelParameters.Location = new System.Drawing.Point(10, 10);
         this.m_tableLayoutPanelParameters.Margin = new System.Windows.Forms.Padding(0);
         this.m_tableLayoutPanelParameters.Name = "m_tableLayoutPanelParameters";
         this.m_tableLayoutPanelParameters.RowCount = 6;
         this.m_tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.m_tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.m_tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.m_tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.m_tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.m_tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.m_tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
         this.m_tableLayoutPanelParameters.Size = new System.Drawing.Size(314, 156);
         this.m_tableLayoutPanelParameters.TabIndex = 0;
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
         // m_comboBoxEditDataBits
         // 
         this.m_comboBoxEditDataBits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
         this.m_comboBoxEditDataBits.Location = new System.Drawing.Point(103, 55);
         this.m_comboBoxEditDataBits.Name = "m_comboBoxEditDataBits";
         this.m_comboBoxEditDataBits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.m_comboBoxEditDataBits.Size = new System.Drawing.Size(208, 20);
         this.m_comboBoxEditDataBits.TabIndex = 13;
         // 
         // m_comboBoxEditParity
         // 
         this.m_comboBoxEditParity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
         this.m_comboBoxEditParity.Location = new System.Drawing.Point(103, 81);
         this.m_comboBoxEditParity.Name = "m_comboBoxEditParity";
         this.m_comboBoxEditParity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.m_comboBoxEditParity.Size = new System.Drawing.Size(208, 20);
         this.m_comboBoxEditParity.TabIndex = 14;
         // 
         // m_comboBoxEditStopBits
         // 
         this.m_comboBoxEditStopBits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
         this.m_comboBoxEditStopBits.Location = new System.Drawing.Point(103, 107);
         this.m_comboBoxEditStopBits.Name = "m_comboBoxEditStopBits";
         this.m_comboBoxEditStopBits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.m_comboBoxEditStopBits.Size = new System.Drawing.Size(208, 20);
         this.m_comboBoxEditStopBits.TabIndex = 15;
         // 
         // m_comboBoxEditTransmissionMode
         // 
         this.m_comboBoxEditTransmissionMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
         this.m_comboBoxEditTransmissionMode.Location = new System.Drawing.Point(103, 133);
         this.m_comboBoxEditTransmissionMode.Name = "m_comboBoxEditTransmissionMode";
         this.m_comboBoxEditTransmissionMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.m_comboBoxEditTransmissionMode.Size = new System.Drawing.Size(208, 20);
         this.m_comboBoxEditTransmissionMode.TabIndex = 16;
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
         this.m_labelControlDataBits.Location = new System.Drawing.Point(3, 58);
         this.m_labelControlDataBits.Name = "m_labelControlDataBits";
         this.m_labelControlDataBits.Size = new System.Drawing.Size(47, 13);
         this.m_labelControlDataBits.TabIndex = 19;
         this.m_labelControlDataBits.Text = "Data bits:";
         // 
         // m_labelControlParity
         // 
         this.m_labelControlParity.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.m_labelControlParity.Location = new System.Drawing.Point(3, 84);
         this.m_labelControlParity.Name = "m_labelControlParity";
         this.m_labelControlParity.Size = new System.Drawing.Size(32, 13);
         this.m_labelControlParity.TabIndex = 20;
         this.m_labelControlParity.Text = "Parity:";
         // 
         // m_labelControlStopBits
         // 
         this.m_labelControlStopBits.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.m_labelControlStopBits.Location = new System.Drawing.Point(3, 110);
         this.m_labelControlStopBits.Name = "m_labelControlStopBits";
         this.m_labelControlStopBits.Size = new System.Drawing.Size(46, 13);
         this.m_labelControlStopBits.TabIndex = 21;
         this.m_labelControlStopBits.Text = "Stop bits:";
         // 
         // m_labelControlTransmissionMode
         // 
         this.m_labelControlTransmissionMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
         this.m_labelControlTransmissionMode.Location = new System.Drawing.Point(3, 136);
         this.m_labelControlTransmissionMode.Name = "m_labelControlTransmissionMode";
         this.m_labelControlTransmissionMode.Size = new System.Drawing.Size(94, 13);
         this.m_labelControlTransmissionMode.TabIndex = 22;
         this.m_labelControlTransmissionMode.Text = "Transmission mode:";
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
         this.m_tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_tableLayoutPanelButtons.Location = new System.Drawing.Point(10, 186);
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
         this.m_simpleButtonOk.Text = "OK";
         this.m_simpleButtonOk.Click += new System.EventHandler(this.OnSimpleButtonOkClick);
         // 
         // m_simpleButtonCancel
         // 
         this.m_simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.m_simpleButtonCancel.Location = new System.Drawing.Point(236, 3);
         this.m_simpleButtonCancel.Name = "m_simpleButtonCancel";
         this.m_simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
         this.m_simpleButtonCancel.TabIndex = 1;
         this.m_simpleButtonCancel.Text = "Cancel";
         this.m_simpleButtonCancel.Click += new System.EventHandler(this.OnSimpleButtonCancelClick);
         // 
         // LantariaSerialInterfaceDialog
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.AutoSize = true;
         this.CancelButton = this.m_simpleButtonCancel;
         this.ClientSize = new System.Drawing.Size(334, 252);
         this.Controls.Add(this.m_tableLayoutPanelMain);
         this.MinimumSize = new System.Drawing.Size(350, 263);
         this.Name = "LantariaSerialInterfaceDialog";
         this.Text = "Serial interface";
         this.m_tableLayoutPanelMain.ResumeLayout(false);
         this.m_tableLayoutPanelMain.PerformLayout();
         this.m_tableLayoutPanelParameters.ResumeLayout(false);
         this.m_tableLayoutPanelParameters.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditSerialPort.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditBaudRate.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditDataBits.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditParity.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditStopBits.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditTransmissionMode.Properties)).EndInit();
         this.m_tableLayoutPanelButtons.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      #region Attributs

      /// <summary>
      /// Owned by the caller and edited in place only on OK.
      /// </summary>
      private readonly ISerialInterfaceAdapter m_serialInterface;
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
      private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelParameters;
      private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditSerialPort;
      private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditBaudRate;
      private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditDataBits;
      private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditParity;
      private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditStopBits;
      private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditTransmissionMode;
      private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelButtons;
      private DevExpress.XtraEditors.SimpleButton m_simpleButtonOk;
      private DevExpress.XtraEditors.SimpleButton m_simpleButtonCancel;
      private DevExpress.XtraEditors.LabelControl m_labelControlSerialPort;
      private DevExpress.XtraEditors.LabelControl m_labelControlBaudRate;
      private DevExpress.XtraEditors.LabelControl m_labelControlDataBits;
      private DevExpress.XtraEditors.LabelControl m_labelControlParity;
      private DevExpress.XtraEditors.LabelControl m_labelControlStopBits;
      private DevExpress.XtraEditors.LabelControl m_labelControlTransmissionMode;
      /// <summary>
      /// Shared by every dialog instance and handed to EnumerationItem&lt;T&gt; to look up the enum
      /// display texts in the project's resources.
      /// </summary>
      private static readonly System.Resources.ResourceManager m_resourceManager = new System.Resources.ResourceManager(typeof(ModbusServer.Properties.Resources));
      #endregion
   }
}
