/*
 * Groups two integer fields into one mutable value that is copied on assignment.
 */
using Lantaria.Telvodex.Modbus;
using System.IO.Ports;
using System.Net.Sockets;
namespace Lantaria.Telvodex.Modbus
{
    internal struct IntPair
    {
        public int First ;
        public int Second ;
    }
}
