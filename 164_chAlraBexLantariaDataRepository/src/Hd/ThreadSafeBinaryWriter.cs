using System.IO;
using System.Text;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public class ThreadSafeBinaryWriter : BinaryWriter
	{
		private readonly object _syncRoot = new object();

		public long StreamLength
		{
			get
			{
				lock (_syncRoot)
				{
					return OutStream.Length;
				}
			}
		}

		public long StreamPosition
		{
			get
			{
				lock (_syncRoot)
				{
					return OutStream.Position;
				}
			}
			set
			{
				lock (_syncRoot)
				{
					OutStream.Flush();
					OutStream.Position = value;
				}
			}
		}

		public ThreadSafeBinaryWriter(Stream output)
			: base(output)
		{
		}

		public ThreadSafeBinaryWriter(Stream output, Encoding encoding, bool leaveOpen)
			: base(output, encoding, leaveOpen)
		{
		}

		public override long Seek(int offset, SeekOrigin origin)
		{
			lock (_syncRoot)
			{
				return base.Seek(offset, origin);
			}
		}

		public override void Flush()
		{
			lock (_syncRoot)
			{
				base.Flush();
			}
		}

		public override void Write(bool value) { lock (_syncRoot) { base.Write(value); } }

		public override void Write(byte value) { lock (_syncRoot) { base.Write(value); } }

		public override void Write(sbyte value) { lock (_syncRoot) { base.Write(value); } }

		public override void Write(byte[] buffer) { lock (_syncRoot) { base.Write(buffer); } }

		public override void Write(byte[] buffer, int index, int count) { lock (_syncRoot) { base.Write(buffer, index, count); } }

		public override void Write(char ch) { lock (_syncRoot) { base.Write(ch); } }

		public override void Write(char[] chars) { lock (_syncRoot) { base.Write(chars); } }

		public override void Write(double value) { lock (_syncRoot) { base.Write(value); } }

		public override void Write(decimal value) { lock (_syncRoot) { base.Write(value); } }

		public override void Write(short value) { lock (_syncRoot) { base.Write(value); } }

		public override void Write(ushort value) { lock (_syncRoot) { base.Write(value); } }

		public override void Write(int value) { lock (_syncRoot) { base.Write(value); } }

		public override void Write(uint value) { lock (_syncRoot) { base.Write(value); } }

		public override void Write(long value) { lock (_syncRoot) { base.Write(value); } }

		public override void Write(ulong value) { lock (_syncRoot) { base.Write(value); } }

		public override void Write(float value) { lock (_syncRoot) { base.Write(value); } }

		public override void Write(string value) { lock (_syncRoot) { base.Write(value); } }
	}
}
