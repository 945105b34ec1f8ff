/*
 * Internal value type holding two public integer counters, Concurrent and HighWaterMark.
 */
namespace Lantaria.DurationCounters {
  internal struct DurationCounterValue {
    public int Concurrent;

    public int HighWaterMark;
  }
}
