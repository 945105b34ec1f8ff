/*
 * Produces a growing delay: each GoToNextTimeSpan multiplies the current span by IncreaseRatio and
 * caps it at MaximumTime, and GoToInitialTimeSpan starts over.
 */
namespace ch.AlraBex.Lantaria;

public class TimeSpanIncreaser
{
    public TimeSpan InitialTime { get; private set; }
    public float IncreaseRatio { get; private set; }
    public TimeSpan MaximumTime { get; private set; }

    public TimeSpan CurrentTimeSpan { get; private set; }

    public TimeSpanIncreaser(TimeSpan initialTime, float increaseRatio, TimeSpan maximumTime)
    {
        InitialTime = initialTime;
        IncreaseRatio = increaseRatio;
        MaximumTime = maximumTime;

        CurrentTimeSpan = InitialTime;
    }

    public TimeSpan GoToInitialTimeSpan()
    {
        CurrentTimeSpan = InitialTime;
        return CurrentTimeSpan;
    }

    public TimeSpan GoToNextTimeSpan()
    {
        // Example: start 1 s, ratio 2, maximum 5 s gives 2 s, 4 s, then 5 s from then on. The cast
        // to long drops any fraction of a tick.
        long candidateTicks = (long)(CurrentTimeSpan.Ticks * IncreaseRatio);

        CurrentTimeSpan = new TimeSpan(new[] { candidateTicks, MaximumTime.Ticks }.Min());

        return CurrentTimeSpan;
    }
}
