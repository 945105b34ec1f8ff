using System;
using System.Threading;

namespace ch.AlraBex.Lantaria.Threading
{
	public sealed class ManagedLifeCycleObject<T> : IDisposable where T : class, IDisposable
	{
		private static readonly TimeSpan DefaultWatchdogTimeout = TimeSpan.FromMinutes(5);

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ManagedLifeCycleObject<T>));

		private readonly object _sync = new object();
		private readonly string _name;
		private readonly TimeSpan _watchdogTimeout;
		private readonly Timer _watchdogTimer;
		private T _invokedObject;
		private bool _disposed;

		private ManagedLifeCycleObject(T invokedObject, string name, TimeSpan watchdogTimeout)
		{
			_invokedObject = invokedObject;
			_name = name;
			_watchdogTimeout = watchdogTimeout;
			_watchdogTimer = new Timer(OnWatchdogElapsed, null, watchdogTimeout, Timeout.InfiniteTimeSpan);
		}

		public static ManagedLifeCycleObject<T> Instantiate(Func<T> factory, string name)
		{
			if (factory == null)
			{
				throw new ArgumentNullException(nameof(factory));
			}

			var invokedObject = factory() ?? throw new InvalidOperationException($"The factory of {name} returned no object.");
			return new ManagedLifeCycleObject<T>(invokedObject, name, DefaultWatchdogTimeout);
		}

		public T InvokedObject
		{
			get
			{
				lock (_sync)
				{
					if (_disposed)
					{
						throw new ObjectDisposedException(_name);
					}

					return _invokedObject;
				}
			}
		}

		public void ResetWatchdogTimer()
		{
			lock (_sync)
			{
				if (!_disposed)
				{
					_watchdogTimer.Change(_watchdogTimeout, Timeout.InfiniteTimeSpan);
				}
			}
		}

		private void OnWatchdogElapsed(object state)
		{
			_logger.Warning("{Name} was not used for {Timeout} and is disposed", _name, _watchdogTimeout);
			Dispose();
		}

		public void Dispose()
		{
			T invokedObject;
			lock (_sync)
			{
				if (_disposed)
				{
					return;
				}

				_disposed = true;
				invokedObject = _invokedObject;
				_invokedObject = null;
				_watchdogTimer.Dispose();
			}

			try
			{
				invokedObject.Dispose();
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Error while disposing {Name}", _name);
			}
		}
	}
}
