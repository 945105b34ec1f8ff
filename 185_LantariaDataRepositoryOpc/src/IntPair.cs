/*
 * Holds two integer fields in a mutable value type that is copied whenever assigned.
 */
namespace Lantaria.DataRepository.Opc
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
