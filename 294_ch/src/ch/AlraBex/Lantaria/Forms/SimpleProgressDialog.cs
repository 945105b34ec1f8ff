/*
 * Minimal progress dialog that shows a caption and one line of text above a marquee bar. It can
 * only be created through the constructor that takes both strings, because the parameterless one
 * is private. The close box is always removed through the class style, so code must close the
 * dialog.
 */
#region Using

using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using ch.AlraBex.Lantaria.Configuration;

#endregion

namespace ch.AlraBex.Lantaria.Forms
{
	#region SimpleProgressDialog

	public class SimpleProgressDialog : LantariaDialogBox
	{
		#region Constants

		private const int CP_NOCLOSE_BUTTON = 0x200;

		#endregion

		#region Fields

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl lbl_operationName;
		private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;

		#endregion

		#region Properties

		public string OperationName
		{
			get { return lbl_operationName.Text; }
			// The text is shown as given; escape sequences are not translated.
			set { lbl_operationName.Text = value; }
		}

		#endregion

		#region Construction

		private SimpleProgressDialog()
		{
			InitializeComponent();
		}

		public SimpleProgressDialog(string title, string operationName) : this()
		{
			Text = title;
			OperationName = operationName;
		}

		#endregion
		
		#region Properties

		protected override CreateParams CreateParams
		{
			get
			{
				var result = base.CreateParams;
				// Added unconditionally, so the user can never close this dialog from its window
				// frame.
				result.ClassStyle = result.ClassStyle | CP_NOCLOSE_BUTTON;
				return result;
			}
		}

		#endregion
		#region Windows Forms Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			lbl_operationName = new DevExpress.XtraEditors.LabelControl();
			marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
			((System.ComponentModel.ISupportInitialize)(marqueeProgressBarControl1.Properties)).BeginInit();
			SuspendLayout();
			// 
			// lbl_operationName
			// 
			lbl_operationName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			lbl_operationName.Dock = DockStyle.Top;
			lbl_operationName.Location = new Point(3, 3);
			lbl_operationName.Name = "lbl_operationName";
			lbl_operationName.Padding = new Padding(3);
			lbl_operationName.Size = new Size(314, 19);
			lbl_operationName.TabIndex = 2;
			lbl_operationName.Text = "lbl_operationName";
			// 
			// marqueeProgressBarControl1
			// 
			marqueeProgressBarControl1.Dock = DockStyle.Top;
			marqueeProgressBarControl1.EditValue = 0;
			marqueeProgressBarControl1.Location = new Point(3, 22);
			marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
			marqueeProgressBarControl1.Size = new Size(314, 18);
			marqueeProgressBarControl1.TabIndex = 3;
			// 
			// SimpleProgressDialog
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoSize = true;
			ClientSize = new Size(320, 49);
			Controls.Add(marqueeProgressBarControl1);
			Controls.Add(lbl_operationName);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "SimpleProgressDialog";
			Padding = new Padding(3);
			SizeGripStyle = SizeGripStyle.Hide;
			Text = "SimpleProgressDialog";
			((System.ComponentModel.ISupportInitialize)(marqueeProgressBarControl1.Properties)).EndInit();
			ResumeLayout(false);
		}

		#endregion
	}

	#endregion
}
