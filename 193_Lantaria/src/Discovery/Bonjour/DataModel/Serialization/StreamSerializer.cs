/*
 * Writes big-endian integers, length-prefixed strings, compressed names and string lists through a
 * BinaryWriter. SkipSize and WriteSize leave a placeholder for one length field at a time and fill
 * it in later. Name-compression offsets are stream positions, and WriteSize seeks, so the stream
 * must be seekable and positioned at the message start when writing begins. Disposing it disposes
 * the writer and the stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Lantaria.Discovery.Bonjour.DataModel.Serialization;

public class StreamSerializer : SerializerSize, IStreamSerializer, IDisposable {
    private readonly NameNotationCompression m_nameCompression;

    private readonly BinaryWriter m_writer;

    /// <summary>
    /// A value of -1 means no placeholder is pending; SkipSize sets both fields and WriteSize
    /// resets them.
    /// </summary>
    private long m_sizePosition = -1, m_dataStartPosition = -1;

    public StreamSerializer(Stream stream) {
        m_writer = new BinaryWriter(stream, Encoding.UTF8);
        m_nameCompression = new NameNotationCompression();
    }

    public void Write(uint value) {
        var bytes = BigIndianConverter.GetBytes(value, 4);
        m_writer.Write(bytes);
    }

    public void Write(ushort value) {
        var bytes = BigIndianConverter.GetBytes(value, 2);
        m_writer.Write(bytes);
    }

    public void Write(byte value) {
        m_writer.Write(value);
    }

    /// <summary>
    /// The length byte counts UTF-8 bytes and leaves out the zero terminator, which ReadString
    /// consumes.
    /// </summary>
    public void WriteWithLength(string value) {
        m_writer.Write((byte)Encoding.UTF8.GetByteCount(value));
        var characters = Encoding.UTF8.GetBytes(value.ToCharArray());
        m_writer.Write(characters);
        m_writer.Write((byte)0x00);
    }

    public void WriteStandardName(string fullName) {
        m_nameCompression.WriteFullName(fullName, m_writer);
    }

    public void Write(byte[] value) {
        m_writer.Write(value);
    }

    public void Write(TimeSpan value) {
        // TotalSeconds is truncated to whole seconds: 1.9 s is written as 1.
        var bytes = BigIndianConverter.GetBytes((uint)value.TotalSeconds, 4);
        m_writer.Write(bytes);
    }

    /// <summary>
    /// Each string gets a byte length prefix and no terminator, the layout ReadText expects.
    /// </summary>
    public void Write(IEnumerable<string> value) {
        foreach (var s in value) {
            m_writer.Write((byte)Encoding.UTF8.GetByteCount(s));
            var characters = Encoding.UTF8.GetBytes(s.ToCharArray());
            m_writer.Write(characters);
        }
    }

    /// <summary>
    /// Writes nbSizeByte zero bytes and remembers where they start and end. A second call before
    /// WriteSize throws.
    /// </summary>
    public void SkipSize(int nbSizeByte) {
        if (m_sizePosition != -1)
            throw new InvalidOperationException("Multiple call to SkipSize without calling WriteSize");

        m_sizePosition = m_writer.BaseStream.Position;
        for (var i = 0; i < nbSizeByte; i++) m_writer.Write((byte)0);

        m_dataStartPosition = m_writer.BaseStream.Position;
    }


    /// <summary>
    /// The size is the number of bytes written since the placeholder, written big-endian in the
    /// placeholder's width. Example: a placeholder at 40, data from 42 to 46, so 00 04 is written
    /// at 40 and the position returns to 46.
    /// </summary>
    public void WriteSize() {
        if (m_sizePosition == -1)
            throw new InvalidOperationException("WriteSize called without any previous call to SkipSize");

        var position = m_writer.BaseStream.Position;
        var size = position - m_dataStartPosition;
        m_writer.Seek((int)m_sizePosition, SeekOrigin.Begin);
        var bytes = BigIndianConverter.GetBytes(size, (int)(m_dataStartPosition - m_sizePosition));
        m_writer.Write(bytes);
        m_writer.Seek((int)position, SeekOrigin.Begin);
        m_sizePosition = -1;
        m_dataStartPosition = -1;
    }

    public void Dispose() {
        m_writer.Dispose();
    }
}
