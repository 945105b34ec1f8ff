/*
 * Returns the larger or smaller of two values by CompareTo; on a tie both Max and Min return y.
 */
namespace ch.AlraBex.Lantaria
{
    public static class ComparableHelper
    {
        public static T Max<T>(T x, T y)
            where T : IComparable
        {
            return x.CompareTo(y) > 0 ? x : y;
        }

        public static T Min<T>(T x, T y)
            where T : IComparable
        {
            return x.CompareTo(y) < 0 ? x : y;
        }
    }
}
