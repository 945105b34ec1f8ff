/*
 * Reads big-endian integers, length-prefixed strings, compressed names and TXT-style string lists
 * through a BinaryReader. It owns one NameNotationCompression, so name pointers resolve only
 * against names read through this instance. Disposing it disposes the reader, which also closes
 * the stream.
 */
using System;

using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Lantaria.Discovery.Bonjour.DataModel.Serialization;

public class StreamDeserializer : SerializerSize, IStreamDeserializer, IDisposable {
    private readonly NameNotationCompression m_nameCompression;

    private readonly BinaryReader m_reader;

    public StreamDeserializer(Stream stream) {
        m_reader = new BinaryReader(stream, Encoding.UTF8);

        m_nameCompression = new NameNotationCompression();
    }

    public uint ReadUint() {
        return (uint)BigIndianConverter.CheckedFromBytes(m_reader.ReadBytes(4), 4);
    }

    public ushort ReadUShort() {
        return (ushort)BigIndianConverter.CheckedFromBytes(m_reader.ReadBytes(2), 2);
    }

    public byte ReadByte() {
        return m_reader.ReadByte();
    }

    /// <summary>
    /// Reads a length byte and then that many bytes. It then consumes one trailing byte, the zero
    /// that WriteWithLength appends, unless IsAtTheEndOfStream reports the end.
    /// </summary>
    public string ReadString() {
        var size = ReadByte();

        var characters = ReadBytes(size);

        if (!IsAtTheEndOfStream()) ReadByte();

        return string.Join("", Encoding.UTF8.GetChars(characters));
    }

    public string ReadStandardName() {
        return m_nameCompression.ReadFullName(m_reader);
    }

    public byte[] ReadBytes(int count) {
        return m_reader.ReadBytes(count);
    }

    public TimeSpan ReadSeconds() {
        return TimeSpan.FromSeconds(ReadUint());
    }

    /// <summary>
    /// Each string costs 1 plus its length and a zero length byte costs 1, until the count reaches
    /// maxByteToRead. Example with a limit of 6 and the bytes 02 'h' 'i' 00 01 'x': this gives
    /// ["hi", "x"] after 3 + 1 + 2 bytes.
    /// </summary>
    public IEnumerable<string> ReadText(ushort maxByteToRead) {
        var data = new List<string>();

        ushort nbByteRead = 0;
        while (nbByteRead < maxByteToRead) {
            var nbByte = ReadByte();
            if (nbByte > 0) {
                var characters = ReadBytes(nbByte);

                nbByteRead += (ushort)(1 + nbByte);

                data.Add(string.Join("", Encoding.UTF8.GetChars(characters)));
            } else {
                nbByteRead++;
            }
        }

        return data;
    }

    public void Dispose() {
        m_reader.Dispose();
    }

    /// <summary>
    /// Reports the end while one byte is still left. Example: with length 10, position 9 gives
    /// true.
    /// </summary>
    public bool IsAtTheEndOfStream() {
        return m_reader.BaseStream.Position >= m_reader.BaseStream.Length - 1;
    }
}
