/*
 * Wraps one instance of a Windows performance counter together with a shared global counter, so
 * that every increment or decrement reaches both. LantariaPerformanceCounterCategory builds one of
 * these when a counter name has a global counter registered. The global counter is updated first,
 * and the returned value comes from the instance counter. Dispose removes and disposes only the
 * instance counter. The global one is only dropped, because the category keeps it in a dictionary
 * and hands the same object to every composed counter of that name.
 */
using System.Diagnostics;

namespace ch.AlraBex.Lantaria;

/// <summary>
/// Specialized wrapper around a .Net PerformanceCounter for special cases in LantaRia applications
/// </summary>
public class LantariaComposedPerformanceCounter : IPerformanceCounter
{
    private PerformanceCounter? _performanceCounter;
    private PerformanceCounter? _globalPerformanceCounter;

    /// <summary>
    /// Reads and writes only the instance counter; setting RawValue leaves the global counter
    /// unchanged.
    /// </summary>
    public long RawValue
    {
        get => _performanceCounter.RawValue;
        set => _performanceCounter.RawValue = value;
    }

    public string Unit { get; }
    public string ModuleName { get; }
    public string Name { get; }
    public double? MinimumValue { get; }
    public double? MaximumValue { get; }

    internal LantariaComposedPerformanceCounter(PerformanceCounter performanceCounter, PerformanceCounter globalPerformanceCounter, double? minimumValue, double? maximumValue, string? unit = null, string? moduleName = null, string? name = null)
    {
        if (performanceCounter == null)
        {
            throw new ArgumentNullException("performanceCounter");
        }

        if (globalPerformanceCounter == null)
        {
            throw new ArgumentNullException("globalPerformanceCounter");
        }

        _performanceCounter = performanceCounter;

        _globalPerformanceCounter = globalPerformanceCounter;

        Unit = unit;
        ModuleName = moduleName;
        Name = name;

        MinimumValue = minimumValue;
        MaximumValue = maximumValue;

        // A missing unit becomes empty. A missing module name falls back to the category name, and
        // a missing name falls back to category and instance joined by a dot, e.g. category
        // "CymeDor - Hub" with instance "w1" gives "CymeDor - Hub.w1".
        if (Unit == null)
        {
            Unit = string.Empty;
        }

        if (ModuleName == null)
        {
            ModuleName = _performanceCounter.CategoryName;
        }

        if (Name == null)
        {
            Name = _performanceCounter.CategoryName + "." + _performanceCounter.InstanceName;
        }
    }

     public long IncrementBy(long value)
     {
         _globalPerformanceCounter?.IncrementBy(value);

         return _performanceCounter?.IncrementBy(value) ?? 0;
     }

    public long Increment()
     {
         _globalPerformanceCounter?.Increment();

         return _performanceCounter?.Increment() ?? 0;
     }

     public long Decrement()
     {
         _globalPerformanceCounter?.Decrement();

         return _performanceCounter?.Decrement() ?? 0;
     }

    public bool TryGetNextValue(out float nextValue)
    {
        if (_performanceCounter == null)
        {
            nextValue = 0;
            return false;
        }

        nextValue = _performanceCounter.NextValue();
        return true;
    }

    public void Dispose()
    {
        _performanceCounter.RemoveInstance();
        _performanceCounter.Dispose();
        _performanceCounter = null;

        _globalPerformanceCounter = null;
    }
}
