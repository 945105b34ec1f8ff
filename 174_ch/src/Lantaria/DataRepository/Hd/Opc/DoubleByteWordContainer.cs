/*
 * Holds a pair of integers in a mutable value type that is copied on assignment.
 */
namespace Lantaria.DataRepository.Hd.Opc
{
    internal struct DoubleByteWordContainer
    {
        public int First;

        public int Second;
    }

}
