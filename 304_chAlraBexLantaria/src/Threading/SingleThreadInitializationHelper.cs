/*
 * Runs each helper's initialization and uninitialization callbacks on one shared background
 * thread, which the static constructor starts once for the type. Initialize appends a new helper
 * to a static linked list, pulses it and blocks until that thread has run the initialization
 * callback. Dispose sets the disposed flag, pulses and blocks until the uninitialization callback
 * has run. A helper whose deadline passes before Dispose is removed by the thread and gets its
 * cleanAfterTimeout callback instead, so callers must call ResetWatchdogTimer more often than the
 * timeout. The linked list is both the lock and the monitor for the shared flags.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace ch.AlraBex.Lantaria.Threading
{
  public class SingleThreadInitializationHelper : IDisposable
  {
    /// <summary>
    /// The constructor arguments are days, hours, minutes and seconds, so the default watchdog
    /// timeout is 30 minutes.
    /// </summary>
    private static readonly TimeSpan DEFAULT_TIMEOUT = new TimeSpan(0, 0, 30, 0);
    private DateTime m_autoDisposeTime;
    readonly ManualResetEvent m_initializeWaitHandle = new ManualResetEvent(false);
    readonly ManualResetEvent m_disposeWaitHandle = new ManualResetEvent(false);
    private bool m_disposed;
    private bool m_initialized;
    private readonly Action m_initialization;
    private readonly Action m_uninitialization;
    private readonly Action m_cleanAfterTimeout;
    private readonly TimeSpan m_watchdogTimeout;

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SingleThreadInitializationHelper));


    /// <summary>
    /// Holds every helper that is neither disposed nor timed out; callers only add to it, and the
    /// management thread removes entries.
    /// </summary>
    private static readonly LinkedList<SingleThreadInitializationHelper> m_sameThreadInitializationHelpers = new LinkedList<SingleThreadInitializationHelper>();

    static SingleThreadInitializationHelper()
    {
      MonitoredThread thread = new MonitoredThread(SameThreadInitializationHelperManagementThread, nameof(SameThreadInitializationHelperManagementThread));
     thread.Thread.Start();
    }

    private SingleThreadInitializationHelper(Action initialization, Action uninitialization, Action cleanAfterTimeout, TimeSpan watchdogTimeout)
    {
      m_initialization = initialization;
      m_uninitialization = uninitialization;
      m_cleanAfterTimeout = cleanAfterTimeout;
      m_watchdogTimeout = watchdogTimeout;
      ResetWatchdogTimer();
    }

    public void ResetWatchdogTimer()
    {
      // Moves the deadline to now plus the timeout; if the deadline passes first, the management
      // thread's next pass treats the helper as timed out.
      m_autoDisposeTime = DateTime.UtcNow + m_watchdogTimeout;
    }

    public static SingleThreadInitializationHelper Initialize(Action initialization, Action uninitialization, Action cleanAfterTimeout, TimeSpan? timeout = null)
    {
      if (initialization == null)
      {
        throw new ArgumentNullException(nameof(initialization));
      }
      if (uninitialization == null)
      {
        throw new ArgumentNullException(nameof(uninitialization));
      }
      if (cleanAfterTimeout == null)
      {
        throw new ArgumentNullException(nameof(cleanAfterTimeout));
      }

      SingleThreadInitializationHelper initializationHelper = new SingleThreadInitializationHelper(initialization, uninitialization, cleanAfterTimeout, timeout ?? DEFAULT_TIMEOUT);

      lock (m_sameThreadInitializationHelpers)
      {
        m_sameThreadInitializationHelpers.AddLast(initializationHelper);
        Monitor.Pulse(m_sameThreadInitializationHelpers);
      }

      // Blocks the caller until the management thread has run the initialization callback and set
      // this handle, even if that callback threw.
      initializationHelper.m_initializeWaitHandle.WaitOne();

      return initializationHelper;
    }

    public void Dispose()
    {
      lock (m_sameThreadInitializationHelpers)
      {
        // A second Dispose returns at once without waiting.
        if (m_disposed)
        {
          return;
        }

        m_disposed = true;
        Monitor.Pulse(m_sameThreadInitializationHelpers);
      }

      // For a helper that already timed out, this handle was set before cleanAfterTimeout ran, so
      // Dispose returns without running the uninitialization callback.
      m_disposeWaitHandle.WaitOne();
      m_initializeWaitHandle.Dispose();
      m_disposeWaitHandle.Dispose();
    }

    private static void SameThreadInitializationHelperManagementThread()
    {
      List<SingleThreadInitializationHelper> waitingForInitialization = new List<SingleThreadInitializationHelper>();
      List<SingleThreadInitializationHelper> currentlyDisposed = new List<SingleThreadInitializationHelper>();
      List<SingleThreadInitializationHelper> timedOutInitializations = new List<SingleThreadInitializationHelper>();
      while (true)
      {
        try
        {
          waitingForInitialization.Clear();
          currentlyDisposed.Clear();
          timedOutInitializations.Clear();
          lock (m_sameThreadInitializationHelpers)
          {
            // Only collects work while holding the lock; the callbacks run after it is released,
            // so Initialize and Dispose callers are not held on the lock while callbacks execute.
            LinkedListNode<SingleThreadInitializationHelper> node = m_sameThreadInitializationHelpers.First;
            while (node != null)
            {
              if (!node.Value.m_initialized)
              {
                waitingForInitialization.Add(node.Value);
              }
              // A helper added and disposed between two passes lands in both lists, so its
              // initialization still runs before its uninitialization.
              if (node.Value.m_disposed || node.Value.m_autoDisposeTime < DateTime.UtcNow)
              {
                if (node.Value.m_disposed)
                {
                  currentlyDisposed.Add(node.Value);
                }
                else
                {
                  timedOutInitializations.Add(node.Value);
                }

                LinkedListNode<SingleThreadInitializationHelper> nodeToRemove = node;
                node = node.Next;
                m_sameThreadInitializationHelpers.Remove(nodeToRemove);
              }
              else
              {
                node = node.Next;
              }
            }
          }

          waitingForInitialization.ForEach(s =>
          {
            // The flag is set before the callback, so a callback that throws is not retried; its
            // exception is only logged.
            s.m_initialized = true;

            try
            {
              s.m_initialization();
            }
              catch (Exception ex)
            {
                _logger.Error(ex, "Uncatched exception inside initialization callback. Check callback implementation.");
            }

            s.m_initializeWaitHandle.Set();
          });

          currentlyDisposed.ForEach(s =>
          {
            try
            {
              s.m_uninitialization();
            }
              catch (Exception ex)
            {
                _logger.Error(ex, "Uncatched exception inside uninitialization callback. Check callback implementation.");
            }
            s.m_disposeWaitHandle.Set();
          });

          timedOutInitializations.ForEach(s =>
          {
            // The dispose handle is set before the cleanup callback runs, the reverse of the
            // uninitialization path.
            s.m_disposeWaitHandle.Set();
            try
            {
              s.m_cleanAfterTimeout();
            }
              catch (Exception ex)
            {
                _logger.Error(ex, "Uncatched exception inside cleanAfterTimeout callback. Check callback implementation.");
            }
          });

          lock (m_sameThreadInitializationHelpers)
          {
            // A helper still disposed or uninitialized means another pass is needed, so the thread
            // loops again without waiting.
            bool startSleeping = true;
            // Example: with deadlines 5 and 12 minutes away the thread waits at most 5 minutes,
            // waking earlier on a pulse from Initialize or Dispose; an empty list waits up to one
            // day.
            TimeSpan minimumSpanUntilTimeout = TimeSpan.FromDays(1);
            foreach (SingleThreadInitializationHelper helper in m_sameThreadInitializationHelpers)
            {
              if (helper.m_disposed || !helper.m_initialized)
              {
                startSleeping = false;
                break;
              }
              TimeSpan spanUntilTimeout = helper.m_autoDisposeTime - DateTime.UtcNow;
              if (minimumSpanUntilTimeout > spanUntilTimeout)
              {
                minimumSpanUntilTimeout = spanUntilTimeout;
              }
            }

            if (startSleeping)
            {
              Monitor.Wait(m_sameThreadInitializationHelpers, minimumSpanUntilTimeout);
            }
          }
        }
          catch (Exception ex)
        {
            // Logging instead of rethrowing keeps the loop, and with it every helper, alive.
            _logger.Error(ex, "Uncatched exception inside thread initialization helper thread.");
        }
      }
    }
  }
}
