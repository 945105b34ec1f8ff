namespace ObreMex
{
    using System;

    /// <summary>
    /// A pair of integers. Used to represent the lower and upper bounds of a range.
    /// </summary>
    internal struct IntegerRange
    {
        /// <summary>
        /// The lower bound.
        /// </summary>
        public Int32 LowerBound;

        /// <summary>
        /// The upper bound.
        /// </summary>
        public Int32 UpperBound;
    }
}
