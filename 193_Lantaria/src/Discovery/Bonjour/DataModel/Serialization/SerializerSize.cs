/*
 * Gives the serialized byte size of values. Strings count their length plus 2, string sequences
 * add up their items, and uint, ushort, byte and TimeSpan come from a fixed table.
 */
using System;

using System.Collections.Generic;
using System.Linq;

namespace Lantaria.Discovery.Bonjour.DataModel.Serialization;

public class SerializerSize : ISerializationSize {
    private Dictionary<Type, ushort> m_sizes;

    public SerializerSize() {
        Init();
    }

    public ushort GetDataSizeOf<T>(T data) {
        // Counts characters, not UTF-8 bytes, plus 2; for example "abc" gives 5.
        if (data is string) return (ushort)(((string)(object)data).Length + 2);

        if (data is IEnumerable<string>) return (ushort)((IEnumerable<string>)(object)data).Sum(s => GetDataSizeOf(s));

        var type = typeof(T);

        // The lookup uses the static type T, so enums must be cast, for example to ushort, first.
        // A type not in the table throws KeyNotFoundException.
        return m_sizes[type];
    }

    /// <summary>
    /// TimeSpan counts 4 bytes, matching the seconds written as a uint.
    /// </summary>
    public void Init() {
        m_sizes = new Dictionary<Type, ushort> {
            { typeof(uint), 4 },
            { typeof(ushort), 2 },
            { typeof(byte), 1 },
            { typeof(TimeSpan), 4 }
        };
    }
}
