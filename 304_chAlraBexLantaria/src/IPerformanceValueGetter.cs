/*
 * A disposable source of performance values that pushes each value through NewValue and has a
 * name, optional bounds and a unit.
 */
namespace ch.AlraBex.Lantaria
{
    public interface IPerformanceValueGetter : IDisposable
    {
        event EventHandler<IPerformanceValueGetter, EventArgs<double>> NewValue;

        string MonitorName { get; }
        double? MinValue { get; }
        double? MaxValue { get; }
        string ValuesUnit { get; }
    }
}
