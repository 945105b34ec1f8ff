namespace ch.AlraBex.Lantaria.Opc.Driver
{
    internal static partial class PerformanceCounters
    {
        private const string CounterInstanceNamePatternPrefix = "{0} - ";
    }
}
