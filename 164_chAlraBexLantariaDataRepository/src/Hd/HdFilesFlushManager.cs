using System;
using System.Collections.Generic;
using System.Threading;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class HdFilesFlushManager
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdFilesFlushManager));

		private static readonly object _lock = new object();

		private static readonly List<FilesFlusher> _filesFlushers = new List<FilesFlusher>();

		private static Thread _flushThread;

		public static int WaitTimeBetweenFlushInMs { get; set; }

		public static int WaitTimeBetweenFlushCycleInMs { get; set; } = 1000;

		public static void Register(FilesFlusher filesFlusher)
		{
			lock (_lock)
			{
				_filesFlushers.Add(filesFlusher);
				if (_flushThread == null)
				{
					_flushThread = new Thread(FlushLoop)
					{
						IsBackground = true,
						Name = nameof(HdFilesFlushManager)
					};
					_flushThread.Start();
				}
			}
		}

		public static void Unregister(FilesFlusher filesFlusher)
		{
			lock (_lock)
			{
				_filesFlushers.Remove(filesFlusher);
			}
		}

		public static void ForceFlush()
		{
			foreach (FilesFlusher filesFlusher in GetFilesFlushers())
			{
				filesFlusher.Flush();
			}
		}

		private static FilesFlusher[] GetFilesFlushers()
		{
			lock (_lock)
			{
				return _filesFlushers.ToArray();
			}
		}

		private static void FlushLoop()
		{
			while (true)
			{
				Thread.Sleep(Math.Max(1, WaitTimeBetweenFlushCycleInMs));
				try
				{
					foreach (FilesFlusher filesFlusher in GetFilesFlushers())
					{
						filesFlusher.Flush();
						if (WaitTimeBetweenFlushInMs > 0)
						{
							Thread.Sleep(WaitTimeBetweenFlushInMs);
						}
					}
				}
				catch (Exception ex)
				{
					_logger.Error(ex, "Unable to flush the files.");
				}
			}
		}
	}
}
