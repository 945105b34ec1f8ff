/*
 * Base for dialog forms: a LantariaForm with no minimize, maximize or help button, no icon or
 * taskbar entry, a fixed Nevron blue palette, and a HelpProvider that derived dialogs can use.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Old;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria
{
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
			// Only managed disposal releases the designer container.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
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
			this.Palette.CheckedDark = System.Drawing.Color.FromArgb(208, 221, 242);
			this.Palette.CheckedLight = System.Drawing.Color.FromArgb(208, 221, 242);
			this.Palette.ControlBorder = System.Drawing.Color.FromArgb(127, 157, 185);
			this.Palette.ControlDark = System.Drawing.Color.FromArgb(214, 211, 205);
			this.Palette.ControlLight = System.Drawing.Color.FromArgb(248, 247, 240);
			this.Palette.Highlight = System.Drawing.SystemColors.Highlight;
			this.Palette.HighlightDark = System.Drawing.Color.FromArgb(174, 196, 232);
			this.Palette.HighlightLight = System.Drawing.Color.FromArgb(174, 196, 232);
			this.Palette.HighlightText = System.Drawing.SystemColors.HighlightText;
			this.Palette.Menu = System.Drawing.Color.FromArgb(255, 255, 255);
			this.Palette.PressedLight = System.Drawing.Color.FromArgb(193, 210, 238);
			this.Palette.SecondaryBorder = System.Drawing.Color.FromArgb(250, 250, 250);
			this.Palette.SelectedBorder = System.Drawing.Color.FromArgb(17, 35, 66);
			this.Palette.Window = System.Drawing.SystemColors.Window;
			this.ShowCaptionImage = false;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
