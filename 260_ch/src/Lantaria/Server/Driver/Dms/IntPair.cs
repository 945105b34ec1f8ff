/*
 * Holds two integers as a mutable struct, copied on assignment and zero by default.
 */
namespace Lantaria.Server.Driver.Dms
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
