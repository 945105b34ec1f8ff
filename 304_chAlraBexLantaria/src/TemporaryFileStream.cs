using System;
using System.IO;

namespace ch.AlraBex.Lantaria
{
	public class TemporaryFileStream : Stream, INotifyNotEnoughFreeSpaceOnDisk
	{
		private readonly SafeFinalizerFileStream _fileStream;

		private readonly Func<TemporaryFileStream, string, bool> _release;

		private readonly string _destinationFile;

		private bool _isReadOnly;

		private bool _isDisposed;

		public event EventHandler<NotifyNotEnoughFreeSpaceOnDiskArgs> NotEnoughFreeSpaceOnDisk;

		public string TemporaryFilePath { get; }

		public override bool CanRead => !_isDisposed && _fileStream.CanRead;

		public override bool CanSeek => !_isDisposed && _fileStream.CanSeek;

		public override bool CanWrite => !_isDisposed && !_isReadOnly && _fileStream.CanWrite;

		public override long Length => _fileStream.Length;

		public override long Position
		{
			get
			{
				return _fileStream.Position;
			}
			set
			{
				_fileStream.Position = value;
			}
		}

		public TemporaryFileStream(string temporaryFilesLocation, string destinationFile, Func<TemporaryFileStream, string, bool> release)
			: this(destinationFile, release, Path.Combine(temporaryFilesLocation ?? Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".tmp"), false)
		{
		}

		public TemporaryFileStream(string destinationFile, Func<TemporaryFileStream, string, bool> release, string temporaryFilePath, bool openExisting)
		{
			_destinationFile = destinationFile;
			_release = release;
			TemporaryFilePath = temporaryFilePath ?? throw new ArgumentNullException(nameof(temporaryFilePath));
			_fileStream = openExisting ? new SafeFinalizerFileStream(temporaryFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete) : new SafeFinalizerFileStream(temporaryFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete);
			_fileStream.NotEnoughFreeSpaceOnDisk += OnNotEnoughFreeSpaceOnDisk;
		}

		public void MakeReadOnly()
		{
			_isReadOnly = true;
		}

		public override void Flush()
		{
			_fileStream.Flush();
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			return _fileStream.Read(buffer, offset, count);
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			return _fileStream.Seek(offset, origin);
		}

		public override void SetLength(long value)
		{
			CheckWritable();
			_fileStream.SetLength(value);
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			CheckWritable();
			_fileStream.Write(buffer, offset, count);
		}

		protected override void Dispose(bool disposing)
		{
			if (!_isDisposed && disposing)
			{
				bool lastStream = true;
				try
				{
					_fileStream.Flush();
					if (_release != null)
					{
						lastStream = _release(this, _destinationFile);
					}
				}
				finally
				{
					_isDisposed = true;
					_fileStream.NotEnoughFreeSpaceOnDisk -= OnNotEnoughFreeSpaceOnDisk;
					_fileStream.Dispose();
					if (lastStream)
					{
						FileEx.SafeDelete(TemporaryFilePath);
					}
				}
			}
			_isDisposed = true;
			base.Dispose(disposing);
		}

		private void CheckWritable()
		{
			if (_isReadOnly)
			{
				throw new NotSupportedException("The stream is read-only.");
			}
		}

		private void OnNotEnoughFreeSpaceOnDisk(object sender, NotifyNotEnoughFreeSpaceOnDiskArgs args)
		{
			NotEnoughFreeSpaceOnDisk?.Invoke(this, args);
		}
	}
}
