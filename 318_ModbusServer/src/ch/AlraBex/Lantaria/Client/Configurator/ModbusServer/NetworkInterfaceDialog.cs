/*
 * Lets the user pick the address, protocol and port on which an INetworkInterfaceAdapter listens,
 * editing that object in place. The constructor builds the controls and then fills them from the
 * adapter's current values. OK checks the chosen address and writes all three settings back only
 * if it parses or means all adapters; otherwise the dialog stays open with an error. Cancel closes
 * without writing anything.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.ModbusServer.Properties;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
	public class NetworkInterfaceDialog : LantariaDialogBox
	{
		/// <summary>
		/// Settings object that is read to fill the controls and written by the OK handler; the
		/// caller sees the changes through its own reference.
		/// </summary>
		private readonly INetworkInterfaceAdapter m_networkInterface;

		/// <summary>
		/// Shared by all instances; handed to EnumerationItem&lt;ProtocolType&gt; so protocol names
		/// come from this assembly's resources.
		/// </summary>
		static readonly System.Resources.ResourceManager m_resourceManager = new System.Resources.ResourceManager(typeof(Resources));

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutMain;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutData;
		private DevExpress.XtraEditors.LabelControl m_labelControlAdapter;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelButtons;
		private DevExpress.XtraEditors.SimpleButton m_simpleButtonOk;
		private DevExpress.XtraEditors.SimpleButton m_simpleButtonCancel;
		private DevExpress.XtraEditors.LabelControl m_labelControlProtocol;
		private DevExpress.XtraEditors.LabelControl m_labelControlPort;
		private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditAdapter;
		private DevExpress.XtraEditors.ImageComboBoxEdit m_comboBoxEditProtocol;
		private DevExpress.XtraEditors.SpinEdit m_spinEditPort;

		/// <summary>
		/// Initializes a new instance of the <see cref="NetworkInterfaceDialog"/> class.
		/// </summary>
		public NetworkInterfaceDialog(INetworkInterfaceAdapter networkInterface)
		{
			m_networkInterface = networkInterface;
			// Must run first: InitializeComponentValues fills controls that only exist after this
			// call.
			InitializeComponent();
			InitializeComponentValues();
		}

		void InitializeComponentValues()
		{
			// Index 0 is the all-adapters entry, which the UseAllNetworkAdapters branch below
			// depends on.
			m_comboBoxEditAdapter.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Configurator.ModbusServer.Properties.Resources.Specific_IP_Address_All_Network_Adapters));
			foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
			{
				// Only Wi-Fi and Ethernet adapters are listed, and each of their unicast addresses
				// gets its own entry, so one adapter can yield several items.
				if ((nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211) || (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet))
				{
					foreach (UnicastIPAddressInformation ip in nic.GetIPProperties().UnicastAddresses)
					{
						// IPv6 link-local addresses are skipped.
						if (!ip.Address.IsIPv6LinkLocal)
						{
							m_comboBoxEditAdapter.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ip.Address.ToString()));
						}
					}
				}
			}

			if (m_networkInterface.UseAllNetworkAdapters)
			{
				m_comboBoxEditAdapter.SelectedIndex = 0;
			}
			else
			{
				for (int i = 0; i < m_comboBoxEditAdapter.Properties.Items.Count; ++i)
				{
					DevExpress.XtraEditors.Controls.ImageComboBoxItem imageComboBoxItem = m_comboBoxEditAdapter.Properties.Items[i];
					// Items are matched by address text.
					if ((string)imageComboBoxItem.Value == m_networkInterface.Address.ToString())
					{
						m_comboBoxEditAdapter.SelectedItem = imageComboBoxItem;
						break;
					}
				}

				// A stored address not among the current adapters is still shown as free text, so
				// it is kept unless the user changes it.
				if (m_comboBoxEditAdapter.SelectedIndex == -1)
				{
					m_comboBoxEditAdapter.EditValue = m_networkInterface.Address.ToString();
				}
			}

			// Static, so it is set before any EnumerationItem below is created and applies to
			// every EnumerationItem<ProtocolType>.
			EnumerationItem<ProtocolType>.ResourceManager = m_resourceManager;
			m_comboBoxEditProtocol.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
				new EnumerationItem<ProtocolType>(ProtocolType.Tcp).DisplayText, ProtocolType.Tcp));
			m_comboBoxEditProtocol.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
				new EnumerationItem<ProtocolType>(ProtocolType.Udp).DisplayText, ProtocolType.Udp));
			for (int i = 0; i < m_comboBoxEditProtocol.Properties.Items.Count; ++i)
			{
				DevExpress.XtraEditors.Controls.ImageComboBoxItem imageComboBoxItem = m_comboBoxEditProtocol.Properties.Items[i];
				if ((ProtocolType)imageComboBoxItem.Value == m_networkInterface.UsedProtocol)
				{
					m_comboBoxEditProtocol.SelectedItem = imageComboBoxItem;
					break;
				}
			}

			// The port editor only accepts 1 to 32767.
			m_spinEditPort.Value = m_networkInterface.Port;
		}

		/// <summary>
		/// Event handler for the <see cref="m_simpleButtonOk"/> button.
		/// </summary>
		void OnSimpleButtonOkClick(object sender, EventArgs e)
		{
			DevExpress.XtraEditors.Controls.ImageComboBoxItem selectedAdapterItem = m_comboBoxEditAdapter.SelectedItem as DevExpress.XtraEditors.Controls.ImageComboBoxItem;
			// Free text typed into the adapter box matches no item, so SelectedItem is null and
			// the raw EditValue text is used instead.
			string value = selectedAdapterItem != null ? (string)selectedAdapterItem.Value : m_comboBoxEditAdapter.EditValue as string;
			// Kept so a rejected address leaves the adapter setting exactly as it was.
			bool oldUseAllNetworkAdaptersValue = m_networkInterface.UseAllNetworkAdapters;
			// The flag is set early because it decides whether the address must be parsed.
			m_networkInterface.UseAllNetworkAdapters = value == "*";
			if (!m_networkInterface.UseAllNetworkAdapters)
			{
				if (IPAddress.TryParse(value, out IPAddress address))
				{
					m_networkInterface.Address = address;
					m_comboBoxEditAdapter.ErrorText = null;
				}
				else
				{
					m_comboBoxEditAdapter.ErrorText = Configurator.ModbusServer.Properties.Resources.IP_Invalid;
					m_networkInterface.UseAllNetworkAdapters = oldUseAllNetworkAdaptersValue;
					return;
				}
			}

			m_networkInterface.UsedProtocol = (ProtocolType)((DevExpress.XtraEditors.Controls.ImageComboBoxItem)m_comboBoxEditProtocol.SelectedItem).Value;
			m_networkInterface.Port = (int)m_spinEditPort.Value;
			// Setting DialogResult is what tells the caller of ShowDialog that the settings were
			// accepted.
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Event handler for the <see cref="m_simpleButtonCancel"/> button.
		/// </summary>
		void OnSimpleButtonCancelClick(object sender, EventArgs e)
		{
			// Also reached with Escape, because this button is the form's CancelButton.
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_tableLayoutData = new System.Windows.Forms.TableLayoutPanel();
			this.m_labelControlAdapter = new DevExpress.XtraEditors.LabelControl();
			this.m_labelControlProtocol = new DevExpress.XtraEditors.LabelControl();
			this.m_labelControlPort = new DevExpress.XtraEditors.LabelControl();
			this.m_comboBoxEditAdapter = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.m_comboBoxEditProtocol = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.m_spinEditPort = new DevExpress.XtraEditors.SpinEdit();
			this.m_tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
			this.m_simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
			this.m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.m_tableLayoutMain.SuspendLayout();
			this.m_tableLayoutData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditAdapter.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditProtocol.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_spinEditPort.Properties)).BeginInit();
			this.m_tableLayoutPanelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tableLayoutMain
			// 
			this.m_tableLayoutMain.AutoSize = true;
			this.m_tableLayoutMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tableLayoutMain.ColumnCount = 1;
			this.m_tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutMain.Controls.Add(this.m_tableLayoutData, 0, 0);
			this.m_tableLayoutMain.Controls.Add(this.m_tableLayoutPanelButtons, 0, 2);
			this.m_tableLayoutMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_tableLayoutMain.Location = new System.Drawing.Point(0, 0);
			this.m_tableLayoutMain.Name = "m_tableLayoutMain";
			this.m_tableLayoutMain.Padding = new System.Windows.Forms.Padding(10);
			this.m_tableLayoutMain.RowCount = 3;
			this.m_tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutMain.Size = new System.Drawing.Size(234, 147);
			this.m_tableLayoutMain.TabIndex = 0;
			// 
			// m_tableLayoutData
			// 
			this.m_tableLayoutData.AutoSize = true;
			this.m_tableLayoutData.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tableLayoutData.ColumnCount = 2;
			this.m_tableLayoutData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutData.Controls.Add(this.m_labelControlAdapter, 0, 0);
			this.m_tableLayoutData.Controls.Add(this.m_labelControlProtocol, 0, 1);
			this.m_tableLayoutData.Controls.Add(this.m_labelControlPort, 0, 2);
			this.m_tableLayoutData.Controls.Add(this.m_comboBoxEditAdapter, 1, 0);
			this.m_tableLayoutData.Controls.Add(this.m_comboBoxEditProtocol, 1, 1);
			this.m_tableLayoutData.Controls.Add(this.m_spinEditPort, 1, 2);
			this.m_tableLayoutData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableLayoutData.Location = new System.Drawing.Point(10, 10);
			this.m_tableLayoutData.Margin = new System.Windows.Forms.Padding(0);
			this.m_tableLayoutData.Name = "m_tableLayoutData";
			this.m_tableLayoutData.RowCount = 3;
			this.m_tableLayoutData.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutData.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutData.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tableLayoutData.Size = new System.Drawing.Size(214, 78);
			this.m_tableLayoutData.TabIndex = 0;
			// 
			// m_labelControlAdapter
			// 
			this.m_labelControlAdapter.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlAdapter.Location = new System.Drawing.Point(3, 6);
			this.m_labelControlAdapter.Name = "m_labelControlAdapter";
			this.m_labelControlAdapter.Size = new System.Drawing.Size(43, 13);
			this.m_labelControlAdapter.TabIndex = 0;
			this.m_labelControlAdapter.Text = "Adapter:";
			// 
			// m_labelControlProtocol
			// 
			this.m_labelControlProtocol.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlProtocol.Location = new System.Drawing.Point(3, 32);
			this.m_labelControlProtocol.Name = "m_labelControlProtocol";
			this.m_labelControlProtocol.Size = new System.Drawing.Size(43, 13);
			this.m_labelControlProtocol.TabIndex = 1;
			this.m_labelControlProtocol.Text = "Protocol:";
			// 
			// m_labelControlPort
			// 
			this.m_labelControlPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlPort.Location = new System.Drawing.Point(3, 58);
			this.m_labelControlPort.Name = "m_labelControlPort";
			this.m_labelControlPort.Size = new System.Drawing.Size(24, 13);
			this.m_labelControlPort.TabIndex = 2;
			this.m_labelControlPort.Text = "Port:";
			// 
			// m_comboBoxEditAdapter
			// 
			this.m_comboBoxEditAdapter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.m_comboBoxEditAdapter.Location = new System.Drawing.Point(52, 3);
			this.m_comboBoxEditAdapter.Name = "m_comboBoxEditAdapter";
			this.m_comboBoxEditAdapter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_comboBoxEditAdapter.Size = new System.Drawing.Size(159, 20);
			this.m_comboBoxEditAdapter.TabIndex = 3;
			// 
			// m_comboBoxEditProtocol
			// 
			this.m_comboBoxEditProtocol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.m_comboBoxEditProtocol.Location = new System.Drawing.Point(52, 29);
			this.m_comboBoxEditProtocol.Name = "m_comboBoxEditProtocol";
			this.m_comboBoxEditProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.m_comboBoxEditProtocol.Size = new System.Drawing.Size(159, 20);
			this.m_comboBoxEditProtocol.TabIndex = 4;
			// 
			// m_spinEditPort
			// 
			this.m_spinEditPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.m_spinEditPort.EditValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.m_spinEditPort.Location = new System.Drawing.Point(52, 55);
			this.m_spinEditPort.Name = "m_spinEditPort";
			this.m_spinEditPort.Properties.Appearance.Options.UseTextOptions = true;
			this.m_spinEditPort.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.m_spinEditPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.m_spinEditPort.Properties.Mask.EditMask = "d";
			this.m_spinEditPort.Properties.MaxValue = new decimal(new int[] {
			32767,
			0,
			0,
			0});
			this.m_spinEditPort.Properties.MinValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.m_spinEditPort.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.m_spinEditPort.Size = new System.Drawing.Size(159, 20);
			this.m_spinEditPort.TabIndex = 5;
			// 
			// m_tableLayoutPanelButtons
			// 
			this.m_tableLayoutPanelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_tableLayoutPanelButtons.AutoSize = true;
			this.m_tableLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tableLayoutPanelButtons.ColumnCount = 3;
			this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableLayoutPanelButtons.Controls.Add(this.m_simpleButtonOk, 1, 0);
			this.m_tableLayoutPanelButtons.Controls.Add(this.m_simpleButtonCancel, 2, 0);
			this.m_tableLayoutPanelButtons.Location = new System.Drawing.Point(10, 108);
			this.m_tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
			this.m_tableLayoutPanelButtons.Name = "m_tableLayoutPanelButtons";
			this.m_tableLayoutPanelButtons.RowCount = 1;
			this.m_tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableLayoutPanelButtons.Size = new System.Drawing.Size(214, 29);
			this.m_tableLayoutPanelButtons.TabIndex = 1;
			// 
			// m_simpleButtonOk
			// 
			this.m_simpleButtonOk.Location = new System.Drawing.Point(55, 3);
			this.m_simpleButtonOk.Name = "m_simpleButtonOk";
			this.m_simpleButtonOk.Size = new System.Drawing.Size(75, 23);
			this.m_simpleButtonOk.TabIndex = 0;
			this.m_simpleButtonOk.Text = "OK";
			this.m_simpleButtonOk.Click += new System.EventHandler(this.OnSimpleButtonOkClick);
			// 
			// m_simpleButtonCancel
			// 
			this.m_simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_simpleButtonCancel.Location = new System.Drawing.Point(136, 3);
			this.m_simpleButtonCancel.Name = "m_simpleButtonCancel";
			this.m_simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.m_simpleButtonCancel.TabIndex = 1;
			this.m_simpleButtonCancel.Text = "Cancel";
			this.m_simpleButtonCancel.Click += new System.EventHandler(this.OnSimpleButtonCancelClick);
			// 
			// NetworkInterfaceDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.CancelButton = this.m_simpleButtonCancel;
			this.ClientSize = new System.Drawing.Size(234, 174);
			this.Controls.Add(this.m_tableLayoutMain);
			this.MinimumSize = new System.Drawing.Size(250, 185);
			this.Name = "NetworkInterfaceDialog";
			this.Text = "Network Interface";
			this.m_tableLayoutMain.ResumeLayout(false);
			this.m_tableLayoutMain.PerformLayout();
			this.m_tableLayoutData.ResumeLayout(false);
			this.m_tableLayoutData.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditAdapter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditProtocol.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_spinEditPort.Properties)).EndInit();
			this.m_tableLayoutPanelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
