/*
 * Groups two integers in a mutable value type that is copied on assignment.
 */
namespace Main.Bin.CommonServiceClient
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
