/*
 * A struct holding two public int byte tallies, so copies update independently.
 */
namespace Lantaria.Modbus.Service
{
    internal struct TrafficCounters
    {
        public int SendBytes;
        public int RecvBytes;
    }
}
