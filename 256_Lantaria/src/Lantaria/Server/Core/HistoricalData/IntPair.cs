/*
 * Holds two integers as a mutable value type; assigning it copies both fields.
 */
namespace Lantaria.Server.Core.HistoricalData
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
