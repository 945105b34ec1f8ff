/*
 * Splits a time span into whole seconds and nanoseconds. Example: 2.25 s is 22,500,000 ticks,
 * which gives 2 s and 250,000,000 ns.
 */
using System;

namespace ch.AlraBex.Lantaria.Xnp.V2
{
  public static class TimeSpanExtensions
  {
    private static readonly long m_oneSecondTicks = TimeSpan.FromSeconds(1).Ticks;

    public static void ConvertToSecondsAndNanoseconds(this TimeSpan timeSpan, out uint numberOfSeconds, out uint numberOfNanoseconds)
    {
      long ticks = timeSpan.Ticks;
      numberOfSeconds = (uint)(ticks / m_oneSecondTicks);
      numberOfNanoseconds = (uint)((ticks % m_oneSecondTicks) * 100);
    }
  }
}
