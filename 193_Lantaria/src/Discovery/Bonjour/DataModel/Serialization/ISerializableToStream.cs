namespace Lantaria.Discovery.Bonjour.DataModel.Serialization
{
    /// <summary>
    /// Types written to and read from the stream byte form. GetDataSize returns a ushort, so a size
    /// is at most 65535 bytes.
    /// </summary>
    public interface ISerializableToStream 
    {
        void WriteToStream(IStreamSerializer serializer); 
        void ReadFromStream(IStreamDeserializer serializer); 
        ushort GetDataSize(ISerializationSize serializer); 
    }
}
