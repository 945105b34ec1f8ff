using System;
using System.IO;
using System.Linq;

namespace ch.AlraBex.Lantaria
{
	public class ThreadSafeFileStream : Stream, INotifyNotEnoughFreeSpaceOnDisk
	{
		private readonly object _syncRoot = new object();

		private readonly SafeFinalizerFileStream _fileStream;

		private readonly MemoryStreamCache _cache;

		private readonly string _fullFilePath;

		private bool _hasBeenWritten;

		public event EventHandler<NotifyNotEnoughFreeSpaceOnDiskArgs> NotEnoughFreeSpaceOnDisk;

		public event EventHandler<string> Disposed;

		public bool IsDisposed { get; private set; }

		public override bool CanRead
		{
			get
			{
				lock (_syncRoot)
				{
					return !IsDisposed && _fileStream.CanRead;
				}
			}
		}

		public override bool CanSeek
		{
			get
			{
				lock (_syncRoot)
				{
					return !IsDisposed && _fileStream.CanSeek;
				}
			}
		}

		public override bool CanWrite
		{
			get
			{
				lock (_syncRoot)
				{
					return !IsDisposed && _fileStream.CanWrite;
				}
			}
		}

		public override long Length
		{
			get
			{
				lock (_syncRoot)
				{
					CheckDisposed();
					return _fileStream.Length;
				}
			}
		}

		public override long Position
		{
			get
			{
				lock (_syncRoot)
				{
					CheckDisposed();
					return _fileStream.Position;
				}
			}
			set
			{
				lock (_syncRoot)
				{
					CheckDisposed();
					_fileStream.Position = value;
				}
			}
		}

		public ThreadSafeFileStream(string path, FileMode mode, FileAccess access, FileShare share)
			: this(path, mode, access, share, null)
		{
		}

		public ThreadSafeFileStream(string path, FileMode mode, FileAccess access, FileShare share, MemoryStreamCache cache)
		{
			_fullFilePath = path ?? throw new ArgumentNullException(nameof(path));
			_cache = cache;
			_fileStream = new SafeFinalizerFileStream(path, mode, access, share);
			_fileStream.NotEnoughFreeSpaceOnDisk += OnNotEnoughFreeSpaceOnDisk;
		}

		public bool CheckCache()
		{
			if (_cache == null || !_cache.TryGetCachedContent(_fullFilePath, out byte[] cachedContent))
			{
				return false;
			}
			lock (_syncRoot)
			{
				CheckDisposed();
				if (cachedContent.LongLength != _fileStream.Length)
				{
					return false;
				}
				long position = _fileStream.Position;
				try
				{
					_fileStream.Position = 0L;
					byte[] fileContent = new byte[_fileStream.Length];
					int offset = 0;
					while (offset < fileContent.Length)
					{
						int read = _fileStream.Read(fileContent, offset, fileContent.Length - offset);
						if (read == 0)
						{
							break;
						}
						offset += read;
					}
					return offset == fileContent.Length && fileContent.SequenceEqual(cachedContent);
				}
				finally
				{
					_fileStream.Position = position;
				}
			}
		}

		public Stream CreateMemoryCopy(long internalEndOfFile)
		{
			lock (_syncRoot)
			{
				CheckDisposed();
				_fileStream.Flush();
				long length = internalEndOfFile < 0L || internalEndOfFile > _fileStream.Length ? _fileStream.Length : internalEndOfFile;
				long position = _fileStream.Position;
				try
				{
					_fileStream.Position = 0L;
					byte[] buffer = new byte[length];
					int offset = 0;
					while (offset < buffer.Length)
					{
						int read = _fileStream.Read(buffer, offset, buffer.Length - offset);
						if (read == 0)
						{
							break;
						}
						offset += read;
					}
					MemoryStream memoryStream = new MemoryStream(offset);
					memoryStream.Write(buffer, 0, offset);
					memoryStream.Position = 0L;
					return memoryStream;
				}
				finally
				{
					_fileStream.Position = position;
				}
			}
		}

		public override void Flush()
		{
			lock (_syncRoot)
			{
				if (!IsDisposed)
				{
					_fileStream.Flush();
				}
			}
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			lock (_syncRoot)
			{
				CheckDisposed();
				return _fileStream.Read(buffer, offset, count);
			}
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			lock (_syncRoot)
			{
				CheckDisposed();
				return _fileStream.Seek(offset, origin);
			}
		}

		public override void SetLength(long value)
		{
			lock (_syncRoot)
			{
				CheckDisposed();
				_hasBeenWritten = true;
				_fileStream.SetLength(value);
			}
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			lock (_syncRoot)
			{
				CheckDisposed();
				_hasBeenWritten = true;
				_fileStream.Write(buffer, offset, count);
			}
		}

		protected override void Dispose(bool disposing)
		{
			bool disposedNow = false;
			lock (_syncRoot)
			{
				if (!IsDisposed)
				{
					if (disposing)
					{
						if (_cache != null && _hasBeenWritten)
						{
							try
							{
								_cache.SetCachedMemoryStream(_fullFilePath, ((MemoryStream)CreateMemoryCopy(-1L)).ToArray());
							}
							catch (IOException)
							{
								_cache.RemoveCachedMemoryStream(_fullFilePath);
							}
						}
						_fileStream.NotEnoughFreeSpaceOnDisk -= OnNotEnoughFreeSpaceOnDisk;
						_fileStream.Dispose();
					}
					IsDisposed = true;
					disposedNow = true;
				}
			}
			base.Dispose(disposing);
			if (disposedNow && disposing)
			{
				Disposed?.Invoke(this, _fullFilePath);
			}
		}

		private void CheckDisposed()
		{
			if (IsDisposed)
			{
				throw new ObjectDisposedException(_fullFilePath);
			}
		}

		private void OnNotEnoughFreeSpaceOnDisk(object sender, NotifyNotEnoughFreeSpaceOnDiskArgs args)
		{
			NotEnoughFreeSpaceOnDisk?.Invoke(this, args);
		}
	}
}
