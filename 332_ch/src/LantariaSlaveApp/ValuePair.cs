/*
 * Groups two public, mutable integers into one value that is copied on assignment.
 */
namespace LantariaSlaveApp
{
    internal struct ValuePair
    {
        public int First;
        public int Second;
    }
}
