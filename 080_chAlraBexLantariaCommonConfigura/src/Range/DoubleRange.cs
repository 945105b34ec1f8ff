/*
 * Holds a closed interval of doubles on the generic range, rejecting NaN bounds in its validity
 * checks and offering an intersection with another double range.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Range
{
    public class DoubleRange : Range<double>
    {
        #region Public properties

        public override bool IsValid
        {
            get { return !double.IsNaN(Min) && !double.IsNaN(Max) && Min < Max; }
        }

        public override bool IsValidOrEmpty
        {
            get { return !double.IsNaN(Min) && !double.IsNaN(Max) && (Min <= Max); }
        }

        #endregion Public properties

        #region Public methods

        public override bool IsValueInRange(double value)
        {
            // Both ends count as inclusive whatever IncludeMin and IncludeMax say; a NaN value or
            // an invalid range, such as Min equal to Max, gives false.
            return IsValid && !double.IsNaN(value) && Min <= value && value <= Max;
        }

        public DoubleRange GetCommonRange(DoubleRange doubleRange)
        {
            // Takes the later start and the earlier end, so [0,5] and [3,10] give [3,5], while
            // disjoint [0,2] and [3,10] give [3,2], which IsValid rejects.
            double min = Math.Max(doubleRange.Min, Min);
            double max = Math.Min(doubleRange.Max, Max);
            return new DoubleRange(min, max);
        }

        #endregion Public methods

        #region Constructors & Destructors

        public DoubleRange(double min, double max)
            : base(min, max)
        {
        }

        public DoubleRange(Range<double> range)
            : this(range.Min, range.Max)
        {
        }

        #endregion Constructors & Destructors
    }
}
