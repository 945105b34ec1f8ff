namespace ch.AlraBex.Lantaria.Forms
{
	#region Using

	using System.ComponentModel;
	using System.Windows.Forms;

	#endregion
	#region LantariaDialogBox

	/// <summary>
	/// Provides necessary standard features for all LantariaMonitor dialogs.
	/// </summary>
	/// <remarks>
	/// Reference implementation.
	/// </remarks>
	public class LantariaDialogBox : LantariaForm
	{
		#region Fields

		private IContainer components;

		#endregion
		#region Construction

		/// <summary>
		/// Dialog base: centred on screen, with no minimize or maximize box and no taskbar entry.
		/// </summary>
		public LantariaDialogBox()
		{
			InitializeComponent();

			StartPosition = FormStartPosition.CenterScreen;
		}

		#endregion
		#region Overrides

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			// Idle fires once the queued load and paint messages are handled, so OnFormLoaded runs
			// after the dialog is first shown.
			Application.Idle += OnApplicationIdle;
		}

		/// <summary>
		/// From http://msdn.microsoft.com/en-us/library/ms171629.aspx.
		/// </summary>
		private void OnApplicationIdle(object sender, System.EventArgs e)
		{
			// Unsubscribes at once so OnFormLoaded runs only once for this load.
			Application.Idle -= OnApplicationIdle;

			OnFormLoaded();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion
		#region Windows Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaDialogBox));
			SuspendLayout();
			// 
			// LantariaDlgBox
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(292, 270);
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "LantariaDlgBox";
			ShowInTaskbar = false;
			Text = "LantariaDlgBox";
			ResumeLayout(false);
		}

		#endregion
	}

	#endregion
}
