// Stands in for Aethon.IO MultipleAccessSmallBlockMemoryStreamReaderWriter: a small-block memory stream written by one owner that hands out read-only copies and announces its disposal before the content is released.
using System;
using System.IO;

namespace Aethon.IO
{
	public class MultipleAccessSmallBlockMemoryStreamReaderWriter : SmallBlockMemoryStream
	{
		private readonly object _syncRoot = new object();

		private bool _disposingRaised;

		public event EventHandler Disposing;

		public Stream GetNewReader()
		{
			lock (_syncRoot)
			{
				SmallBlockMemoryStream reader = new SmallBlockMemoryStream(Length);
				long position = Position;
				Position = 0L;
				CopyTo(reader);
				Position = position;
				reader.Position = 0L;
				reader.MakeReadOnly();
				return reader;
			}
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			lock (_syncRoot)
			{
				base.Write(buffer, offset, count);
			}
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			lock (_syncRoot)
			{
				return base.Read(buffer, offset, count);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !_disposingRaised)
			{
				_disposingRaised = true;
				Disposing?.Invoke(this, EventArgs.Empty);
			}
			base.Dispose(disposing);
		}
	}
}
