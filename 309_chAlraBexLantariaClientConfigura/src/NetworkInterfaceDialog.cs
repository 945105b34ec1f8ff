/*
 * Shows a modal dialog for editing the local address, protocol and port of an
 * INetworkInterfaceAdapter. The constructor keeps the adapter, builds the controls, and then fills
 * them from the adapter's current values. When OK is pressed and the address text parses, the
 * values are written back to that same adapter. Cancel closes the dialog and leaves the adapter as
 * it was.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase
{
   public class NetworkInterfaceDialog : Lantaria.Forms.LantariaDialogBox
   {
      #region Methods

      /// <summary>
      /// The order matters: _networkInterface must be set before InitializeComponentValues reads
      /// it, and InitializeComponent must create the editors before they are filled.
      /// </summary>
      public NetworkInterfaceDialog(INetworkInterfaceAdapter networkInterface)
      {
         _networkInterface = networkInterface;
         InitializeComponent();
         InitializeComponentValues();
      }

      /// <summary>
      /// Initializes the component values.
      /// </summary>
      private void InitializeComponentValues()
      {
         //Address
         ImageComboBoxItemCollection items = m_comboBoxEditAdapter.Properties.Items;
         // The "All" entry is always added first with the text of IPAddress.Any, so index 0 stands
         // for any address when a matching selection is made below.
         items.Add(new ImageComboBoxItem(@"All", IPAddress.Any.ToString()));
         foreach (var networkInterfaceAdapter in NetworkInterface.GetAllNetworkInterfaces())
         {
            // Only Wi-Fi and Ethernet interfaces add entries, so loopback, tunnel and other
            // interface types are not listed.
            if (networkInterfaceAdapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || networkInterfaceAdapter.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
            {
               foreach (var ipAddressInfo in networkInterfaceAdapter.GetIPProperties().UnicastAddresses)
               {
                  // IPv6 link-local addresses are skipped, and every other unicast address is
                  // listed, both IPv4 and IPv6.
                  if (!ipAddressInfo.Address.IsIPv6LinkLocal)
                  {
                     m_comboBoxEditAdapter.Properties.Items.Add(new ImageComboBoxItem(ipAddressInfo.Address.ToString()));
                  }
               }
            }
         }
         if (Equals(_networkInterface.Address, IPAddress.Any))
         {
            m_comboBoxEditAdapter.SelectedIndex = 0;
         }
         else
         {
            // This is a linear search on the text of the address. If two adapters report the same
            // address, the first match is selected.
            for (int indexEdit = 0; indexEdit < m_comboBoxEditAdapter.Properties.Items.Count; ++indexEdit)
            {
               ImageComboBoxItem item = m_comboBoxEditAdapter.Properties.Items[indexEdit];
               if ((string)item.Value == _networkInterface.Address.ToString())
               {
                  m_comboBoxEditAdapter.SelectedItem = item;
                  break;
               }
            }
            //Not included manually entered
            if (m_comboBoxEditAdapter.SelectedIndex == -1)
            {
               // An address that no adapter reports, for example one typed by hand before, is put
               // back as free text so that it survives reopening the dialog.
               m_comboBoxEditAdapter.EditValue = _networkInterface.Address.ToString();
            }
         }

         // This static member applies to every EnumerationItem<ProtocolType>, and it is set before
         // the protocol items below are built.
         EnumerationItem<ProtocolType>.ResourceManager = _resourceManager;
         //Protocol
         m_comboBoxEditProtocol.Properties.Items.Add(new ImageComboBoxItem(new EnumerationItem<ProtocolType>(ProtocolType.Tcp).DisplayText, ProtocolType.Tcp));
         // Only TCP and UDP are offered. If the adapter holds any other protocol, nothing is
         // selected, and OK then leaves UsedProtocol unchanged.
         m_comboBoxEditProtocol.Properties.Items.Add(new ImageComboBoxItem(new EnumerationItem<ProtocolType>(ProtocolType.Udp).DisplayText, ProtocolType.Udp));
         for (int indexEdit = 0; indexEdit < m_comboBoxEditProtocol.Properties.Items.Count; ++indexEdit)
         {
            ImageComboBoxItem item = m_comboBoxEditProtocol.Properties.Items[indexEdit];
            if ((ProtocolType)item.Value == _networkInterface.UsedProtocol)
            {
               m_comboBoxEditProtocol.SelectedItem = item;
               break;
            }
         }
         //Port
         m_spinEditPort.Value = _networkInterface.Port;
      }
      #endregion Methods
      #region Events handlers

      /// <summary>
      /// Event handler called when the OK button has been clicked.
      /// </summary>
      /// <param name="sender">Object which has raised the event</param>
      /// <param name="e">Event args</param>
      private void OnSimpleButtonOkClick(object sender, EventArgs e)
      {
         object adapterValue = m_comboBoxEditAdapter.SelectedItem is ImageComboBoxItem selectedAdapter ? selectedAdapter.Value : m_comboBoxEditAdapter.EditValue;
         // A value that is not a string becomes null under "as", and TryParse then fails. This
         // sends an empty or odd entry into the error path.
         if (IPAddress.TryParse(adapterValue as string, out IPAddress ipAddress))
         {
            _networkInterface.Address = ipAddress;
            m_comboBoxEditAdapter.ErrorText = null;
         }
         else
         {
            // On error the dialog stays open and nothing is written to the adapter, because the
            // address is assigned only on success.
            m_comboBoxEditAdapter.ErrorText = Properties.Resources.IP_Invalid;
            return;
         }
         if (m_comboBoxEditProtocol.SelectedItem is ImageComboBoxItem selectedProtocol)
         {
            _networkInterface.UsedProtocol = (ProtocolType)selectedProtocol.Value;
         }
         // The spin edit holds a decimal, and the cast truncates it. The mask and the range
         // already keep it to whole numbers between 1 and 32767.
         _networkInterface.Port = (Int32)m_spinEditPort.Value;
         // Setting DialogResult before Close lets the code that showed the dialog tell a confirmed
         // edit from a cancelled one.
         DialogResult = DialogResult.OK;
         Close();
      }

      /// <summary>
      /// Event handler called when the Cancel button has been clicked.
      /// </summary>
      /// <param name="sender">Object which has raised the event</param>
      /// <param name="e">Event args</param>
      private void OnSimpleButtonCancelClick(object sender, EventArgs e)
      {
         // The designer also sets this button as CancelButton with DialogResult.Cancel, so
         // pressing Esc ends here too.
         DialogResult = DialogResult.Cancel;
         Close();
      }
      #endregion Events handlers

      #region Fields
      /// <summary>
      /// Resource manager in which the strings are contained.
      /// </summary>
      private static readonly ResourceManager _resourceManager = new ResourceManager(typeof(Properties.Resources));
      /// <summary>
      /// Current network interface.
      /// </summary>
      private readonly INetworkInterfaceAdapter _networkInterface;
      #endregion Fields
      #region Component Designer generated code

      /// <summary>
      /// Disposes the designer container when components is not null, then lets the base dialog
      /// release its own resources.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Lays out the Adapter, Protocol and Port rows, a 20-pixel spacer row and the OK/Cancel row.
      /// The port editor takes up to five digits, limited to 1..32767, and the two Click handlers
      /// are wired here.
      /// </summary>
      private void InitializeComponent()
      {
         m_tableLayoutMain = new TableLayoutPanel();
         m_tableLayoutData = new TableLayoutPanel();
         m_labelControlAdapter = new DevExpress.XtraEditors.LabelControl();
         m_labelControlProtocol = new DevExpress.XtraEditors.LabelControl();
         m_labelControlPort = new DevExpress.XtraEditors.LabelControl();
         m_comboBoxEditAdapter = new DevExpress.XtraEditors.ImageComboBoxEdit();
         m_comboBoxEditProtocol = new DevExpress.XtraEditors.ImageComboBoxEdit();
         m_spinEditPort = new DevExpress.XtraEditors.SpinEdit();
         m_tableLayoutPanelButtons = new TableLayoutPanel();
         m_simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
         m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
         m_tableLayoutMain.SuspendLayout();
         m_tableLayoutData.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)m_comboBoxEditAdapter.Properties).BeginInit();
         ((System.ComponentModel.ISupportInitialize)m_comboBoxEditProtocol.Properties).BeginInit();
         ((System.ComponentModel.ISupportInitialize)m_spinEditPort.Properties).BeginInit();
         m_tableLayoutPanelButtons.SuspendLayout();
         SuspendLayout();
         // 
         // m_tableLayoutMain
         // 
         m_tableLayoutMain.AutoSize = true;
         m_tableLayoutMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         m_tableLayoutMain.ColumnCount = 1;
         m_tableLayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         m_tableLayoutMain.Controls.Add(m_tableLayoutData, 0, 0);
         m_tableLayoutMain.Controls.Add(m_tableLayoutPanelButtons, 0, 2);
         m_tableLayoutMain.Dock = DockStyle.Top;
         m_tableLayoutMain.Location = new System.Drawing.Point(0, 0);
         m_tableLayoutMain.Name = "m_tableLayoutMain";
         m_tableLayoutMain.Padding = new Padding(10);
         m_tableLayoutMain.RowCount = 3;
         m_tableLayoutMain.RowStyles.Add(new RowStyle());
         m_tableLayoutMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
         m_tableLayoutMain.RowStyles.Add(new RowStyle());
         m_tableLayoutMain.Size = new System.Drawing.Size(234, 147);
         m_tableLayoutMain.TabIndex = 0;
         // 
         // m_tableLayoutData
         // 
         m_tableLayoutData.AutoSize = true;
         m_tableLayoutData.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         m_tableLayoutData.ColumnCount = 2;
         m_tableLayoutData.ColumnStyles.Add(new ColumnStyle());
         m_tableLayoutData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         m_tableLayoutData.Controls.Add(m_labelControlAdapter, 0, 0);
         m_tableLayoutData.Controls.Add(m_labelControlProtocol, 0, 1);
         m_tableLayoutData.Controls.Add(m_labelControlPort, 0, 2);
         m_tableLayoutData.Controls.Add(m_comboBoxEditAdapter, 1, 0);
         m_tableLayoutData.Controls.Add(m_comboBoxEditProtocol, 1, 1);
         m_tableLayoutData.Controls.Add(m_spinEditPort, 1, 2);
         m_tableLayoutData.Dock = DockStyle.Fill;
         m_tableLayoutData.Location = new System.Drawing.Point(10, 10);
         m_tableLayoutData.Margin = new Padding(0);
         m_tableLayoutData.Name = "m_tableLayoutData";
         m_tableLayoutData.RowCount = 3;
         m_tableLayoutData.RowStyles.Add(new RowStyle());
         m_tableLayoutData.RowStyles.Add(new RowStyle());
         m_tableLayoutData.RowStyles.Add(new RowStyle());
         m_tableLayoutData.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
         m_tableLayoutData.Size = new System.Drawing.Size(214, 78);
         m_tableLayoutData.TabIndex = 0;
         // 
         // m_labelControlAdapter
         // 
         m_labelControlAdapter.Anchor = AnchorStyles.Left;
         m_labelControlAdapter.Location = new System.Drawing.Point(3, 6);
         m_labelControlAdapter.Name = "m_labelControlAdapter";
         m_labelControlAdapter.Size = new System.Drawing.Size(43, 13);
         m_labelControlAdapter.TabIndex = 0;
         m_labelControlAdapter.Text = "Adapter:";
         // 
         // m_labelControlProtocol
         // 
         m_labelControlProtocol.Anchor = AnchorStyles.Left;
         m_labelControlProtocol.Location = new System.Drawing.Point(3, 32);
         m_labelControlProtocol.Name = "m_labelControlProtocol";
         m_labelControlProtocol.Size = new System.Drawing.Size(43, 13);
         m_labelControlProtocol.TabIndex = 1;
         m_labelControlProtocol.Text = "Protocol:";
         // 
         // m_labelControlPort
         // 
         m_labelControlPort.Anchor = AnchorStyles.Left;
         m_labelControlPort.Location = new System.Drawing.Point(3, 58);
         m_labelControlPort.Name = "m_labelControlPort";
         m_labelControlPort.Size = new System.Drawing.Size(24, 13);
         m_labelControlPort.TabIndex = 2;
         m_labelControlPort.Text = "Port:";
         // 
         // m_comboBoxEditAdapter
         // 
         m_comboBoxEditAdapter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
         m_comboBoxEditAdapter.Location = new System.Drawing.Point(52, 3);
         m_comboBoxEditAdapter.Name = "m_comboBoxEditAdapter";
         m_comboBoxEditAdapter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         m_comboBoxEditAdapter.Properties.EditFormat.FormatString = "d";
         m_comboBoxEditAdapter.Size = new System.Drawing.Size(159, 20);
         m_comboBoxEditAdapter.TabIndex = 3;
         // 
         // m_comboBoxEditProtocol
         // 
         m_comboBoxEditProtocol.Anchor = AnchorStyles.Left | AnchorStyles.Right;
         m_comboBoxEditProtocol.Location = new System.Drawing.Point(52, 29);
         m_comboBoxEditProtocol.Name = "m_comboBoxEditProtocol";
         m_comboBoxEditProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         m_comboBoxEditProtocol.Size = new System.Drawing.Size(159, 20);
         m_comboBoxEditProtocol.TabIndex = 4;
         // 
         // m_spinEditPort
         // 
         m_spinEditPort.Anchor = AnchorStyles.Left | AnchorStyles.Right;
         m_spinEditPort.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
         m_spinEditPort.Location = new System.Drawing.Point(52, 55);
         m_spinEditPort.Name = "m_spinEditPort";
         m_spinEditPort.Properties.Appearance.Options.UseTextOptions = true;
         m_spinEditPort.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
         m_spinEditPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
         m_spinEditPort.Properties.Mask.EditMask = "[0-9]{1,5}";
         m_spinEditPort.Properties.MaxValue = new decimal(new int[] { 32767, 0, 0, 0 });
         m_spinEditPort.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
         m_spinEditPort.RightToLeft = RightToLeft.No;
         m_spinEditPort.Size = new System.Drawing.Size(159, 20);
         m_spinEditPort.TabIndex = 5;
         // 
         // m_tableLayoutPanelButtons
         // 
         m_tableLayoutPanelButtons.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         m_tableLayoutPanelButtons.AutoSize = true;
         m_tableLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
         m_tableLayoutPanelButtons.ColumnCount = 3;
         m_tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
         m_tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
         m_tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
         m_tableLayoutPanelButtons.Controls.Add(m_simpleButtonOk, 1, 0);
         m_tableLayoutPanelButtons.Controls.Add(m_simpleButtonCancel, 2, 0);
         m_tableLayoutPanelButtons.Location = new System.Drawing.Point(10, 108);
         m_tableLayoutPanelButtons.Margin = new Padding(0);
         m_tableLayoutPanelButtons.Name = "m_tableLayoutPanelButtons";
         m_tableLayoutPanelButtons.RowCount = 1;
         m_tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
         m_tableLayoutPanelButtons.Size = new System.Drawing.Size(214, 29);
         m_tableLayoutPanelButtons.TabIndex = 1;
         // 
         // m_simpleButtonOk
         // 
         m_simpleButtonOk.Location = new System.Drawing.Point(55, 3);
         m_simpleButtonOk.Name = "m_simpleButtonOk";
         m_simpleButtonOk.Size = new System.Drawing.Size(75, 23);
         m_simpleButtonOk.TabIndex = 0;
         m_simpleButtonOk.Text = "OK";
         m_simpleButtonOk.Click += new System.EventHandler(OnSimpleButtonOkClick);
         // 
         // m_simpleButtonCancel
         // 
         m_simpleButtonCancel.DialogResult = DialogResult.Cancel;
         m_simpleButtonCancel.Location = new System.Drawing.Point(136, 3);
         m_simpleButtonCancel.Name = "m_simpleButtonCancel";
         m_simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
         m_simpleButtonCancel.TabIndex = 1;
         m_simpleButtonCancel.Text = "Cancel";
         m_simpleButtonCancel.Click += new System.EventHandler(OnSimpleButtonCancelClick);
         // 
         // NetworkInterfaceForm
         // 
         AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         AutoSize = true;
         CancelButton = m_simpleButtonCancel;
         ClientSize = new System.Drawing.Size(234, 174);
         Controls.Add(m_tableLayoutMain);
         MinimumSize = new System.Drawing.Size(250, 185);
         Name = "NetworkInterfaceForm";
         Text = "Local Interface Settings";
         m_tableLayoutMain.ResumeLayout(false);
         m_tableLayoutMain.PerformLayout();
         m_tableLayoutData.ResumeLayout(false);
         m_tableLayoutData.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)m_comboBoxEditAdapter.Properties).EndInit();
         ((System.ComponentModel.ISupportInitialize)m_comboBoxEditProtocol.Properties).EndInit();
         ((System.ComponentModel.ISupportInitialize)m_spinEditPort.Properties).EndInit();
         m_tableLayoutPanelButtons.ResumeLayout(false);
         ResumeLayout(false);
         PerformLayout();

      }

      #endregion Component Designer generated code
      #region Properties

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// Table layout panel containing all the controls.
      /// </summary>
      private TableLayoutPanel m_tableLayoutMain;

      /// <summary>
      /// Table layout panel containing controls to enter the core parameters.
      /// </summary>
      private TableLayoutPanel m_tableLayoutData;

      /// <summary>
      /// Label indicating that the next control allows to choose the adapter to use.
      /// </summary>
      private DevExpress.XtraEditors.LabelControl m_labelControlAdapter;

      /// <summary>
      /// Table layout panel containing the OK and Cancel buttons.
      /// </summary>
      private TableLayoutPanel m_tableLayoutPanelButtons;

      /// <summary>
      /// Button used to confirm the modification and close the dialog box.
      /// </summary>
      private DevExpress.XtraEditors.SimpleButton m_simpleButtonOk;

      /// <summary>
      /// Button used to cancel the modification and close the dialog box.
      /// </summary>
      private DevExpress.XtraEditors.SimpleButton m_simpleButtonCancel;

      /// <summary>
      /// Label indicating that the next control allows to choose the protocol to use.
      /// </summary>
      private DevExpress.XtraEditors.LabelControl m_labelControlProtocol;

      /// <summary>
      /// Label indicating that the next control allows to choose the port to use.
      /// </summary>
      private DevExpress.XtraEditors.LabelControl m_labelControlPort;

      /// <summary>
      /// Combo box allowing to choose the adapter to use.
      /// </summary>
      private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditAdapter;

      /// <summary>
      /// Combo box allowing to choose the protocol to use.
      /// </summary>
      private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditProtocol;

      /// <summary>
      /// Spin edit allowing to choose the port to use.
      /// </summary>
      private DevExpress.XtraEditors.SpinEdit m_spinEditPort;

      #endregion Properties
   }
}
