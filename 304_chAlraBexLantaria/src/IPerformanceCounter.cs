/*
 * Performance counters in two layers. The readable side gives unit, module, name, optional bounds
 * and a try-read of the next sample. The disposable side adds setting the raw value and stepping
 * it, each returning a long.
 */
using System;

namespace ch.AlraBex.Lantaria
{
    public interface IPerformanceCounter : IReadablePerformanceCounter, IDisposable
    {
        long RawValue { get; set; }

        long IncrementBy(long value);
        long Increment();
        long Decrement();
    }

    public interface IReadablePerformanceCounter
    {
        string Unit { get; }
        string ModuleName { get; }
        string Name { get; }
        double? MinimumValue { get; }
        double? MaximumValue { get; }

        bool TryGetNextValue(out float nextValue);
    }
}
