/*
 * Base for objects whose load can change. Before a change, a subclass raises LoadChanging with the
 * proposed load, and a handler may mark that load as too high. TryToInvokeLoadChangingEvent turns
 * that mark into a PerformanceLoadExceedingLimitationException. With no subscribers, no change is
 * ever marked.
 */
namespace ch.AlraBex.Lantaria.Client.DataHandling;

public abstract class PerformanceLoadElement : IPerformanceLoadElement
{
    public abstract PerformanceLoadData CurrentPerformanceLoad { get; }

    public event EventHandler<IPerformanceLoadElement, PerformanceLoadChangeEvent> LoadChanging;

    protected void TryToInvokeLoadChangingEvent(PerformanceLoadData newPerformanceLoad)
    {
        if (InvokeLoadChangingEvent(newPerformanceLoad))
        {
            throw new PerformanceLoadExceedingLimitationException();
        }
    }

    protected bool InvokeLoadChangingEvent(PerformanceLoadData newPerformanceLoad)
    {
        // Copying the delegate first keeps a concurrent unsubscribe from making it null between
        // the null check and the call.
        var localLoadChanging = LoadChanging;
        if (localLoadChanging != null)
        {
            var argument = new PerformanceLoadChangeEvent(newPerformanceLoad);
            localLoadChanging(this, argument);
            return argument.IsPerformanceLoadToHigh;
        }

        return false;
    }

    /// <summary>
    /// Takes a caller-built argument, so the caller can read IsPerformanceLoadToHigh afterwards and
    /// decide for itself.
    /// </summary>
    protected void InvokeLoadChangingEvent(PerformanceLoadChangeEvent performanceLoadChangeEvent)
    {
        var localLoadChanging = LoadChanging;
        localLoadChanging?.Invoke(this, performanceLoadChangeEvent);
    }
}
