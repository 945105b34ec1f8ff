using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Threading;
using Nevron;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Old
{
	/// <summary>
	/// Base form that applies the global Nevron palette, raises OnFormLoaded after the first idle,
	/// and can force the process to exit after it closes.
	/// </summary>
	public class LantariaForm : NForm
	{
		protected virtual TimeSpan ApplicationKilledDelay => TimeSpan.FromMinutes(1.5);

		protected virtual Boolean ShouldKillApplicationOnClosure => false;

		/// <summary>
		/// Runs once before any LantariaForm is created, so the Nevron licence is set and locked before
		/// any Nevron control is built.
		/// </summary>
		static LantariaForm()
		{
			_logger = LoggerProvider.GetLogger("LantariaApplication");
			string[] nevronLicense = {
				"NEVRON_LICENSE_KEY_1", "NEVRON_LICENSE_KEY_2"};
			var nevronCustomLicense = new Nevron.NLicense(
				new System.Collections.Generic.List<NLicenseKey>
				{
					new NLicenseKey(nevronLicense[0]), 
					new NLicenseKey(nevronLicense[1])
				});
			NLicenseManager.Instance.SetLicense(nevronCustomLicense);
			NLicenseManager.Instance.LockLicense = true;
		}

		private static readonly Logger _logger;

		public LantariaForm()
		{
			Initialize();
			InitializeComponent();

			ApplyPalette(NUIManager.Palette);
			// This static event holds a reference to every form that subscribes.
			NUIManager.GlobalPaletteChange += OnGlobalPaletteChange;
			FormClosed += OnFormClosed;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Idle first fires after load and layout are done; the handler unsubscribes itself, so
			// OnFormLoaded runs once.
			Application.Idle += OnApplicationIdle;
		}

		protected override void WndProc(ref Message m)
		{			
			// WM_SYSCOMMAND with SC_CLOSE; when OnSystemCloseClicked returns true the message is
			// swallowed and the form stays open.
			if (m.Msg == 0x112 && (int)m.WParam == 0xF060)
			{
				if (OnSystemCloseClicked())
				{
					return;
				}
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// To be used instead of the OnLoad() function of the "standard" WinForms.Form class.
		/// The callback is made after the form layout has been done - only then can we
		/// start to insert charts in panels, for example.
		/// </summary>
		protected virtual void OnFormLoaded()
		{
		}

		/// <summary>
		/// To be used to override whether or not to close the form when system-close
		/// is clicked.
		/// Default implementation returns false, we really do close the form.
		/// Overriding this is probably a good thing to do if most of the app's logic
		/// is in the form closed event-handlers, so we don't break the normal UI loop.
		/// </summary>
		/// <returns>true to keep the form open; false to let the "close clicked" message close the form.</returns>
		protected virtual bool OnSystemCloseClicked()
		{
			return false;
		}
		
		private static void Initialize()
		{
		}

		#region ApplicationKillerDelay

		private void LaunchApplicationKiller()
		{
			// After the delay, 90 seconds by default, it logs running threads and tasks and kills
			// the process if it is still alive.
			MonitoredTask.ExecuteTask(
				() =>
					{
						Thread.Sleep(ApplicationKilledDelay);
						MonitoredThread.LogRunningThreadsInfo();
						MonitoredTaskBase.LogRunningTasksInfo();

						try
						{
							using (var process = System.Diagnostics.Process.GetCurrentProcess())
							{
								_logger.Error("The application did not close on its own: forceful closure in progress...");
								// Any failure while killing is ignored, since the process is
								// ending anyway.
								process.Kill();
								_logger.Error("Forceful closure complete.");
							}
						}
						catch
						{
							// do nothing
						}
					},
				"Application Forceful Closure");
		}

		#endregion ApplicationKillerDelay

		private void OnFormClosed(object sender, FormClosedEventArgs formClosedEventArgs)
		{
			if (ShouldKillApplicationOnClosure)
			{
				LaunchApplicationKiller();
			}
		}
			
		/// <summary>
		/// Called when the system-wide palette changes - applies the palette.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnGlobalPaletteChange(object sender, EventArgs e)
		{
			ApplyPalette(NUIManager.Palette);
		}

		private void OnApplicationIdle(object sender, EventArgs e)
		{
			Application.Idle -= OnApplicationIdle;
			OnFormLoaded();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			NUIManager.GlobalPaletteChange -= OnGlobalPaletteChange;
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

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
			this.ClientSize = new System.Drawing.Size(273, 252);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "LantariaForm";
			this.Text = "LantariaForm";
			this.ResumeLayout(false);
		}
	}
}
