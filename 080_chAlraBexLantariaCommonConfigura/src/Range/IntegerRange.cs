/*
 * Integer interval whose ends can each be inclusive or exclusive. Its constructors go through the
 * base parameterless constructor and then assign the public properties, which at that point have
 * no event subscribers.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Range
{
    public class IntegerRange : Range<int>
    {
        #region Public properties

        public override bool IsValid
        {
            get { return Min < Max; }
        }

        public override bool IsValidOrEmpty
        {
            // Same test as IsValid, so a range with Min equal to Max counts as neither valid nor
            // empty here.
            get { return IsValid; }
        }

        #endregion Public properties

        #region Constructors & Destructors

        /// <summary>
        /// Both min and max are inclusive
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public IntegerRange(int min, int max)
        {
            Min = min;
            Max = max;
            IncludeMin = true;
            IncludeMax = true;
        }

        /// <summary>
        /// Both min and max values are parameter
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="includeMin"></param>
        /// <param name="includeMax"></param>
        public IntegerRange(int min, int max, bool includeMin, bool includeMax)
        {
            Min = min;
            Max = max;
            IncludeMin = includeMin;
            IncludeMax = includeMax;
        }

        #endregion Constructors & Destructors

        #region Public methods

        public override bool IsValueInRange(int value)
        {
            // The lower end is tested first, then the upper; with Min 1, Max 5, IncludeMin false
            // and IncludeMax true, 1 is rejected and 5 accepted. No validity check is made, and an
            // inverted range matches nothing since no value passes both tests.
            if ((IncludeMin && value >= Min) || (!IncludeMin && value > Min))
            {
                if ((IncludeMax && value <= Max) || (!IncludeMax && value < Max))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion Public methods
    }
}
