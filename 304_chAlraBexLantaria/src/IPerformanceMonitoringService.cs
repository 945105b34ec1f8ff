/*
 * A registry of performance value getters. Callers register and unregister getters and can
 * enumerate the current set. Added and removed events carry the affected getter, with the service
 * as sender.
 */
namespace ch.AlraBex.Lantaria
{
    public interface IPerformanceMonitoringService
    {
        event EventHandler<IPerformanceMonitoringService, EventArgs<IPerformanceValueGetter>> PerformanceValueGetterAdded;
        event EventHandler<IPerformanceMonitoringService, EventArgs<IPerformanceValueGetter>> PerformanceValueGetterRemoved;

        IEnumerable<IPerformanceValueGetter> PerformanceValueGetters { get; }

        void RegisterPerformanceValueGetter(IPerformanceValueGetter performanceValueGetter);
        void UnregisterPerformanceValueGetter(IPerformanceValueGetter performanceValueGetter);
    }
}
