using ProtoBuf;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
    /// <summary>
    /// Represents a cartesian value.
    /// </summary>
    [ProtoContract]
    public struct LantariaCartesianValue
    {
        #region Fields
        [ProtoMember(1)]
        private readonly float m_x;
        [ProtoMember(2)]
        private readonly float m_y;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the X-Axis value.
        /// </summary>
        public float X => m_x;

        /// <summary>
        /// Gets the Y-Axis value.
        /// </summary>
        public float Y => m_y;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="LantariaCartesianValue"/> class.
        /// </summary>
        /// <param name="x">The X-Axis value.</param>
        /// <param name="y">The Y-Axis value.</param>
        public LantariaCartesianValue(float x, float y)
        {
            m_x = x;
            m_y = y;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Converts this instance to a equivalent polar value.
        /// </summary>
        /// <returns>An instance of <see cref="LantariaPolarValue"/> that is equivalent to this instance.</returns>
        public LantariaPolarValue ConvertToPolar()
        {
            // Atan2 returns radians in the range -π to π; the point (0, 0) gives 0.
            float phaseAngle = (float)Math.Atan2(this.Y, this.X);
            if (phaseAngle < 0.0)
            {
                // Negative angles are shifted up by a full turn, so the phase is never negative.
                // For example, (0, -1) gives -π/2, which becomes about 4.712.
                phaseAngle += 6.2831855f;
            }
            // The magnitude is the Euclidean length, so (3, 4) gives 5.
            return new LantariaPolarValue((float)Math.Sqrt(this.X * this.X + this.Y * this.Y), phaseAngle);
        }

        public override bool Equals(object obj)
        {
            if (obj is LantariaCartesianValue)
            {
                LantariaCartesianValue value = (LantariaCartesianValue)obj;
                // float.Equals treats NaN as equal to NaN, unlike the == operator.
                if (this.X.Equals(value.X))
                {
                    return this.Y.Equals(value.Y);
                }
                return false;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Equal values give equal hashes; swapping X and Y gives the same hash.
            return this.X.GetHashCode() ^ this.Y.GetHashCode();
        }

        /// <summary>Returns the string that represents the current instance.</summary>
        /// <returns>A string.</returns>
        public override string ToString() => $"{X} + j{Y}";
        #endregion

        #region Operators
        /// <summary>
        /// Works component by component: (3, 4) - (1, 1) gives (2, 3).
        /// </summary>
        public static LantariaCartesianValue operator -(LantariaCartesianValue obj1, LantariaCartesianValue obj2)
        {
            return new LantariaCartesianValue(obj1.X - obj2.X, obj1.Y - obj2.Y);
        }

        public static LantariaCartesianValue operator +(LantariaCartesianValue obj1, LantariaCartesianValue obj2)
        {
            return new LantariaCartesianValue(obj1.X + obj2.X, obj1.Y + obj2.Y);
        }
        #endregion
    }
}
