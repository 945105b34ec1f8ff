/*
 * Carries a proposed new load to LoadChanging handlers. The flag starts false, and a handler sets
 * it to mark the change as too high.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.DataHandling;

public class PerformanceLoadChangeEvent : EventArgs
{
    public PerformanceLoadData NewPerformanceLoad { get; private set; }
    public bool IsPerformanceLoadToHigh { get; set; }

    public PerformanceLoadChangeEvent(PerformanceLoadData newWeight)
    {
        NewPerformanceLoad = newWeight;
        IsPerformanceLoadToHigh = false;
    }
}
