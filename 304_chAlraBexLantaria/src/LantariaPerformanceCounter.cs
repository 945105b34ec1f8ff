/*
 * Wraps one writable instance of a Windows performance counter behind IPerformanceCounter, filling
 * in display metadata from the counter itself when none is given. After Dispose the inner counter
 * is null, so Increment, IncrementBy and Decrement return 0 and TryGetNextValue returns false.
 */
using System.Diagnostics;

namespace ch.AlraBex.Lantaria;

/// <summary>
/// Specialized wrapper around a .Net PerformanceCounter for special cases in LantaRia applications
/// </summary>
public class LantariaPerformanceCounter : IPerformanceCounter
{
    private PerformanceCounter? _performanceCounter;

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

    internal LantariaPerformanceCounter(PerformanceCounter performanceCounter, double? minimumValue, double? maximumValue, string? unit = null, string? moduleName = null, string? name = null  )
    {
        if (performanceCounter == null)
        {
            throw new ArgumentNullException("performanceCounter");
        }

        _performanceCounter = performanceCounter;

        MinimumValue = minimumValue;
        MaximumValue = maximumValue;

        Unit = unit;
        ModuleName = moduleName;
        Name = name;

        // Unit defaults to empty and module name to the category name. Name defaults to category
        // and instance joined by a dot, e.g. "CymeDor - Hub" and "w1" give "CymeDor - Hub.w1".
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
        return _performanceCounter?.IncrementBy(value) ?? 0;
    }

    public long Increment()
    {
        return _performanceCounter?.Increment() ?? 0;
    }

    public long Decrement()
    {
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

    /// <summary>
    /// RemoveInstance deletes this instance from the shared category before the handle is disposed.
    /// Nulling the field is what makes the other members fall back to 0 or false.
    /// </summary>
    public void Dispose()
    {
        _performanceCounter.RemoveInstance();
        _performanceCounter.Dispose();
        _performanceCounter = null;
    }
}
