// Stands in for Aethon.IO SmallBlockMemoryStream: an in-memory stream kept in small fixed-size blocks instead of one large buffer.
using System;
using System.Collections.Generic;
using System.IO;

namespace Aethon.IO
{
	public class SmallBlockMemoryStream : Stream
	{
		private const int BLOCK_SIZE = 16384;

		private readonly List<byte[]> _blocks = new List<byte[]>();

		private long _length;

		private long _position;

		private bool _disposed;

		private bool _isReadOnly;

		public override bool CanRead => !_disposed;

		public override bool CanSeek => !_disposed;

		public override bool CanWrite => !_disposed && !_isReadOnly;

		public override long Length
		{
			get
			{
				CheckDisposed();
				return _length;
			}
		}

		public override long Position
		{
			get
			{
				CheckDisposed();
				return _position;
			}
			set
			{
				CheckDisposed();
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("value");
				}
				_position = value;
			}
		}

		public SmallBlockMemoryStream()
		{
		}

		public SmallBlockMemoryStream(long capacity)
		{
			if (capacity < 0)
			{
				throw new ArgumentOutOfRangeException("capacity");
			}
			EnsureCapacity(capacity);
		}

		public void MakeReadOnly()
		{
			_isReadOnly = true;
		}

		public override void Flush()
		{
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			CheckArguments(buffer, offset, count);
			CheckDisposed();
			int total = 0;
			while (count > 0 && _position < _length)
			{
				int blockOffset = (int)(_position % BLOCK_SIZE);
				int chunk = (int)Math.Min(Math.Min(count, BLOCK_SIZE - blockOffset), _length - _position);
				Buffer.BlockCopy(_blocks[(int)(_position / BLOCK_SIZE)], blockOffset, buffer, offset, chunk);
				_position += chunk;
				offset += chunk;
				count -= chunk;
				total += chunk;
			}
			return total;
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			CheckArguments(buffer, offset, count);
			CheckDisposed();
			CheckWritable();
			long end = _position + count;
			EnsureCapacity(end);
			if (_position > _length)
			{
				ClearRange(_length, _position);
			}
			while (count > 0)
			{
				int blockOffset = (int)(_position % BLOCK_SIZE);
				int chunk = Math.Min(count, BLOCK_SIZE - blockOffset);
				Buffer.BlockCopy(buffer, offset, _blocks[(int)(_position / BLOCK_SIZE)], blockOffset, chunk);
				_position += chunk;
				offset += chunk;
				count -= chunk;
			}
			if (end > _length)
			{
				_length = end;
			}
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			CheckDisposed();
			long position;
			switch (origin)
			{
			case SeekOrigin.Begin:
				position = offset;
				break;
			case SeekOrigin.Current:
				position = _position + offset;
				break;
			case SeekOrigin.End:
				position = _length + offset;
				break;
			default:
				throw new ArgumentException("Invalid seek origin.", "origin");
			}
			if (position < 0)
			{
				throw new IOException("An attempt was made to move the position before the beginning of the stream.");
			}
			_position = position;
			return _position;
		}

		public override void SetLength(long value)
		{
			CheckDisposed();
			CheckWritable();
			if (value < 0)
			{
				throw new ArgumentOutOfRangeException("value");
			}
			EnsureCapacity(value);
			if (value > _length)
			{
				ClearRange(_length, value);
			}
			_length = value;
			if (_position > _length)
			{
				_position = _length;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_disposed = true;
				_blocks.Clear();
			}
			base.Dispose(disposing);
		}

		private void EnsureCapacity(long capacity)
		{
			while ((long)_blocks.Count * BLOCK_SIZE < capacity)
			{
				_blocks.Add(new byte[BLOCK_SIZE]);
			}
		}

		private void ClearRange(long from, long to)
		{
			while (from < to)
			{
				int blockOffset = (int)(from % BLOCK_SIZE);
				int chunk = (int)Math.Min(BLOCK_SIZE - blockOffset, to - from);
				Array.Clear(_blocks[(int)(from / BLOCK_SIZE)], blockOffset, chunk);
				from += chunk;
			}
		}

		private void CheckWritable()
		{
			if (_isReadOnly)
			{
				throw new NotSupportedException("The stream is read-only.");
			}
		}

		private void CheckDisposed()
		{
			if (_disposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}

		private static void CheckArguments(byte[] buffer, int offset, int count)
		{
			if (buffer == null)
			{
				throw new ArgumentNullException("buffer");
			}
			if (offset < 0 || count < 0 || buffer.Length - offset < count)
			{
				throw new ArgumentOutOfRangeException("count");
			}
		}
	}
}
