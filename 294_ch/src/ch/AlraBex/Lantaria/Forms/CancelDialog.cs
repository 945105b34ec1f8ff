/*
 * A dialog with a message label above a divider line and a Cancel button that closes it with a
 * Cancel result.
 */
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Forms
{
	public partial class CancelDialog : LantariaDialogBox
	{
		public string Message
		{
			get { return m_labelMessage.Text; }
			set { m_labelMessage.Text = value; }
		}

		/// <summary>
		/// Sealing the override means the constructor's Text assignment cannot run code from a
		/// derived class.
		/// </summary>
		public sealed override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		public CancelDialog()
		{
			InitializeComponent();
		}

		public CancelDialog(string title, string message)
			: this()
		{
			Text = title;
			Message = message;
		}
	}
}
