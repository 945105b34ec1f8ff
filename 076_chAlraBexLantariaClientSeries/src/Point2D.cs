using System;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Defines an xy point using two discrete values.
    /// </summary>
    /// <typeparam name="TX">Type of the value associated to the x coordinate of the point.</typeparam>
    /// <typeparam name="TY">Type of the value associated to the y coordinate of the point.</typeparam>
    public struct Point2D<TX, TY>
    {
        /// <summary>
        /// Value associated to the x coordinate of the point.
        /// </summary>
        public TX XValue;

        /// <summary>
        /// Value associated to the y coordinate of the point.
        /// </summary>
        public TY YValue;

        /// <summary>
        /// Initializes an instance of the Point2D struct using the provided values.
        /// </summary>
        /// <param name="xValue">Value associated to the x coordinate of the point.</param>
        /// <param name="yValue">Value associated to the y coordinate of the point.</param>
        public Point2D(TX xValue, TY yValue)
        {
            // Mutable struct: copies are independent, so changing a copy's fields leaves the
            // original unchanged.
            XValue = xValue;
            YValue = yValue;
        }

        public override string ToString()
        {
            // Formats as "(x, y)", e.g. (3, 4.5), using each value's default ToString.
            return $"({XValue}, {YValue})";
        }
    }
}
