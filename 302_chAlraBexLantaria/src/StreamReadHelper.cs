/*
 * Extension helpers that read an exact byte count or a single byte from a stream, turning a
 * premature end into EndOfStreamException.
 */
using System;
using System.IO;

internal static class StreamReadHelper
{
  public static byte[] ReadBytes(this Stream stream, int size)
  {
    if (stream == null)
    {
      throw new ArgumentNullException(global::ch.AlraBex.Lantaria.Xnp.LantariaRuntimeResource.Str(9644));
    }

    byte[] bytes = new byte[size];

    int index = 0;
    while (index < size && stream.CanRead)
    {
      // Read may return fewer bytes than asked, so the loop advances index until size bytes have
      // arrived; a zero return means end of stream.
      int length = stream.Read(bytes, index, size - index);

      index += length;
      if (length == 0)
      {
        throw new EndOfStreamException();
      }
    }

    return bytes;
  }

  public static int ReadByte(Stream stream)
  {
    int value = stream.ReadByte();
    if (value < 0)
    {
      throw new EndOfStreamException();
    }
    return value;
  }
}
