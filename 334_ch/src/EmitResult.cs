/// <summary>
/// Declares a three-state emit outcome and a pair of integer counters.
/// </summary>
internal enum EmitResult
{
    /// <summary>
    /// Being first, this member is zero, the default value.
    /// </summary>
    NotEmitted,
    Success,
    Failure
}

internal struct StateCounters
{
    public int StartCount;
    public int StopCount;
}
