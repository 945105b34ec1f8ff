/*
 * Checks a view's load against a time range's load under a limit chosen by performance mode. At
 * construction it subscribes to both elements' LoadChanging events. It sets the veto flag whenever
 * a proposed load would push the combined figure over the limit, and Dispose removes those
 * subscriptions. The view may be null, in which case nothing counts as overloaded, but the time
 * range is dereferenced without a check. A mode change is accepted only if the current loads fit
 * the new mode's limit.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataHandling.PerformanceLoad;

namespace ch.AlraBex.Lantaria.Client.DataHandling;

public class PerformanceLoadManager : IDisposable
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(PerformanceLoadManager));
    /// <summary>
    /// Standard limit. High doubles it to 60,000,000, and Unlimited has no limit.
    /// </summary>
    private const double MAXIMUM_LOAD = 30000000;
    private readonly IPerformanceLoadElement _view;
    private readonly IPerformanceLoadElement _timeRange;

    public PerformanceMode CurrentPerformanceMode { get; private set; }

    public PerformanceLoadManager(IPerformanceLoadElement view, IPerformanceLoadElement timeRange)
    {
        _view = view;
        _timeRange = timeRange;

        if (_view != null)
        {
            _view.LoadChanging += OnViewLoadChanging;
        }

        _timeRange.LoadChanging += OnTimeRangeChanging;
    }

    public void Dispose()
    {
        if (_view != null)
        {
            _view.LoadChanging -= OnViewLoadChanging;
        }

        _timeRange.LoadChanging -= OnTimeRangeChanging;
    }

    public void TryCheckPerformanceLoad()
    {
        // Uses the current mode's limit and throws instead of returning a result.
        if (_view != null && IsOverloaded(_view.CurrentPerformanceLoad, _timeRange.CurrentPerformanceLoad, GetMaximumLoadForMode(CurrentPerformanceMode)))
        {
            throw new PerformanceLoadExceedingLimitationException();
        }
    }

    public bool TryUpdatePerformanceMode(PerformanceMode performanceMode)
    {
        // Checks against the requested mode's limit, not the current one. Switching from High to
        // Standard therefore returns false and keeps High while the combined load exceeds
        // 30,000,000.
        if (_view == null || !IsOverloaded(_view.CurrentPerformanceLoad, _timeRange.CurrentPerformanceLoad, GetMaximumLoadForMode(performanceMode)))
        {
            CurrentPerformanceMode = performanceMode;
            return true;
        }
        return false;
    }

    private void OnViewLoadChanging(IPerformanceLoadElement sender, PerformanceLoadChangeEvent args)
    {
        // Pairs the proposed view load with the time range's present load.
        args.IsPerformanceLoadToHigh = IsOverloaded(args.NewPerformanceLoad, _timeRange.CurrentPerformanceLoad, GetMaximumLoadForMode(CurrentPerformanceMode));
    }

    private void OnTimeRangeChanging(IPerformanceLoadElement sender, PerformanceLoadChangeEvent args)
    {
        // Pairs the view's present load with the proposed time range load. Without a view, the
        // change is never flagged.
        args.IsPerformanceLoadToHigh = _view != null && IsOverloaded(_view.CurrentPerformanceLoad, args.NewPerformanceLoad, GetMaximumLoadForMode(CurrentPerformanceMode));
    }

    private bool IsOverloaded(PerformanceLoadData viewPerformanceLoad, PerformanceLoadData timeRangePerformanceLoad, double? maximumLoad)
    {
        // Missing load data on either side is treated as not overloaded.
        if(viewPerformanceLoad == null || timeRangePerformanceLoad == null)
        {
            return false;
        }

        if (maximumLoad == null)
        {
            _logger.Debug("performance mode is set to unlimited -> skip overload check");
            return false;
        }

        var l1 = viewPerformanceLoad.DynamicDataLoad * timeRangePerformanceLoad.DynamicDataLoad;
        var l2 = viewPerformanceLoad.StaticDataLoad * timeRangePerformanceLoad.StaticDataLoad;
        var o1 = viewPerformanceLoad.DynamicDataLoadOverhead;
        var o2 = viewPerformanceLoad.StaticDataLoadOverhead;
        var o3 = timeRangePerformanceLoad.DynamicDataLoadOverhead;
        var o4 = timeRangePerformanceLoad.StaticDataLoadOverhead;
        // Dynamic loads are multiplied together, as are static loads, and all four overheads are
        // added. Example: dynamic 5,000 x 7,000 = 35,000,000 with zero static load and overhead
        // exceeds the Standard limit but not High.
        double sum = l1 + l2 + o1 + o2 + o3 + o4;

        _logger.Debug("load check: {0} / is overload: {1} / is overhead: {2}", sum, maximumLoad, sum <= maximumLoad);

        return sum > maximumLoad;
    }

    private double? GetMaximumLoadForMode(PerformanceMode performanceMode)
    {
        switch (performanceMode)
        {
            case PerformanceMode.Standard:
                return MAXIMUM_LOAD;
            case PerformanceMode.High:
                return MAXIMUM_LOAD * 2;
            case PerformanceMode.Unlimited:
                return null;
            default:
                // Any mode other than the three listed is rejected with
                // ArgumentOutOfRangeException.
                throw new ArgumentOutOfRangeException();
        }
    }
}
