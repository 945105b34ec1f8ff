using System;
using System.IO;
using System.IO.Compression;

namespace ch.AlraBex.Lantaria.DataManagement.Common
{
    public static class CompressionProxy
    {
        public static void Decompress(Stream input, Stream output)
        {
            if (input == null)
            {
                throw new ArgumentNullException(nameof(input));
            }
            if (output == null)
            {
                throw new ArgumentNullException(nameof(output));
            }
            Int32 cmf = input.ReadByte();
            Int32 flg = input.ReadByte();
            if (cmf < 0 || flg < 0 || (cmf & 0x0F) != 8 || ((cmf << 8) | flg) % 31 != 0)
            {
                throw new InvalidDataException("The stream does not hold zlib compressed data.");
            }
            using (DeflateStream deflateStream = new DeflateStream(input, CompressionMode.Decompress, true))
            {
                deflateStream.CopyTo(output);
            }
            output.Flush();
        }
    }
}
