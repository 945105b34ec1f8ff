/*
 * Holds two public, mutable integers in a struct, which is copied whenever it is assigned.
 */
namespace Lantaria.DataManagement.Winform
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
