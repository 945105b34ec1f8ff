/*
 * Defines value types for a length that is either absolute or relative, and for four-sided margins
 * built from such lengths. Margins are compared side by side using the length comparison, which
 * requires the same unit mode and nearly equal values.
 */
using System;
using ch.AlraBex.Lantaria.Client.Chart;

namespace ch.AlraBex.Lantaria.Client
{
    /// <summary>
    /// The graphical length.
    /// </summary>
    public struct GraphicalLength
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphicalLength" /> structure.
        /// </summary>
        /// <param name="value">Value of the length</param>
        /// <param name="unitMode">Absolute or relative mode.</param>
        public GraphicalLength(float value, GraphicalUnitMode unitMode)
        {
            m_value = value;
            m_unitMode = unitMode;
        }

        /// <summary>
        /// Gets the unit mode.
        /// </summary>
        public GraphicalUnitMode UnitMode => m_unitMode;

        /// <summary>
        /// Gets the value.
        /// </summary>
        public float Value => m_value;

        /// <summary>
        /// Lengths with different unit modes are never equal, even when their numbers match. Values
        /// in the same mode are compared with AlmostEquals rather than exact float equality.
        /// </summary>
        public bool Equals(GraphicalLength other)
        {
            return (m_unitMode == other.m_unitMode) && m_value.AlmostEquals(other.m_value);
        }

        private readonly GraphicalUnitMode m_unitMode;
        private readonly float m_value;
    }

    /// <summary>
    /// The margins.
    /// </summary>
    public struct Margins
    {
        public GraphicalLength Left { get; set; }

        public GraphicalLength Right { get; set; }

        public GraphicalLength Top { get; set; }

        public GraphicalLength Bottom { get; set; }

        /// <summary>
        /// Parameters come in left, top, right, bottom order. Chaining to this() zero-initializes
        /// the struct before its auto-properties are assigned.
        /// </summary>
        public Margins(GraphicalLength left, GraphicalLength top, GraphicalLength right, GraphicalLength bottom)
            : this()
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        /// <summary>
        /// Builds margins whose four sides all use the relative unit mode; CreateAbsoluteMargins
        /// does the same with the absolute mode.
        /// </summary>
        public static Margins CreateRelativeMargins(float left, float top, float right, float bottom)
        {
            return new Margins(new GraphicalLength(left, GraphicalUnitMode.Relative),
                               new GraphicalLength(top, GraphicalUnitMode.Relative),
                               new GraphicalLength(right, GraphicalUnitMode.Relative),
                               new GraphicalLength(bottom, GraphicalUnitMode.Relative));
        }

        public static Margins CreateAbsoluteMargins(float left, float top, float right, float bottom)
        {
            return new Margins(new GraphicalLength(left, GraphicalUnitMode.Absolute),
                               new GraphicalLength(top, GraphicalUnitMode.Absolute),
                               new GraphicalLength(right, GraphicalUnitMode.Absolute),
                               new GraphicalLength(bottom, GraphicalUnitMode.Absolute));
        }

        /// <summary>
        /// Two margins are equal only when all four sides pass GraphicalLength.Equals.
        /// </summary>
        public bool Equals(Margins other)
        {
            return Left.Equals(other.Left) && Right.Equals(other.Right) && Top.Equals(other.Top) &&
                   Bottom.Equals(other.Bottom);
        }
    }
}
