using System.Drawing;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria; // For ControlExtension

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// A CheckButton used for the (Compensation/Baseline) toggles in the actionbar.
    /// </summary>
    public class ActionBarCheckButton : CheckButton
    {
        //Shows the checked state in bold font.
		public override bool Checked
		{
			get => base.Checked;
			// Each set builds a new font from the current family and size. Checked gives bold,
			// unchecked gives regular, so the toggle state is visible.
			set =>this.InvokeIfRequired(() =>
			{
				var oldFont = Appearance.Font;
				var fontName = oldFont.FontFamily.Name;
				var fontSize = oldFont.Size;
				Appearance.Font = value ? new Font(fontName, fontSize, FontStyle.Bold): new Font(fontName, fontSize, FontStyle.Regular);

				base.Checked = value;
			});
        }
	}
}
