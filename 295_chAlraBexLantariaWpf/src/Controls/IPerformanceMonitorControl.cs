using System;

namespace ch.AlraBex.Lantaria.Wpf.Controls;

/// <summary>
/// Interface for a performance monitor control
/// </summary>
public interface IPerformanceMonitorControl
{
    /// <summary>
    /// Specifies the provider for value getter
    /// </summary>
    IPerformanceValueGetter PerformanceValueGetter { get; set; }

    /// <summary>
    /// Specifies the interval between values
    /// </summary>
    TimeSpan MonitorDuration { get; set; }
}
