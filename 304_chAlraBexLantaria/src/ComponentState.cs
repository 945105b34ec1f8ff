/*
 * Lifecycle states of a component, plus Error, UnLoaded and Paused. The numbers do not follow
 * lifecycle order (Initialized is 9), so compare states by name, not by magnitude.
 */
namespace ch.AlraBex.Lantaria
{
    public enum ComponentState
    {
        NotInitialized = 0,
        Initializing = 1,
        Uninitializing = 2,
        Stopped = 3,
        Starting = 4,
        Running = 5,
        Stopping = 6,
        Disposing = 7,
        Disposed = 8,
        Initialized = 9,
        Error = 10,
        UnLoaded = 11,
        Paused = 12
    }
}
