using System;
using System.IO;


namespace ch.AlraBex.Lantaria.Xnp.V2
{
  /// <summary>
  /// Defines some helper functions to read from a data stream.
  /// </summary>
  internal static class XnpStreamHelper
  {
    /// <summary>
    /// Reads from the specified stream the given amount of bytes.
    /// </summary>
    /// <param name="stream">The stream to read from.</param>
    /// <param name="size">The amount of bytes to read.</param>
    /// <returns>The array of bytes read from the stream</returns>
    public static byte[] ReadBytes(Stream stream, int size)
    {
      if (stream == null)
      {
        throw new ArgumentNullException("stream");
      }

      // A negative size throws when the array is created; a size of 0 returns an empty array
      // without reading.
      var buf = new byte[size];
      var readAll = 0;

      // For reading from a Socket the number of bytes returned by Read can be smaller
      while (readAll < size)
      {
        // Read may return fewer bytes than requested, so the loop continues until exactly size
        // bytes are filled.
        var readCount = stream.Read(buf, readAll, size - readAll);
        readAll += readCount;

        // A read count of zero means no more data will arrive
        if (readCount == 0)
        {
          // A zero-byte read is the end of the stream, so if the stream ends early the read
          // cannot complete.
          throw new EndOfStreamException();
        }
      }

      return buf;
    }

    /// <summary>
    /// Reads a byte from the specified stream.
    /// </summary>
    /// <param name="stream">The stream to read from.</param>
    /// <returns>The byte read</returns>
    public static int ReadByte(Stream stream)
    {
      // Returns the byte as 0 to 255 and never gives -1 at end of stream, unlike Stream.ReadByte.
      return ReadBytes(stream, 1)[0];
    }
  }
}
