/*
 * Groups two integers as one value type whose copies duplicate both fields.
 */
namespace ValdaRix
{
    internal struct IntegerPair
    {
        public int First;
        public int Second;
    }
}
