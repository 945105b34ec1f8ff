/*
 * Draws one designer handle for a control point of a shape and keeps it in step with the design
 * surface. The constructor subscribes to the point's coordinate changes, the selection service and
 * the change service. Dispose must be called to detach those handlers again. Selection or point
 * changes recompute the handle position and show the adorner only while the shape is the primary
 * selection. Size or location edits to the shape recompute the position and repaint the adorner.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;
using ch.AlraBex.Lantaria.Client.Mimic.Common;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry.DesignTime
{
    public class ControlPointGlyph : Glyph, IDisposable
    {
        /// <summary>
        /// Each glyph gets its own ControlPointBehavior; relatedDesigner's component is taken as
        /// the control whose coordinates the point is relative to.
        /// </summary>
        public ControlPointGlyph(ControlPoint cp, BehaviorService behaviorService, IComponentChangeService changeService,  ISelectionService selectionService, IDesigner relatedDesigner, Adorner adorner)
            : base(new ControlPointBehavior())
        {
            m_controlPoint = cp;
            cp.PointCoordinatesChanged += PointCoordinatesChanged;
            m_behaviorService = behaviorService;
            m_changeService = changeService;
            m_selectionService = selectionService;
            m_relatedDesigner = relatedDesigner;
            m_adorner = adorner;
            m_relatedControl = m_relatedDesigner.Component as Control;
            m_selectionService.SelectionChanged += SelectionServiceSelectionChanged;
            m_changeService.ComponentChanged += ChangeServiceComponentChanged;
        }


        #region Glyph Members

        /// <summary>
        /// Stays an empty rectangle until ComputeBounds first runs.
        /// </summary>
        public override Rectangle Bounds => m_boundsValue;

        #endregion

        #region Implementation

        #region Class Members

        /// <summary>
        /// The drawn square is 10 pixels wide and the hit-test square 14; the half sizes are the
        /// offsets ComputeBounds uses.
        /// </summary>
        public const int GLYPH_SIZE = 10;
        public const int HALF_GLYPH_SIZE = 5;
        public const int HIT_BOUND_SIZE = 14;
        public const int HALF_HIT_BOUND_SIZE = 7;
        private static readonly Cursor m_hitTestCursor = Cursors.Hand;

        #endregion

        #region Fields Members

        private Rectangle m_boundsValue;
        private Rectangle m_hitBoundsValue;
        private readonly BehaviorService m_behaviorService;
        private readonly IComponentChangeService m_changeService;
        private readonly ISelectionService m_selectionService;
        private readonly IDesigner m_relatedDesigner;
        private readonly Adorner m_adorner;
        private readonly Control m_relatedControl;
        private readonly ControlPoint m_controlPoint;

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Unhooks the three handlers the constructor attached, so the services no longer call back
        /// into a discarded glyph.
        /// </summary>
        public void Dispose()
        {
            if (m_controlPoint != null)
            {
                m_controlPoint.PointCoordinatesChanged -= PointCoordinatesChanged;
            }
            m_selectionService.SelectionChanged -= SelectionServiceSelectionChanged;
            m_changeService.ComponentChanged -= ChangeServiceComponentChanged;
        }

        #endregion

        #region Glyph Implementation

        public override void Paint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.White, Bounds);
            e.Graphics.DrawRectangle(Pens.Black, Bounds);
        }

        /// <summary>
        /// Returning null outside the hit square tells the behavior service this glyph does not
        /// claim the point; inside it the hand cursor is shown.
        /// </summary>
        public override Cursor GetHitTest(Point p)
        {
            if (m_hitBoundsValue.Contains(p))
            {
                return m_hitTestCursor;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Converts the control's origin to adorner-window coordinates, then centers the 10-pixel
        /// square on the point. Example: a control at (100,50) and a point at (20,30) give Bounds
        /// (115,75,10,10). The hit square starts 7 pixels left of and above Bounds' corner, here
        /// (108,68,14,14).
        /// </summary>
        public void ComputeBounds()
        {
            var rect = new Rectangle(m_behaviorService.ControlToAdornerWindow(m_relatedControl),
                                     m_relatedControl.Size);
            m_boundsValue = new Rectangle(rect.X + (int)m_controlPoint.X - HALF_GLYPH_SIZE,
                                     rect.Y + (int)m_controlPoint.Y - HALF_GLYPH_SIZE, GLYPH_SIZE,
                                     GLYPH_SIZE);
            // Reads Bounds, so it must follow the assignment to m_boundsValue.
            m_hitBoundsValue = new Rectangle(Bounds.Left - HALF_HIT_BOUND_SIZE, Bounds.Top - HALF_HIT_BOUND_SIZE,
                                      HIT_BOUND_SIZE, HIT_BOUND_SIZE);
        }

        /// <summary>
        /// Bounds are recomputed before the adorner is enabled, so the first paint after selection
        /// uses the current position.
        /// </summary>
        private void SelectionServiceSelectionChanged(object sender, EventArgs e)
        {
            if (m_controlPoint != null && m_selectionService.PrimarySelection == m_relatedControl)
            {
                ComputeBounds();
                m_adorner.Enabled = true;
            }
            else
            {
                m_adorner.Enabled = false;
            }
        }

        private void ChangeServiceComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            // Changes to other components and to other members are ignored.
            if (e.Component == m_relatedControl)
            {
                // Only size and location related changes move the handles.
                if (e.Member?.Name == "Size" || e.Member?.Name == "Height" ||
                    e.Member?.Name == "Width" || e.Member?.Name == "CustomAlignment" ||
                    e.Member?.Name == "Location" || e.Member?.Name == "Left" || e.Member?.Name == "Top")
                {
                    if (m_controlPoint != null)
                    {
                        ComputeBounds();
                        // Invalidate makes the adorner repaint the handle at its new bounds.
                        m_adorner.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// A point move takes the same path as a selection change, so the handle follows the point
        /// only while the shape is primary-selected; otherwise the adorner is turned off.
        /// </summary>
        private void PointCoordinatesChanged(object sender, EventArgs e)
        {
            SelectionServiceSelectionChanged(sender, e);
        }

        #endregion // Implementation
    }
}
