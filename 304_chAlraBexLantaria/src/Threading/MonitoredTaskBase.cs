using System;
using System.Collections.Generic;
using System.Threading;

namespace ch.AlraBex.Lantaria.Threading
{
	public abstract class MonitoredTaskBase
	{
		protected static readonly Logger _logger = LoggerProvider.GetLogger("MonitoredTask");

		private static readonly Dictionary<long, KeyValuePair<string, DateTime>> _runningTasks = new Dictionary<long, KeyValuePair<string, DateTime>>();

		private static long _lastTaskId;

		public static void LogRunningTasksInfo()
		{
			lock (_runningTasks)
			{
				_logger.Information("{0} monitored task(s) running.", _runningTasks.Count);
				foreach (KeyValuePair<long, KeyValuePair<string, DateTime>> runningTask in _runningTasks)
				{
					_logger.Information("Monitored task '{0}' (id {1}) running since {2:O}.", runningTask.Value.Key, runningTask.Key, runningTask.Value.Value);
				}
			}
		}

		protected static T Run<T>(Func<T> function, string taskName)
		{
			long taskId = Interlocked.Increment(ref _lastTaskId);
			lock (_runningTasks)
			{
				_runningTasks.Add(taskId, new KeyValuePair<string, DateTime>(taskName, DateTime.UtcNow));
			}
			try
			{
				return function();
			}
			catch (OperationCanceledException)
			{
				_logger.Debug("Monitored task '{0}' cancelled.", taskName);
				throw;
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Unhandled exception in monitored task '{0}'.", taskName);
				throw;
			}
			finally
			{
				lock (_runningTasks)
				{
					_runningTasks.Remove(taskId);
				}
			}
		}
	}
}
