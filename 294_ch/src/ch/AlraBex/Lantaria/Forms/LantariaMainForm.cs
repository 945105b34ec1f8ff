/*
 * Base main form that restores window placement when the form loads and saves it when the form is
 * closing, through the LantariaWindowStateSettings singleton. The handlers are attached only when
 * ExecutionContext.Instance.EntryAssembly is non-null; otherwise the form keeps its designer
 * defaults and nothing is loaded or saved. It also exposes an overridable delay value.
 */
namespace ch.AlraBex.Lantaria.Forms
{
	#region Using

	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	using ch.AlraBex.Lantaria.Configuration;
	using ch.AlraBex.Lantaria.Settings;

	#endregion

	/// <summary>
	/// Provides necessary standard features for all LantariaMonitor main forms.
	/// </summary>
	/// <remarks>
	/// Reference implementation.
	/// </remarks>
	public class LantariaMainForm : LantariaForm
	{
		#region Constants

        private static readonly Logger _logger = LoggerProvider.GetLogger("LantariaMainForm");

		#endregion
		#region Fields

		private IContainer components;

		#endregion
		#region Properties
		
		/// <summary>
		/// Virtual so derived forms can choose another span; the default is 1.5 minutes, that is 90
		/// seconds.
		/// </summary>
		protected virtual TimeSpan ApplicationKilledDelay
		{
			get { return TimeSpan.FromMinutes(1.5); }
		}

		#endregion
		#region Construction

		public LantariaMainForm()
		{
			InitializeComponent();
#pragma warning disable S1699 // Constructors should only call non-overridable methods
			// Without an entry assembly none of the settings handlers below are attached.
			if (ExecutionContext.Instance.EntryAssembly != null)
			{
				// With Manual, the form's Location property decides where it opens, so any
				// position applied during load is not replaced by an automatic one.
				StartPosition = FormStartPosition.Manual;
				WindowState = FormWindowState.Normal;
				Load += OnFormLoad;
				FormClosing += OnFormClosing;
				FormClosed += OnFormClosed;
			}
#pragma warning restore S1699 // Constructors should only call non-overridable methods
		}

		#endregion
		#region Event handlers
		private void OnFormClosed(object sender, FormClosedEventArgs formClosedEventArgs)
		{
        }

		private void OnFormLoad(object sender, System.EventArgs e)
		{
            // load the user preferences
			
			LantariaWindowStateSettings.Instance.Load(this);
		}

		private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Saved while the form is still open, so its current size and state can still be read.
			LantariaWindowStateSettings.Instance.Save(this);
		}
		#endregion
		#region Windows Forms Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Windows Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaForm));
			SuspendLayout();
			// 
			// LantariaMainForm
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(292, 273);
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			Name = "LantariaMainForm";
			Text = "LantariaMainForm";
			ResumeLayout(false);
		}

		#endregion
		#endregion
	}
}
