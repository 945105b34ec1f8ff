/*
 * Groups two integers into one mutable value, copied on assignment.
 */
namespace Lantaria.Server.BootStrapper.Common
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
