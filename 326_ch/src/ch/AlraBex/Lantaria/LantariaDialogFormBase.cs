using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Old;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria
{
	/// <summary>
	/// Shared base for modal dialogs: no minimize, maximize, help button, icon or taskbar entry,
	/// with a fixed blue palette applied in the designer code.
	/// </summary>
	public class LantariaDialogFormBase : LantariaForm
	{
		private System.ComponentModel.IContainer components;

		protected System.Windows.Forms.HelpProvider m_hlpProvider;

		public LantariaDialogFormBase()
			: base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// The base dispose runs last so the form's own components are released first.
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaDialogFormBase));
			this.m_hlpProvider = new System.Windows.Forms.HelpProvider();
			this.SuspendLayout();
			//
			// m_hlpProvider
			//
			resources.ApplyResources(this.m_hlpProvider, "m_hlpProvider");
			//
			// LantariaDialogFormBase
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.HelpButton = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LantariaDialogFormBase";
			this.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Blue;
			this.Palette.CheckedDark = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(242)));
			this.Palette.CheckedLight = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(221)), ((System.Byte)(242)));
			this.Palette.ControlBorder = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
			this.Palette.ControlDark = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(211)), ((System.Byte)(205)));
			this.Palette.ControlLight = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(247)), ((System.Byte)(240)));
			this.Palette.Highlight = System.Drawing.SystemColors.Highlight;
			this.Palette.HighlightDark = System.Drawing.Color.FromArgb(((System.Byte)(174)), ((System.Byte)(196)), ((System.Byte)(232)));
			this.Palette.HighlightLight = System.Drawing.Color.FromArgb(((System.Byte)(174)), ((System.Byte)(196)), ((System.Byte)(232)));
			this.Palette.HighlightText = System.Drawing.SystemColors.HighlightText;
			this.Palette.Menu = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.Palette.PressedLight = System.Drawing.Color.FromArgb(((System.Byte)(193)), ((System.Byte)(210)), ((System.Byte)(238)));
			this.Palette.SecondaryBorder = System.Drawing.Color.FromArgb(((System.Byte)(250)), ((System.Byte)(250)), ((System.Byte)(250)));
			this.Palette.SelectedBorder = System.Drawing.Color.FromArgb(((System.Byte)(17)), ((System.Byte)(35)), ((System.Byte)(66)));
			this.Palette.Window = System.Drawing.SystemColors.Window;
			this.ShowCaptionImage = false;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
