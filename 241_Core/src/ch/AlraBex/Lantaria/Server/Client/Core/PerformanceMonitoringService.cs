/*
 * Keeps a lock-guarded list of performance value getters and raises an event after each
 * registration or successful removal. Events fire outside the lock, so handlers can call back into
 * the service without deadlocking.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Server.Client.Core;

public class PerformanceMonitoringService : IPerformanceMonitoringService
{
    public IEnumerable<IPerformanceValueGetter> PerformanceValueGetters
    {
        get
        {
            lock (m_performanceValueGetters)
            { 
                // A snapshot is returned, so callers can enumerate it without holding the lock;
                // later registrations do not show up in it.
                return m_performanceValueGetters.ToArray();
            }
        }
    }

    public event EventHandler<IPerformanceMonitoringService, EventArgs<IPerformanceValueGetter>> PerformanceValueGetterAdded;
    public event EventHandler<IPerformanceMonitoringService, EventArgs<IPerformanceValueGetter>> PerformanceValueGetterRemoved;

    public void RegisterPerformanceValueGetter(IPerformanceValueGetter performanceValueGetter)
    {
        lock (m_performanceValueGetters)
        {
            // Duplicates are accepted: registering the same getter twice stores it twice and
            // raises Added twice.
            m_performanceValueGetters.Add(performanceValueGetter);
        }

        PerformanceValueGetterAdded?.Invoke(this, new EventArgs<IPerformanceValueGetter>(performanceValueGetter));
    }

    public void UnregisterPerformanceValueGetter(IPerformanceValueGetter performanceValueGetter)
    {
        bool removed;
        lock (m_performanceValueGetters)
        { 
            // Remove drops only the first matching entry and returns false when none exists, so an
            // unknown getter raises no Removed event.
            removed = m_performanceValueGetters.Remove(performanceValueGetter);
        }

        if(removed)
        { 
            PerformanceValueGetterRemoved?.Invoke(this, new EventArgs<IPerformanceValueGetter>(performanceValueGetter));
        }
    }

    /// <summary>
    /// The list doubles as the lock object for every member touching it.
    /// </summary>
    private readonly List<IPerformanceValueGetter> m_performanceValueGetters = [];
}
