using System;
using System.IO;

namespace ch.AlraBex.Lantaria.Xnp
{
	public class XnpSection
	{
		public XnpWordSize WordSize { get; }

		public byte[] Data { get; }

		public XnpSection(XnpWordSize wordSize, byte[] data)
		{
			WordSize = wordSize;
			Data = data ?? throw new ArgumentNullException(nameof(data));
		}

		public static XnpSection ReadSection(Stream stream, XnpWordSize wordSize, uint length, bool isBigEndian)
		{
			if (stream == null)
			{
				throw new ArgumentNullException(nameof(stream));
			}
			int wordLength = (int)wordSize / 8;
			if (length % wordLength != 0)
			{
				throw new InvalidDataException(string.Format("Section length {0} is not a multiple of the {1} byte word.", length, wordLength));
			}
			byte[] data = stream.ReadBytes((int)length);
			if (isBigEndian == BitConverter.IsLittleEndian && wordLength > 1)
			{
				for (int offset = 0; offset < data.Length; offset += wordLength)
				{
					Array.Reverse(data, offset, wordLength);
				}
			}
			return new XnpSection(wordSize, data);
		}
	}
}
