/*
 * Groups two integers as one mutable value type, copied on assignment.
 */
namespace CymeDorScope
{
    internal struct IntegerPair
    {
        public int First;
        public int Second;
    }
}
