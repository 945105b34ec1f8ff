/*
 * Combo box built around a LantariaCustomComboBoxCommand. CreateEditControl attaches a mouse
 * handler to each edit box the base creates, and that handler shows the command's custom context
 * menu on a right click.
 */
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
	public class CustomCommandComboBox : NCommandComboBox
	{
		private readonly LantariaCustomComboBoxCommand m_comboxBox;

		public CustomCommandComboBox(LantariaCustomComboBoxCommand comm)
			: base(comm)
		{
			m_comboxBox = comm;
		}

		protected override TextBox CreateEditControl()
		{
			TextBox result = base.CreateEditControl();
			result.MouseDown += OnEditControlMouseDown;
			return result;
		}

		private void OnEditControlMouseDown(object sender, MouseEventArgs e)
		{
			// The menu is read from the command at click time, so a CustomContextMenu assigned
			// after construction still takes effect.
			if ((m_comboxBox.CustomContextMenu != null) && (e.Button == MouseButtons.Right))
			{
				m_comboxBox.CustomContextMenu.Show(sender, Cursor.Position);
			}
		}
	}
}
