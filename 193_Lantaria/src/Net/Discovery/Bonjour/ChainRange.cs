/*
 * Holds First and Last ChainNode references that delimit one range.
 */
using Lantaria.Net.Discovery;

namespace Lantaria.Net.Discovery.Bonjour
{
    sealed class ChainRange
    {
        internal ChainNode First;
        internal ChainNode Last;
    }
}
