/*
 * Holds two integers in a mutable struct, copied by value on assignment.
 */
namespace Lantaria.BasicMath.Common
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
