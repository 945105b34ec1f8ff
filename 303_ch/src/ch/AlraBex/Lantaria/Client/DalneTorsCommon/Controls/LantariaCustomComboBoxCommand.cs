/*
 * Persistent combo box command that builds a CustomCommandComboBox around itself, so the edit box
 * can show CustomContextMenu on a right click. Every change of selection calls PersistContent, and
 * entering the hosted control clears its text.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
	public class LantariaCustomComboBoxCommand : LantariaPersistentComboBoxCommand
	{
		private NContextMenu m_contextMenu;

		public NContextMenu CustomContextMenu
		{
			get { return m_contextMenu; }
			set { m_contextMenu = value; }
		}

		public LantariaCustomComboBoxCommand()
		{
			HostedControl.SelectedIndexChanged += OnUserNameSelectedChanged;
			HostedControl.Enter += OnUsernameListEnter;
		}

		protected override NCommandComboBox CreateComboBox()
		{
			return new CustomCommandComboBox(this);
		}

		private void OnUserNameSelectedChanged(object sender, EventArgs e)
		{
			PersistContent();
		}

		private void OnUsernameListEnter(object sender, EventArgs e)
		{
			ControlText = string.Empty;
		}
	}
}
