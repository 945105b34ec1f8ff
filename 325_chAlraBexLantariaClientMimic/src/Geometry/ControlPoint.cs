using System;
using System.Linq;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry
{
    /// <summary>
    /// This class represents a control point. A control point can be used to
    /// control the position of a vertex. Additionally it provides a method
    /// to calculate the squared distance to a point and it provides properties
    /// to get the point coordinates.
    /// </summary>
    public class ControlPoint : ICloneable
    {
        public ControlPoint()
            : this(0f, 0f)
        {
        }

        public ControlPoint(float x, float y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Gets or sets the x coordinate of the control point.
        /// </summary>
        public float X { get; set; }

        /// <summary>
        /// Gets or sets the y coordinate of the control point.
        /// </summary>
        public float Y { get; set; }

        /// <summary>
        /// Gets or sets the PointF of the control point.
        /// </summary>
        public PointF PointF
        {
            // A new PointF is built on every read, so changing the returned value does not move
            // the control point.
            get { return new PointF(X, Y); }

            // Setting X and Y directly raises no PointCoordinatesChanged event; only this setter
            // and Point do.
            set
            {
                X = value.X;
                Y = value.Y;
                if (PointCoordinatesChanged != null)
                {
                    PointCoordinatesChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Gets or sets the point of the control point.
        /// </summary>
        public Point Point
        {
            // The cast truncates toward zero, so a coordinate of 12.7 becomes 12.
            get { return new Point((int)X, (int)Y); }

            set
            {
                X = value.X;
                Y = value.Y;
                if (PointCoordinatesChanged != null)
                {
                    PointCoordinatesChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Gets the square distance from this ControlPoint to the specified point.
        /// </summary>
        /// <param name="p">The point from which to calculation the distance from</param>
        /// <returns>The squared distance from this control point to the specified point</returns>
        public float DistanceSquare(PointF p)
        {
            // The square root is left out so callers can compare against a squared radius, for
            // example 20 * 20 = 400.
            return ((X - p.X) * (X - p.X) + (Y - p.Y) * (Y - p.Y));
        }

        public event EventHandler PointCoordinatesChanged;

        public object Clone()
        {
            return new ControlPoint(X, Y);
        }
    }
}
