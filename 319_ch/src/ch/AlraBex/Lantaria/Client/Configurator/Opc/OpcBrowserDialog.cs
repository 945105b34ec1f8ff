using ch.AlraBex.Lantaria.Opc.Utils.Browser;
using Nevron.UI.WinForm.Controls;
using System;
using System.Windows.Forms;


namespace ch.AlraBex.Lantaria.Client.Configurator.Opc
{
    public class OpcBrowserDialog : LantariaDialogFormBase
    {
		readonly OpcBrowserPane _opcBrowserPane;
		readonly TableLayoutPanel m_tlpMain;
		readonly FlowLayoutPanel m_flpButtons;
		readonly NButton m_bttOk;
		readonly NButton m_bttCancel;


		public OpcItem SelectedOpcItem
		{
			get { return _opcBrowserPane.SelectedOpcItem; }
		}


		public OpcBrowserDialog(string computerToBrowse, string opcServerName, OpcBrowserSecurityInformationConfiguration hostRights, OpcBrowserSecurityInformationConfiguration opcServerRights)
		{
			m_tlpMain = new TableLayoutPanel {Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 2};
			m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			m_tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			m_flpButtons = new FlowLayoutPanel {Dock = DockStyle.Fill, AutoSize = true, FlowDirection = FlowDirection.RightToLeft};
			m_bttCancel = new NButton {Text = nameof(DialogResult.Cancel)};
			m_bttOk = new NButton {Text = nameof(DialogResult.OK)};
			m_flpButtons.Controls.Add(m_bttCancel);
			m_flpButtons.Controls.Add(m_bttOk);

			_opcBrowserPane = new OpcBrowserPane(computerToBrowse, opcServerName, hostRights, opcServerRights) {Dock = DockStyle.Fill};
			m_tlpMain.Controls.Add(_opcBrowserPane, 0, 0);
			m_tlpMain.Controls.Add(m_flpButtons, 0, 1);
			Controls.Add(m_tlpMain);
			Text = opcServerName;

			m_bttOk.Enabled = false;
			m_bttOk.Click += OkButton_Clicked;
			m_bttCancel.Click += CancelButton_Clicked;
			_opcBrowserPane.SelectionChanged += OpcBrowser_SelectionChanged;
		}


		private void OpcBrowser_SelectionChanged(object sender, TreeViewEventArgs e)
		{
			m_bttOk.Enabled = _opcBrowserPane.IsOpcTagSelected();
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
