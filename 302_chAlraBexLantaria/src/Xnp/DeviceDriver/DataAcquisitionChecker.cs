/*
 * Tracks, per device checker, when data was last requested, and logs one warning for each silence
 * longer than the delay. Construction registers the instance in a shared static set. Enabling the
 * first instance starts one background thread that scans every registered instance; disabling the
 * last enabled one cancels, pulses and joins that thread. NotifyDataAcquisition restarts the
 * silence timer and re-arms the warning. Dispose disables the instance, then unregisters it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using ch.AlraBex.Lantaria.Threading;


namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{

#region using

#endregion


/// <summary>
///    Warns once per device when a driver initialized as master
///    does not receive any data request within the configured delay.
/// </summary>
public partial class DataAcquisitionChecker: IDisposable
{
	///////////////////////////////////////////////////////////////////////////////
	//	CLASS
	///////////////////////////////////////////////////////////////////////////////
	#region Constructors
	public DataAcquisitionChecker(Logger logger, string driverName, string deviceSerialNumber, TimeSpan delay)
	{
		_localLogger = logger;
		_driverName = driverName;
		_deviceSerialNumber = deviceSerialNumber;
		_delay = delay.Ticks;
		// The silence period counts from construction, and enabling resets it again.
		_lastDataAcquisitionDateTime = LantariaEnvironment.Instance.Now; // First data acquisition

		lock (_instances)
		{
			_instances.Add(this);
		}
	}
	#endregion Constructors
	#region Variables
	private static MonitoredThread _checkerThread;
	private static CancellationTokenSource _cancellationTokenSource;

	/// <summary>
	/// The monitor of this set also serializes Enabled transitions and the start and stop of the
	/// shared thread.
	/// </summary>
	private static readonly HashSet<DataAcquisitionChecker> _instances = new HashSet<DataAcquisitionChecker>();
	/// <summary>
	/// Lets StopThread wake the checker thread out of its timed wait.
	/// </summary>
	private static readonly object _waitLock = new object();

	private static readonly Logger _logger = LoggerProvider.GetLogger("General");

	private readonly object _localSync = new object();
	private readonly Logger _localLogger;
	private readonly string _driverName;
	private readonly string _deviceSerialNumber;
	private readonly long _delay;	//In Ticks

	private DateTime _lastDataAcquisitionDateTime;
	/// <summary>
	/// True once the warning was logged for the current silence; NotifyDataAcquisition clears it so
	/// a later gap warns again.
	/// </summary>
	private bool _notified;
	private bool _enabled;
	#endregion Variables
	#region Properties
	public bool Enabled
	{
		get => _enabled;
		set
		{
			lock (_instances)
			{
				if (value && !Enabled)
				{
					_logger.Debug("Checker enabled.");
					_lastDataAcquisitionDateTime = LantariaEnvironment.Instance.Now;
					// Counted before _enabled changes, so zero means no thread is running yet.
					if (_instances.Count(i => i.Enabled) == 0)
					{
						_cancellationTokenSource = new CancellationTokenSource();
						_checkerThread = new MonitoredThread(CheckInstances, "DataAcquisitionMonitoring", isBackground: true);
						_checkerThread.Thread.Start();
					}
				}
				else if (!value && Enabled)
				{
					_logger.Debug("Checker disabled.");
					// A count of one means this is the last enabled instance.
					if (_instances.Count(i => i.Enabled) == 1)
					{
						StopThread();
					}
				}

				_enabled = value;
			}
		}
	}
	#endregion Properties
	#region Methods
	private static void CheckInstances()
	{
		try
		{
			while (!_cancellationTokenSource!.IsCancellationRequested)
			{
				var waitTime = TimeSpan.FromMilliseconds(100);
				// The Enabled setter holds _instances while StopThread joins this thread, so a
				// blocking lock here would never return; on failure the loop just waits 100 ms.
				if (Monitor.TryEnter(_instances))
				{
					try
					{
						if (_instances == null || _instances.Count <= 0)
						{
							return;
						}
						_logger.Trace("Checking for data acquisition...");
						var now = LantariaEnvironment.Instance.Now;
						foreach (var instance in _instances)
						{
							instance.CheckInstance(now);
						}
						// Sleeps until the earliest due time: with a 30 s delay, a last
						// acquisition at 10:00:00 and now 10:00:20, this waits 10 s.
						waitTime = _instances.Select(i => i.GetNextCheckTime(now)).Min().Subtract(now);
					}
					finally
					{
						Monitor.Exit(_instances);
					}
				}
				// A due time already passed gives no wait, so the loop checks again at once.
				if (waitTime > TimeSpan.Zero)
				{
					lock (_waitLock)
					{
						// Returns true only when StopThread pulses, which ends the thread.
						if (Monitor.Wait(_waitLock, waitTime)) // Signaled
						{
							return;
						}
					}
				}
			}
		}
		catch (Exception exception)
		{
			_logger.Error(exception);
		}
	}
	private void CheckInstance(DateTime now)
	{
		lock (_localSync)
		{
			// The comparison is strict, so a gap of exactly the delay does not warn yet.
			if (_enabled && _notified == false && now.Subtract(_lastDataAcquisitionDateTime).Ticks > _delay)
			{
				_localLogger.Warning($"{_driverName} [SN:{_deviceSerialNumber}] initialized as MASTER but did not receive any data request for {TimeSpan.FromTicks(_delay)}. See XMUGuide.");
				_notified = true;
			}
		}
	}
	private DateTime GetNextCheckTime(DateTime now)
	{
		// We need this check because this method is called from another instance
		lock (_localSync)
		{
			if (_notified || !_enabled)
			{
				// An instance with nothing pending only asks to be revisited after a full delay.
				return now.AddTicks(_delay);
			}
			return _lastDataAcquisitionDateTime.AddTicks(_delay);
		}
	}
	public void NotifyDataAcquisition()
	{
		lock (_localSync)
		{
			_logger.Trace("Notified of data acquisition.");
			_lastDataAcquisitionDateTime = LantariaEnvironment.Instance.Now;
			_notified = false;
		}
	}

	private static void StopThread()
	{
		// Cancelling before the pulse lets a thread that is not waiting see the request at its
		// next loop test.
		_cancellationTokenSource.Cancel();
		lock (_waitLock)
		{
			Monitor.Pulse(_waitLock);
		}
		_checkerThread.Thread.Join();
		_checkerThread = null;
		_cancellationTokenSource = null;
	}
	#region IDisposable
	public void Dispose()
	{
		lock (_instances)
		{
			// Disabling first stops the thread if this was the last enabled checker.
			Enabled = false;
			_instances.Remove(this);
		}
	}
	#endregion IDisposable
	#endregion Methods
}	//	CLASS
}	//	NAMESPACE
