/*
 * Holds two integers as a mutable value type, copied on assignment.
 */
namespace Lantaria.DataRepository.Hda
{
    internal struct IntPair
    {
        public int First;

        public int Second;
    }
}
