/*
 * Holds two integers as a mutable value type, copied on assignment; both start at zero by default.
 */
namespace Lantaria.DataManagement.Torleto
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
