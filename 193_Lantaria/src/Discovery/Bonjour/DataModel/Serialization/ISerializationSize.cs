using Lantaria.Discovery.Bonjour.DataModel.Serialization;

namespace Lantaria.Discovery.Bonjour.DataModel.Serialization
{
    /// <summary>
    /// Computes the size in bytes of any value, capped by the ushort result type.
    /// </summary>
    public interface ISerializationSize
    {
        ushort GetDataSizeOf<T>(T data);
    }

}
