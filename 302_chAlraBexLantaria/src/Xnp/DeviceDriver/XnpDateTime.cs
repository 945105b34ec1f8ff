/*
 * Pairs a device time held as seconds since 1970 plus nanoseconds with a DateTime. Each
 * constructor takes one form and derives the other through DateTimeExtensions. Equality, hashing
 * and ordering look only at the seconds and nanoseconds pair and never at Time. AddMilliseconds
 * works through Time and rebuilds both fields from the result.
 */
namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver;

using System;
using ch.AlraBex.Lantaria.Xnp.V2;

public readonly partial struct XnpDateTime : IComparable
{
    public static readonly XnpDateTime MaxValue = new(uint.MaxValue, uint.MaxValue);
    public static readonly XnpDateTime MinValue = new(0, 0);

    public XnpDateTime(uint secondsSince1970, uint nanoSeconds)
    {
        SecondsSince1970 = secondsSince1970;
        NanoSeconds      = nanoSeconds;
        Time             = DateTimeExtensions.Create(SecondsSince1970, NanoSeconds);
    }

    public XnpDateTime(DateTime time)
    {
        Time = time;
        DateTimeExtensions.ConvertToSecondsAndNanoseconds(time, out var seconds, out var nanoseconds);
        SecondsSince1970 = seconds;
        NanoSeconds      = nanoseconds;
    }

    public uint SecondsSince1970 { get; }

    public uint NanoSeconds { get; }

    public DateTime Time { get; }

    public static bool operator ==(XnpDateTime dateTime1, XnpDateTime dateTime2)
    {
        return dateTime1.Equals(dateTime2);
    }

    public static bool operator !=(XnpDateTime dateTime1, XnpDateTime dateTime2)
    {
        return !dateTime1.Equals(dateTime2);
    }

    public static bool operator >(XnpDateTime dateTime1, XnpDateTime dateTime2)
    {
        // Compares seconds first and uses nanoseconds only to break ties. For example, (5 s, 900
        // ns) > (5 s, 100 ns), and (6 s, 0 ns) > (5 s, 999999999 ns).
        return dateTime1.SecondsSince1970 > dateTime2.SecondsSince1970 ||
               dateTime1.SecondsSince1970 == dateTime2.SecondsSince1970 && dateTime1.NanoSeconds > dateTime2.NanoSeconds;
    }

    public static bool operator <(XnpDateTime dateTime1, XnpDateTime dateTime2)
    {
        // This is the same test as the > operator with the operands swapped.
        return dateTime2.SecondsSince1970 > dateTime1.SecondsSince1970 ||
               dateTime2.SecondsSince1970 == dateTime1.SecondsSince1970 && dateTime2.NanoSeconds > dateTime1.NanoSeconds;
    }

    public XnpDateTime AddMilliseconds(int milliseconds)
    {
        // Seconds and nanoseconds of the result are recomputed from a DateTime, so their
        // resolution is that of DateTime ticks (100 ns).
        return new XnpDateTime(Time.AddMilliseconds(milliseconds));
    }

    public bool Equals(XnpDateTime other)
    {
        return other.SecondsSince1970 == SecondsSince1970 && other.NanoSeconds == NanoSeconds;
    }

    public override bool Equals(object? obj)
    {
        if (obj == null)
        {
            return false;
        }

        return obj is XnpDateTime o && Equals(o);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // The seconds hash is scaled by 397 and XORed with the nanoseconds. unchecked lets the
            // multiplication and the cast wrap instead of throwing.
            return (SecondsSince1970.GetHashCode() * 397) ^ (int) NanoSeconds;
        }
    }

    public int CompareTo(object? obj)
    {
        if (obj is XnpDateTime dateTime)
        {
            if (!Equals(dateTime))
            {
                // Equal values give 0; otherwise the > operator decides between 1 and -1. Null or
                // any non-XnpDateTime argument falls through to the ArgumentException.
                return this > dateTime ? 1 : -1;
            }
            else
            {
                return 0;
            }
        }

        throw new ArgumentException("Invalid argument type for comparison.");
    }

    public override string ToString()
    {
        // Uses the "O" round-trip format of Time.
        return Time.ToString("O");
    }
}
