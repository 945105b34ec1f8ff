/*
 * Base WinForms component for mimic shapes. It paints itself as a rectangle filled with Color,
 * adds an optional dashed border, and exposes its appearance settings as mimic user properties.
 * Property grids see it through a MimicGeometricalShapeTypeDescriptor created in the constructor.
 * As an IMimicGeometryItem it reports no control points and no property descriptor, so
 * ControlPointDesigner builds no glyphs for it; derived shapes can override these virtual members.
 * FillColor and OutlineColor are aliases over Color and BorderColor.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls;
using ch.AlraBex.Lantaria.Client.Mimic.Geometry.DesignTime;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry
{
    /// <summary>
    /// Represents the basic class for high level geometric shapes such as triangles and rectangles.
    /// </summary>
    [Serializable]
    public partial class MimicGeometricalShape : BaseTransparentMimicComponent, IMimicGeometryItem
    {
        public MimicGeometricalShape()
        {
            InitializeComponent();
            // Border drawing is governed by BorderLineStyle rather than the control's own
            // BorderStyle, which is switched off here.
            BorderStyle = BorderStyle.None;
            m_typeDescriptor = new MimicGeometricalShapeTypeDescriptor(this);
        }

        protected override void OnPaint(PaintEventArgs args)
        {
            var graphics = args.Graphics;

            // Both branches fill the whole client area with Color; only a style other than None
            // adds the outline on top.
            if (m_borderLineStyle != MimicGeometryComponentBorderStyle.None)
            {
                // the component is supposed to have a visible border, we'll draw one around it

                var rectangle = new Rectangle(0, 0, Width, Height);
                var brush = new SolidBrush(m_color);
                graphics.FillRectangle(brush, rectangle);

                // The outline rectangle is inset by one pixel on each side. A 228 by 250 control
                // gets a 226 by 248 rectangle at (1, 1), stroked with a pen BorderWidth wide
                // centered on that edge.
                rectangle = new Rectangle(1, 1, Width - 2, Height - 2);
                // The border style enum value is cast straight to DashStyle, so its numeric values
                // pick the dash pattern.
                var pen = new Pen(m_borderColor, m_borderWidth)
                {
                    DashStyle = (System.Drawing.Drawing2D.DashStyle)m_borderLineStyle
                };

                graphics.DrawRectangle(pen, rectangle);
                // Each paint creates a new brush and pen, so both are disposed right after
                // drawing.
                brush.Dispose();
                pen.Dispose();
            }
            else
            {
                // the component is supposed to have no border
                // the component is drawn exclusively with its own color
                var rectangle = new Rectangle(0, 0, Width, Height);
                var brush = new SolidBrush(m_color);
                graphics.FillRectangle(brush, rectangle);
                brush.Dispose();
            }
        }

        public override void SetValue(PropertyDescriptor descriptor, object value)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The filter c => true accepts every candidate handed to PrepareNavigationEvents.
            PrepareNavigationEvents(PostNavigationMessages, c => true);
        }

        #region properties

        public override ICustomTypeDescriptor CustomTypeDescriptor
        {
            get { return m_typeDescriptor; }
        }

        public override string ComponentName
        {
            get { return Properties.Resources.MimicGeometricalShapeToolLabel; }
        }

        public override bool IsOutlineColorSupported
        {
            get { return true; }
        }

        public override bool IsFillColorSupported
        {
            get { return true; }
        }

        #region Appearance

        [MimicUserProperty("MimicGeometricalComponentColor")]
        [Category("Appearance")]
        [Editor(typeof(ColorPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color Color
        {
            get { return m_color; }

            set
            {
                // The change notification fires only when the color actually differs, so assigning
                // the same value is silent.
                if (value != m_color)
                {
                    m_color = value;
                    NotifyPropertyChange("Color");
                }
            }
        }

        /// <summary>
        /// The generic fill and outline colors map onto Color and BorderColor, so both paths raise
        /// the same change notifications.
        /// </summary>
        public override Color FillColor
        {
            get { return Color; }
            set { Color = value; }
        }

        public override Color OutlineColor
        {
            get { return BorderColor; }
            set { BorderColor = value; }
        }

        [MimicUserProperty("MimicGeometricalComponentBorderColor")]
        [Category("Appearance")]
        [Editor(typeof (ColorPropertyEditor), typeof (System.Drawing.Design.UITypeEditor))]
        public virtual Color BorderColor
        {
            get { return m_borderColor; }

            set
            {
                if (value != m_borderColor)
                {
                    m_borderColor = value;
                    NotifyPropertyChange("BorderColor");
                }
            }
        }

        [MimicUserProperty("MimicGeometricalComponentBorderStyle")]
        [Category("Appearance")]
        public virtual MimicGeometryComponentBorderStyle BorderLineStyle
        {
            get { return m_borderLineStyle; }
            set { m_borderLineStyle = value; }
        }

        [MimicUserProperty("MimicGeometricalComponentBorderWidth")]
        [Category("Appearance")]
        public virtual int BorderWidth
        {
            get { return m_borderWidth; }

            set
            {
                // A value is silently ignored unless 1 <= value < min(width, height) / 2, using
                // integer division. For the default 228 by 250 size the limit is 114, so 1 to 113
                // are accepted. A control whose shorter side is 2 or 3 pixels accepts no value.
                if (value >= 1)
                {
                    if (value < Math.Min(Size.Width, Size.Height)/2)
                    {
                        m_borderWidth = value;
                    }
                }
            }
        }

        #endregion

        #endregion

        #region *** IMimicGeometryItem ***

        /// <summary>
        /// Each call returns a new empty list, so the designer creates no glyphs for this base
        /// shape.
        /// </summary>
        public virtual List<ControlPoint> GetControlPoints()
        {
            return new List<ControlPoint>();
        }

        /// <summary>
        /// Returns null because the base shape has no control points to describe.
        /// </summary>
        public virtual MemberDescriptor GetPropertyDescriptor(ControlPoint cp)
        {
            return null;
        }

        #endregion

        #region *** Fields ***

        /// <summary>
        /// Defaults are a gray fill and a black one-pixel border, and no border is drawn until a
        /// style other than None is chosen.
        /// </summary>
        private readonly ICustomTypeDescriptor m_typeDescriptor;
        private Color m_color = Color.Gray;
        private MimicGeometryComponentBorderStyle m_borderLineStyle = MimicGeometryComponentBorderStyle.None;
        private Color m_borderColor = Color.Black;
        private int m_borderWidth = 1;

        #endregion
    }
}
