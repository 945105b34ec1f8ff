// Stand-in for Nevron UI command combo box: the combo box a combo box command hosts, with its edit box
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
	public partial class NComboBoxCommand
	{
		protected virtual NCommandComboBox CreateComboBox()
		{
			return new NCommandComboBox(this);
		}
	}

	public class NCommandComboBox : NComboBox
	{
		private TextBox m_editControl;

		public NCommandComboBox(NComboBoxCommand command)
		{
			Command = command;
		}

		public NComboBoxCommand Command { get; }

		public TextBox EditControl => m_editControl;

		protected virtual TextBox CreateEditControl()
		{
			return new TextBox
			{
				BorderStyle = BorderStyle.None
			};
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (m_editControl == null && Editable)
			{
				m_editControl = CreateEditControl();
				m_editControl.Text = Text;
				m_editControl.TextChanged += OnEditControlTextChanged;
				Controls.Add(m_editControl);
				LayoutEditControl();
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			LayoutEditControl();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (m_editControl != null && m_editControl.Text != Text)
			{
				m_editControl.Text = Text;
			}
		}

		private void OnEditControlTextChanged(object sender, EventArgs e)
		{
			if (Text != m_editControl.Text)
			{
				Text = m_editControl.Text;
			}
		}

		private void LayoutEditControl()
		{
			if (m_editControl != null)
			{
				Rectangle clientRectangle = ClientRectangle;
				int width = Math.Max(0, clientRectangle.Width - SystemInformation.VerticalScrollBarWidth - 4);
				m_editControl.Bounds = new Rectangle(clientRectangle.X + 2, clientRectangle.Y + 2, width, Math.Max(0, clientRectangle.Height - 4));
			}
		}
	}
}
