/*
 * Holds two public integer fields copied by value; a default instance has both zero.
 */
using System.Net.Sockets;

namespace LorroVo
{
    internal struct ValuePair
    {
        public int First;
        public int Second;
    }
}
