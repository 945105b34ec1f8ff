/*
 * Runs added actions one at a time on a dedicated thread, always choosing the pending action with
 * the smallest key rather than the oldest. AddWork appends to a list and pulses it, and the thread
 * waits on that list while it is empty. Dispose pulses the list so the thread returns, and any
 * pending actions are left unrun.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace ch.AlraBex.Lantaria.Threading
{
  /// <summary>
  /// Executes added methods sequentially and asynchronously on a single dedicated thread, ordered by their
  /// <see cref="IComparable"/> key, using <see cref="Monitor"/> for synchronization.
  /// </summary>
  public class SortedSingleThreadWorker : IDisposable
  {
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SortedSingleThreadWorker));


    private bool _isDisposed;
    private readonly List<Tuple<string, Action, IComparable>> _actionsToExecute = new List<Tuple<string, Action, IComparable>>();
    private readonly string _nameOfWorker;
    public SortedSingleThreadWorker(string nameOfWorker)
    {
      _nameOfWorker = nameOfWorker;

      string threadName = "SortedSingleThreadWorker" + nameOfWorker;

      MonitoredThread workThread = new MonitoredThread(WorkThread, threadName);
      workThread.Thread.Start();
    }

    public void AddWork(string methodName, Action work, IComparable comparable)
    {
      lock (_actionsToExecute)
      {
        if (_isDisposed)
        {
          throw new ObjectDisposedException(nameof(SortedSingleThreadWorker));
        }
        _actionsToExecute.Add(new Tuple<string, Action, IComparable>(methodName, work, comparable));
        Monitor.Pulse(_actionsToExecute);
      }
    }
    
    public void Dispose()
    {
      lock (_actionsToExecute)
      {
        _isDisposed = true;
        Monitor.Pulse(_actionsToExecute);
      }
    }

    private void WorkThread()
    {
      _logger.Debug("WorkThread started.");
      while (!_isDisposed)
      {
        string methodName;
        Action work;
        lock (_actionsToExecute)
        {
          if (_isDisposed)
          {
            return;
          }
          if (_actionsToExecute.Count == 0)
          {
            _logger.Debug("Work- action list empty. Wait for next action.");
            // Waits without a timeout, so only AddWork or Dispose wakes the thread.
            Monitor.Wait(_actionsToExecute);
            if (_isDisposed)
            {
              return;
            }
          }
          // Sorts the whole list for each pick. Because OrderBy is stable, actions with equal keys
          // run in the order they were added. Example: keys 3, 1, 1 run as the second, the third,
          // then the first action.
          Tuple<string, Action, IComparable> currentWork = _actionsToExecute.OrderBy(a => a.Item3).First();
          _actionsToExecute.Remove(currentWork);
          methodName = currentWork.Item1;
          work = currentWork.Item2;
        }

        try
        {
          // Runs outside the lock so AddWork callers are not held while an action executes; an
          // exception is logged and the loop continues.
          work();
        }
          catch (Exception ex)
        {
            _logger.Error(ex, $"[{_nameOfWorker}] Uncatched exception from {methodName}.");
        }
      }
      _logger.Debug("WorkThread ended.");
    }
  }
}
