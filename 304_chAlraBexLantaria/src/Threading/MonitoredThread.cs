using System;
using System.Collections.Generic;
using System.Threading;

namespace ch.AlraBex.Lantaria.Threading
{
	public class MonitoredThread
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(MonitoredThread));

		private static readonly List<MonitoredThread> _runningThreads = new List<MonitoredThread>();

		private readonly ThreadStart _start;

		private readonly ParameterizedThreadStart _parameterizedStart;

		private readonly bool _isCritical;

		private DateTime _startTime;

		public Thread Thread { get; }

		public string Name { get; }

		public MonitoredThread(ThreadStart start, string name, bool isCritical = false, bool isBackground = false)
		{
			_start = start ?? throw new ArgumentNullException(nameof(start));
			_isCritical = isCritical;
			Name = name;
			Thread = new Thread(Run);
			Thread.Name = name;
			Thread.IsBackground = isBackground;
		}

		public MonitoredThread(ParameterizedThreadStart start, string name, bool isCritical = false, bool isBackground = false)
		{
			_parameterizedStart = start ?? throw new ArgumentNullException(nameof(start));
			_isCritical = isCritical;
			Name = name;
			Thread = new Thread(RunWithParameter);
			Thread.Name = name;
			Thread.IsBackground = isBackground;
		}

		public static void LogRunningThreadsInfo()
		{
			lock (_runningThreads)
			{
				_logger.Information("{0} monitored thread(s) running.", _runningThreads.Count);
				foreach (MonitoredThread runningThread in _runningThreads)
				{
					_logger.Information("Monitored thread '{0}' (id {1}, background: {2}) running since {3:O}.", runningThread.Name, runningThread.Thread.ManagedThreadId, runningThread.Thread.IsBackground, runningThread._startTime);
				}
			}
		}

		private void Run()
		{
			Execute(null);
		}

		private void RunWithParameter(object parameter)
		{
			Execute(parameter);
		}

		private void Execute(object parameter)
		{
			lock (_runningThreads)
			{
				_startTime = DateTime.UtcNow;
				_runningThreads.Add(this);
			}
			try
			{
				_logger.Trace("Monitored thread '{0}' started.", Name);
				if (_start != null)
				{
					_start();
				}
				else
				{
					_parameterizedStart(parameter);
				}
				_logger.Trace("Monitored thread '{0}' ended.", Name);
			}
			catch (ThreadAbortException)
			{
				_logger.Debug("Monitored thread '{0}' aborted.", Name);
			}
			catch (ThreadInterruptedException)
			{
				_logger.Debug("Monitored thread '{0}' interrupted.", Name);
			}
			catch (Exception ex)
			{
				if (_isCritical)
				{
					_logger.Fatal(ex, "Unhandled exception in critical monitored thread '{0}'.", Name);
				}
				else
				{
					_logger.Error(ex, "Unhandled exception in monitored thread '{0}'.", Name);
				}
			}
			finally
			{
				lock (_runningThreads)
				{
					_runningThreads.Remove(this);
				}
			}
		}
	}
}
