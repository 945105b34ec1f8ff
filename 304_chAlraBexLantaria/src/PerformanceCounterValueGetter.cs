/*
 * Polls a readable performance counter every five seconds on a background task and raises NewValue
 * with each sample, but only while someone is subscribed. Adding and removing handlers through the
 * interface event updates a handler count under one lock. The first handler starts the task, and
 * removing the last one waits for the task to end. Dispose zeroes the count and sets the reset
 * event, so the task's wait returns at once and the loop exits.
 */
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria;

public class PerformanceCounterValueGetter : IPerformanceValueGetter, IDisposable
{
    static public TimeSpan TimeBetweenRequest { get; } = TimeSpan.FromSeconds(5);

    private readonly IReadablePerformanceCounter m_performanceCounter;

    private readonly object m_valueGetterTaskSyncLock = new();
    private Task m_valueGetterTask;
    /// <summary>
    /// Counts subscribed handlers; the polling loop re-checks it on each pass and ends when it
    /// reaches zero.
    /// </summary>
    private int m_numberOfRegistration;
    /// <summary>
    /// Once set by Dispose it is never reset, so from then on the wait in the loop returns true at
    /// once.
    /// </summary>
    private readonly ManualResetEventSlim m_waitResetEvent = new();

    /// <summary>
    /// Allow the monitoring of perfmon performance counter values
    /// </summary>
    /// <param name="performanceCounter"></param>
    public PerformanceCounterValueGetter(IReadablePerformanceCounter performanceCounter)
    {
        if (performanceCounter == null)
        {
            throw new ArgumentNullException("performanceCounter");
        }

        m_performanceCounter = performanceCounter;

        MinValue = performanceCounter.MinimumValue;
        MaxValue = performanceCounter.MaximumValue;
        ValuesUnit = performanceCounter.Unit;
        MonitorName = performanceCounter.Name;
    }

    public string MonitorName { get; }
    public string ValuesUnit { get; }
    public double? MaxValue { get; }
    public double? MinValue { get; }

    private event EventHandler<IPerformanceValueGetter, EventArgs<double>>? NewValue;

    event EventHandler<IPerformanceValueGetter, EventArgs<double>>? IPerformanceValueGetter.NewValue
    {
        add
        {
            lock (m_valueGetterTaskSyncLock)
            {
                NewValue += value;

                ++m_numberOfRegistration;

                StartValueGetterTaskIfNeeded();
            }
        }

        remove
        {
            lock (m_valueGetterTaskSyncLock)
            {
                NewValue -= value;

                --m_numberOfRegistration;

                StopValueGetterTaskIfNeeded();
            }
        }
    }

    public void Dispose()
    {
        lock (m_valueGetterTaskSyncLock)
        {
            m_numberOfRegistration = 0;
            m_waitResetEvent.Set();
            StopValueGetterTaskIfNeeded();
        }
    }

    private void StartValueGetterTaskIfNeeded()
    {
        if ((m_numberOfRegistration > 0) && (m_valueGetterTask == null))
        {
            m_valueGetterTask = MonitoredTask.ExecuteTask(() =>
                                                          {
                                                              while (m_numberOfRegistration > 0)
                                                              {
                                                                  float value;
                                                                  // A failed read ends the loop; the task field stays
                                                                  // set until the handler count drops to zero.
                                                                  if (!m_performanceCounter.TryGetNextValue(out value))
                                                                  {
                                                                      break;
                                                                  }

                                                                  NewValue?.Invoke(this, new EventArgs<double>(value));

                                                                  // Wait returns false after the five-second timeout,
                                                                  // so polling continues; true means Dispose set the
                                                                  // event.
                                                                  if (m_waitResetEvent.Wait(TimeBetweenRequest))
                                                                  {
                                                                      break;
                                                                  }
                                                              }
                                                          }, "PerformanceCounterValueGetter:" + MonitorName);
        }
    }

    /// <summary>
    /// When the count drops to zero while the loop is mid-wait, the caller blocks while holding the
    /// lock. It stays blocked until the loop wakes, after up to TimeBetweenRequest, and sees the
    /// zero count. Dispose avoids this delay by setting the event first.
    /// </summary>
    private void StopValueGetterTaskIfNeeded()
    {
        if (m_numberOfRegistration <= 0)
        {
            // Called while holding the lock. The polling task itself does not wait, since it
            // cannot wait for its own completion.
            if (Task.CurrentId != m_valueGetterTask?.Id)
            {
                m_valueGetterTask?.Wait();
            }
            m_valueGetterTask = null;
        }
    }
}
