using global::System;

/// <summary>
/// Processing states
/// </summary>
internal enum ProcessingState : int
{
    /// <summary>
    /// The members are declared in the order of the processing lifecycle, with Stopped last.
    /// </summary>
    Initialized,
    ConfigurationCheck,
    Configured,
    Started,
    Stopped
}

/// <summary>
/// A plain pair of integers with no defined meaning of its own.
/// </summary>
internal struct ValuePair
{
    public int First;
    public int Second;
}

/// <summary>
/// Possible states of a signalled event
/// </summary>
internal enum SignalState : int
{
    /// <summary>
    /// Explicit values fix the numbers used for these states.
    /// </summary>
    NotEmitted = 0,
    Success = 1,
    Failure = 2
}
