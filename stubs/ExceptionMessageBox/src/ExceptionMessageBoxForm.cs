// Stand-in for Microsoft.SqlServer.MessageBox: the dialog form that shows the message, its symbol and buttons
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SqlServer.MessageBox
{
	internal class ExceptionMessageBoxForm : Form
	{
		private readonly ExceptionMessageBox m_box;

		public ExceptionMessageBoxForm(ExceptionMessageBox box, string[] buttonTexts)
		{
			m_box = box;
			PressedButton = -1;
			Text = box.Caption ?? Application.ProductName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			KeyPreview = true;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(440, 170);
			Icon icon = box.GetSymbolIcon();
			if (icon != null)
			{
				PictureBox pictureBox = new PictureBox
				{
					Image = icon.ToBitmap(),
					Location = new Point(12, 12),
					Size = new Size(32, 32),
					SizeMode = PictureBoxSizeMode.CenterImage
				};
				Controls.Add(pictureBox);
			}
			MessageTextBox = new TextBox
			{
				Multiline = true,
				ReadOnly = true,
				BorderStyle = BorderStyle.None,
				ScrollBars = ScrollBars.Vertical,
				BackColor = SystemColors.Control,
				Text = box.Text,
				Location = new Point(56, 12),
				Size = new Size(372, 104),
				Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
			};
			Controls.Add(MessageTextBox);
			FlowLayoutPanel buttonPanel = new FlowLayoutPanel
			{
				FlowDirection = FlowDirection.RightToLeft,
				Dock = DockStyle.Bottom,
				Height = 44,
				Padding = new Padding(8)
			};
			Button[] buttons = new Button[buttonTexts.Length];
			for (int i = 0; i < buttonTexts.Length; i++)
			{
				int index = i;
				Button button = new Button
				{
					Text = buttonTexts[i],
					AutoSize = true,
					DialogResult = box.GetDialogResult(i)
				};
				button.Click += delegate
				{
					PressedButton = index;
				};
				buttons[i] = button;
			}
			for (int j = buttons.Length - 1; j >= 0; j--)
			{
				buttonPanel.Controls.Add(buttons[j]);
			}
			Controls.Add(buttonPanel);
			int defaultIndex = (int)box.DefaultButton;
			if (defaultIndex < buttons.Length)
			{
				AcceptButton = buttons[defaultIndex];
				ActiveControl = buttons[defaultIndex];
			}
		}

		public int PressedButton { get; private set; }

		public TextBox MessageTextBox { get; }

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.C)
			{
				m_box.CopyToClipboard();
				e.Handled = true;
			}
			base.OnKeyDown(e);
		}
	}
}
