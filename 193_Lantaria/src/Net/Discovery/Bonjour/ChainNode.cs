/*
 * A doubly linked node carrying a set flag and 16-bit position.
 */
using Lantaria.Net.Discovery;

namespace Lantaria.Net.Discovery.Bonjour
{
    sealed class ChainNode
    {
        internal bool IsSet;
        internal ushort Position;
        internal ChainNode Previous;
        internal ChainNode Next;
    }
}
