/*
 * Prompts for one new name and reports OK only once the trimmed text passes the optional pattern
 * check and the duplicate check. The OK handler runs these checks in order. On a failure it shows
 * the matching message as the editor's error text and leaves the dialog open. OK and Cancel both
 * end in HandleButtonClick, which either raises DialogAction or sets DialogResult itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Forms
{
	public class RenameDialog : LantariaDialogBox
	{
		#region Private fields
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel m_tableMain;
		private DevExpress.XtraEditors.SimpleButton m_btnOk;
		private DevExpress.XtraEditors.SimpleButton m_btnCancel;
		private System.Windows.Forms.TableLayoutPanel m_tableContent;
		private DevExpress.XtraEditors.LabelControl m_labelControlNewName;
		private DevExpress.XtraEditors.TextEdit m_textEditName;
		private DevExpress.XtraEditors.LabelControl m_labelControLine;
		#endregion

		#region Public properties
		/// <summary>
		/// The value is read back trimmed, so typing "  a  " yields "a", and OnButtonOkClick checks
		/// that trimmed value.
		/// </summary>
		public String Name
		{
			get { return m_textEditName.Text.Trim(); }
			set { m_textEditName.Text = value; }
		}

		public String ValidNameExpression { get; set; }

		public String InvalidNameMessage { get; set; }

		public IEnumerable<String> ExistingNames { get; set; }

		public String ExistingNameError { get; set; }

		public event EventHandler<EventArgs<DialogResult>> DialogAction;
		#endregion

		#region ctor
		public RenameDialog()
			: this(null)
		{ }

		public RenameDialog(String name)
			: this(name, null, null)
		{ }

		/// <summary>
		/// Passing null for matchExpression or existingNames turns that check off, and the two
		/// shorter constructors pass null for all of them.
		/// </summary>
		public RenameDialog(String name, String matchExpression, String invalidNameMessage, IEnumerable<String> existingNames = null, string existingNameError = null)
		{
			this.InitializeComponent();

			this.Name = name;

			this.ValidNameExpression = matchExpression;
			this.InvalidNameMessage = invalidNameMessage;
			this.ExistingNames = existingNames;
			this.ExistingNameError = existingNameError;
		}

		#endregion

		#region Events
		/// <summary>
		/// When DialogAction has a subscriber, the result is only reported and the form's
		/// DialogResult is left untouched, so closing is up to the subscriber.
		/// </summary>
		private void HandleButtonClick(DialogResult dialogResult)
		{
			if (this.DialogAction != null)
			{
				this.DialogAction(this, new EventArgs<DialogResult>(dialogResult));
			}
			else
			{
				this.DialogResult = dialogResult;
			}
		}

		private void OnShown(Object sender, EventArgs e)
		{
			m_textEditName.Focus();
		}

		private void OnButtonOkClick(Object sender, EventArgs e)
		{
			// IsMatch succeeds on a match anywhere in the text unless the pattern is anchored; for
			// example "[a-z]+" accepts "a-1".
			if (this.ValidNameExpression != null && !Regex.IsMatch(this.Name, this.ValidNameExpression))
			{
				m_textEditName.ErrorText = this.InvalidNameMessage;
				return;
			}

			if (this.ExistingNames != null && this.ExistingNames.Contains(this.Name))
			{
				m_textEditName.ErrorText = this.ExistingNameError;
				return;
			}

			// Clears an error left by an earlier failed attempt once both checks pass.
			m_textEditName.ErrorText = String.Empty;

			this.HandleButtonClick(DialogResult.OK);
		}

		private void OnButtonCancelClick(Object sender, EventArgs e)
		{
			this.HandleButtonClick(DialogResult.Cancel);
		}
		#endregion

		#region Component Designer generated code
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
			this.m_tableMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.m_btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.m_tableContent = new System.Windows.Forms.TableLayoutPanel();
			this.m_labelControlNewName = new DevExpress.XtraEditors.LabelControl();
			this.m_textEditName = new DevExpress.XtraEditors.TextEdit();
			this.m_labelControLine = new DevExpress.XtraEditors.LabelControl();
			this.m_tableMain.SuspendLayout();
			this.m_tableContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_textEditName.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// m_tableMain
			// 
			this.m_tableMain.AutoSize = true;
			this.m_tableMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tableMain.ColumnCount = 3;
			this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableMain.Controls.Add(this.m_labelControLine, 0, 1);
			this.m_tableMain.Controls.Add(this.m_btnOk, 1, 2);
			this.m_tableMain.Controls.Add(this.m_btnCancel, 2, 2);
			this.m_tableMain.Controls.Add(this.m_tableContent, 0, 0);
			this.m_tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableMain.Location = new System.Drawing.Point(10, 10);
			this.m_tableMain.RowCount = 3;
			this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tableMain.Size = new System.Drawing.Size(297, 74);
			this.m_tableMain.TabIndex = 1;
			// 
			// m_btnOk
			// 
			this.m_btnOk.Location = new System.Drawing.Point(138, 48);
			this.m_btnOk.Size = new System.Drawing.Size(75, 23);
			this.m_btnOk.TabIndex = 0;
			this.m_btnOk.Click += new System.EventHandler(this.OnButtonOkClick);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(219, 48);
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 1;
			this.m_btnCancel.Click += new System.EventHandler(this.OnButtonCancelClick);
			// 
			// m_tableContent
			// 
			this.m_tableContent.AutoSize = true;
			this.m_tableContent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_tableContent.ColumnCount = 2;
			this.m_tableMain.SetColumnSpan(this.m_tableContent, 3);
			this.m_tableContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tableContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableContent.Controls.Add(this.m_labelControlNewName, 0, 0);
			this.m_tableContent.Controls.Add(this.m_textEditName, 1, 0);
			this.m_tableContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tableContent.Location = new System.Drawing.Point(0, 0);
			this.m_tableContent.Margin = new System.Windows.Forms.Padding(0);
			this.m_tableContent.RowCount = 1;
			this.m_tableContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tableContent.Size = new System.Drawing.Size(297, 26);
			this.m_tableContent.TabIndex = 2;
			// 
			// m_labelControlNewName
			// 
			this.m_labelControlNewName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.m_labelControlNewName.Location = new System.Drawing.Point(3, 6);
			this.m_labelControlNewName.Size = new System.Drawing.Size(54, 13);
			this.m_labelControlNewName.TabIndex = 0;
			// 
			// m_textEditName
			// 
			this.m_textEditName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_textEditName.Location = new System.Drawing.Point(63, 3);
			this.m_textEditName.MinimumSize = new System.Drawing.Size(230, 0);
			this.m_textEditName.Size = new System.Drawing.Size(231, 20);
			this.m_textEditName.TabIndex = 1;
			// 
			// m_labelControLine
			// 
			this.m_labelControLine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.m_tableMain.SetColumnSpan(this.m_labelControLine, 3);
			this.m_labelControLine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_labelControLine.LineVisible = true;
			this.m_labelControLine.Location = new System.Drawing.Point(3, 29);
			this.m_labelControLine.Size = new System.Drawing.Size(291, 13);
			this.m_labelControLine.TabIndex = 4;
			// 
			// RenameDialog
			// 
			this.AcceptButton = this.m_btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(317, 94);
			this.Controls.Add(this.m_tableMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Padding = new System.Windows.Forms.Padding(10);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Shown += new System.EventHandler(this.OnShown);
			this.m_tableMain.ResumeLayout(false);
			this.m_tableMain.PerformLayout();
			this.m_tableContent.ResumeLayout(false);
			this.m_tableContent.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_textEditName.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
