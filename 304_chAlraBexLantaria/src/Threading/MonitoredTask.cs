using System;
using System.Threading;
using System.Threading.Tasks;

namespace ch.AlraBex.Lantaria.Threading
{
	public class MonitoredTask : MonitoredTaskBase
	{
		public static Task ExecuteTask(Action action, string taskName = null)
		{
			return ExecuteTask(action, CancellationToken.None, taskName);
		}

		public static Task ExecuteTask(Action action, CancellationToken cancellationToken, string taskName)
		{
			if (action == null)
			{
				throw new ArgumentNullException(nameof(action));
			}
			return Task.Run(delegate
			{
				Run(delegate
				{
					action();
					return true;
				}, taskName);
			}, cancellationToken);
		}

		public static Task<T> ExecuteTask<T>(Func<T> function, string taskName = null)
		{
			return MonitoredTask<T>.ExecuteTask(function, CancellationToken.None, taskName);
		}

		public static Task<T> ExecuteTask<T>(Func<T> function, CancellationToken cancellationToken, string taskName)
		{
			return MonitoredTask<T>.ExecuteTask(function, cancellationToken, taskName);
		}

		public static Task ExecuteTask(Func<Task> function, string taskName = null)
		{
			return ExecuteTask(function, CancellationToken.None, taskName);
		}

		public static Task ExecuteTask(Func<Task> function, CancellationToken cancellationToken, string taskName)
		{
			if (function == null)
			{
				throw new ArgumentNullException(nameof(function));
			}
			return Task.Run(delegate
			{
				Run(delegate
				{
					function().GetAwaiter().GetResult();
					return true;
				}, taskName);
			}, cancellationToken);
		}

		public static async Task ExecuteTaskWithTimeout(Action action, int timeoutInMilliseconds, CancellationTokenSource cancellationTokenSource = null, string taskName = null, bool throwExceptionOnTimeout = false)
		{
			CancellationToken cancellationToken = cancellationTokenSource?.Token ?? CancellationToken.None;
			Task task = ExecuteTask(action, cancellationToken, taskName);
			if (await Task.WhenAny(task, Task.Delay(timeoutInMilliseconds)).ConfigureAwait(false) != task)
			{
				cancellationTokenSource?.Cancel();
				_logger.Warning("Monitored task '{0}' did not end within {1} ms.", taskName, timeoutInMilliseconds);
				if (throwExceptionOnTimeout)
				{
					throw new TimeoutException(string.Format("Monitored task '{0}' did not end within {1} ms.", taskName, timeoutInMilliseconds));
				}
				return;
			}
			await task.ConfigureAwait(false);
		}
	}

	public class MonitoredTask<T> : MonitoredTaskBase
	{
		public static Task<T> ExecuteTask(Func<T> function, string taskName = null)
		{
			return ExecuteTask(function, CancellationToken.None, taskName);
		}

		public static Task<T> ExecuteTask(Func<T> function, CancellationToken cancellationToken, string taskName)
		{
			if (function == null)
			{
				throw new ArgumentNullException(nameof(function));
			}
			return Task.Run(() => Run(function, taskName), cancellationToken);
		}
	}
}
