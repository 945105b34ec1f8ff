namespace ch.AlraBex.Lantaria;

/// <summary>
/// This can be used for not yet existing code or as a relplacement when performance counters can not be created normally by the user
/// Acts on the caller as an existing (but nonfonctional) PerformanceCounter. 
/// </summary>
public class LantariaNoEffectPerformanceCounter : IPerformanceCounter
{
    public long RawValue
    {
        get => 0;
        set { }
    }

    public long IncrementBy(long value)
    {
        return 0;
    }

    public long Increment()
    {
        return 0;
    }

    public long Decrement()
    {
        return 0;
    }

    public bool TryGetNextValue(out float nextValue)
    {
        nextValue = 0;

        // Returns true so that pollers keep running and report zeros instead of stopping.
        return true;
    }

    public void Dispose()
    {
    }

    public string Unit { get; } = string.Empty;
    public string ModuleName { get; } = string.Empty;
    public string Name { get; } = string.Empty;
    /// <summary>
    /// Bounds are 0.0 rather than null, so a consumer sees a zero-width range.
    /// </summary>
    public double? MinimumValue { get; } = 0.0;
    public double? MaximumValue { get; } = 0.0;
}
