/*
 * Line shape control drawn between two control points. Its bounding rectangle is kept at |dx|+24
 * by |dy|+24, with each end 12 pixels in from a corner. Designer edits to either point run through
 * OnComponentChangedByDesigner. That handler resizes the control, moves it so the fixed end stays
 * put on the surface and re-pins both ends to the corners. It also raises Location and Size change
 * notifications. The m_resizingLine flag stops OnResize from resetting the ends while that handler
 * is working.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ch.AlraBex.Lantaria.Client.Mimic.Common;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Geometry.DesignTime;
using MimicGeometricalShapeTypeDescriptor = ch.AlraBex.Lantaria.Client.Mimic.Geometry.MimicGeometricalShapeTypeDescriptor;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry.Line
{
    [Serializable]
    [Designer(typeof(ControlPointDesigner))]
    public class MimicLineControl : MimicGeometricalShape
    {
        /// <summary>
        /// Gap in pixels between each line end and the control's edge; it also sets the 24x24
        /// minimum size.
        /// </summary>
        private const int BorderPadding = 12;
        
        private IContainer components;

        /// <summary>
        /// The design mode and size seen at the last region rebuild; OnPaint compares against them
        /// to decide whether Region must be rebuilt.
        /// </summary>
        private bool m_lastDesignModeState;

        private ControlPoint m_startPoint;
        private ControlPoint m_stopPoint;

        private readonly ICustomTypeDescriptor m_typeDescriptor;
        private readonly PropertyDescriptor m_startPointDescriptor;
        private readonly PropertyDescriptor m_endPointDescriptor;

        /// <summary>
        /// True while the designer handlers resize the control, so OnResize keeps the ends where
        /// they are.
        /// </summary>
        private bool m_resizingLine;

        private Size m_lastSize;

        /// <summary>
        /// InitializeComponent sets Size, and a size change there runs OnResize, which creates both
        /// control points before anything reads them.
        /// </summary>
        public MimicLineControl()
        {
            InitializeComponent();
            Load += MimicLineControlLoad;
            m_typeDescriptor = new MimicGeometricalShapeTypeDescriptor(this);
            PropertyDescriptorCollection descs = m_typeDescriptor.GetProperties();
            // These descriptors are returned by GetPropertyDescriptor to map a control point back
            // to its property.
            m_startPointDescriptor = descs["StartPoint"];
            m_endPointDescriptor = descs["StopPoint"];
            BorderLineStyle = MimicGeometryComponentBorderStyle.Solid;
            ComponentChangedByDesigner += OnComponentChangedByDesigner;
        }

        #region User Properties

        /// <summary>
        /// Hidden from the property grid, but still marked as a user property.
        /// </summary>
        [Browsable(false)]
        [MimicUserProperty("MimicGeometricalComponentBorderColor")]
        public override Color BorderColor { get; set; }

        [MimicUserProperty("MimicLineControlWidth")]
        public override int BorderWidth => base.BorderWidth;

        [MimicUserProperty("MimicLineControlStyle")]
        public override MimicGeometryComponentBorderStyle BorderLineStyle
        {
            get => base.BorderLineStyle;
            set => base.BorderLineStyle = value;
        }

        [ReadOnly(true)]
        [MimicUserProperty("LineStartPoint")]
        [System.ComponentModel.Category("Appearance")]
        public Point StartPoint
        {
            // Reads through m_startPoint, which exists only once OnResize has run.
            get => m_startPoint.Point;
            set => m_startPoint.Point = value;
        }

        [ReadOnly(true)]
        [MimicUserProperty("LineEndPoint")]
        [System.ComponentModel.Category("Appearance")]
        public Point StopPoint
        {
            get => m_stopPoint.Point;
            set => m_stopPoint.Point = value;
        }

        #endregion User Properties
        #region CustomComponent Members

        public override ICustomTypeDescriptor CustomTypeDescriptor => m_typeDescriptor;

        #endregion CustomComponent Member
        #region Control Members

        /// <summary>
        /// The getter always reports 24x24, whatever was assigned through the setter.
        /// </summary>
        [ReadOnly(true)]
        public override Size MinimumSize
        {
            get => new Size(2 * BorderPadding, 2 * BorderPadding);
            set => base.MinimumSize = value;
        }

        #endregion Control Members

        private void MimicLineControlLoad(object sender, EventArgs e)
        {
            m_lastDesignModeState = DesignMode;
            m_lastSize = Size;
        }

        protected override void OnPaint(PaintEventArgs args)
        {
            Graphics graphics = args.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // Region is rebuilt only when the design mode or the size differs from the last
            // rebuild, not on every paint.
            if (m_lastDesignModeState != DesignMode || m_lastSize != Size)
            {
                if (DesignMode == false)
                    using (GraphicsPath gp = new GraphicsPath())
                    using (Pen pen = new Pen(Color.Black, 10f))
                    {
                        // At run time the region is the line widened by a 10-pixel pen, so only a
                        // band around the line is painted and receives the mouse.
                        gp.AddLine(m_startPoint.Point, m_stopPoint.Point);
                        gp.Widen(pen);
                        Region = new Region(gp);
                    }
                else
                {
                    // it's faster to draw a non-trasparent rectangle while on design mode
                    Region = new Region(new Rectangle(new Point(0, 0), Size));
                    m_lastSize = Size;
                }
                
                m_lastDesignModeState = DesignMode;
            }

            // Drawn on every paint, in Color at BorderWidth, between the two points in control
            // coordinates.
            using (Pen pen = new Pen(Color, BorderWidth) {DashStyle = (DashStyle)BorderLineStyle})
            {
                graphics.DrawLine(pen, m_startPoint.Point, m_stopPoint.Point);
            }
        }

        #region IPropertyBoundComponent Members

        /// <summary>
        /// The value must be a ControlPoint, or the cast throws. Names other than the two point
        /// properties change nothing, but Refresh still repaints.
        /// </summary>
        public override void SetValue(PropertyDescriptor descriptor, object value)
        {
            switch (descriptor.Name)
            {
                case "StartPoint":
                    {
                        ControlPoint cp = (ControlPoint) value;
                        StartPoint = cp.Point;
                        break;
                    }
                case "StopPoint":
                    {
                        ControlPoint cp = (ControlPoint) value;
                        StopPoint = cp.Point;
                        break;
                    }
            }

            Refresh();
        }

        #endregion

        #region ICpPropertyBoundComponent Members

        public override bool IsOutlineColorSupported => true;

        /// <summary>
        /// Returns a new list each call, always with the start point first and the stop point
        /// second.
        /// </summary>
        public override List<ControlPoint> GetControlPoints()
        {
            return new List<ControlPoint> {m_startPoint, m_stopPoint};
        }

        public override MemberDescriptor GetPropertyDescriptor(ControlPoint cp)
        {
            // Matching is by reference identity, so a different ControlPoint with equal
            // coordinates throws.
            if (ReferenceEquals(cp, m_startPoint))
                return m_startPointDescriptor;
            if (ReferenceEquals(cp, m_stopPoint))
                return m_endPointDescriptor;
            throw new ArgumentException("No matching control point");
        }

        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // Detaches the handlers the constructor attached.
            Load -= MimicLineControlLoad;
            ComponentChangedByDesigner -= OnComponentChangedByDesigner;
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion IDisposable Member

        #region Protected Methods

        /// <summary>
        /// Creates both points on the first resize. Unless the designer handlers are resizing, it
        /// pins the start to (12,12) and the stop to (Width-12,Height-12); a 228x250 control gives
        /// (12,12) and (216,238).
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (m_startPoint == null)
                m_startPoint = new ControlPoint();
            if (m_resizingLine == false)
                m_startPoint.Point = new Point(BorderPadding, BorderPadding);
            if (m_stopPoint == null)
                m_stopPoint = new ControlPoint();
            if (m_resizingLine == false)
                m_stopPoint.Point = new Point(Width - BorderPadding, Height - BorderPadding);
            base.OnResize(e);
        }

        #endregion Protected Methods
        #region Movement/Resizing

        #region Event handling

        private void OnComponentChangedByDesigner(object sender, ComponentChangedEventArgs e)
        {
            // Notifications without a member name are ignored.
            if (e.Member == null)
                return;

            switch (e.Member.Name)
            {
                case "Size":
                {
                    // The flag keeps the nested OnResize from resetting the points. The size is
                    // recomputed from the current points, and the ends are then re-pinned to the
                    // corners that match their direction.
                    m_resizingLine = true;
                    UpdateSize();
                    AttachLineEndPointsToBoundingRectangleCorners();
                    m_resizingLine = false;
                    return;
                }

                case "StartPoint":
                case "StopPoint":
                {
                    ControlPoint oldValue = e.OldValue as ControlPoint;
                    ControlPoint newValue = e.NewValue as ControlPoint;

                    // Only acts when both the old and new values are ControlPoints.
                    if (oldValue != null && newValue != null)
                    {
                        // Changing notifications are raised before anything moves, so the change
                        // service sees the old Location and Size.
                        NotifyComponentPropertyChanging("Location");
                        NotifyComponentPropertyChanging("Size");
                        m_resizingLine = true;

                        Size oldSize = Size;
                        UpdateSize();

                        Point oldLocation = Location;
                        // The point that did not move is passed as otherPoint: for a StopPoint
                        // edit that is StartPoint, otherwise StopPoint.
                        UpdateLocation(oldValue.Point, newValue.Point, "StopPoint" == e.Member.Name ? StartPoint : StopPoint);
                        // Runs after UpdateLocation, which still needs the moved point at its new
                        // local coordinates.
                        AttachLineEndPointsToBoundingRectangleCorners();
                        m_resizingLine = false;

                        // Changed notifications are raised only for values that actually changed.
                        if (oldLocation != Location) 
                            NotifyComponentPropertyChanged("Location", oldLocation, Location);

                        if (oldSize != Size)
                            NotifyComponentPropertyChanged("Size", oldSize, Size);
                    }
                    break;
                }
            }
        }

        #endregion

        /// <summary>
        /// Shifts Left and Top by how far the bounding box's minimum edge moved; otherPoint is the
        /// fixed end and the positions are in control coordinates. If the moving end stays left of
        /// other, Left moves by its delta: old.X 12, new.X 30 and other.X 112 give +18. If it
        /// crosses from left to right, the edge becomes otherPoint. If it starts right of other and
        /// crosses left, Left moves by new minus other: old.X 112, new.X -8 and other.X 12 give
        /// -20. If it stays right, Left is unchanged. Y works the same way.
        /// </summary>
        private void UpdateLocation(Point oldPosition, Point newPosition, Point otherPoint)
        {
            if (oldPosition.X <= otherPoint.X)
            {
                if (newPosition.X <= otherPoint.X)
                {
                    Left += newPosition.X - oldPosition.X;
                }
                else
                {
                    Left += otherPoint.X - oldPosition.X;
                }
            }
            else
            {
                if (newPosition.X <= otherPoint.X)
                {
                    Left += newPosition.X - otherPoint.X;
                }
            }

            if (oldPosition.Y <= otherPoint.Y)
            {
                if (newPosition.Y <= otherPoint.Y)
                {
                    Top += newPosition.Y - oldPosition.Y;
                }
                else
                {
                    Top += otherPoint.Y - oldPosition.Y;
                }
            }
            else
            {
                if (newPosition.Y <= otherPoint.Y)
                {
                    Top += newPosition.Y - otherPoint.Y;
                }
            }
        }

        private void UpdateSize()
        {
            // Example: points (12,12) and (112,62) give a size of (100+24, 50+24) = (124,74).
            Size = new Size(Math.Abs(StartPoint.X - StopPoint.X) + 2 * BorderPadding, Math.Abs(StartPoint.Y - StopPoint.Y) + 2 * BorderPadding);
        }

        /// <summary>
        /// Keeps the line's direction while moving its ends to the padded corners. If the start is
        /// right of the stop, the start goes to X = Width-12 and the stop to X = 12; the Y axis is
        /// handled the same way.
        /// </summary>
        private void AttachLineEndPointsToBoundingRectangleCorners()
        {
            Point start = new Point();
            Point end = new Point();

            if (StartPoint.X <= StopPoint.X)
            {
                start.X = BorderPadding;
                end.X = Width - BorderPadding;
            }
            else
            {
                start.X = Width - BorderPadding;
                end.X = BorderPadding;
            }

            if (StartPoint.Y <= StopPoint.Y)
            {
                start.Y = BorderPadding;
                end.Y = Height - BorderPadding;
            }
            else
            {
                start.Y = Height - BorderPadding;
                end.Y = BorderPadding;
            }

            StartPoint = start;
            StopPoint = end;
        }

        /// <summary>
        /// Does nothing when there is no IComponentChangeService, for example when the control is
        /// not sited. The descriptor is looked up by name in the custom type descriptor.
        /// </summary>
        private void NotifyComponentPropertyChanging(string propertyName)
        {
            IComponentChangeService service = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (service != null)
            {
                var descriptor = m_typeDescriptor.GetProperties()[propertyName];
                service.OnComponentChanging(this, descriptor);
            }
        }

        private void NotifyComponentPropertyChanged(string name, object oldValue, object newValue)
        {
            IComponentChangeService service = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (service != null)
            {
                var descriptor = m_typeDescriptor.GetProperties()[name];
                service.OnComponentChanged(this, descriptor, oldValue, newValue);
            }
        }

        #endregion Movement/Resizing

        /// <summary>
        /// Color defaults to black here; the constructor then sets the solid border style.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // MimicLineControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Color = Color.Black;
            Name = "MimicLineControl";
            Size = new Size(228, 250);
            ResumeLayout(false);
        }
    }
}
