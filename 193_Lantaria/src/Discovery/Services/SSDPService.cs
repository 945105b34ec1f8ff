/*
 * Groups a server port and a client port in one value type; unset ports default to zero.
 */
using System.Collections.Concurrent;

namespace Lantaria.Discovery.Services
{
    internal struct SSDPService
    {
        public int ServerPort;
        public int ClientPort;
    }
}
