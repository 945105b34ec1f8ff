/*
 * Runs queued actions one at a time on a background thread and bounds the queue by dropping its
 * oldest entry once it is over maxQueuedWork. Dropped entries are counted by method name. A
 * one-shot timer logs those counts five seconds after the first drop of a batch, then clears them.
 * The queue is the lock and the monitor shared by EnqueueWork, Dispose and the work thread. The
 * timer object guards the drop counts and is always taken after the queue lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.DirectoryServices.ActiveDirectory;
using System.Text;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace ch.AlraBex.Lantaria.Threading
{
  /// <summary>
  /// Executes queued methods sequentially and asynchronously on a single dedicated thread,
  /// using <see cref="Monitor"/> for synchronization.
  /// </summary>
  public class SingleThreadWorker : IDisposable
  {
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SingleThreadWorker));


    private bool _isDisposed;
    private readonly Queue<Tuple<string,Action,EventWaitHandle>> _actionsToExecute = new Queue<Tuple<string, Action, EventWaitHandle>>();
    private readonly string _nameOfWorker;
    private readonly int _maxQueuedWork;

    /// <summary>
    /// AutoReset is turned off, so the timer fires once per start; EnqueueWork starts it only when
    /// it is not running, which reports drops in 5-second batches.
    /// </summary>
    private readonly Timer _loggingTimer = new Timer(5000);
    private readonly Dictionary<string,int> _numberOfDroppedTaskByMethod = new Dictionary<string, int>();


    public SingleThreadWorker(string nameOfWorker, int maxQueuedWork)
    {
      _nameOfWorker = nameOfWorker;
      _maxQueuedWork = maxQueuedWork;

      _loggingTimer.AutoReset = false;
      _loggingTimer.Elapsed += OnLoggingTimerElapsed;

      string threadName = "SingleThreadWorker" + nameOfWorker;

      MonitoredThread workThread = new MonitoredThread(WorkThread, threadName, false);
      // A background thread does not keep the process alive on exit.
      workThread.Thread.IsBackground = true;
      workThread.Thread.Start();
    }

    public void EnqueueWork(string methodName, Action work, EventWaitHandle? eventWaitHandle = null)
    {
      lock (_actionsToExecute)
      {
        if (_isDisposed)
        {
          throw new ObjectDisposedException(nameof(SingleThreadWorker));
        }

        // Example: with maxQueuedWork 2 the queue grows to 3 entries; the next call finds 3 > 2,
        // drops the oldest and enqueues, leaving 3 again.
        if (_actionsToExecute.Count > _maxQueuedWork)
        {
          lock (_loggingTimer)
          {
            // The dropped item's wait handle is set so that a caller waiting on it is released.
            Tuple<string, Action, EventWaitHandle?> droppedTask = _actionsToExecute.Dequeue();
            droppedTask.Item3?.Set();
            if (!_numberOfDroppedTaskByMethod.ContainsKey(droppedTask.Item1))
            {
              _numberOfDroppedTaskByMethod.Add(droppedTask.Item1, 1);
            }
            else
            {
              _numberOfDroppedTaskByMethod[droppedTask.Item1]++;
            }

            if (_loggingTimer.Enabled == false)
            {
              _loggingTimer.Start();
            }
          }
        }

        _actionsToExecute.Enqueue(new Tuple<string, Action, EventWaitHandle?>(methodName, work, eventWaitHandle));
        Monitor.Pulse(_actionsToExecute);
      }
    }
    
    public void Dispose()
    {
      lock (_actionsToExecute)
      {
        // Actions still queued are never run after this; the work thread returns at its next check
        // of the flag.
        _isDisposed = true;
        lock (_loggingTimer)
        {
          _loggingTimer.Stop();
          _loggingTimer.Elapsed -= OnLoggingTimerElapsed;
          _loggingTimer.Dispose();
        }
        Monitor.Pulse(_actionsToExecute);
      }
    }

    private void WorkThread()
    {
      _logger.Debug("Starting WorkThread.");
      while (!_isDisposed)
      {
        string? methodName = null;
        Action? work = null;
        EventWaitHandle? eventWaitHandle = null;
        lock (_actionsToExecute)
        {
          if (_isDisposed)
          {
            return;
          }
          if (_actionsToExecute.Count > 0)
          {
            Tuple<string, Action, EventWaitHandle?> currentWork = _actionsToExecute.Dequeue();
            methodName = currentWork.Item1;
            work = currentWork.Item2;
            eventWaitHandle = currentWork.Item3;
          }
          else
          {
            // The 10-second timeout makes the loop recheck the disposed flag even without a pulse;
            // after waking, work is null and the next iteration dequeues.
            Monitor.Wait(_actionsToExecute, TimeSpan.FromSeconds(10));
          }
        }

        try
        {
          work?.Invoke();
        }
          catch (Exception ex)
        {
            _logger.Error(ex, $"[{_nameOfWorker}] Uncatched exception from {methodName}.");
        }
        finally
        {
          // The handle is set even when the action throws, so a caller waiting on it is released.
          eventWaitHandle?.Set();
        }
      }
      _logger.Debug("Ending WorkThread.");
    }

    private void OnLoggingTimerElapsed(object? sender, ElapsedEventArgs elapsedEventArgs)
    {
      lock (_loggingTimer)
      {
        StringBuilder messageBuilder = new StringBuilder();
        messageBuilder.Append($"[{_nameOfWorker}] Dropped task(s) because of already full task list. Dropped following work:");
        foreach (KeyValuePair<string,int> numberOfDroppedTasks in _numberOfDroppedTaskByMethod)
        {
          messageBuilder.Append($"\r\n- method: {numberOfDroppedTasks.Key}; occurence: {numberOfDroppedTasks.Value}");
        }
        _logger.Warning(messageBuilder.ToString());
        // Clearing under the same lock makes the next batch count from zero.
        _numberOfDroppedTaskByMethod.Clear();
      }
    }
  }
}
