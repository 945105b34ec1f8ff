/*
 * Writes and reads DNS names as length-prefixed labels that end in a zero byte, and replaces any
 * suffix already seen with a two-byte pointer to its earlier offset. Offsets are positions in the
 * underlying stream, so pointers are relative to the start of that stream. Each instance keeps its
 * own tables, so pointers resolve only against names written or read through that same instance.
 */
using System.Linq;

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Lantaria.Discovery.Bonjour.DataModel.Serialization;

/// <summary>
///     https://developer.mozilla.org/fr/docs/Web/DNS/DNS_packet_format#Name_notation
/// </summary>
public class NameNotationCompression {
    /// <summary>
    ///     Indicated a name reference
    /// </summary>
    private const ushort POINTER_TRIGGER = 0b11000000;

    /// <summary>
    /// Maps a full name (labels joined by '.') to the stream offset where it was first written.
    /// </summary>
    private readonly Dictionary<string, ushort> m_writesNames = new Dictionary<string, ushort>();

    /// <summary>
    /// Maps a stream offset to the full name, suffix included, that was read starting there.
    /// </summary>
    private readonly Dictionary<ushort, string> m_readNames = new Dictionary<ushort, string>();

    /// <summary>
    /// '@' is treated as a label separator too, so "a.b@c" becomes the labels a, b and c.
    /// </summary>
    public void WriteFullName(string fullName, BinaryWriter writer) {
        var names = fullName.Split('.', '@').ToList();
        WriteName(names, writer);
    }

    /// <summary>
    /// Returns "" at the end of the stream or on a zero length byte. A pointer to an offset this
    /// instance has not recorded also yields an empty string.
    /// </summary>
    public string ReadFullName(BinaryReader reader) {
        var position = (ushort)reader.BaseStream.Position;

        if (reader.BaseStream.Length <= position) return "";

        var size = reader.ReadByte();

        if (size == 0) return "";

        // A byte of 0xC0 or more has both top bits set, which marks a pointer instead of a label
        // length.
        if (size >= POINTER_TRIGGER) {
            var nameReference = ReadReference(size, reader);
            if (!m_readNames.TryGetValue(nameReference, out var name)) return string.Empty;
            return name;
        }

        var singleName = string.Join("", Encoding.UTF8.GetChars(reader.ReadBytes(size)));

        // Recursion reads the remaining labels. It stops on the zero byte or on a pointer, which
        // always ends a name.
        var moreName = ReadFullName(reader);
        var fullName = string.IsNullOrEmpty(moreName) ? singleName : string.Format("{0}.{1}", singleName, moreName);

        // Each suffix has already been recorded by the recursive calls, so later pointers can
        // target any of them. Reading the same offset twice with one instance makes Dictionary.Add
        // throw.
        m_readNames.Add(position, fullName);

        return fullName;
    }

    /// <summary>
    /// The offset is the low six bits of the first byte followed by the second byte. Example: 0xC0
    /// 0x0C gives (0 &lt;&lt; 8) + 12 = 12.
    /// </summary>
    private ushort ReadReference(byte size, BinaryReader reader) {
        var part1 = (ushort)(size - POINTER_TRIGGER);
        var part2 = reader.ReadByte();
        return (ushort)((part1 << 8) + part2);
    }

    /// <summary>
    /// A suffix already written becomes a pointer, with no zero byte after it. Otherwise its offset
    /// is recorded before the first label is written. Example: after "a.local", writing "b.local"
    /// gives the label b followed by a pointer to where "local" began.
    /// </summary>
    private void WriteName(IEnumerable<string> names, BinaryWriter writer) {
        var fullName = string.Join(".", names);
        if (m_writesNames.ContainsKey(fullName)) {
            WriteReference(m_writesNames[fullName], writer);
            return;
        }

        m_writesNames.Add(fullName, (ushort)writer.BaseStream.Position);
        WriteSingleName(names.First(), writer);

        if (names.Count() > 1)
            WriteName(names.Skip(1), writer);
        else
            writer.Write((byte)0x00);
    }

    private void WriteReference(ushort position, BinaryWriter writer) {
        // Adding 0xC000 sets the two pointer bits, so the offset must fit in 14 bits. The result
        // is written as 2 big-endian bytes.
        ushort nameReference = (ushort)(0xC000 + position);
        writer.Write(BigIndianConverter.GetBytes(nameReference, 2));
    }

    private void WriteSingleName(string singleName, BinaryWriter writer) {
        // The length byte counts UTF-8 bytes, not characters.
        var nameBytes = Encoding.UTF8.GetBytes(singleName.ToCharArray());
        writer.Write((byte)nameBytes.Length);
        writer.Write(nameBytes);
    }
}
