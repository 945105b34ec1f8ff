/*
 * Modal dialog for choosing a computer from a network browser pane that is added to the top cell
 * of the designer layout. OK stays disabled until the pane reports that a computer is selected, so
 * SelectedComputer can be read once the dialog returns OK. Refresh reloads the pane
 * asynchronously, and Cancel closes the dialog with DialogResult.Cancel.
 */
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.Windows.Forms;


namespace ch.AlraBex.Lantaria.Client.Configurator.Opc
{
    public partial class NetworkBrowserDialog : LantariaDialogFormBase
    {
		readonly NetworkBrowserPane _networkTree;


		/// <summary>
		/// Throws InvalidOperationException when the pane's current selection is not a computer.
		/// </summary>
		public Computer SelectedComputer
		{
			get
			{
				if (_networkTree.IsComputerSelected())
					return _networkTree.SelectedComputer;

				throw new InvalidOperationException(StringTable.Get(4902));
			}
		}


		public NetworkBrowserDialog()
        {
            InitializeComponent();

            _networkTree = new NetworkBrowserPane {Dock = DockStyle.Fill};
            // Cell (0,0) of the main layout holds the pane, and row 1 holds the designer's button
            // row.
            m_tlpMain.Controls.Add(_networkTree, 0, 0);

            GotFocus += NetworkBrowserDialog_GotFocus;
            // OK starts disabled because nothing is selected yet; NetworkTree_SelectionChanged
            // turns it on and off after that.
            m_bttOk.Enabled = false;
			m_bttOk.Click += OkButton_Clicked;
			m_bttCancel.Click += CancelButton_Clicked;
			m_bttRefresh.Click += RefreshButton_Clicked;
			_networkTree.SelectionChanged += NetworkTree_SelectionChanged;
		}


		private void NetworkTree_SelectionChanged(object sender, TreeViewEventArgs e)
		{
			m_bttOk.Enabled = _networkTree.IsComputerSelected();
		}

		private void NetworkBrowserDialog_GotFocus(object sender, EventArgs e)
        {
            // Passes focus to the tree whenever the dialog gains focus.
            ActiveControl = _networkTree;
        }

		private void OkButton_Clicked(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void CancelButton_Clicked(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private async void RefreshButton_Clicked(object sender, EventArgs e)
		{
			await _networkTree.RefreshNetworkExplorer();
		}
	}
}
