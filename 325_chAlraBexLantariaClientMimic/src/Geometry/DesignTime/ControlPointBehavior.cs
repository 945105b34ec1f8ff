/*
 * Design-time behavior for control-point glyphs. It passes left-button presses and releases on to
 * two events, and it reports every mouse down and up as handled by returning true.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry.DesignTime
{
    public class ControlPointBehavior : Behavior
    {
        public ControlPointBehavior() 
        { }

        #region Events declaration

        public event MouseEventHandler MouseDownEvent;

        public event MouseEventHandler MouseUpEvent;

        #endregion

        #region Implementation

        public override bool OnMouseDown(Glyph g, MouseButtons button, Point mouseLoc)
        {
            base.OnMouseDown(g, button, mouseLoc);
            if (button == MouseButtons.Left)
            {
                if (MouseDownEvent != null)
                {
                    // The press is reported as one click at the location passed in; the wheel
                    // delta is zero.
                    MouseDownEvent(this, new MouseEventArgs(button, 1, mouseLoc.X, mouseLoc.Y, 0));
                }
            }

            return true;
        }

        public override bool OnMouseUp(Glyph g, MouseButtons button)
        {
            base.OnMouseUp(g, button);
            if (button == MouseButtons.Left)
            {
                if (MouseUpEvent != null)
                {
                    // OnMouseUp receives no location, so the release event carries zero clicks and
                    // the coordinates (0,0).
                    MouseUpEvent(this, new MouseEventArgs(button, 0, 0, 0, 0));
                }
            }

            return true;
        }

        #endregion
    }
}
