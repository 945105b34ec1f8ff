/*
 * Reads a system performance counter, such as one in the Process category, and can pass each
 * sample through an optional transformation. TryGetNextValue keeps the last value in
 * _currentValue. When a read fails because the counter's instance is gone, it searches for the
 * current process's instance name again and points the counter at it. TryGetInstanceName does that
 * search by matching instance names against the process name and, when several match, comparing
 * process IDs. Dispose releases the counter but not the category.
 */
using System.Diagnostics;

namespace ch.AlraBex.Lantaria;

public class LantariaSystemPerformanceCounter : IReadablePerformanceCounter
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("LantariaCommon.LantariaSystemPerformanceCounter");

    private readonly PerformanceCounter _performanceCounter;
    private readonly PerformanceCounterCategory _performanceCounterCategory;
    /// <summary>
    /// Applied after each successful read, e.g. a function halving values turns a sample of 80 into
    /// 40.
    /// </summary>
    private readonly Func<float, float>? _transformationToApplyToCounterValue;
    private float _currentValue;

    public string Unit { get; }
    public string ModuleName { get; }
    public string Name { get; }
    public double? MinimumValue { get; }
    public double? MaximumValue { get; }

    public LantariaSystemPerformanceCounter(PerformanceCounter performanceCounter, PerformanceCounterCategory performanceCounterCategory, string unit, string moduleName, string name, double? minimumValue, double? maximumValue, Func<float, float>? transformationToApplyToCounterValue = null)
    {
        _performanceCounter = performanceCounter ?? throw new ArgumentNullException(nameof(performanceCounter));
        _performanceCounterCategory = performanceCounterCategory ?? throw new ArgumentNullException(nameof(performanceCounterCategory));
        _transformationToApplyToCounterValue = transformationToApplyToCounterValue;

        Unit = unit;
        ModuleName = moduleName;
        Name = name;

        MinimumValue = minimumValue;
        MaximumValue = maximumValue;
    }

    public bool TryGetNextValue(out float nextValue)
    {
        try
        {
            _currentValue = _performanceCounter.NextValue();
        }
        catch (InvalidOperationException e)
        {
            // The process instance may not have been available when the counter was created:
            // if the instance does not exist, try to recover the instance name of the current process.
            if (!_performanceCounterCategory.InstanceExists(_performanceCounter.InstanceName))
            {
                string instanceName;
                if (TryGetInstanceName(_performanceCounterCategory, out instanceName))
                {
                    // After renaming the instance, this call does not read again. It returns true
                    // with the previous _currentValue, which is 0 before any successful read, and
                    // the next call reads the renamed instance.
                    _performanceCounter.InstanceName = instanceName;
                }
                else
                {
                    _logger.Error("Instance does not exist anymore. We were not able to find the (valid) instance name corresponding at the process.", e);
                    nextValue = 0;
                    return false;
                }
            }
            else
            {
                // The instance exists, so the cause is unknown; the counter is left as is and the
                // call reports failure.
                _logger.Error("Unknown Error.", e);
                nextValue = 0;
                return false;
            }

            nextValue = _currentValue;
            return true;
        }

        if (_transformationToApplyToCounterValue != null)
        {
            _currentValue = _transformationToApplyToCounterValue(_currentValue);
        }

        nextValue = _currentValue;

        return true;
    }

    /// <summary>
    /// Returns false rather than throwing when no instance or no matching ID is found or
    /// enumeration fails; it throws only for a null category. Prefix matching also catches longer
    /// names, e.g. process "app" matches "app", "app#1" and "application". When several candidates
    /// match, each is checked by process ID, while a single candidate is accepted without that
    /// check.
    /// </summary>
    public static bool TryGetInstanceName(PerformanceCounterCategory processCategory, out string? instanceName)
    {
        if (processCategory == null)
        {
            throw new ArgumentNullException(nameof(processCategory));
        }

        instanceName = null;

        try
        {
            using var process = Process.GetCurrentProcess();

            var candidateInstances = processCategory.GetInstanceNames().Where(n => n.StartsWith(process.ProcessName));

            if( candidateInstances.Count() > 1)
            {
                // We need to find out with an other performance counter the PID of each instance and pick the one that has the right PID...
                foreach (var candidateInstance in candidateInstances)
                {
                    // Each candidate's process ID is read from the Process category's "ID Process"
                    // counter, opened read-only. A read that throws is logged and the next
                    // candidate is tried.
                    using var candidatePerformanceCounter = new PerformanceCounter("Process", "ID Process", candidateInstance, true);
                    try
                    {
                        if ((int)candidatePerformanceCounter.RawValue == process.Id)
                        {
                            instanceName = candidateInstance;
                            return true;
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, "Wasn't able validate a specific candidate instance : " + candidateInstance + "as the right instance of :" + processCategory.CategoryName);

                    }
                }

                return false;
            }
            else if(candidateInstances.Count() == 1)
            {
                instanceName = candidateInstances.Single();
                return true;
            }
            return false;
        }
        catch (Exception e)
        {
            _logger.Error(e, "Something went wrong when trying to recover the correct instance name from the PerformanceCounterCategory : "  + processCategory.CategoryName);

            return false;
        }
    }

    public void Dispose()
    {
        _performanceCounter.Dispose();
    }
}
