/*
 * Lists time units numbered from one, so the enum's default value of zero names no unit.
 */
namespace ch.AlraBex.Lantaria
{
    public enum TimeUnit
    {
        Milliseconds = 1,
        Seconds,
        Minutes,
        Hours,
        Days
    }
}
