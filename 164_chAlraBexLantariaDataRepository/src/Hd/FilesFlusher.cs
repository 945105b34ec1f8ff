using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal sealed class FilesFlusher : IDisposable
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(FilesFlusher));

		private readonly BinaryWriter[] _binaryWriters;

		private readonly object _flushLock = new object();

		private bool _isDisposed;

		public FilesFlusher(params BinaryWriter[] binaryWriters)
		{
			_binaryWriters = (binaryWriters ?? throw new ArgumentNullException(nameof(binaryWriters))).Where(w => w != null).ToArray();
			HdFilesFlushManager.Register(this);
		}

		public void Flush()
		{
			lock (_flushLock)
			{
				if (_isDisposed)
				{
					return;
				}
				foreach (BinaryWriter binaryWriter in _binaryWriters)
				{
					try
					{
						binaryWriter.Flush();
					}
					catch (ObjectDisposedException)
					{
					}
					catch (Exception ex)
					{
						_logger.Error(ex, "Unable to flush the file.");
					}
				}
			}
		}

		public void Dispose()
		{
			HdFilesFlushManager.Unregister(this);
			Flush();
			lock (_flushLock)
			{
				_isDisposed = true;
			}
		}
	}
}
