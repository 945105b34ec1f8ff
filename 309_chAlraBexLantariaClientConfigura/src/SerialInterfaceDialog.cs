/*
 * Shows a serial-port settings dialog that is filled from an ISerialInterfaceAdapter and writes
 * the user's choices back into that same adapter. The constructor keeps the adapter, builds the
 * controls, and then fills each combo box with fixed choices (ports come from the system). Each
 * combo box is preselected through SelectElement. OK copies the selections onto the adapter in
 * place and closes with DialogResult.OK, but only when a port is chosen. Cancel closes without
 * touching the adapter.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Forms;
using System;
using System.IO.Ports;
using System.Windows.Forms;
using static ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Properties.Resources;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;

public partial class SerialInterfaceDialog : LantariaDialogBox
{
  /// <summary>
  /// Shared with the caller: OK changes this object in place, so the caller sees the new values
  /// through its own reference.
  /// </summary>
  private readonly ISerialInterfaceAdapter _serialInterface;

  /// <summary>
  /// Static, so one manager over Properties.Resources is built per type and handed to every
  /// EnumerationItem type used below.
  /// </summary>
  private static readonly System.Resources.ResourceManager _resourceManager = new System.Resources.ResourceManager(typeof(Properties.Resources));

  public SerialInterfaceDialog(ISerialInterfaceAdapter serialInterface)
  {
    _serialInterface = serialInterface;
    // Must come before InitializeComponentValues, which dereferences the combo boxes created here.
    InitializeComponent();
    InitializeComponentValues();
  }

  private void InitializeComponentValues()
  {
    // A stored port that is not currently present gets no item, so SelectElement leaves the port
    // box empty and OK will refuse until one is picked.
    foreach (string item in SerialPort.GetPortNames())
    {
      this.m_comboBoxEditSerialPort.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(item, item));
    }
    SelectElement<string>(this.m_comboBoxEditSerialPort, _serialInterface.PortName);

    this.m_comboBoxEditBaudRate.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("0", 0));
    this.m_comboBoxEditBaudRate.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("9600", 9600));
    this.m_comboBoxEditBaudRate.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("19200", 19200));
    this.m_comboBoxEditBaudRate.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("31250", 31250));
    this.m_comboBoxEditBaudRate.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("45450", 45450));
    this.m_comboBoxEditBaudRate.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("93750", 93750));
    this.m_comboBoxEditBaudRate.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("187500", 187500));
    SelectElement<int>(this.m_comboBoxEditBaudRate, _serialInterface.BaudRate);

    this.m_comboBoxEditDataBits.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("7", 7));
    this.m_comboBoxEditDataBits.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("8", 8));
    SelectElement<int>(this.m_comboBoxEditDataBits, _serialInterface.DataBits);

    // The static is set before any EnumerationItem<Parity> is built here and stays set for every
    // later user of that closed type.
    EnumerationItem<Parity>.ResourceManager = _resourceManager;
    this.m_comboBoxEditParity.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<Parity>(Parity.None).DisplayText, Parity.None));
    this.m_comboBoxEditParity.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<Parity>(Parity.Even).DisplayText, Parity.Even));
    this.m_comboBoxEditParity.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<Parity>(Parity.Mark).DisplayText, Parity.Mark));
    this.m_comboBoxEditParity.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<Parity>(Parity.Odd).DisplayText, Parity.Odd));
    this.m_comboBoxEditParity.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<Parity>(Parity.Space).DisplayText, Parity.Space));
    SelectElement<Parity>(this.m_comboBoxEditParity, _serialInterface.Parity);

    EnumerationItem<StopBits>.ResourceManager = _resourceManager;
    this.m_comboBoxEditStopBits.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<StopBits>(StopBits.One).DisplayText, StopBits.One));
    this.m_comboBoxEditStopBits.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<StopBits>(StopBits.OnePointFive).DisplayText, StopBits.OnePointFive));
    this.m_comboBoxEditStopBits.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<StopBits>(StopBits.Two).DisplayText, StopBits.Two));
    SelectElement<StopBits>(this.m_comboBoxEditStopBits, _serialInterface.StopBits);

    EnumerationItem<SerialTransmissionMode>.ResourceManager = _resourceManager;
    this.m_comboBoxEditTransmissionMode.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<SerialTransmissionMode>(SerialTransmissionMode.Rtu).DisplayText, SerialTransmissionMode.Rtu));
    this.m_comboBoxEditTransmissionMode.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(new EnumerationItem<SerialTransmissionMode>(SerialTransmissionMode.Ascii).DisplayText, SerialTransmissionMode.Ascii));
    SelectElement<SerialTransmissionMode>(this.m_comboBoxEditTransmissionMode, _serialInterface.TransmissionMode);
  }

  /// <summary>
  /// objectToCompare arrives boxed and T only types the item side. Example: baud rate 19200 boxes
  /// to int and matches the item whose Value is int 19200. A stored 115200 matches nothing and
  /// leaves the current selection untouched, which is null on first fill.
  /// </summary>
  private static void SelectElement<T>(DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit, object objectToCompare)
  {
    for (int i = 0; i < imageComboBoxEdit.Properties.Items.Count; i++)
    {
      DevExpress.XtraEditors.Controls.ImageComboBoxItem item = imageComboBoxEdit.Properties.Items[i];
      // The cast throws InvalidCastException if an item's Value is not a T, so each box must hold
      // values of one type only. The loop does not break, so when values repeat, the last match
      // wins.
      if (((T)item.Value).Equals(objectToCompare))
      {
        imageComboBoxEdit.SelectedItem = item;
      }
    }
  }

  private void OnSimpleButtonOkClick(object sender, EventArgs e)
  {
    // Only the port is required. Each of the other five editors is written back only when it holds
    // a selection, so a stored value that matched none of its items is kept as it is.
    if (this.m_comboBoxEditSerialPort.SelectedItem != null)
    {
      // The cast cannot fail, because every port item was added with its string name as Value.
      _serialInterface.PortName = (string)((DevExpress.XtraEditors.Controls.ImageComboBoxItem)this.m_comboBoxEditSerialPort.SelectedItem).Value;
      // Each pattern test skips an editor that has no selection, such as a baud rate that was not
      // in the list.
      if (this.m_comboBoxEditBaudRate.SelectedItem is DevExpress.XtraEditors.Controls.ImageComboBoxItem baudRateItem)
        _serialInterface.BaudRate = (int)baudRateItem.Value;
      if (this.m_comboBoxEditDataBits.SelectedItem is DevExpress.XtraEditors.Controls.ImageComboBoxItem dataBitsItem)
        _serialInterface.DataBits = (int)dataBitsItem.Value;
      if (this.m_comboBoxEditParity.SelectedItem is DevExpress.XtraEditors.Controls.ImageComboBoxItem parityItem)
        _serialInterface.Parity = (Parity)parityItem.Value;
      if (this.m_comboBoxEditStopBits.SelectedItem is DevExpress.XtraEditors.Controls.ImageComboBoxItem stopBitsItem)
        _serialInterface.StopBits = (StopBits)stopBitsItem.Value;
      if (this.m_comboBoxEditTransmissionMode.SelectedItem is DevExpress.XtraEditors.Controls.ImageComboBoxItem transmissionModeItem)
        _serialInterface.TransmissionMode = (SerialTransmissionMode)transmissionModeItem.Value;

      // Setting DialogResult before Close lets a ShowDialog caller tell OK apart from closing the
      // window.
      this.DialogResult = DialogResult.OK;
      this.Close();
      return;
    }
    // Reached only with no port selected; the dialog stays open and nothing on the adapter has
    // changed.
    LantariaMessageBox.ShowError(Msg_SelectAnAvailableSerialPort);
  }

  private void OnSimpleButtonCancelClick(object sender, EventArgs e)
  {
    // Also reached through Escape, because the designer makes this button the form's CancelButton;
    // the adapter is left as it was.
    this.DialogResult = DialogResult.Cancel;
    this.Close();
  }
}
