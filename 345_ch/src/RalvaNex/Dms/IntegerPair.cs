/*
 * Mutable value type with two public integer fields, copied on each assignment.
 */
namespace RalvaNex.Dms
{
    internal struct IntegerPair
    {
        public int First;

        public int Second;
    }
}
