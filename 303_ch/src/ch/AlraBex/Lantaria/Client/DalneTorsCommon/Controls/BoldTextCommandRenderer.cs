/*
 * Draws menu command text in bold when the text starts with the three-character marker "<B>", and
 * otherwise leaves drawing to the base menu renderer. For marked commands it refreshes the string
 * format and text brush, builds a bold copy of the parent window's font, picks a colour from the
 * active skin, the UI palette or the system menu colour, then draws the text without the marker.
 * Nothing is drawn while the renderer has no parent.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using Nevron.UI.WinForm.Controls;

using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
    public class BoldTextCommandRenderer : NMenuRenderer
    {
        public BoldTextCommandRenderer(NMenuWindow parent)
            : base(parent)
        {
        }

        public override void DrawText(NCommand comm, Graphics g)
        {
            if (this.Parent != null)
            {
                // check for bold font item
                if (comm.Properties.Text.StartsWith("<B>"))
                {
                    UpdateStringFormat();
                    UpdateTextBrush(comm);

                    // get the text rectangle
                    Rectangle rect = this.GetTextRect(comm);

                    if (m_Palette.Scheme == default(ColorScheme) &&
                        comm.VisualState.State == CommandState.Pressed)
                    {
                        // move the text a little for pressed state to compensate for check markers
                        rect.Offset(1, 1);
                    }

                    // A new bold font is derived from the parent's font for each draw and disposed
                    // right after drawing.
                    Font commandFont = new Font(this.Parent.Font, FontStyle.Bold);

                    // get the color in case this is a skinned command
                    Color textColor = SystemColors.MenuText;
                    if (NSkinManager.Instance.IsEnabled)
                    {
                        NSkinKey skinKey = new NSkinKey(NEntityType.Command, (int)NCommandSkinParts.Text);
                        NSkinState skinState = NSkinManager.Instance.Skin.GetEntry(skinKey);
                        if (skinState != null)
                        {
                            // With skinning on and a skin text entry present, enabled commands
                            // take the skin's fore colour (falling back to the current brush
                            // colour) and disabled ones are gray; without an entry the system menu
                            // colour stays.
                            textColor = comm.Enabled ?
                                NSkinPainter.GetColor(skinState, SkinColor.ForeColor, this.Brush.Color, comm.Enabled) :
                                System.Drawing.Color.Gray;
                        }
                    }
                    else if (NUIManager.Palette != null)
                    {
                        textColor = NUIManager.Palette.MenuText;
                    }

                    // Substring(3) strips exactly the marker, so "<B>Save" is drawn as "Save".
                    using (Brush textBrush = new SolidBrush(textColor))
                        g.DrawString(comm.Properties.Text.Substring(3), commandFont, textBrush, GetTextRect(comm), this.StringFormat);
                    commandFont.Dispose();
                }

                    // ok, use the base
                else
                    base.DrawText(comm, g);
            }
        }

    }
}
