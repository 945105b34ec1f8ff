/*
 * Lets derived forms run code once the form has loaded and veto the window's system close command.
 * OnLoad subscribes to Application.Idle, and the first idle callback unsubscribes and calls the
 * virtual OnFormLoaded, so that hook runs after the queued load messages are handled. WndProc
 * drops the system close command whenever the virtual OnSystemCloseClicked returns true.
 */
#region Using

using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace ch.AlraBex.Lantaria.Forms
{
	#region LantariaForm

	/// <summary>
	/// Provides necessary <see cref="DevExpress"/> features for all LantariaMonitor forms.
	/// </summary>
	public class LantariaForm : DevExpress.XtraEditors.XtraForm
	{
		#region Fields

        private IContainer components;

		#endregion
		#region Construction

		public LantariaForm()
		{
			InitializeComponent();
		}

		#endregion
		#region Overrides

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			// Subscribed on every load; the handler removes itself, so each load yields exactly
			// one OnFormLoaded call.
			Application.Idle += OnApplicationIdle;
		}

		protected override void WndProc(ref Message m)
		{
			const int WM_SYSCOMMAND = 0x0112;
			const int SC_CLOSE = 0xF060;
			// The message is swallowed only when an override returns true; otherwise it reaches
			// the base handler and the form closes normally.
			if ((m.Msg == WM_SYSCOMMAND) && ((int)m.WParam == SC_CLOSE) && OnSystemCloseClicked())
			{
				return;
			}
			base.WndProc(ref m);
		}

		protected virtual void OnFormLoaded()
		{
		}

		protected virtual bool OnSystemCloseClicked()
		{
			// By default the close request is never blocked.
			return false;
		}

		/// <summary>
		/// From http://msdn.microsoft.com/en-us/library/ms171629.aspx.
		/// </summary>
		private void OnApplicationIdle(object sender, System.EventArgs e)
		{
			// Unsubscribing first matters because Idle fires repeatedly; without it OnFormLoaded
			// would run on every idle pass.
			Application.Idle -= OnApplicationIdle;

			OnFormLoaded();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaForm));
            this.SuspendLayout();
            // 
            // LantariaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LantariaForm";
            this.Text = "LantariaForm";
            this.ResumeLayout(false);
		}

		#endregion
	}

	#endregion
}
