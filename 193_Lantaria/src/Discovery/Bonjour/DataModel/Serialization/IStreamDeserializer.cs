using System;
using System.Collections.Generic;

namespace Lantaria.Discovery.Bonjour.DataModel.Serialization
{
    public interface IStreamDeserializer: ISerializationSize
    {
        /// <summary>
        /// Reader counterpart of IStreamSerializer. Reads must occur in the same order as the
        /// writes.
        /// </summary>
        uint ReadUint();
        ushort ReadUShort();
        byte ReadByte();
        String ReadString();
        String ReadStandardName();
        byte[] ReadBytes(int count);
        TimeSpan ReadSeconds();
        /// <summary>
        /// maxByteToRead bounds how much text is consumed so reading does not run into the next
        /// field.
        /// </summary>
        IEnumerable<String> ReadText(ushort maxByteToRead);
    }
}
