/*
 * Borderless modal popup for editing a string in a multiline box with an OK button docked to its
 * right. A caller builds it with the starting text, calls Display to size it and show it modally
 * over a control, then reads the result with GetText after it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.TextBox.Designer
{
	public class TextBoxInputForm : Form
	{
		private IContainer components;
		private NTextBox m_textBox;
		private NButton m_okButton;

		public TextBoxInputForm()
		{
			InitializeComponent();
		}

		public TextBoxInputForm(string text) : this()
		{
			m_textBox.Text = text;
		}

		public string GetText()
		{
			return m_textBox.Text;
		}

		/// <summary>
		/// Width is the control's width plus the button's width, so the text area docked to Fill
		/// comes out about as wide as the control. ShowDialog blocks until the form closes.
		/// </summary>
		public void Display(Control c)
		{
			Width = c.Width + m_okButton.Width;
			Height = c.Height;
			ShowDialog(c);
		}

		#region Event Handlers

		/// <summary>
		/// Escape calls Undo before closing. Undo reverts only the last edit operation, and GetText
		/// then returns the text as it stands after that undo.
		/// </summary>
		private void HandleKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				m_textBox.Undo();
				Close();
			}
		}

		private void ButtonClick(object sender, EventArgs e)
		{
			Close();
		}

		#endregion

		#region Clean-Up

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_textBox = new Nevron.UI.WinForm.Controls.NTextBox();
			this.m_okButton = new Nevron.UI.WinForm.Controls.NButton();
			this.SuspendLayout();
			// 
			// m_textBox
			// 
			this.m_textBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_textBox.Location = new System.Drawing.Point(0, 0);
			this.m_textBox.Multiline = true;
			this.m_textBox.Name = "m_textBox";
			this.m_textBox.Size = new System.Drawing.Size(262, 22);
			this.m_textBox.TabIndex = 0;
			this.m_textBox.Text = "Enter Text Here!";
			this.m_textBox.KeyDown += HandleKeyDown;
			// 
			// m_okButton
			// 
			this.m_okButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.m_okButton.Location = new System.Drawing.Point(262, 0);
			this.m_okButton.Name = "m_okButton";
			this.m_okButton.Size = new System.Drawing.Size(75, 22);
			this.m_okButton.TabIndex = 1;
			this.m_okButton.Text = "OK";
			this.m_okButton.Click += ButtonClick;
			// 
			// ChatTextInputForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(337, 22);
			this.Controls.Add(this.m_textBox);
			this.Controls.Add(this.m_okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "ChatTextInputForm";
			this.Text = "ChatTextInputForm";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
