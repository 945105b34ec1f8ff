/*
 * Holds two integers together as one mutable value type.
 */
namespace Lantaria.DataRepository.Database
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
