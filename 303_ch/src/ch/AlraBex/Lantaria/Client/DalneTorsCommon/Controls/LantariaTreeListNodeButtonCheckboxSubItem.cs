/*
 * Hosts a real NCheckBox over a tree list cell. While the cell is inside the item view, PostPaint
 * adds the checkbox to the tree list's Controls and centers it in the cell at the list's
 * CheckSize; otherwise it removes the checkbox. Checked, Enabled and Appearance forward to the
 * checkbox. An optional custom back color overwrites the checkbox palette and turns skinning off,
 * and is reapplied when the checkbox is added back or the global palette changes.
 * DestroyEditingControl disposes the checkbox, RemoveEditingControl only detaches it, and Dispose
 * unsubscribes from the static palette event.
 */
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Interfaces;
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
    public class LantariaTreeListNodeButtonCheckboxSubItem : NTreeListNodeSubItem, ITreeListNodeEditingSubItem
    {
        //*********************************************************************************************************
        //***********************************EDIT CONTROLS*********************************************************
        public NCheckBox Checkbox { get; protected set; }
        private bool m_useBackColor;

        public bool Checked
        {
            get => Checkbox.Checked;
            set => Checkbox.Checked = value;
        }

        public bool Enabled
        {
            get => Checkbox.Enabled;
            set => Checkbox.Enabled = value;
        }

        /// <summary>
        /// Enabling this turns skinning off but does not apply the color by itself. The color takes
        /// effect on the next BackColor assignment, the next re-add in PostPaint or the next global
        /// palette change.
        /// </summary>
        public bool UseCustomBackColor
        {
            get => m_useBackColor;
            set
            {
                m_useBackColor = value;
                Checkbox.EnableSkinning = !value;
            }
        }

        public Color BackColor
        {
            get => m_backColor;
            set
            {
                m_backColor = value;
                if (m_useBackColor)
                {
                    ApplyPalette(Checkbox.Palette, value);
                }
            }
        }

        public Appearance CheckboxAppearance
        {
            get => Checkbox.Appearance;
            set => Checkbox.Appearance = value;
        }

        public Control EditingControl => Checkbox;

        /// <summary>
        /// White is the color used if the custom back color is enabled without BackColor ever being
        /// set.
        /// </summary>
        private Color m_backColor = Color.White;

        //*********************************************************************************************************


        public LantariaTreeListNodeButtonCheckboxSubItem()
        {
            // InitEditingControl is virtual and runs from this constructor, so a derived override
            // executes before the derived constructor body.
            InitEditingControl();
            // The handler is on a static event, so Dispose must remove it; otherwise the manager
            // keeps this sub item reachable.
            NUIManager.GlobalPaletteChange += OnGlobalPaletteChanged;
        }


        /// <summary>
        /// Override PostPaint to place the checkbox over the sub item, or to remove it when it is out of view.
        /// </summary>
        /// <param name="context"></param>
        public override void PostPaint(NTreeListPaintContext context)
        {
            base.PostPaint(context);
            var myRectangle = context.TreeList.GetSubItemRect(this);

            // The cell must lie entirely inside the item view; a partially visible cell also loses
            // its checkbox.
            if (context.ItemsViewRectangle.Contains(myRectangle))
            {
                if (!context.TreeList.Controls.Contains(Checkbox))
                {
                    context.TreeList.Controls.Add(Checkbox);
                    // The custom palette is reapplied each time the checkbox is added back.
                    if (m_useBackColor)
                    {
                        ApplyPalette(Checkbox.Palette, m_backColor);
                    }
                }

                var checkBoxSize = context.TreeList.CheckSize;
                var checkBoxRect = NLayoutHelper.CenterRect(myRectangle, checkBoxSize);

                Checkbox.Location = checkBoxRect.Location.ToPoint();
                Checkbox.Size = new Size(checkBoxRect.Width, checkBoxRect.Height);
            }
            else
            {
                if (context.TreeList.Controls.Contains(Checkbox))
                {
                    context.TreeList.Controls.Remove(Checkbox);
                }
            }
        }

        /// <summary>
        /// Detaches the checkbox from whatever parent holds it, disposes it unless it is already
        /// disposed, and sets Checkbox to null; later calls do nothing.
        /// </summary>
        public virtual void DestroyEditingControl()
        {
            if (Checkbox != null)
            {
                var parent = Checkbox.Parent;
                if (parent != null && parent.Controls.Contains(Checkbox))
                {
                    parent.Controls.Remove(Checkbox);
                }

                if (!Checkbox.IsDisposed)
                {
                    Checkbox.Dispose();
                }

                Checkbox = null;
            }
        }

        /// <summary>
        /// Unlike DestroyEditingControl, this keeps the checkbox, so the next PostPaint can add it
        /// back.
        /// </summary>
        public void RemoveEditingControl()
        {
            if (Checkbox != null)
            {
                var parent = Checkbox.Parent;
                if (parent != null && parent.Controls.Contains(Checkbox))
                {
                    parent.Controls.Remove(Checkbox);
                }
            }
        }

        protected virtual void InitEditingControl()
        {
            Checkbox = new NCheckBox();
        }

        protected override void Dispose(bool disposing)
        {
            NUIManager.GlobalPaletteChange -= OnGlobalPaletteChanged;
            DestroyEditingControl();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The control, highlight, checked and pressed entries all get the same color, so the
        /// checkbox draws in that one color whichever of these entries it reads.
        /// </summary>
        private static void ApplyPalette(NPalette palette, Color color)
        {
            palette.Control = color;
            palette.ControlDark = color;
            palette.Highlight = color;
            palette.HighlightDark = color;
            palette.HighlightLight = color;
            palette.HighlightText = color;
            palette.CheckedDark = color;
            palette.CheckedLight = color;
            palette.PressedDark = color;
            palette.PressedLight = color;
        }

        private void OnGlobalPaletteChanged(object sender, System.EventArgs e)
        {
            // Checkbox is null after DestroyEditingControl, so this check avoids touching a
            // destroyed control.
            if (m_useBackColor && Checkbox != null)
            {
                ApplyPalette(Checkbox.Palette, m_backColor);
            }
        }
    }
}
