using ch.AlraBex.Lantaria.Opc.Utils.Browser;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace ch.AlraBex.Lantaria.Client.Configurator.Opc
{
    public class OpcServerListDialog : LantariaDialogFormBase
    {
		readonly ListBox m_lbxServers;
		readonly FlowLayoutPanel m_flpButtons;
		readonly NButton m_bttOk;
		readonly NButton m_bttCancel;


		public OpcServer SelectedServer
		{
			get { return (OpcServer) m_lbxServers.SelectedItem; }
		}


		public OpcServerListDialog(List<OpcServer> opcServers)
		{
			m_lbxServers = new ListBox {Dock = DockStyle.Fill, DisplayMember = nameof(OpcServer.Name)};
			m_flpButtons = new FlowLayoutPanel {Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft};
			m_bttCancel = new NButton {Text = nameof(DialogResult.Cancel)};
			m_bttOk = new NButton {Text = nameof(DialogResult.OK)};
			m_flpButtons.Controls.Add(m_bttCancel);
			m_flpButtons.Controls.Add(m_bttOk);
			Controls.Add(m_lbxServers);
			Controls.Add(m_flpButtons);

			foreach (OpcServer opcServer in opcServers)
				m_lbxServers.Items.Add(opcServer);

			m_bttOk.Enabled = false;
			m_bttOk.Click += OkButton_Clicked;
			m_bttCancel.Click += CancelButton_Clicked;
			m_lbxServers.SelectedIndexChanged += Servers_SelectedIndexChanged;
		}


		private void Servers_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_bttOk.Enabled = m_lbxServers.SelectedItem != null;
		}

		private void OkButton_Clicked(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void CancelButton_Clicked(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
	}
}
