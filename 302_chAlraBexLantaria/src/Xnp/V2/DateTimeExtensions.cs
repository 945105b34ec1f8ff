/*
 * Converts between DateTime values and seconds-plus-nanoseconds counts measured from BaseTime,
 * using the 100-nanosecond tick as the bridge.
 */
using System;

namespace ch.AlraBex.Lantaria.Xnp.V2
{
  public static class DateTimeExtensions
  {
    public static DateTime BaseTime = new DateTime(1970, 1, 1, 0, 0, 0);
    private static readonly long _ticksSince1970 = new DateTime(1970, 1, 1, 0, 0, 0).Ticks;
    private static readonly long _oneSecondTicks = TimeSpan.FromSeconds(1).Ticks;

    /// <summary>
    /// Times at or before BaseTime yield 0 and 0. Seconds beyond uint.MaxValue are clamped to
    /// uint.MaxValue with 0 ns. Example: BaseTime plus 1.5 s is 15,000,000 ticks, giving 1 s and
    /// 5,000,000 remainder ticks, which times 100 is 500,000,000 ns.
    /// </summary>
    public static void ConvertToSecondsAndNanoseconds(this DateTime dateTime, out uint numberOfSeconds, out uint numberOfNanoseconds)
    {
      if (dateTime <= BaseTime)
      {
        numberOfSeconds = 0;
        numberOfNanoseconds = 0;
        return;
      }

      long ticks = dateTime.Ticks - BaseTime.Ticks;
      ticks = Math.Max(0, ticks);

      long seconds = ticks / _oneSecondTicks;
      if (seconds >= uint.MaxValue)
      {
        numberOfSeconds = uint.MaxValue;
        numberOfNanoseconds = 0;
        return;
      }

      numberOfSeconds = (uint)seconds;
      numberOfNanoseconds = (uint)((ticks % _oneSecondTicks) * 100);
    }

    public static DateTime Create(uint secondsSince1970, uint nanoseconds)
    {
      // Nanoseconds are truncated to whole 100 ns ticks, and the result is marked Utc.
      return new DateTime(_ticksSince1970 + (_oneSecondTicks * secondsSince1970) + (nanoseconds / 100), DateTimeKind.Utc);
    }

    public static DateTime Create(ulong nanoSecondsSince1970)
    {
      return new DateTime(_ticksSince1970 + ((long)nanoSecondsSince1970 / 100), DateTimeKind.Utc);
    }
  }
}
