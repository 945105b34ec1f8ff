using System;
using System.IO;
using System.Threading;

namespace ch.AlraBex.Lantaria.Xnp
{
	public class BlockingStream : Stream
	{
		private readonly byte[] _buffer;

		private readonly object _lock = new object();

		private int _readIndex;

		private int _count;

		private bool _isDisposed;

		public override bool CanRead => !_isDisposed;

		public override bool CanSeek => false;

		public override bool CanWrite => !_isDisposed;

		public override long Length => throw new NotSupportedException();

		public override long Position
		{
			get => throw new NotSupportedException();
			set => throw new NotSupportedException();
		}

		public BlockingStream(int capacity)
		{
			if (capacity <= 0)
			{
				throw new ArgumentOutOfRangeException(nameof(capacity));
			}
			_buffer = new byte[capacity];
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			lock (_lock)
			{
				while (!_isDisposed && _count == 0)
				{
					Monitor.Wait(_lock);
				}
				if (_isDisposed)
				{
					return 0;
				}
				int read = Math.Min(count, _count);
				for (int i = 0; i < read; i++)
				{
					buffer[offset + i] = _buffer[(_readIndex + i) % _buffer.Length];
				}
				_readIndex = (_readIndex + read) % _buffer.Length;
				_count -= read;
				Monitor.PulseAll(_lock);
				return read;
			}
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			lock (_lock)
			{
				int written = 0;
				while (written < count)
				{
					while (!_isDisposed && _count == _buffer.Length)
					{
						Monitor.Wait(_lock);
					}
					if (_isDisposed)
					{
						throw new ObjectDisposedException(GetType().Name);
					}
					int chunk = Math.Min(count - written, _buffer.Length - _count);
					int writeIndex = (_readIndex + _count) % _buffer.Length;
					for (int i = 0; i < chunk; i++)
					{
						_buffer[(writeIndex + i) % _buffer.Length] = buffer[offset + written + i];
					}
					_count += chunk;
					written += chunk;
					Monitor.PulseAll(_lock);
				}
			}
		}

		public override void Flush()
		{
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}

		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}

		protected override void Dispose(bool disposing)
		{
			lock (_lock)
			{
				_isDisposed = true;
				Monitor.PulseAll(_lock);
			}
			base.Dispose(disposing);
		}
	}
}
