/*
 * Design-time designer that lets a user drag a geometry component's control points on the design
 * surface instead of resizing the control. Initialize fetches the change, selection and behavior
 * services, then builds an adorner holding one glyph per control point, and each glyph's behavior
 * reports mouse down and up back here. A drag starts only when the press lands within the snap
 * radius of a point. Each drag move rewrites that point and pushes a ComponentChangedEventArgs to
 * the component, while mouse up or drag end clears the tracked point. Change-service notifications
 * are forwarded to the component as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Windows.Forms.Design.Behavior;
using System.Security.Permissions;
using ch.AlraBex.Lantaria.Client.Mimic.Geometry.DesignTime;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry
{
    // add the security permission to demand fulltrust because 
    // otherwise we would get link demand exceptions when antivirus software is installed
    // see: http://blogs.msdn.com/publicsector/archive/2008/12/06/visual-studio-custom-controls-designer-failed-to-unload-it-s-app-domain-and-it-s-dynamically-generated-assemblies.aspx
    // and: http://blogs.msdn.com/ankitasi/archive/2009/02/22/anti-virus-software-can-cause-custom-control-designers-to-show-as-unhandled-exception-in-vs-due-to-partialtrust-domain.aspx
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class ControlPointDesigner : ControlDesigner
    {
        #region *** Overrides ***

        /// <summary>
        /// Masking out every AllSizeable bit removes the resize handles, so the control can still
        /// be moved but its shape changes only through control points.
        /// </summary>
        public override SelectionRules SelectionRules
        {
            get { return base.SelectionRules & (~SelectionRules.AllSizeable); }
        }

        /// <summary>
        /// Order matters. base.Initialize runs first so GetService can resolve through the
        /// component. The services must then be fetched before the adorner is built, because each
        /// glyph receives them and the adorner is added to the behavior service. The component is
        /// expected to be both a Control and an IMimicGeometryItem.
        /// </summary>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            m_control = component as Control;
            InitializeServices();
            m_geometryItem = component as IMimicGeometryItem;
            InitializeAnchorAdorner();
        }

        /// <summary>
        /// Glyphs are disposed and cleared before the adorner leaves the behavior service, and the
        /// change-service handler is unhooked so the service no longer holds this designer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Dispose of all glyphs.
            foreach (var disposable in m_adorner.Glyphs.OfType<IDisposable>())
            {
                disposable.Dispose();
            }

            m_adorner.Glyphs.Clear();
            m_behaviorService.Adorners.Remove(m_adorner);

            if (m_changeService != null)
            {
                m_changeService.ComponentChanged -= OnChangeServiceComponentChanged;
            }

            base.Dispose(disposing);
        }

        protected override void OnMouseDragMove(int x, int y)
        {
            // Nothing happens unless the drag began near a control point.
            if (m_controlPointBeingMoved != null)
            {
                // The snapshots taken before and after the move become the old and new values of
                // the change notification.
                var oldControlPoint = (ControlPoint)m_controlPointBeingMoved.Clone();

                // Drag coordinates are in screen space, and the point is stored in the control's
                // client coordinates. Setting X and Y directly does not raise
                // PointCoordinatesChanged, which only the PointF and Point setters fire.
                var point = m_control.PointToClient(new Point(x, y));
                m_controlPointBeingMoved.X = point.X;
                m_controlPointBeingMoved.Y = point.Y;

                var newControlPoint = (ControlPoint)m_controlPointBeingMoved.Clone();

                // All glyph bounds are recomputed after the move. The cast relies on the adorner
                // holding only the ControlPointGlyphs added in InitializeAnchorAdorner.
                foreach (var glyph in m_adorner.Glyphs.Cast<ControlPointGlyph>())
                {
                    glyph.ComputeBounds();
                }

                // The geometry item supplies the descriptor for this point. It can be null, as
                // MimicGeometricalShape returns.
                var descriptor = m_geometryItem.GetPropertyDescriptor(m_controlPointBeingMoved);
                var args = new ComponentChangedEventArgs(m_control, descriptor, oldControlPoint, newControlPoint);
                ((BaseMimicComponent)m_control).NotifyChangeByDesigner(this, args);

                // Invalidating the adorner repaints the glyphs at their new bounds.
                m_adorner.Invalidate();
            }

            base.OnMouseDragMove(x, y);
        }

        protected override void OnMouseDragBegin(int x, int y)
        {
            // The point to drag is chosen from the press location; if none is within reach, the
            // drag moves nothing.
            var point = m_control.PointToClient(new Point(x, y));
            DetermineControlPointBeingMoved(point);

            base.OnMouseDragBegin(x, y);
        }

        protected override void OnMouseDragEnd(bool cancel)
        {
            // Tracking ends whether the drag completed or was cancelled.
            m_controlPointBeingMoved = null;

            base.OnMouseDragEnd(cancel);
        }

        #endregion

        #region *** Private implementation ***

        #region *** Initialization ***

        // Create an Adorner, add ControlPointGlyphs to it, and add it to the BehaviorService's Adorners collection

        private void InitializeAnchorAdorner()
        {
            m_adorner = new Adorner();
            m_behaviorService.Adorners.Add(m_adorner);

            // Glyphs are created only here, one per control point returned at initialization.
            foreach (var cp in m_geometryItem.GetControlPoints())
            {
                var glyph = new ControlPointGlyph(cp, m_behaviorService, m_changeService, m_selectionService,
                                                  this, m_adorner);

                var behavior = (ControlPointBehavior)glyph.Behavior;
                behavior.MouseDownEvent += OnBehaviorMouseDownEvent;
                behavior.MouseUpEvent += OnBehaviorMouseUpEvent;

                m_adorner.Glyphs.Add(glyph);
            }
        }

        /// <summary>
        /// Picks the first control point, in GetControlPoints order, whose squared distance to the
        /// client point is below SNAP_POINT_SIZE squared (400). For a point at (100, 100), a click
        /// at (110, 115) gives 100 + 225 = 325 and is taken, while a click at (120, 100) gives
        /// exactly 400 and is not. With no match the tracked point is reset to null.
        /// </summary>
        private void DetermineControlPointBeingMoved(Point clientPoint)
        {
            foreach (var controlPoint in ((IMimicGeometryItem)m_control).GetControlPoints())
            {
                if (controlPoint.DistanceSquare(clientPoint) < SNAP_POINT_SIZE*SNAP_POINT_SIZE)
                {
                    m_controlPointBeingMoved = controlPoint;
                    return;
                }
            }
            m_controlPointBeingMoved = null;
        }

        private void InitializeServices()
        {
            m_changeService = GetService(typeof (IComponentChangeService)) as IComponentChangeService;
            m_selectionService = GetService(typeof(ISelectionService)) as ISelectionService;
            m_behaviorService = GetService(typeof(BehaviorService)) as BehaviorService;

            // The change service may be absent, so the handler is only hooked when it was found;
            // Dispose checks the same way.
            if (m_changeService != null)
            {
                m_changeService.ComponentChanged += OnChangeServiceComponentChanged;
            }
        }

        #endregion

        #region *** Event handling ***

        private void OnChangeServiceComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            // notify the component that the ChangeService notified us
            ((BaseMimicComponent)m_control).NotifyChangeByDesigner(sender, e);
        }

        /// <summary>
        /// Runs when a glyph's behavior reports a press. It only picks a point when none is
        /// tracked, so a drag already in progress keeps its point.
        /// </summary>
        private void OnBehaviorMouseDownEvent(object sender, MouseEventArgs e)
        {
            if (m_controlPointBeingMoved == null)
            {
                // e.Location is in AdornerWindow coordinates,
                // we need to convert them to the m_control coordinates
                var point = BehaviorService.AdornerWindowPointToScreen(e.Location);
                point = m_control.PointToClient(point);
                DetermineControlPointBeingMoved(point);
            }
        }

        private void OnBehaviorMouseUpEvent(object sender, MouseEventArgs e)
        {
            // Releasing ends tracking and forces an immediate repaint of the control through
            // Update.
            if (m_controlPointBeingMoved != null)
            {
                m_controlPointBeingMoved = null;
                m_control.Update();
            }
        }

        #endregion

        #endregion

        #region *** Fields ***

        /// <summary>
        /// Snap radius in client pixels. It is squared for comparison with DistanceSquare, so no
        /// square root is needed.
        /// </summary>
        private const float SNAP_POINT_SIZE = 20f;

        private Adorner m_adorner;
        private IComponentChangeService m_changeService;
        private ISelectionService m_selectionService;
        private BehaviorService m_behaviorService;
        private Control m_control;
        private ControlPoint m_controlPointBeingMoved;
        private IMimicGeometryItem m_geometryItem;

        #endregion
    }
}
