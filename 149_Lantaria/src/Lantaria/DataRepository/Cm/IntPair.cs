/*
 * Holds two integers as a mutable value type that is copied on assignment.
 */
namespace Lantaria.DataRepository.Cm
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
