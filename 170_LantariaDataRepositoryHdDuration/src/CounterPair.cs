/*
 * Holds two integer counts together in one mutable value.
 */
namespace Lantaria.DataRepository.Hd.DurationCounters
{
    /// <summary>
    /// Assignment copies both counts, and a default instance holds zeros.
    /// </summary>
    internal struct CounterPair
    {
        public int FirstCount;
        public int SecondCount;
    }
}
