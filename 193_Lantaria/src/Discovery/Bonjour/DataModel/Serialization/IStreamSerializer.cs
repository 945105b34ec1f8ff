using System;
using System.Collections.Generic;

namespace Lantaria.Discovery.Bonjour.DataModel.Serialization
{
    public interface IStreamSerializer:ISerializationSize
    {
        void Write(uint value);
        void Write(ushort value);
        void Write(byte value);
        void WriteWithLength(String value);
        void WriteStandardName(String name);
        void Write(byte[] value);
        void Write(TimeSpan value);
        void Write(IEnumerable<String> value);
        /// <summary>
        /// Reserves room for a size prefix to be filled in later. Calls must be paired with
        /// WriteSize, which fills in the reserved size.
        /// </summary>
        void SkipSize(int nbSizeByte);
        void WriteSize();
    }
}
