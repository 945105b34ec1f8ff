
/*
 * Groups two mutable integers into one value type, copied on assignment.
 */
namespace Lantaria.DataRepository.Hd.BasicMath
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
